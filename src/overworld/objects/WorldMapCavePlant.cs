/*
 * Draws a small cave plant as pure decoration on one tile that stays walkable.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace RPGEngine.overworld.objects
{
    public class WorldMapCavePlant : WorldMapObject
    {
        public WorldMapCavePlant(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

        /// <summary>
        /// Every tile reports OPEN, so the plant never blocks the player.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        /// <summary>
        /// The 32x28 sprite is offset 30 pixels right and 50 pixels down from the tile's top-left
        /// corner and drawn untinted.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            //32x28
            sb.Draw(WorldSpriteHashtable.GetSprite("caveplant"), new Rectangle(pixelBounds.X+30, pixelBounds.Y+50, 32, 28), Color.White);
        }
    }
}
