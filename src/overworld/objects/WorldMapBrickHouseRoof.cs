/*
 * Defines a 5 by 2 tile roof whose one sprite is tinted with the colour given at construction.
 * Only the two outer tiles of the top row are walkable. Every other tile returns NPC_CANT_WALK,
 * including any X or Y outside those two.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapBrickHouseRoof : WorldMapObject {
        private Color roofCol;
        public WorldMapBrickHouseRoof(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, Color roofColour) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 5, 2)) {
            this.roofCol = roofColour;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            if (Y == 0) {
                if (X == 0 || X == 4) {
                    return WorldMapCollision.Type.OPEN;
                }
            }
            return WorldMapCollision.Type.NPC_CANT_WALK;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // The 350 by 120 sprite is placed 50 pixels right and 35 down inside pixelBounds
            // rather than stretched to fill it.
            sb.Draw(WorldSpriteHashtable.GetSprite("normalhouse-roof"), new Rectangle(pixelBounds.X + 50, pixelBounds.Y + 35, 350, 120), roofCol);
        }
    }
}
