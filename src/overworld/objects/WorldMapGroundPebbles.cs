/*
 * Sprinkles up to three tinted pebble sprites on one walkable tile, with the count set at
 * construction.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapGroundPebbles : WorldMapObject {
        private int num;
        private Color pebbleColour;
        public WorldMapGroundPebbles(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int numOfPebbles, Color pebbleColour) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) {
            this.num = numOfPebbles;
            this.pebbleColour = pebbleColour;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.OPEN;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // The first pebble is drawn unconditionally, so numOfPebbles of 0 or below still shows
            // one.
            sb.Draw(WorldSpriteHashtable.GetSprite("groundpebble"), new Rectangle(pixelBounds.X + 10, pixelBounds.Y + 20, 20,15), pebbleColour);
            // Counts above 3 act like 3: a count of 5 draws the same three pebbles at offsets
            // (10,20), (60,40) and (30,80). Each pebble is 20 by 15 pixels.
            if (num > 1) {
                sb.Draw(WorldSpriteHashtable.GetSprite("groundpebble"), new Rectangle(pixelBounds.X + 60, pixelBounds.Y+40, 20, 15), pebbleColour);
            }
            if (num > 2) {
                sb.Draw(WorldSpriteHashtable.GetSprite("groundpebble"), new Rectangle(pixelBounds.X + 30, pixelBounds.Y + 80, 20, 15), pebbleColour);
            }
        }
    }
}
