/*
 * Runs the Budgie Smuggler enemy. doTurnAction picks a briefcase hit, a peck, or (only when HP is
 * below 55) a 20 HP self-heal, and shows the matching commentary. Update then waits for that
 * commentary to be dismissed before it hits a random ally, or, after a heal, just ends the turn.
 * When the enemy dies, its death message also restores 20 HP to the party.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyBudgieSmuggler : BattleEnemy {

        /// <summary>
        /// Ally picked for the current hit; stage 1 waits on its damage animation.
        /// </summary>
        private BattleAlly target;

        /// <summary>
        /// 0 is the 50 percent hit, 1 is the 30 percent hit, and 2 is the heal, which can only be
        /// drawn below 55 HP.
        /// </summary>
        private int attackType;

        public EnemyBudgieSmuggler(int X, int Y) : base("Budgie Smuggler", 95, 95, 24, 34, 41, 362, 120, "budgiesmuggler",
            new Rectangle(X, Y, 311, 245)) {
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // At 54 HP or less the draw is Next(3), which makes the heal possible. At 55 HP or
            // more it is Next(2), which allows only the two attacks.
            if(currentHP < 55) {
                attackType = StaticUtilities.getRNG().Next(3);
            }else {
                attackType = StaticUtilities.getRNG().Next(2);
            }
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" whacked you with his briefcase!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" pecked your nose!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 2) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" took a bottle of something out of"));
                tw.addLine(TextWriterLine.simpleLine("his briefcase and drank it!"));
                tw.addLine(TextWriterLine.simpleLine(name+" recovered 20HP!"));
                // The heal is applied here, while the text is still being shown, rather than later
                // in Update.
                this.currentHP += 20;
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            // Adds 20 HP to each valid ally from slot 0 upward. It stops at the first slot where
            // getValidAllyForIndex returns null, so allies after that slot get nothing.
            for(int i = 0; i < 4; i++) {
                BattleAlly ally = GlobalBattleHandler.getValidAllyForIndex(i, false);
                if(ally == null) {
                    break;
                }
                ally.currentHP += 20;
            }
            List<String> tw = new List<String>();
            tw.Add(name + " left behind his briefcase!");
            tw.Add("It contained...energy drinks?");
            tw.Add("Your party recovered 20HP!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            // Here the base update runs before the turn logic, not after it.
            base.Update(gameTime);
            if(nowOurTurn) {
                if(attackType == 2) {
                    // smugglers wait once they heal
                    if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        nowOurTurn = false;
                    }
                }else {
                    // just attack them for 50% or 30% damage
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        target = GlobalBattleHandler.getRandomAlly();
                        // Attack 0 uses 50 and attack 1 uses 30 as the percentage passed to
                        // damageFormula.
                        int damage = target.damageFormula(getAttack(true), (attackType == 0) ? 50 : 30);
                        target.doDamageAnimation(damage);
                        // The commentary is cleared once the hit starts; stage 1 only watches the
                        // animation.
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }else if(turnStage == 1) {
                        if(target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                    }
                }
            }
        }
    }
}
