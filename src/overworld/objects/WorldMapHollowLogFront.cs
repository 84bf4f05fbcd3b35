/*
 * Draws the front half of the hollow log over 7x2 tiles with open collision. Its image rectangle,
 * 630x140 pixels starting 55 below the top, matches the one WorldMapHollowLogBack uses, so the two
 * halves line up when placed at the same tile.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHollowLogFront : WorldMapObject
    {
        public WorldMapHollowLogFront(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 7, 2))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("hollowlog-front"), new Rectangle(pixelBounds.X, pixelBounds.Y + 55, 90 * 7, 140), Color.White);
        }
    }
}
