/*
 * A battle enemy whose two moves both damage a random ally; they differ only in power and
 * announcement text. doTurnAction picks the move and posts its message. Update hits when the
 * message is dismissed and ends the turn once the damage animation on that ally finishes.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    public class EnemyGhostDuster: BattleEnemy
    {
        private BattleAlly target;
        private int attackType;

        public EnemyGhostDuster(int X,int Y) : base("Ghost Duster",60,60,18,29,30,242,102,"ghostduster",new Rectangle(X,Y,188,270)) {}

        public override void doTurnAction() {
            base.doTurnAction();
            attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(2);
            if(attackType==0) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" gave you an asthma attack!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } else if(attackType==1) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" clobbered you with the handle!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<string> GetDeathMessage() {
            List<string> returnVal=new List<string>();
            returnVal.Add(name+" mysteriously disappeared!");
            return returnVal;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) {
                // Update needs no branch on attackType, because both moves share this two-stage
                // flow.
                if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                    turnStage++;
                    target=GlobalBattleHandler.getRandomAlly();
                    // Move 0 hits with power 55 and move 1 with power 45.
                    int damage=target.damageFormula(getAttack(true),(attackType==0?55:45));
                    target.doDamageAnimation(damage);
                    GlobalBattleHandler.machine.setTextCommentary(null);
                } else if(turnStage==1&&target.damageAnimationDone()) {
                    nowOurTurn=false;
                }
            }
            base.Update(gameTime);
        }
    }
}
