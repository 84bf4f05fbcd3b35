/*
 * A battle enemy with two damaging moves that share one flow. doTurnAction picks a move and posts
 * its message. Update hits a random ally once the message is dismissed, then ends the turn when
 * that ally's damage animation finishes. The moves differ only in text and power.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    public class EnemyPaletteSwappedFireball: BattleEnemy
    {
        private BattleAlly target;
        private int attackType;

        public EnemyPaletteSwappedFireball(int X,int Y): base("Palette-Swapped Fireball", 80, 80,24,34,45, 400,120,"paletteswappedfireball",new Rectangle(X,Y,180,203)) { }

        public override void doTurnAction() {
            base.doTurnAction();
            attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(2);
            if(attackType==0) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" shot a beam of colors!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } else if(attackType==1) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                // This message is split across two commentary lines.
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" burned your head and froze"));
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("your feet!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<string> GetDeathMessage() {
            List<string> returnVal=new List<string>();
            returnVal.Add(name+" disappeared with a poof!");
            return returnVal;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) {
                if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                    turnStage++;
                    target=GlobalBattleHandler.getRandomAlly();
                    // Move 0 uses power 55 and move 1 uses 45; the ally is chosen here, when the
                    // hit lands, not at announcement.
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
