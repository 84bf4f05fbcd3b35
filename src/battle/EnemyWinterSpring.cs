/*
 * Runs the Winter Spring enemy. It has two single-hit moves on a random ally that differ only in
 * damage percentage. doTurnAction picks the move and shows its text, and Update applies the hit
 * after the text is dismissed, ending the turn when the animation finishes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyWinterSpring : BattleEnemy {

        private BattleAlly target;

        /// <summary>
        /// 0 is the frozen tackle and 1 is the stab; only the damage percentage differs.
        /// </summary>
        private int attackType;

        public EnemyWinterSpring(int X, int Y) : base("Winter Spring", 89, 89, 24, 35, 88, 389, 110, "winterspring",
            new Rectangle(X, Y, 156, 225)) {
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // Next(2) gives each move an equal chance.
            attackType = StaticUtilities.getRNG().Next(2);
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" did a frozen tackle!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" stabbed you with a rusty"));
                tw.addLine(TextWriterLine.simpleLine("pointed end!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " became immobile!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) { // attack of opportunity!
                // Stage 0 waits for the attack text to be dismissed; stage 1 waits for the damage
                // animation.
                if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                    turnStage = 1;
                    target = GlobalBattleHandler.getRandomAlly();
                    // The tackle passes 50 and the stab passes 40 to damageFormula.
                    int damage = target.damageFormula(getAttack(true), (attackType == 0) ? 50 : 40);
                    target.doDamageAnimation(damage);
                    // The commentary is cleared once the hit starts, since stage 1 does not read
                    // it.
                    GlobalBattleHandler.machine.setTextCommentary(null);
                }else if(turnStage == 1) {
                    if(target.damageAnimationDone()) {
                        nowOurTurn = false;
                    }
                }
            }
            // The base update runs after this enemy's own turn logic.
            base.Update(gameTime);
        }
    }
}
