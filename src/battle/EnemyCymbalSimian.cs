/*
 * A battle enemy with two moves. The first is a cymbal strike that damages a random ally. The
 * second is a noise attack that lowers a random ally's Defence as soon as doTurnAction runs. The
 * strike goes through Update in two stages: the hit lands after the announcement is dismissed, and
 * the turn ends after the damage animation. The debuff turn ends once its messages are dismissed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    public class EnemyCymbalSimian: BattleEnemy
    {
        private BattleAlly target;
        private int attackType;

        public EnemyCymbalSimian(int X,int Y) : base("Cymbal Simian",50,50,17,27,33,156,87,"cymbalsimian",new Rectangle(X,Y,137,268)) {}

        public override void doTurnAction() {
            base.doTurnAction();
            attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(2);
            if(attackType==0) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" smashed your head between the cymbals!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } else if(attackType==1) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                // For the noise move the target is fixed here, because the Defence change and its
                // messages are produced at once rather than in Update.
                target=GlobalBattleHandler.getRandomAlly();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" screamed and fervently played his cymbals!"));
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(target.getName()+" was disoriented by the loud noises."));
                // Math.Abs below reports only the size of the returned change, without its sign.
                int modifierDone=target.changeDefenceModifier(0,-0.2f);
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(target.getName()+"'s Defence stat fell by "+Math.Abs(modifierDone)+"."));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<string> GetDeathMessage() {
            List<string> returnVal=new List<string>();
            returnVal.Add(name+" retreated!");
            return returnVal;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) {
                if(attackType==0) {
                    if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage++;
                        // The strike picks its own random ally here, replacing any target kept
                        // from an earlier noise move.
                        target=GlobalBattleHandler.getRandomAlly();
                        int damage=target.damageFormula(getAttack(true),50);
                        target.doDamageAnimation(damage);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    } else if(turnStage==1&&target.damageAnimationDone()) {
                        nowOurTurn=false;
                    }
                } else {
                    // Any move other than 0 has already taken effect in doTurnAction, so the turn
                    // only waits for its text to be dismissed.
                    if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        nowOurTurn=false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }
}
