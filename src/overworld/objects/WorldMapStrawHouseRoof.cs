/*
 * Draws a straw house roof, with an optional chimney, over a 5×2 tile area that is OPEN on every
 * tile, so the roof never blocks movement.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapStrawHouseRoof : WorldMapObject
    {
        private bool chimney;

        public WorldMapStrawHouseRoof(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool chimney) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 5, 2))
        {
            this.chimney = chimney;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("strawhouse-roof"), new Rectangle(pixelBounds.X+25, pixelBounds.Y+35, 400, 149), Color.White);
            // The chimney is drawn after the roof so it overlaps it, rising from the top edge at
            // x+285.
            if (chimney)
                sb.Draw(WorldSpriteHashtable.GetSprite("strawhouse-chimney"), new Rectangle(pixelBounds.X+285, pixelBounds.Y, 57, 83), Color.White);
        }
    }
}
