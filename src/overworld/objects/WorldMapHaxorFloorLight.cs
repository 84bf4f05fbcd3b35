/*
 * Draws a floor light on an open 1×1 tile with a glow that pulses in a loop. Update steps a frame
 * counter through 0–99. Draw turns that counter into a sine-based blend factor that fades the glow
 * tint towards black.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
	public class WorldMapHaxorFloorLight : WorldMapObject
	{
		const int framePeriod = 100;
		int frameNo;
		static Color lightTint = new Color(200, 200, 200);
		public WorldMapHaxorFloorLight(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
			: base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
			frameNo = 0;
		}

		public override void Update(GameTime gameTime)
		{
			// Wraps at 100 so the counter never overflows.
			frameNo = (frameNo + 1) % framePeriod;
		}

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			// draw the stationary floor light

			sb.Draw(WorldSpriteHashtable.GetSprite("haxor-floorlight"),
					new Rectangle(pixelBounds.X + 10, pixelBounds.Y + 40, 70, 36), Color.White);

			// Divides by 16 so the 100 frames span about 6.2 radians, close to one full sine
			// cycle. Example: frameNo 25 gives about 1.56 radians, where the sine is near 1.
			double seed = (double)frameNo / 16;
			// Maps the sine from the range −1..1 to the range 0..1 for colourInterpolation.
			float interpol = (float)Math.Sin(seed) / 2 + 0.5f;

			// draw the glow effect
			sb.End();
			sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
			sb.Draw(WorldSpriteHashtable.GetSprite("torchflameglow"), pixelBounds,
				StaticUtilities.colourInterpolation(lightTint, Color.Black, interpol));
			sb.End();
			// Resumes NonPremultiplied blending, so later draws in this batch are not additive.
			sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
		}
	}
}
