/*
 * Runs the Psychopus enemy. doTurnAction either gives a headache, which is a 50 percent hit in
 * Update, or numbs a random ally, which lowers both Attack and Defence at once. Numbing can happen
 * only once, because usedNumb stays set after the first numb and every later turn is a headache.
 * Update waits for the commentary to be dismissed before hitting or ending the turn.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyPsychopus : BattleEnemy {

        /// <summary>
        /// Set the first time numb is used and never cleared, so numb happens at most once for each
        /// Psychopus.
        /// </summary>
        private bool usedNumb;
        private BattleAlly target;

        private int attackType;

        public EnemyPsychopus(int X, int Y) : base("Psychopus", 94, 94, 24, 35, 46, 381, 113, "psychopus",
            new Rectangle(X, Y, 285, 215)) {
            // Starts false so that numb is available in the first draw.
            usedNumb = false;
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // After a numb, every turn uses the headache attack.
            if(usedNumb) {
                attackType = 0;
            }else {
                // Before any numb, the two moves have an equal chance.
                attackType = StaticUtilities.getRNG().Next(2);
            }
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" gave you a sharp headache!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" numbed your senses!"));
                target = GlobalBattleHandler.getRandomAlly();
                // Both stat drops are applied right away, and their deltas are shown as positive
                // numbers through Math.Abs.
                int atkDelta = target.changeAttackModifier(0, -0.15f, false);
                int defDelta = target.changeDefenceModifier(0, -0.15f);
                tw.addLine(TextWriterLine.simpleLine(target.getName()+"'s Attack stat fell by "+Math.Abs(atkDelta)+"."));
                tw.addLine(TextWriterLine.simpleLine(target.getName()+"'s Defence stat fell by "+Math.Abs(defDelta)+"."));
                usedNumb = true;
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " lost its powers!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) {
                if(attackType == 0) {
                    // attack them normally
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        // A random ally is drawn for the headache, separately from any earlier
                        // numb target.
                        target = GlobalBattleHandler.getRandomAlly();
                        int damage = target.damageFormula(getAttack(true), 50);
                        target.doDamageAnimation(damage);
                        // The commentary is cleared once the hit starts; stage 1 only watches the
                        // animation.
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }else if(turnStage == 1) {
                        if(target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                    }
                }else {
                    // say the message.
                    if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        // The numb text is cleared here because, unlike the hit branch, nothing
                        // else in this path removes it.
                        GlobalBattleHandler.machine.setTextCommentary(null);
                        nowOurTurn = false;
                    }
                }
            }
            // The base update runs after this enemy's own turn logic.
            base.Update(gameTime);
        }
    }
}
