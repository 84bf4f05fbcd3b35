/*
 * Draws a horizontal run of fence, width tiles long and two rows tall. Only row 1, the lower row,
 * blocks movement; row 0 is OPEN.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloFenceEW : WorldMapObject
    {
        private int width;

        public WorldMapPistrelloFenceEW(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, width, 2))
        {
            this.width = width;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            if (Y == 1)
                return WorldMapCollision.Type.BLOCKED;
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // One 90×190 segment per tile, each 90 pixels to the right of the last, so the run
            // ends at x + 90×width. A width of 0 draws nothing.
            for (int j = 0; j < width; ++j)
                sb.Draw(WorldSpriteHashtable.GetSprite("pistrellofence-ew"), new Rectangle(pixelBounds.X + 90*j, pixelBounds.Y, 90, 190), Color.White);
        }
    }
}
