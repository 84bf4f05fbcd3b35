/*
 * A battle enemy with two damaging moves and a harmless complaint. doTurnAction rolls 0 to 2 and
 * posts the message. For moves 0 and 1, Update hits a random ally after the message is dismissed
 * and ends the turn when the damage animation finishes. The complaint ends the turn as soon as its
 * text is dismissed.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    public class EnemyRavingRaven: BattleEnemy
    {
        private BattleAlly target;
        private int attackType;

        public EnemyRavingRaven(int X,int Y): base("Raving Raven", 62, 62,17,28,39, 168,93,"ravingraven",new Rectangle(X,Y,210,245)) {}

        public override void doTurnAction() {
            base.doTurnAction();
            // Values 0 and 1 are attacks; 2 is flavour text with no game effect.
            attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(3);
            if(attackType==0) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" pecked your nose!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } if(attackType==1) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" swooped the top of your head!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } else if(attackType==2) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                // Picks one of three complaint texts; each one is split across two commentary
                // lines.
                int ranVal=RPGEngine.misc.StaticUtilities.getRNG().Next(3);
                switch(ranVal) {
                    case 0:
                        tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" is complaining about how there are no"));
                        tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("RPGs that feature raven heroes."));
                        break;
                    case 1:
                        tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" is complaining about people who complain"));
                        tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("too much."));
                        break;
                    case 2:
                        tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" is complaining about poor customer"));
                        tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("service in telephone companies."));
                        break;
                }
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<string> GetDeathMessage() {
            List<string> returnVal=new List<string>();
            returnVal.Add(name+" limped away.");
            return returnVal;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) {
                if(attackType==0||attackType==1) {
                    if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage++;
                        target=GlobalBattleHandler.getRandomAlly();
                        // Both attacks use power 50, so only their messages differ.
                        int damage=target.damageFormula(getAttack(true),50);
                        target.doDamageAnimation(damage);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    } else if(turnStage==1&&target.damageAnimationDone()) {
                        nowOurTurn=false;
                    }
                } else {
                    // The complaint changes nothing, so the turn just waits for its text to be
                    // dismissed.
                    if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        nowOurTurn=false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }
}
