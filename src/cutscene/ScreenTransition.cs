using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.cutscene
{
    public static class ScreenTransitions
    {
        //approach with caution... there is glue and a feeling of instability here
        public static Texture2D whitePixel;
        /// <summary>
        /// Lazily creates a shared 1x1 white texture once; tinting it in Draw gives solid colour
        /// rectangles of any size.
        /// </summary>
        public static void ensureWhitePixel(GraphicsDevice dev)
        {
            if (whitePixel != null) { return; }

            whitePixel = new Texture2D(dev, 1, 1);
            Color[] col = new Color[1];
            col[0].R = col[0].G = col[0].B = col[0].A = 255;
            whitePixel.SetData(col);
        }
    }
    public static class ScreenFade
    {
        public static bool isDone = false;
        private static int totalFrames = 0;
        private static int currentFrame = 0;
        private static byte alpha = 0;
        private static bool fadeOut = true;
        private static byte colComponent = 0;//by default, screen will go to black....?

        /// <summary>
        /// A fade-out runs alpha from 0 to 255 and a fade-in from 255 to 0; the colour is black
        /// unless isWhite is set.
        /// </summary>
        public static void resetFade(int frameDuration, bool isFadeOut, bool isWhite)
        {
            isDone = false;
            totalFrames = frameDuration;
            currentFrame = 0;
            alpha = (byte)(isFadeOut ? 0 : 255);
            fadeOut = isFadeOut;

            if (isWhite)
                colComponent = 255;
            else
                colComponent = 0;
        }
        public static void Update(GameTime gameTime)
        {
            // isDone only becomes true on the update after the last frame, so there is one extra
            // call before completion. A duration of 0 finishes at once with no division.
            if (currentFrame == totalFrames)
            {
                isDone = true; //simply don't do anything more than once when it's done...
                return;
            }

            currentFrame++;
            // Linear ramp: over 20 frames alpha rises by 12.75 per frame and truncates, reaching
            // 255 on the last frame.
            alpha = (byte)((255.0f / totalFrames) * currentFrame);//fun with laziness

            if (!fadeOut)
                alpha = (byte)(255 - alpha);
        }
        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);

            // Fixed 1300x800 rectangle covering the whole screen.
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(0, 0, 1300, 800), new Color(colComponent,colComponent,colComponent, alpha));
        }
    }

    //the blue square that zooms out over the overworld, then the player appears on the battle state machine screen
    public static class ScreenBattleTransition
    {
        public static bool isDone = false;
        private static int currentFrame = 0;
        private static float rotation = MathHelper.ToRadians(45); //tilted 45 degrees
        private static int width = 0; //diameter of the square
        public static void resetTransition()
        {
            RPGEngine.audio.MusicHandler.fadeOutOverworldSong();
            isDone = false;
            currentFrame = 0;
            width = 0;
        }
        public static void Update(GameTime gameTime)
        {
            // Fixed length of 60 frames, about one second at 60 fps.
            if (currentFrame == 60)
            {
                isDone = true; //simply don't do anything more than once when it's done...
                return;
            }

            currentFrame++;
            // Cubic growth with integer division: frame 1 gives 30, frame 30 gives 1110, frame 60
            // gives 8670, so it starts slowly and then floods the screen.
            width = currentFrame *currentFrame* currentFrame/25+ 30; //from 30 to 8670
        }
        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);

            //put rectangle into the center of the screen with the given width, start rotation at 45 degrees so the square edges look like they're going to the screen corners
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(640, 360, width, width), null, Color.Black,
                rotation, new Vector2(0.5f, 0.5f), SpriteEffects.None, 0);
        }
    }
}
