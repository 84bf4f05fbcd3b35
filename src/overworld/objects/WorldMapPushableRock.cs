using System;
using Microsoft.Xna.Framework;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPushableRock : WorldMapPushableObject
    {
        //can only push in 4 directions; pushes across a square breaks roughly 6 frames
        public WorldMapPushableRock(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1), "pushable-rock")
        {
            // Sets the push speed; with 4 the move takes several frames.
            moveSpeed = 4;
        }


        /// <summary>
        /// Every tile the rock covers blocks movement, so the player has to push it rather than
        /// walk through it.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) { return WorldMapCollision.Type.BLOCKED; }
    }
}
