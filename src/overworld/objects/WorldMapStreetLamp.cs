/*
 * A street lamp object one tile wide and three tall. Only row 2 blocks movement, and the lamppost
 * sprite is drawn at a fixed size offset into the bounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace RPGEngine.overworld.objects
{
    /// <summary>
    /// A very pretty street lamp.
    /// </summary>
    public class WorldMapStreetLamp : WorldMapObject
    {
        public WorldMapStreetLamp(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 3))
        {

        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Rows 0 and 1 are open so characters can pass behind the top of the lamp.
            if (Y == 2)
            {
                return WorldMapCollision.Type.BLOCKED;
            }
            else
            {
                return WorldMapCollision.Type.OPEN;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("lamppost"), new Rectangle(pixelBounds.X + 20, pixelBounds.Y + 32, 55, 242), Color.White);
        }
    }
}
