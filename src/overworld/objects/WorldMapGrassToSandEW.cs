/*
 * A walkable vertical strip, one tile wide and numOfTiles tall, of the east-west grass-to-sand
 * border sprite. It is mirrored horizontally when the grass is to be on the west.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapGrassToSandEW : WorldMapObject {
        private int numOfTiles;
        private bool grassWest;
        public WorldMapGrassToSandEW(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int numOfTiles, bool grassIsOnTheLeftSide) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, numOfTiles)) {
            this.numOfTiles = numOfTiles;
            this.grassWest = grassIsOnTheLeftSide;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.OPEN;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // Tiles stack downward 95 pixels apart, so numOfTiles 3 draws at Y+0, 95 and 190. The
            // sprite as stored is drawn when grassWest is false, and only the flip decides which
            // side the grass shows on.
            for (int i = 0; i < this.numOfTiles; i++) {
                sb.Draw(WorldSpriteHashtable.GetSprite("grass-to-dirt-ew"), new Rectangle(pixelBounds.X, pixelBounds.Y + 95 * i, 90, 95), null, Color.White, 0.0f, new Vector2(0, 0), this.grassWest ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0.0f);
            }
        }
    }
}
