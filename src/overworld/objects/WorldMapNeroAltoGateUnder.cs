/*
 * Draws the pole under a gate as a map object one tile wide and two tall that never blocks
 * movement.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace RPGEngine.overworld.objects
{
    /// <summary>
    /// Draws the pole at the bottom of Alto's Gate.
    /// </summary>
    public class WorldMapNeroAltoGateUnder : WorldMapObject
    {
        public WorldMapNeroAltoGateUnder(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        {

        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The pole is drawn at a fixed 29 by 114 pixels, offset into the bounds, rather than
            // stretched to fill them.
            sb.Draw(WorldSpriteHashtable.GetSprite("altogate-pole"),
                new Rectangle(pixelBounds.X + 28, pixelBounds.Y + 33, 29, 114), Color.White);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }
    }
}
