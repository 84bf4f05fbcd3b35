/*
 * A walkable horizontal strip, numOfTiles wide and one tile tall, of the north-south grass-to-sand
 * border sprite. It is mirrored vertically when the grass is to be on the top.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapGrassToSandNS : WorldMapObject {
        private int numOfTiles;
        private bool grassNorth;
        public WorldMapGrassToSandNS(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int numOfTiles, bool grassIsOnTheTopSide) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, numOfTiles, 1)) {
            this.numOfTiles = numOfTiles;
            this.grassNorth = grassIsOnTheTopSide;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.OPEN;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            for (int i = 0; i < this.numOfTiles; i++) {
                // Tiles run rightward 90 pixels apart, so numOfTiles 4 covers 360 pixels. The
                // sprite as stored is drawn when grassNorth is false, and only the flip decides
                // which side the grass shows on.
                sb.Draw(WorldSpriteHashtable.GetSprite("grass-to-dirt-ns"), new Rectangle(pixelBounds.X + 90 * i, pixelBounds.Y, 90, 95), null, Color.White, 0.0f, new Vector2(0, 0), this.grassNorth ? SpriteEffects.FlipVertically : SpriteEffects.None, 0.0f);
            }
        }
    }
}
