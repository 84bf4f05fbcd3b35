/*
 * A solid 1x1 potted plant that draws a small shadow first and then the plant stretched over its
 * full pixel bounds, so the plant covers the shadow where they overlap.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHousePotPlant : WorldMapObject
    {
        
        public WorldMapHauntedHousePotPlant(WorldMapLayer layer,
                                   int topLeftPtX,
                                   int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.BLOCKED;
		}


        public override void Draw(GameTime gameTime,
                                  SpriteBatch sb,
                                  Rectangle pixelBounds)
        {
			// The shadow rectangle is 60x12 at X+15, Y+83, independent of the bounds' size.
			sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"),
						new Rectangle(pixelBounds.X + 15,
									  pixelBounds.Y + 83,
									  60,
									  12),
						Color.White);
			
			sb.Draw(WorldSpriteHashtable.GetSprite("ghostpotplant"),
						pixelBounds,
						Color.White);
        }
    }
}
