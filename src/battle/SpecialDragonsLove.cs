/*
 * Plays the Dragon's Love barrier move, which does no damage and only changes the battle machine's
 * barrier state. Stage 1 asks the machine through checkDragonsLove. If that reports true, the move
 * skips straight to an "It didn't work." message. Otherwise stage 2 draws a barrier banner until
 * attackFrame passes 40, then calls resetDragonsLove and announces the barrier. Stage 3 waits for
 * the message to be dismissed, then clears it and returns to stage 0.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class SpecialDragonsLove : BattleSpecialAttack
    {
        /// <summary>
        /// Banner opacity, set to 255 when the animation starts and changed on each Draw call
        /// during stage 2.
        /// </summary>
        private byte alpha;

        public SpecialDragonsLove() : base(ID.DRAGONS_LOVE, "Dragon's Love", 13, 10, TargetType.NONE_NEEDED,
            "Surrounds your allies with a mystical dragon barrier.", "Guards your party from status or fatal attacks.")
        {
            
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (attackStage == 2)
            {
                int y = 270;
                // For the first 30 frames the banner stays at Y 270. After that it slides down 7
                // px per frame, reaching Y 305 at attackFrame 35, while alpha drops by 20 per
                // draw, clamped at 0.
                if (attackFrame < 30)
                {
                    alpha += (byte)(Math.Sin(attackFrame * -((float)Math.PI / 2)) * 100);
                }
                else
                {
                    y += (attackFrame - 30) * 7;
                    alpha = (byte)Math.Max(alpha - 20, 0);
                }

                sb.Draw(BattleSpriteHashtable.GetSprite("dragonbarrier"), new Rectangle(180, y, 899, 141),
                    new Color(  (byte)255, (byte)255, (byte)255, alpha       ));
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (attackStage == 1)
            {
                if (GlobalBattleHandler.machine.checkDragonsLove())
                {
                    attackStage = 3;
                    TextWriter boxText = new TextWriter();
                    GlobalBattleHandler.machine.setTextCommentary(boxText);
                    TextWriterLine boxLine = TextWriterLine.simpleLine("It didn't work.");
                    boxText.addLine(boxLine);
                }
                else
                {
                    attackStage = 2;
                    attackFrame = 0;
                    this.alpha = 255;

                    audio.MusicHandler.playSoundEffect("dragonslove");
                }
            }
            else if (attackStage == 2 && attackFrame > 40)
            {
                attackStage = 3;
                GlobalBattleHandler.machine.resetDragonsLove();

                TextWriter boxText = new TextWriter();
                GlobalBattleHandler.machine.setTextCommentary(boxText);
                TextWriterLine boxLine = TextWriterLine.simpleLine("A magical barrier was created!");
                boxText.addLine(boxLine);
            }
            else if (attackStage == 3 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
            {
                attackStage = 0;
                attackFrame = 0;
                GlobalBattleHandler.machine.setTextCommentary(null);
            }
        }
    }
}
