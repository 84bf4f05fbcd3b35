/*
 * A single blocked tile showing a rock whose sprite variant and tint are chosen at construction.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapRock : WorldMapObject {
        private string rockType;
        private Color rockColour;
        public WorldMapRock(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, byte rockType, Color rockColour) : 
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) {
            // The byte is appended as decimal digits, so rockType 2 gives the sprite key "rock2".
            // The key is built once here and reused on every Draw.
            this.rockType = "rock" + rockType;
            this.rockColour = rockColour;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.BLOCKED;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            sb.Draw(WorldSpriteHashtable.GetSprite(rockType), pixelBounds, rockColour);
        }
    }
}
