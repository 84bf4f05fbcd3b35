using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapStairsUp : WorldMapObject
    {
        public WorldMapStairsUp(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) //stairs take 1 collision box dimension
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) { return WorldMapCollision.Type.OPEN; } //player can walk over them

        //Overworld stair images are only 90 pixels wide...
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Same 80x80 inset placement as the down stairs.
            sb.Draw(WorldSpriteHashtable.GetSprite("stairsup"), new Rectangle(pixelBounds.X + 5, pixelBounds.Y + 15, 80, 80), Color.White);
        }
    }
}
