/*
 * Draws the castle's final-boss character and starts the final showdown cutscene when the player
 * interacts with it. Once setStartGlow is called, Update counts frames, and after 40 of them
 * drawCharacterSprite adds a pulsing additive glow over a glowing sprite. Until then the sprite
 * shown follows the current facing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
	public class HaxorSprite : WorldMapNonPlayerObject
	{
		private bool isGlowing;
		/// <summary>
		/// Counts Update calls since glowing began. It only advances while isGlowing is true, so
		/// the glow delay starts at the setStartGlow call.
		/// </summary>
		private int glowFrame;

		public HaxorSprite(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
			: base(layer, topLeftPtX, topLeftPtY, null, false)
		{
			setFaceDirection(CharacterMovement.Direction.UP);
			isGlowing = false;
			glowFrame = 0;
		}

		public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
		{
			// The base query runs first. After that, the showdown cutscene starts every time,
			// whatever tile or direction the query came from.
			base.doQueryOnTile(X, Y, queryFrom);
			GlobalCutsceneHandler.startTopLevelCutscene(new mapgeneration.HaxorCastle.FinalShowdownCutscene());
			return true;
		}

		public void setStartGlow()
		{
			isGlowing = true;
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			if (isGlowing)
				++glowFrame;
		}

		protected override void drawCharacterSprite(SpriteBatch sb, Rectangle pixelBounds, Color tint)
		{
			// The rectangle is a local copy of a struct, so this resize only changes this draw. It
			// keeps the sprite centred by adding 6 pixels on each side, and adds all 12 extra
			// pixels of height above the tile.
			pixelBounds.Y = pixelBounds.Y - 12;
			pixelBounds.X = pixelBounds.X - 6;
			pixelBounds.Width = pixelBounds.Width + 12;
			pixelBounds.Height = pixelBounds.Height + 12;

			if (isGlowing)
			{
				if (glowFrame > 40)
				{
					// draw the glow effect
					sb.End();
					sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
					// Sine of a whole-number radian value jumps around from frame to frame, on top
					// of a slow linear growth. Example: glowFrame 41 gives 14·sin(21) ≈ 11.7 plus
					// 21/2 = 10 (integer division), so growx is 21.
					int growx = (int)(14 * Math.Sin(glowFrame - 20) + (glowFrame - 20)/2);
					// The same sprite is drawn twice under additive blending, which roughly
					// doubles the glow's brightness.
					for (int i = 0; i < 2; ++i)
						sb.Draw(WorldSpriteHashtable.GetSprite("torchflameglow"),
								new Rectangle(pixelBounds.X + 55, pixelBounds.Y + 50, pixelBounds.Width + growx, pixelBounds.Height + growx),
								null, Color.White, 0, new Vector2(35, 35), SpriteEffects.None, 0);

					// The batch is ended and begun again with NonPremultiplied blending, so the
					// glowing body and any later draws in this batch are not blended additively.
					sb.End();
					sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
				}

				sb.Draw(WorldSpriteHashtable.GetSprite("haxor-down-glow"), pixelBounds, tint);
			}
			else
				switch (moveDirection)
				{
					case CharacterMovement.Direction.DOWN:
						sb.Draw(WorldSpriteHashtable.GetSprite("haxor-down"), pixelBounds, tint);
						break;

					case CharacterMovement.Direction.UP:
						sb.Draw(WorldSpriteHashtable.GetSprite("haxor-up"), pixelBounds, tint);
						break;
				}
		}
	}
}
