/*
 * Draws the walls of a straw house and decides which of its 3×3 tiles block movement. Row 0 is
 * OPEN and row 1 is BLOCKED. Row 2 is BLOCKED except for the middle tile, which is NPC_CANT_WALK.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapStrawHouseBase : WorldMapObject
    {
        /// <summary>
        /// The footprint starts one tile right of the given point. For the same point, it lies
        /// under the middle three of WorldMapStrawHouseRoof's five columns.
        /// </summary>
        public WorldMapStrawHouseBase(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX+1, topLeftPtY, 3, 3))
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Drawn from y+95, one row down, at 270×190: three 90-pixel columns by two 95-pixel
            // rows. Row 0 is left unpainted.
            sb.Draw(WorldSpriteHashtable.GetSprite("strawhouse-base"), new Rectangle(pixelBounds.X, pixelBounds.Y + 95, 270, 190), Color.White);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            if (Y == 1)
                return WorldMapCollision.Type.BLOCKED;
            if (Y == 2)
            {
                if (X == 1)
                    return WorldMapCollision.Type.NPC_CANT_WALK;
                return WorldMapCollision.Type.BLOCKED;
            }

            return WorldMapCollision.Type.OPEN;
        }
    }
}
