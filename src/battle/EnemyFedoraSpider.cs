/*
 * Runs the Fedora Spider enemy. doTurnAction either bites or lowers a random ally's Defence with
 * web. Update waits for the commentary to be dismissed and then plays a 50 percent bite, or, after
 * web, just ends the turn. A web turn is always followed by a bite on the next turn, because
 * attackType is kept from one turn to the next.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyFedoraSpider : BattleEnemy {

        /// <summary>
        /// Ally affected by the web or bitten by the current attack.
        /// </summary>
        private BattleAlly target;

        /// <summary>
        /// Kept between turns so that a value of 2 (web) can force a bite on the following turn. It
        /// starts at 0.
        /// </summary>
        private int attackType;

        public EnemyFedoraSpider(int X, int Y) : base("Fedora Spider", 165, 165, 30, 34, 62, 662, 171, "fedoraspider",
            new Rectangle(X, Y, 264, 240)) {
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // Web cannot be used twice in a row: after web the next move is always 0, a bite.
            if(attackType == 2) {
                attackType = 0;
            }else {
                // From 0, 1 or 2, both 0 and 1 give the same bite, so a bite has a two in three
                // chance and web a one in three chance.
                attackType = StaticUtilities.getRNG().Next(3);
            }
            if(attackType == 0 || attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" bit you!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 2) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" entangled you in web!"));
                target = GlobalBattleHandler.getRandomAlly();
                // The Defence change is applied right away in doTurnAction. The returned delta is
                // shown as a positive number through Math.Abs.
                int defDelta = target.changeDefenceModifier(0, -0.1f);
                tw.addLine(TextWriterLine.simpleLine(target.getName()+"'s Defence stat fell by "+Math.Abs(defDelta)+"."));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " ran away crying!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            // The base update runs before this enemy's own turn logic.
            base.Update(gameTime);
            if(nowOurTurn) {
                if(attackType == 2) {
                    // fedoras wait once they entangle you in their web
                    if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        nowOurTurn = false;
                    }
                }else {
                    // just attack them for 50% damage
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        // The bite target is drawn again here, separately from any earlier web
                        // target.
                        target = GlobalBattleHandler.getRandomAlly();
                        int damage = target.damageFormula(getAttack(true), 50);
                        target.doDamageAnimation(damage);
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
