/*
 * A 4 by 3 gate drawn as one sprite stretched over its bounds. Only the two outer tiles of the
 * bottom row block. The two middle bottom tiles between them and every tile in the upper rows stay
 * open, so movement can pass through.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapPreludeTownGate : WorldMapObject {
        public WorldMapPreludeTownGate(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 4, 3)) {
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            sb.Draw(WorldSpriteHashtable.GetSprite("preludetowngate"), pixelBounds, Color.White);
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            if (Y == 2) {
                if (X == 0 || X == 3) return WorldMapCollision.Type.BLOCKED;
            }
            return WorldMapCollision.Type.OPEN;
        }
    }
}
