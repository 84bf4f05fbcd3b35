/*
 * Shows a large reminder picture over a 3x2 tile area of the dragon cave without blocking any of
 * it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace RPGEngine.overworld.objects
{
    public class WorldMapDragonCaveBloodSave : WorldMapObject
    {
        public WorldMapDragonCaveBloodSave(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 3, 2))
        {
        }

        /// <summary>
        /// OPEN is returned for every X and Y in the area, so the player can walk across the
        /// picture.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        /// <summary>
        /// The 282x157 sprite is shifted 5 pixels left of the area's top-left corner and drawn at
        /// that fixed size.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            //282x157
            sb.Draw(WorldSpriteHashtable.GetSprite("dragonsavereminder"), new Rectangle(pixelBounds.X-5, pixelBounds.Y, 282, 157), Color.White);
        }
    }
}
