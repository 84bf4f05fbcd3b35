/*
 * Defines a one-tile ground plant that reports open collision on every tile, so characters walk
 * through it. Draw puts the forestgroundplant sprite at a fixed 75x39 size, offset 7 pixels right
 * and 30 down inside the tile.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapForestTwistyPlants : WorldMapObject
    {
        public WorldMapForestTwistyPlants(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("forestgroundplant"), new Rectangle(pixelBounds.X + 7, pixelBounds.Y + 30, 75, 39), Color.White);
        }
    }
}
