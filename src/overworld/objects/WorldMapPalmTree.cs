/*
 * A palm tree two tiles tall whose upper tile is walkable and whose lower tile blocks. It is drawn
 * as a shadow under a tree sprite stretched to the whole pixelBounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapPalmTree : WorldMapObject {
        public WorldMapPalmTree(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : 
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2)) {
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            if (Y == 1) return WorldMapCollision.Type.BLOCKED;
            else return WorldMapCollision.Type.OPEN;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // The shadow is drawn first so the tree covers it. It sits 170 pixels down, is 30
            // pixels tall and is 10 pixels narrower than the bounds.
            sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(pixelBounds.X, pixelBounds.Y + 170, pixelBounds.Width - 10, 30), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("palmtree"), pixelBounds, Color.White);
        }
    }
}
