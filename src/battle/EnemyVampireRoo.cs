/*
 * Runs the Vampire Roo enemy. Its two moves are a 50 percent bite that heals the roo and a plain
 * 57 percent kick, both on a random ally. For the bite, Update measures the target's HP before and
 * after the damage call, heals the roo by three quarters of the loss plus one, and shows a second
 * message. The turn ends only after both the animation has finished and that message has been
 * dismissed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyVampireRoo : BattleEnemy {

        private BattleAlly target;

        private int attackType;

        public EnemyVampireRoo(int X, int Y) : base("Vampire Roo", 145, 145, 30, 37, 55, 663, 182, "vampireroo",
            new Rectangle(X, Y, 243, 295)) {
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // Next(2) gives the bite and the kick an equal chance.
            attackType = StaticUtilities.getRNG().Next(2);
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" bit into your neck!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" raised on his tail and kicked you!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " turned to black dust!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            // The base update runs before this enemy's own turn logic.
            base.Update(gameTime);
            if(nowOurTurn) {
                if(attackType == 0) {
                    // vampire bite heals by three quarters of the damage done
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        target = GlobalBattleHandler.getRandomAlly();
                        // HP is recorded before the damage call so that the loss can be measured
                        // against it afterwards.
                        int hpBefore = target.currentHP;
                        int damage = target.damageFormula(getAttack(true), 50);
                        target.doDamageAnimation(damage);
                        // Integer arithmetic: a drop from 100 to 60 HP gives 40 * 3 / 4 + 1 = 31.
                        // A drop of 0 still heals 1.
                        int hpRestored = ((hpBefore - target.currentHP)*3/4)+1;
                        this.currentHP += hpRestored;
                        TextWriter tw = new TextWriter();
                        tw.addLine(TextWriterLine.simpleLine(name+" recovered "+hpRestored+"HP!"));
                        // This message replaces the dismissed bite text, and stage 1 waits until
                        // the player dismisses it.
                        GlobalBattleHandler.machine.setTextCommentary(tw);
                    }else if(turnStage == 1 && target.damageAnimationDone()) {
                        if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            // The heal message is cleared before the turn ends.
                            GlobalBattleHandler.machine.setTextCommentary(null);
                            nowOurTurn = false;
                        }
                    }
                }else {
                    // just kill them
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        target = GlobalBattleHandler.getRandomAlly();
                        int damage = target.damageFormula(getAttack(true), 57);
                        target.doDamageAnimation(damage);
                        // The commentary is cleared once the kick starts; stage 1 only watches the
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
