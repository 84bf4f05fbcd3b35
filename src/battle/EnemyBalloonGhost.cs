/*
 * A battle enemy whose balloon gets a random colour when it is built, and which chooses between
 * two damaging attacks on each turn. doTurnAction picks the attack and posts its announcement.
 * Update then waits for the player to dismiss that announcement, hits a random ally, and ends the
 * turn once the damage animation finishes. PaintActualSprite draws the coloured balloon first and
 * the body over it, and pulses the balloon toward black while the player menu highlights this
 * enemy.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
       
    public class EnemyBalloonGhost: BattleEnemy
    {
        /// <summary>
        /// Chosen in Update when the hit lands, not when the attack is announced; stage 1 then
        /// waits on this same ally's damage animation.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// Holds 0 or 1, set each turn by doTurnAction; Update reads it to pick the hit power.
        /// </summary>
        private int attackType;
        private Color balloonColour;
        
        public EnemyBalloonGhost(int X,int Y):base("Balloon Ghost", 50,50,16,25,35,150,82,"balloonghostsilhouette",new Rectangle(X,Y,194,230)) {
            // Splits a budget of 400 across red, green and blue, in that order. Example: draws of
            // 200 and 100 give red 200 and green 100 and leave 100; a blue draw of 150 is more
            // than that, so blue gets the remaining 100. If 255 or more is left when blue is
            // reached, blue is set to 255 without a draw.
            int intensityLeft=400;
            int[] rgb=new int[3];

            for(int i=0;i<rgb.Length;++i) {
                if(i==2&&intensityLeft>=255) {
                    rgb[2]=255;
                    break;
                }
                int valueToUse=RPGEngine.misc.StaticUtilities.getRNG().Next(255);
                // A draw larger than the remaining budget takes exactly what is left and stops, so
                // any later channel stays 0. Example: red 254 leaves 146, a green draw of 200
                // becomes 146, and blue stays 0.
                if(valueToUse>intensityLeft) {
                    rgb[i]=intensityLeft;
                    break;
                } else {
                    rgb[i]=valueToUse;
                    intensityLeft-=valueToUse;
                }
            }

            // Every channel is at most 255 here, because draws run from 0 to 254 and blue is
            // capped at 255, so the byte casts do not wrap.
            balloonColour=new Color((byte)rgb[0],(byte)rgb[1],(byte)rgb[2]);
        }

        public override void doTurnAction() {
            base.doTurnAction();
            attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(2);
            if(attackType==0) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" shocked you with static electricity!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } else if(attackType==1) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" slapped you on the nose!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<string> GetDeathMessage() {
            List<string> returnVal=new List<string>();
            returnVal.Add(name+" floated away crying!");
            return returnVal;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) {
                if(attackType==0||attackType==1) {
                    // Stage 0 waits for the announcement from doTurnAction to be dismissed, then
                    // lands the hit and clears the commentary.
                    if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage++;
                        target=GlobalBattleHandler.getRandomAlly();
                        // Attack 0 hits with power 50 and attack 1 with power 40.
                        int damage=target.damageFormula(getAttack(true),(attackType==0?50:40));
                        target.doDamageAnimation(damage);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    } else if(turnStage==1&&target.damageAnimationDone()) {
                        nowOurTurn=false;
                    }
                }
                
            }
            base.Update(gameTime);
        }

        protected override void PaintActualSprite(SpriteBatch sb) {
            Color balloonToUse=balloonColour;
            if(GlobalBattleHandler.machine.playerMenu!=null&&GlobalBattleHandler.machine.playerMenu.getHighlightedEnemy()==this) {
                // The factor swings between 0 and 1 as menuHoverTintValue changes; a sine of 0
                // gives 0.5. This makes the highlighted balloon pulse between its own colour and
                // black.
                balloonToUse=RPGEngine.misc.StaticUtilities.colourInterpolation(balloonColour,Color.Black,(float)(0.5*Math.Sin(menuHoverTintValue)+0.5));
            }

            // The balloon is drawn before the body, so the body sprite, tinted by spriteTint,
            // covers it where they overlap. The balloon sits 122 px right of and 1 px below the
            // corner of the draw rectangle.
            sb.Draw(BattleSpriteHashtable.GetSprite("balloonghostballoon"),new Rectangle(combatantDrawRect.X+122,combatantDrawRect.Y+1,72,110),balloonToUse);
            sb.Draw(BattleSpriteHashtable.GetSprite("balloonghost"),combatantDrawRect,spriteTint);
        }
    }
}
