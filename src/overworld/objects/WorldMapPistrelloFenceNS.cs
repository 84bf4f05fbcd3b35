/*
 * Draws a vertical run of fence, one tile wide and height tiles tall, optionally mirrored. Every
 * tile is BLOCKED.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloFenceNS : WorldMapObject
    {
        private bool flip;
        private int height;

        public WorldMapPistrelloFenceNS(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool flip, int height) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, height))
        {
            this.flip = flip;
            this.height = height;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // One 90×95 segment per tile, each 95 pixels below the last. flip mirrors each segment
            // in place, so the run keeps its position and only faces the other way. A height of 0
            // draws nothing.
            for (int j = 0; j < height; ++j)
                sb.Draw(WorldSpriteHashtable.GetSprite("pistrellofence-ns"), new Rectangle(pixelBounds.X, pixelBounds.Y + 95*j, 90, 95), null, Color.White, 0f, Vector2.Zero, flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0f);
        }
    }
}
