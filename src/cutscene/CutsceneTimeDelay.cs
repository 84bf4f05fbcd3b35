/*
 * Acts as a cutscene step that completes once a set number of milliseconds of game time have built
 * up. Time is added only after execute has been called, so isDone stays false until then. The
 * exception is a duration of zero or less, which counts as done at once.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RPGEngine.cutscene
{
    /**
     * Cutscenes should interpolate over time, not frames ;)
     * 
     * To facilitate that idea...
     */
    public class CutsceneTimeDelay : CutsceneObject
    {
        int totalMillis;
        double currentMillis;
        bool isRunning;

        public CutsceneTimeDelay(int milliseconds)
        {
            currentMillis = 0.0;
            totalMillis = milliseconds;
            isRunning = false;
        }

        public void execute()
        {
            isRunning = true;
        }

        public bool isDone()
        {
            return currentMillis >= totalMillis;
        }

        public void Update(GameTime gameTime)
        {
            if (isRunning)
            {
                // Elapsed game time is used instead of frame counts, so the delay stays the same
                // length at any frame rate.
                currentMillis += gameTime.ElapsedGameTime.TotalMilliseconds;
            }
        }
    }
}
