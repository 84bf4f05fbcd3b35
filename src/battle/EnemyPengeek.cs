/*
 * Runs the Pengeek enemy. doTurnAction picks one of three moves. Two of them are the same 50
 * percent hit on a random ally; the third hits party slots at 40 percent each. Update waits for
 * the move's text to be dismissed, applies the damage, and ends the turn when the target's damage
 * animation finishes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyPengeek : BattleEnemy {

        private BattleAlly target;

        /// <summary>
        /// Holds 0, 1 or 2. Values 0 and 1 behave the same in Update, and 2 hits the whole party.
        /// </summary>
        private int attackType;

        public EnemyPengeek(int X, int Y) : base("Pengeek", 155, 155, 29, 35, 52, 658, 186, "pengeek",
            new Rectangle(X, Y, 160, 250)) {
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // Because two of the three values give the single hit, it has a two in three chance
            // and the party hit a one in three chance.
            attackType = StaticUtilities.getRNG().Next(3);
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" sent you to /dev/null!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" exploited a buffer overflow on you!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 2) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" did a garbage collection on your party!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " segfaulted!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            // The base update runs before this enemy's own turn logic.
            base.Update(gameTime);
            if(nowOurTurn) {
                if(attackType == 0 || attackType == 1) {
                    // just attack them for 50% damage
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        // The single-hit target is drawn when the hit lands, not during
                        // doTurnAction.
                        target = GlobalBattleHandler.getRandomAlly();
                        int damage = target.damageFormula(getAttack(true), 50);
                        target.doDamageAnimation(damage);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }else if(turnStage == 1) {
                        if(target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                    }
                }else if(attackType == 2) {
                    // attack the entire party for 40% damage per person.
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        // Visits slots from 0 up to the count returned by getAllyLength(false),
                        // hitting the ally in each slot.
                        for(int i = 0; i < GlobalBattleHandler.getAllyLength(false); i++) {
                            target = GlobalBattleHandler.getValidAllyForIndex(i, false);
                            int damage = target.damageFormula(getAttack(true), 40);
                            target.doDamageAnimation(damage);
                        }
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }else if(turnStage == 1) {
                        // target is the ally in the last slot visited, so the turn ends when that
                        // ally's animation is done.
                        if(target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                    }
                }else {
                    // Reached only for a value outside 0 to 2. It ends the turn once the text is
                    // dismissed.
                    if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        nowOurTurn = false;
                    }
                }
            }
        }
    }
}
