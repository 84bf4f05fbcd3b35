/*
 * A daycare fence of variable width that returns BLOCKED everywhere and draws one fence sprite per
 * column.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareFence : WorldMapObject
    {
        private int width;

        /// <summary>
        /// The footprint is width columns by two rows, and width is also stored for the draw loop.
        /// </summary>
        public WorldMapChildcareFence(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, width, 2)) 
        {
            this.width = width;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            for (int i = 0; i < width; ++i)
            {
                // Each copy is 90 by 154 pixels, 36 down; width 3 puts copies at 0, 90 and 180.
                sb.Draw(WorldSpriteHashtable.GetSprite("daycare-fence"), new Rectangle(pixelBounds.X+i*90, pixelBounds.Y+36, 90, 154), Color.White);
            }
        }
    }
}
