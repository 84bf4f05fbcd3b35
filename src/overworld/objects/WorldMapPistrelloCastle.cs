/*
 * Draws the castle as one sprite followed by its horizontal mirror, so the left half alone
 * supplies both sides. The 10×7 tile footprint is OPEN on every tile.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloCastle : WorldMapObject
    {
        public WorldMapPistrelloCastle(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 10, 7))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The two halves span 900 pixels and end 665 pixels down (14 + 651). That matches 10
            // columns of 90 and 7 rows of 95, the steps the fence classes draw with.
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellocastle"), new Rectangle(pixelBounds.X, pixelBounds.Y + 14, 450, 651), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellocastle"), new Rectangle(pixelBounds.X + 450, pixelBounds.Y + 14, 450, 651), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipHorizontally, 0f);
        }
    }
}
