/*
 * Shows a two-option Yes/No box and keeps the player's answer in static fields, so only one such
 * box exists at a time. A caller first calls resetForDisplay to place the box and pick the
 * starting answer. It then calls Update and Draw each frame until getHasMadeDecision turns true,
 * and reads the answer with getDecision. Up or Down flips the answer, A confirms it, and B
 * confirms No.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using RPGEngine.misc;
using RPGEngine.battle;


namespace RPGEngine.overworld
{
    public static class YesNoChoiceBox
    {
        private const string yesStr = @"Yes";
        private const string noStr = @"No";

        private static Texture2D yesNoBox = null;
        private static bool currentChoice = true;
        /// <summary>
        /// Once this is set, both Update and Draw do nothing until resetForDisplay clears it.
        /// </summary>
        private static bool hasMadeDecision = false;

        private static int locX;
        private static int locY;

        public static void resetForDisplay(bool defaultChoice, int X, int Y)
        {
            locX = X;
            locY = Y;
            currentChoice = defaultChoice;
            hasMadeDecision = false;
        }


        public static void Update(GameTime gameTime)
        {
            if (hasMadeDecision)
            {
                return;
            }

            // There are only two options, so either direction just flips the choice and no wrap
            // logic is needed.
            if (ButtonHandler.getIsDownPressed() || ButtonHandler.getIsUpPressed())
            {
                currentChoice = !currentChoice;
            }

            if (ButtonHandler.getIsAPressed())
            {                
                hasMadeDecision = true;
            }

            // B is checked after A, so if both arrive in one frame the answer is still forced to
            // No.
            if (ButtonHandler.getIsBPressed())
            {
                currentChoice = false;
                hasMadeDecision = true;
            }

        }



        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (hasMadeDecision)
            {
                return;
            }
            
            // The texture is built on first draw from the SpriteBatch's device and reused
            // afterwards at whatever position is set.
            if (yesNoBox == null)
            {
                yesNoBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 125, 120);
            }
            sb.Draw(yesNoBox, new Rectangle(locX, locY, 125, 120), Color.White);            

            sb.DrawString(TextWriterSpriteFont.font, yesStr, new Vector2(locX + 50, locY + 10), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, noStr, new Vector2(locX + 50, locY + 55), Color.White);


            // The arrow sits 15 pixels below the top of its label. Yes is at +10, so its arrow is
            // at +25; No is at +55, so its arrow is at +70.
            sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(locX + 18, locY + ( currentChoice ? 25 : 70), 20, 22), Color.White);

            
            
        }


        public static bool getHasMadeDecision()
        {
            return hasMadeDecision;
        }

        public static bool getDecision()
        {
            // Reading the answer before a decision throws, so callers check getHasMadeDecision
            // first.
            if(!hasMadeDecision)
            {
                throw new Exception("We haven't made a choice yet!");
            }
            return currentChoice;
        }
    }
}
