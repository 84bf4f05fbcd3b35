/*
 * Fades a black overlay over the overworld map: resetDimmer picks the direction, Update moves
 * alpha 10 per call between 0 and 150, and dimmerIsDone reports when the end is reached.
 */
using RPGEngine.misc;
using RPGEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using RPGEngine.cutscene;


namespace RPGEngine.gamemenu
{
	public static class OverworldDimmer
	{
		private const int maxAlpha = 150;
		private static byte alpha;
		private static bool isDarkening;

		/// <summary>
		/// Darkening starts from clear and lightening from full dim, so each reset runs a complete
		/// 15-step fade.
		/// </summary>
		public static void resetDimmer(bool darkening)
		{
			if (darkening)
			{
				alpha = 0;
			}
			else
			{
				alpha = maxAlpha;
			}
			isDarkening = darkening;
		}
		public static void Update(GameTime gameTime)
		{
			if (isDarkening && alpha < maxAlpha)
			{
				alpha += 10;
				if (alpha > maxAlpha)
				{
					alpha = maxAlpha;
				}
			}
			else if (!isDarkening && alpha > 0)
			{
				alpha -= 10;
				if (alpha < 0)
				{
					alpha = 0;
				}
			}
		}
		public static bool dimmerIsDone()
		{
			return (alpha == maxAlpha && isDarkening) || (alpha == 0 && !isDarkening);
		}
		public static void Draw(GameTime gameTime, SpriteBatch sb)
		{
			RPGEngine.cutscene.ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
			RPGEngine.overworld.GlobalWorldMapHandler.Draw(gameTime, sb);
			// The world map is drawn first so the translucent 1300 by 800 black rectangle covers
			// it.
			sb.Draw(RPGEngine.cutscene.ScreenTransitions.whitePixel, new Rectangle(0, 0, 1300, 800), new Color(0,0,0, (int)alpha));
		}
	}
}
