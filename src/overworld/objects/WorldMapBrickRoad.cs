/*
 * Lays a rectangle of brick road that never blocks movement, repeating one sprite once per tile of
 * the given dimensions.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapBrickRoad : WorldMapObject {
        private Rectangle rect;
        public WorldMapBrickRoad(WorldMapLayer layer, Rectangle dimensions) : base(layer, dimensions) {
            this.rect = dimensions;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.OPEN;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // Draws Width × Height copies in 90 by 95 pixel steps. A 3 by 2 road makes six draws
            // covering 270 by 190 pixels. Only the size of rect is read here, not its position.
            for (int i = 0; i < this.rect.Width; i++) {
                for (int j = 0; j < this.rect.Height; j++) {
                    sb.Draw(WorldSpriteHashtable.GetSprite("brickroad"), new Rectangle(pixelBounds.X+i*90, pixelBounds.Y+j*95, 90, 95), Color.White);
                }
            }
        }
    }
}
