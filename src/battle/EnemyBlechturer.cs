/*
 * Runs the Blechturer enemy's turn in two phases. doTurnAction picks one of three attacks at
 * random and shows a line of commentary. Update then runs every frame while nowOurTurn is set. It
 * waits until the player dismisses that commentary, applies the attack (one hit, a hit on every
 * ally, or a sleep attempt), and clears nowOurTurn once the animation or infliction finishes.
 * attackType and target carry the choice from doTurnAction into the Update frames.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    /// <summary>
    /// Battle enemy whose attack is chosen in doTurnAction and carried out frame by frame in
    /// Update.
    /// </summary>
    public class EnemyBlechturer : BattleEnemy {

        /// <summary>
        /// Ally hit most recently; turnStage 1 waits on this ally's damage animation.
        /// </summary>
        private BattleAlly target;

        /// <summary>
        /// Chosen in doTurnAction as 0, 1 or 2, and read by Update to pick the matching branch.
        /// </summary>
        private int attackType;

        /// <summary>
        /// X and Y place the 239 by 285 rectangle that is passed to the base along with the fixed
        /// stats.
        /// </summary>
        public EnemyBlechturer(int X, int Y) : base("Blechturer", 95, 95, 25, 33, 44, 398, 135, "blechturer",
            new Rectangle(X, Y, 239, 285)) {
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // Next(3) returns 0, 1 or 2 with equal chance, so each attack has a one in three
            // chance.
            attackType = StaticUtilities.getRNG().Next(3);
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" used the cane!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" smashed a ruler!"));
                tw.addLine(TextWriterLine.simpleLine("It made a terrific bang!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 2) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" talked about advanced calculus!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " fell down!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            // Every branch is gated on the commentary from doTurnAction being dismissed, so the
            // effect only lands after the player has read the attack text.
            if(nowOurTurn) { // attack of opportunity!
                if(attackType == 0) {
                    // just attack them for 50% damage
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        // A fresh random ally is picked at the moment of the hit, not during
                        // doTurnAction.
                        target = GlobalBattleHandler.getRandomAlly();
                        int damage = target.damageFormula(getAttack(true), 50);
                        target.doDamageAnimation(damage);
                        // The dismissed commentary is cleared here; stage 1 only checks the
                        // animation, so it no longer needs it.
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }else if(turnStage == 1) {
                        if(target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                    }
                }else if(attackType == 1) {
                    // attack the entire party, for 35% damage per person.
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        // Tries party slots 0 to 3 and skips any slot where getValidAllyForIndex
                        // returns null; each ally hit takes 35 percent damage.
                        for(int i = 0; i < 4; i++) {
                            BattleAlly ally = GlobalBattleHandler.getValidAllyForIndex(i, false);
                            if(ally != null) {
                                target = ally;
                                int damage = target.damageFormula(getAttack(true), 35);
                                target.doDamageAnimation(damage);
                            }
                        }
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }else if(turnStage == 1) {
                        // target is the last ally hit in the loop, so the turn ends when that
                        // ally's animation is done.
                        if(target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                    }
                }else if(attackType == 2) {
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        // turnStage is set before the infliction starts, so later frames only poll
                        // AllyStatInflictor and never start it again.
                        turnStage = 1;
                        // put them to sleep.
                        AllyStatInflictor.startInfliction(GlobalBattleHandler.getRandomAlly(), StatusEffect.SLEEP, 65);
                    }else if (turnStage == 1) {
                        // wait until inflicting is done
                        if(AllyStatInflictor.isDone()) {
                            nowOurTurn = false;
                        }
                    }
                }
            }
            // The base update runs after this enemy's own turn logic on every frame, whether or
            // not it is this enemy's turn.
            base.Update(gameTime);
        }
    }
}
