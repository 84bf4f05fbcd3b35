/*
 * A walkable 1x1 decoration that overrides only collision and drawing, placing a 28x40 crack
 * sprite at X+5 within its tile bounds.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHouseWallCrack : WorldMapObject
    {
        
        public WorldMapHauntedHouseWallCrack(WorldMapLayer layer,
                                   int topLeftPtX,
                                   int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}


        public override void Draw(GameTime gameTime,
                                  SpriteBatch sb,
                                  Rectangle pixelBounds)
        {
			sb.Draw(WorldSpriteHashtable.GetSprite("ghostwallcrack"),
						new Rectangle(pixelBounds.X + 5,
									  pixelBounds.Y + 0,
									  28,
									  40),
						Color.White);
        }
    }
}
