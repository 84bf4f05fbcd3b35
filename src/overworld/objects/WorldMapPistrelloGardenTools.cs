/*
 * Draws a bucket-and-hoe sprite inside a 1×2 tile area that is OPEN on every tile, so it never
 * blocks movement.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloGardenTools : WorldMapObject
    {
        public WorldMapPistrelloGardenTools(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The 60×110 image sits 15 pixels in from the top-left corner of the area.
            sb.Draw(WorldSpriteHashtable.GetSprite("bucketandhoe"), new Rectangle(pixelBounds.X+15, pixelBounds.Y+15, 60, 110), Color.White);
        }
    }
}
