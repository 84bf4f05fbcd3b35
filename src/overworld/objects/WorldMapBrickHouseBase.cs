/*
 * Describes the lower walled part of a brick house as a 3 by 3 tile object whose rectangle starts
 * one tile right of the given point. It draws the wall sprite and, while the door is shut, a
 * locked-door sprite over it. The top row is open and the middle row blocks. The bottom row also
 * blocks, except its middle door tile when the door is open.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapBrickHouseBase : WorldMapObject {
        /// <summary>
        /// Set once in the constructor. Both Draw and getCollisionOnTile read it.
        /// </summary>
        private bool open;
        public WorldMapBrickHouseBase(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool doorIsOpen) : base(layer, new Rectangle(topLeftPtX+1, topLeftPtY, 3, 3)) {
            this.open = doorIsOpen;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // The wall is 270 pixels wide, three 90-pixel tiles, and starts 135 pixels down,
            // leaving the upper area for a roof drawn separately.
            sb.Draw(WorldSpriteHashtable.GetSprite("normalhouse-base"), new Rectangle(pixelBounds.X, pixelBounds.Y+135, 270, 151), Color.White);
            if (!open) { //door is locked
                sb.Draw(WorldSpriteHashtable.GetSprite("normalhouse-lockeddoor"), new Rectangle(pixelBounds.X+92, pixelBounds.Y+170, 85, 114), Color.White);
            }
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            if (Y == 1) { //roof starts 1 tiles above 2nd wall
                return WorldMapCollision.Type.BLOCKED;
            } else if (Y == 2) {
                // X == 1 is the middle of the three columns. Because the rectangle is shifted one
                // tile right, that is topLeftPtX + 2 in map terms. An open door returns
                // NPC_CANT_WALK rather than OPEN.
                if (X == 1 && this.open) return WorldMapCollision.Type.NPC_CANT_WALK; //door is open
                else return WorldMapCollision.Type.BLOCKED;
            }
            return WorldMapCollision.Type.OPEN;
        }
    }
}
