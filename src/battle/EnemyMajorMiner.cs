/*
 * Runs the Major Miner enemy. Its two moves are both single hits on a random ally and differ only
 * in the damage percentage. doTurnAction picks the move and shows its text. Update waits for the
 * text to be dismissed, applies the hit, and ends the turn when the damage animation finishes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyMajorMiner : BattleEnemy {

        private BattleAlly target;

        /// <summary>
        /// 0 is the garbage throw and 1 is the pickaxe; only the damage percentage differs between
        /// them.
        /// </summary>
        private int attackType;

        public EnemyMajorMiner(int X, int Y) : base("Major Miner", 150, 150, 29, 36, 58, 630, 165, "majorminer",
            new Rectangle(X, Y, 206, 325)) {
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // Next(2) gives each move an equal chance.
            attackType = StaticUtilities.getRNG().Next(2);
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" dug up some garbage and threw it"));
                tw.addLine(TextWriterLine.simpleLine("at you!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" marched towards you and attacked"));
                tw.addLine(TextWriterLine.simpleLine("with his pickaxe!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " became sane again!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            // The base update runs before this enemy's own turn logic.
            base.Update(gameTime);
            if(nowOurTurn) {
                // Stage 0 waits for the attack text to be dismissed; stage 1 waits for the damage
                // animation.
                if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                    turnStage = 1;
                    target = GlobalBattleHandler.getRandomAlly();
                    // The garbage throw passes 45 and the pickaxe passes 55 to damageFormula.
                    int damage = target.damageFormula(getAttack(true), (attackType == 0) ? 45 : 55);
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
        }
    }
}
