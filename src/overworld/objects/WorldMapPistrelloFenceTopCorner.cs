/*
 * Draws a top fence corner one tile wide and two tall, optionally mirrored, with an orb on top.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloFenceTopCorner : WorldMapObject
    {
        private bool flip;

        public WorldMapPistrelloFenceTopCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool flip) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        {
            this.flip = flip;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Only row 1, the lower tile, is BLOCKED, so row 0 can be walked through.
            if (Y == 1)
                return WorldMapCollision.Type.BLOCKED;
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellofence-corner-top"), pixelBounds, null, Color.White, 0f, Vector2.Zero, (flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None), 0f);
            // The orb is 52 wide, so in a 90-pixel cell an offset of 18 leaves 20 pixels on the
            // right. The flipped offset of 20 places it at the mirrored spot.
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellofence-orb"), new Rectangle(pixelBounds.X + (flip ? 20 : 18), pixelBounds.Y + 4, 52, 51), Color.White);
        }
    }
}
