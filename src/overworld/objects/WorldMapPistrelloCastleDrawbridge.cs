/*
 * Draws the drawbridge sprite inside a 4×3 tile area that never blocks movement.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloCastleDrawbridge : WorldMapObject
    {
        public WorldMapPistrelloCastleDrawbridge(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 4, 3))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The sprite covers x+74 to x+286. For the same top-left point, the chain columns
            // drawn by WorldMapPistrelloCastleDrawbridgeChain fall just inside those edges.
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrellocastle-drawbridge"), new Rectangle(pixelBounds.X+74, pixelBounds.Y+68, 212, 217), Color.White);
        }
    }
}
