/*
 * A single blocked tile showing a bush.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapBush : WorldMapObject {
        public WorldMapBush(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : 
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) {
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.BLOCKED;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // The sprite is 74 pixels tall and starts 21 pixels down, so its bottom lands at 95.
            // That matches the 95-pixel tile height the other objects step by.
            sb.Draw(WorldSpriteHashtable.GetSprite("bush"), new Rectangle(pixelBounds.X, pixelBounds.Y + 21, 90, 74), Color.White);
        }
    }
}
