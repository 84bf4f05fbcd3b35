/*
 * Shows a blocking "controller disconnected" screen and holds the game there until a controller is
 * back. Update polls ButtonHandler each frame and, once a controller reports connected, sets
 * Game1.currentState to stateToReturn. Draw paints a box and a message naming the controller.
 * Whoever switches into this state must set stateToReturn first.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPGEngine.battle;
using RPGEngine.misc;
using Microsoft.Xna.Framework.Audio;

namespace RPGEngine
{
    public static class DisconnectedController
    {
        /// <summary>
        /// The state restored on reconnect. This class only reads it and never sets it.
        /// </summary>
        public static Game1.GameState stateToReturn;

        /// <summary>
        /// Built lazily in Draw, because making it needs the GraphicsDevice that only the
        /// SpriteBatch supplies here.
        /// </summary>
        private static Texture2D backdrop = null;

        public static void Update(GameTime gameTime)
        {
            // Checked every frame, so the game leaves this screen on the first frame after
            // reconnecting.
            if (ButtonHandler.controllerIsConnected())
            {
                Game1.currentState = stateToReturn;
            }
        }

        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (backdrop == null)
                backdrop = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 800, 250);

            sb.Draw(backdrop, new Rectangle(240, 200, 800, 250), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Disconnected Controller", new Vector2(450, 220), Color.White);
            int controllerNo = 1;
            // Turns PlayerIndex into a 1–4 number for the message. Any value not listed keeps the
            // default of 1.
            switch (ButtonHandler.controllerIndex)
            {
                case PlayerIndex.One:
                    controllerNo = 1;
                    break;
                case PlayerIndex.Two:
                    controllerNo = 2;
                    break;
                case PlayerIndex.Three:
                    controllerNo = 3;
                    break;
                case PlayerIndex.Four:
                    controllerNo = 4;
                    break;
            }
            sb.DrawString(TextWriterSpriteFont.font, "Controller "+controllerNo+" was disconnected or has run out of", new Vector2(255, 300), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "battery. Please reconnect it.", new Vector2(255, 340), Color.White);
        }
    }
}
