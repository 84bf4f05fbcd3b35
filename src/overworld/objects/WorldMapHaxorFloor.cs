/*
 * A walkable floor area that tiles one sprite over its whole footprint. It keeps the rectangle's
 * width and height in tiles, draws one 90×95-pixel copy per tile, and reports every tile as OPEN.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHaxorFloor : WorldMapObject
    {
        private int width, height;

        public WorldMapHaxorFloor(WorldMapLayer layer, Rectangle dimensions) : base(layer, dimensions)
        {
            width = dimensions.Width;
            height = dimensions.Height;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Copies are laid out in 90-pixel columns and 95-pixel rows from the top-left. A 3×2
            // floor draws six sprites, and the last one sits at offset (180, 95).
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    sb.Draw(WorldSpriteHashtable.GetSprite("haxor-floor"), new Rectangle(pixelBounds.X + 90 * i, pixelBounds.Y + 95 * j, 90, 95), Color.White);
                }
            }
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }
    }
}
