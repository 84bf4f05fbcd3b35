/*
 * A battle enemy with two damaging moves and a buff to its own Attack. doTurnAction rolls one of
 * the three, and internalTurnAction posts the matching message. If the buff changes nothing, it is
 * swapped for a damaging move. Update then either hits a random ally in two stages or, after a
 * buff, ends the turn once the message is dismissed.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    public class EnemyPentagonDoor: BattleEnemy
    {
        private BattleAlly target;
        private int attackType;

        public EnemyPentagonDoor(int X,int Y): base("Pentagon Door", 200, 200,18,31,35, 500,120,"pentagondoor",new Rectangle(X,Y,222,290)) {}

        public override void doTurnAction() {
            base.doTurnAction();
            attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(3);
            // internalTurnAction may overwrite attackType, so Update has to read the field rather
            // than this roll.
            internalTurnAction(attackType);
        }

        private void internalTurnAction(int type) {
            switch(type) {
                case 0:
                    RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                    tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" shot a beam of energy at you!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                case 1:
                    RPGEngine.misc.TextWriter tw2=new RPGEngine.misc.TextWriter();
                    tw2.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" slammed in your face!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw2);
                    break;
                case 2:
                    // The buff is applied here, before any message; a result of 0 means the
                    // modifier did not change.
                    int mod=changeAttackModifier(0,0.2f,false);
                    if(mod==0) {
                        // Rerolls to move 0 or 1 and recurses. Since the new type is never 2, the
                        // recursion goes only one level deep, and the stored attackType lets
                        // Update run the damage branch.
                        attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(2);
                        internalTurnAction(attackType);
                        break;
                    }
                    RPGEngine.misc.TextWriter tw3=new RPGEngine.misc.TextWriter();
                    tw3.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" became agitated!"));
                    tw3.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+"'s Attack stat increased by "+mod+"."));
                    GlobalBattleHandler.machine.setTextCommentary(tw3);
                    break;
            }
        }

        protected override List<string> GetDeathMessage() {
            List<string> returnVal=new List<string>();
            returnVal.Add(name+" was destroyed!");
            return returnVal;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) {
                if(attackType==0||attackType==1) {
                    if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage++;
                        target=GlobalBattleHandler.getRandomAlly();
                        // The energy beam uses power 80 and the slam uses 65.
                        int damage=target.damageFormula(getAttack(true),(attackType==0?80:65));
                        target.doDamageAnimation(damage);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    } else if(turnStage==1&&target.damageAnimationDone()) {
                        nowOurTurn=false;
                    }
                } else if(attackType==2) {
                    // The buff already took effect in doTurnAction, so only the message remains to
                    // be dismissed.
                    if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        nowOurTurn=false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }
}
