/*
 * Draws a fence end post one tile wide and two tall, optionally mirrored, with an orb on top.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloFenceEnd : WorldMapObject
    {
        private bool flip;

        public WorldMapPistrelloFenceEnd(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool flip) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        {
            this.flip = flip;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Only the lower tile is BLOCKED. Row 0 stays OPEN, unlike the bottom corner, which
            // blocks both rows.
            if (Y == 1)
                return WorldMapCollision.Type.BLOCKED;
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellofence-end"), pixelBounds, null, Color.White, 0f, Vector2.Zero, (flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None), 0f);
            // The orb is 52 wide, so in a 90-pixel cell an offset of 18 leaves 20 on the right.
            // The flipped offset of 20 mirrors that placement.
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellofence-orb"), new Rectangle(pixelBounds.X + (flip ? 20 : 18), pixelBounds.Y + 4, 52, 51), Color.White);
        }
    }
}
