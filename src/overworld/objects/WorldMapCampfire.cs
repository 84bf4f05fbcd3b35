/*
 * Defines a one-tile campfire that never blocks movement, because every tile it covers reports
 * open collision. It draws the burntcampfire sprite at a fixed 66x28 size, offset 12 pixels right
 * and 40 down inside the tile's pixel bounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapCampfire : WorldMapObject
    {
        public WorldMapCampfire(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("burntcampfire"), new Rectangle(pixelBounds.X + 12, pixelBounds.Y + 40, 66, 28), Color.White);
        }
    }
}
