/*
 * A walkable strip of path drawn as two mirrored halves. The end piece is 2x1 tiles and uses the
 * path2 sprite, while the regular piece is 2x2 and uses path1. isEnd feeds both the base rectangle
 * and the sprite choice, so the footprint and the drawing always agree.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHousePath : WorldMapObject
    {
	    private bool isEnd;
        
        public WorldMapHauntedHousePath(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool isEnd) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, isEnd ? 1 : 2))
        {
            this.isEnd = isEnd;
        }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}


        public override void Draw(GameTime gameTime,
                                  SpriteBatch sb,
                                  Rectangle pixelBounds)
        {
            // Each half is 90 wide, and the right half starts at X+90 where the left one ends; the
            // height is 95 for the one-row end piece and 190 for the two-row piece.
            if (isEnd)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse-path2"),
                        new Rectangle(pixelBounds.X,
                                      pixelBounds.Y,
                                      90,
                                      95),
                        Color.White);
                // The end piece's right half is only mirrored left to right.
                sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse-path2"),
                        new Rectangle(pixelBounds.X + 90,
                                      pixelBounds.Y,
                                      90,
                                      95),
                        null,
                        Color.White,
                        0f,
                        Vector2.Zero,
                        SpriteEffects.FlipHorizontally, 
                        0f);
            }
            else
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse-path1"),
                        new Rectangle(pixelBounds.X,
                                      pixelBounds.Y,
                                      90,
                                      190),
                        Color.White);
                // Flipping both ways turns the right half by 180 degrees rather than just
                // mirroring it.
                sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse-path1"),
                        new Rectangle(pixelBounds.X + 90,
                                      pixelBounds.Y,
                                      90,
                                      190),
                        null,
                        Color.White,
                        0f,
                        Vector2.Zero,
                        SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically,
                        0f); 
            }
        }
    }
}
