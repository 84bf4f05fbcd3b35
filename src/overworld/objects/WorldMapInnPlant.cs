/*
 * Describes a 1-by-2 tile world-map decoration that blocks movement on all but its Y = 0 row and
 * draws a shadow plus a plant sprite at fixed pixel offsets inside the bounds it is given.
 */
using System;
using Microsoft.Xna.Framework;

namespace RPGEngine.overworld.objects {
    public class WorldMapInnPlant : WorldMapObject {
        
        #region constructors

        public WorldMapInnPlant(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2)) {
            
        }
        #endregion

        #region override fns

        /// <summary>
        /// X is never read; only Y decides, so a Y of 0 gives OPEN and any other Y, negative values
        /// included, gives BLOCKED.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            if (Y == 0) {
                return WorldMapCollision.Type.OPEN;
            } else {
                return WorldMapCollision.Type.BLOCKED;
            }
        }

        public override void Draw(GameTime gameTime, Microsoft.Xna.Framework.Graphics.SpriteBatch sb, Rectangle pixelBounds) {
            // The shadow is drawn first at pixel Y + 160 to + 182, just around the plant's bottom
            // edge at + 55 + 124 = + 179, so it sits under the plant's base.
            sb.Draw(
                WorldSpriteHashtable.GetSprite("shadowcircle"),
                new Rectangle(
                    pixelBounds.X + 10,
                    pixelBounds.Y + 160,
                    65, 22
                 ), Color.White); ;
            sb.Draw(
                WorldSpriteHashtable.GetSprite("innplant"),
                new Rectangle(
                    pixelBounds.X + 7,
                    pixelBounds.Y + 55,
                    74, 124
                ), Color.White);
        }
        #endregion
    }
}
