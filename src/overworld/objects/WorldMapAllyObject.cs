/*
 * A one-tile party member on the map that blocks NPC movement on its tile and can swap its normal
 * sprite for scripted animations chosen by specialSpriteId. Update advances a frame counter for
 * those animations before the base update, and drawing picks sprites and offsets from that
 * counter. Each Draw caches its pixel bounds so reallyDraw can repaint the same sprite later in
 * the frame, which the map layer uses to put one walking character over another.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
	public class WorldMapAllyObject : WorldMapCharacterObject
	{
		/// <summary>
		/// Bounds from the most recent Draw, reused by reallyDraw.
		/// </summary>
		private Rectangle oldSpriteBounds;
		private int frameSpecialSprite;

		public WorldMapAllyObject (WorldMapLayer layer, int tileLocationX, int tileLocationY, WorldMapCharacterFrames frames) : base (layer, new Rectangle (tileLocationX, tileLocationY, 1, 1), frames) {
		}

		public override objectTypes GetObjectType () { return objectTypes.ALLY; }

		public override void Draw (GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
			oldSpriteBounds = pixelBounds;
			base.Draw (gameTime, sb, pixelBounds);
		}

		/// <summary>
		/// Skips the caching in Draw and paints at the last cached bounds.
		/// </summary>
		public void reallyDraw (GameTime gameTime, SpriteBatch sb) {
			base.Draw (gameTime, sb, oldSpriteBounds);
		}

		public override WorldMapCollision.Type getCollisionOnTile (int X, int Y) { return WorldMapCollision.Type.NPC_CANT_WALK; }

		public override void Update (GameTime gameTime)
		{
			switch (specialSpriteId) {
			// Ids 1 and 3 loop the counter from 0 to 19; id 2 counts up without wrapping, driving
			// the head shake and the growing tint.
			case 1:
			case 3:
				frameSpecialSprite = (frameSpecialSprite + 1) % 20;	// 20 = 5 physical dude frames * 4
				break;
			case 2:
				frameSpecialSprite += 1;
				break;
			}
			base.Update (gameTime);
		}

		/// <summary>
		/// Restarts the special animation from its first frame.
		/// </summary>
		public void resetSpecialSpriteFrame () { frameSpecialSprite = 0; }

		/// <summary>
		/// Four five-frame phases: arms-1, arms-2, then the same two flipped vertically; the right
		/// arm, 80 pixels over, is also mirrored horizontally. Frame 12 therefore draws arms-1
		/// upside down.
		/// </summary>
		private void drawKingDavidArms (SpriteBatch sb, Rectangle pixelBounds) {
			if (frameSpecialSprite < 5) {
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-arms-1"), new Rectangle (pixelBounds.X + 5, pixelBounds.Y + 30, 14, 45), Color.White);
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-arms-1"), new Rectangle (pixelBounds.X + 80, pixelBounds.Y + 30, 14, 45), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipHorizontally, 0f);
			} else if (frameSpecialSprite < 10) {
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-arms-2"), new Rectangle (pixelBounds.X + 5, pixelBounds.Y + 30, 13, 30), Color.White);
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-arms-2"), new Rectangle (pixelBounds.X + 80, pixelBounds.Y + 30, 13, 30), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipHorizontally, 0f);
			} else if (frameSpecialSprite < 15) {
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-arms-1"), new Rectangle (pixelBounds.X + 5, pixelBounds.Y + 30, 14, 45), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipVertically, 0f);
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-arms-1"), new Rectangle (pixelBounds.X + 80, pixelBounds.Y + 30, 14, 45), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically, 0f);
			} else {
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-arms-2"), new Rectangle (pixelBounds.X + 5, pixelBounds.Y + 30, 13, 30), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipVertically, 0f);
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-arms-2"), new Rectangle (pixelBounds.X + 80, pixelBounds.Y + 30, 13, 30), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically, 0f);
			}
		}

		protected override void drawCharacterSprite (SpriteBatch sb, Rectangle pixelBounds, Color tint) {
			switch (specialSpriteId) {
			case 1:	// KING DAVID PANIC
				// Frames 0-4 and 10-14 use the first body sprite, 5-9 and 15-19 the second.
				if (frameSpecialSprite < 5 || (frameSpecialSprite >= 10 && frameSpecialSprite < 15)) {
					sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-up-1"), pixelBounds, tint);
				} else {
					sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-panic-up-2"), pixelBounds, tint);
				}
				drawKingDavidArms (sb, pixelBounds);
				break;
			case 2:	// KING DAVID ANGRY
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-angry-body1"), pixelBounds, Color.White);
				// The head shakes 3 pixels left for four frames, then right for four; pixelBounds
				// is a struct copy, so the caller's rectangle is unchanged.
				if (frameSpecialSprite % 8 < 4) {
					pixelBounds.X -= 3;
				} else {
					pixelBounds.X += 3;
				}
				// Tint moves from white toward dark red by frame / 90, so frame 45 gives 0.5.
				sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-angry-head1"), pixelBounds, StaticUtilities.colourInterpolation(Color.White, new Color((byte)200,(byte)30,(byte)30), ((float)frameSpecialSprite) / 90f));
				break;
			case 3:	// KING DAVID DOWN
				if (frameSpecialSprite < 5 || (frameSpecialSprite >= 10 && frameSpecialSprite < 15)) {
					sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-angry-front1"), pixelBounds, tint);
				} else {
					sb.Draw (WorldSpriteHashtable.GetSprite ("kingdavid-angry-front2"), pixelBounds, tint);
				}
				drawKingDavidArms (sb, pixelBounds);
				break;
			default:
				base.drawCharacterSprite (sb, pixelBounds, tint);
				break;
			}
		}
	}
}
