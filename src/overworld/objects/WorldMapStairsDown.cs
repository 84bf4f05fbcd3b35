using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapStairsDown : WorldMapObject
    {
        public WorldMapStairsDown(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) //stairs take 1 collision box dimension
        {
        }

        /// <summary>
        /// The stairs never block movement, so any transition must come from elsewhere.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) { return WorldMapCollision.Type.OPEN; } //player can walk over them

        //Overworld stair images are only 90 pixels wide...
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Insets the sprite 5 px horizontally and 15 px down, drawing it 80x80 inside the
            // tile.
            sb.Draw(WorldSpriteHashtable.GetSprite("stairsdown"), new Rectangle(pixelBounds.X + 5, pixelBounds.Y + 15, 80, 80), Color.White);
        }
    }
}
