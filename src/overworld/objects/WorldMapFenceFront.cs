/*
 * A one-row fence running length tiles to the right. Every tile is blocked, and it is drawn as
 * length tinted copies of the front fence sprite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapFenceFront : WorldMapObject {
        private int length;
        private Color colour;
        public WorldMapFenceFront(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int length, Color colour) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, length, 1)) {
            this.length = length;
            this.colour = colour;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.BLOCKED;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // Each copy sits 90 pixels right of the last, so length 4 draws at X+0, 90, 180 and
            // 270. A length of zero or less draws nothing and gives the base rectangle no width.
            for (int i = 0; i < this.length; i++) {
                sb.Draw(WorldSpriteHashtable.GetSprite("fence-front"), new Rectangle(pixelBounds.X + i * 90, pixelBounds.Y, 90, 95), this.colour);
            }
        }
    }
}
