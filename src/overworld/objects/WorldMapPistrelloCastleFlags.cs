/*
 * Draws three flags, with a different sprite for the middle one, across a 4×2 tile area that is
 * OPEN on every tile.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloCastleFlags : WorldMapObject
    {
        public WorldMapPistrelloCastleFlags(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 4, 2))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // All three flags are 43×119 at y+75. Left edges at x+70, x+160 and x+245 space them
            // 90 and then 85 pixels apart.
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellocastle-flag1"), new Rectangle(pixelBounds.X+70, pixelBounds.Y+75, 43, 119), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellocastle-flag2"), new Rectangle(pixelBounds.X+160, pixelBounds.Y+75, 43, 119), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellocastle-flag1"), new Rectangle(pixelBounds.X+245, pixelBounds.Y+75, 43, 119), Color.White);
        }
    }
}
