/*
 * A horizontal fence piece one tile wide and two tall whose lower tile blocks movement; one flag
 * picks the end or middle sprite and another mirrors it, and the mirror flag is optional and off
 * by default.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
	public class WorldMapHauntedHouseFenceHoriz : WorldMapObject
	{
	    private bool isEnd;
		private bool isFlipped;

		public WorldMapHauntedHouseFenceHoriz(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool isEnd, bool isFlipped = false) :
			base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
		{
	        this.isEnd = isEnd;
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
		    // The chosen sprite is stretched over the whole 1x2 pixel bounds, and the flip uses
		    // the full Draw overload with no source rectangle, rotation or origin change.
		    string textureID = isEnd ? "hauntedhouse-fence-horizend" : "hauntedhouse-fence-horiz";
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
