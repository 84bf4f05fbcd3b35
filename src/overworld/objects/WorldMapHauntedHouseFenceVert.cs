/*
 * A vertical fence piece with the same 1x2 footprint and bottom-row collision as the horizontal
 * one, choosing between corner and straight sprites; here the mirror flag has no default and must
 * be passed.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
	public class WorldMapHauntedHouseFenceVert : WorldMapObject
	{
		private bool isCorner;
		private bool isFlipped;

		public WorldMapHauntedHouseFenceVert(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool isCorner, bool isFlipped) :
			base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
		{
			this.isCorner = isCorner;
			this.isFlipped = isFlipped;
		}


		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			if (Y == 1)
			    return WorldMapCollision.Type.BLOCKED;
			else
				return WorldMapCollision.Type.OPEN;
		}


		public override void Draw(GameTime gameTime,
								  SpriteBatch sb,
								  Rectangle pixelBounds)
		{
			// Whichever sprite is chosen fills the whole pixel bounds, mirrored left to right when
			// isFlipped is set.
			string textureID = isCorner ? "hauntedhouse-fence-corner" : "hauntedhouse-fence-vert";
			SpriteEffects flipEffect = isFlipped ? SpriteEffects.FlipHorizontally : SpriteEffects.None;

			sb.Draw(WorldSpriteHashtable.GetSprite(textureID),
					pixelBounds,
					null,
					Color.White,
					0f,
					Vector2.Zero,
					flipEffect,
					0f);
		}
	}
}
