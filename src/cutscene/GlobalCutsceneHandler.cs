/*
 * Runs one top-level cutscene at a time and locks world-map movement while it plays. Starting a
 * cutscene locks movement and then calls execute. Update advances it every frame, and once isDone
 * reports true it unlocks movement and clears the slot. Four shared colours for dialogue text also
 * live here.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPGEngine.misc;
using RPGEngine.overworld;

namespace RPGEngine.cutscene
{
    public static class GlobalCutsceneHandler
    {
        public static Color playerTextColour = new Color(126, 180, 255);
        public static Color liamTextColour = new Color(255, 170, 70);
        public static Color joshTextColour = new Color(84, 221, 64);
        public static Color mariaTextColour = new Color(238, 110, 255);

        /// <summary>
        /// Only one slot exists. Starting a cutscene while another plays replaces the old one.
        /// </summary>
        private static CutsceneCutscene currentMovie = null;

        public static void startTopLevelCutscene(CutsceneCutscene movie)
        {
            // Locking comes before execute, so the cutscene's first step already runs with
            // movement frozen.
            GlobalWorldMapHandler.setMovementLocked(true);
            currentMovie = movie;
            currentMovie.execute();
        }

        public static void Update(GameTime gameTime)
        {
            if (currentMovie != null)
            {
                currentMovie.Update(gameTime);

                // Clearing currentMovie stops later Updates from touching a finished cutscene.
                if (currentMovie.isDone())
                {
                    GlobalWorldMapHandler.setMovementLocked(false);
                    currentMovie = null;
                }
            }
        }
    }
}
