/*
 * Two fence pieces drawn with a tint and optional horizontal mirroring. WorldMapFenceSide is a
 * vertical run one tile wide and length + 1 tall. Its first length rows block and hold fence
 * sprites, and the extra last row is walkable and holds only a small end post.
 * WorldMapFenceSideEnd is a single blocked tile filled by one back-end sprite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapFenceSide : WorldMapObject {
        private int length;
        private Color colour;
        private bool flip; //picket section is on left?
        public WorldMapFenceSide(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int length, Color colour, bool picketsOnLeft) : 
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, length + 1)) {
            this.length = length;
            this.colour = colour;
            this.flip = picketsOnLeft;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            // Y == length is that extra row. With length 2 the rectangle is 3 tall: rows 0 and 1
            // block and row 2 is open.
            if (Y == this.length) return WorldMapCollision.Type.OPEN;
            return WorldMapCollision.Type.BLOCKED;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            for (int i = 0; i < this.length; i++) {
                // Segments stack downward 95 pixels apart. The pickets flag mirrors every segment
                // the same way.
                sb.Draw(WorldSpriteHashtable.GetSprite("fence-side"), new Rectangle(pixelBounds.X, pixelBounds.Y + i * 95, 90, 95), null, this.colour, 0.0f, Vector2.Zero, this.flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0.0f);
            }
            // The post is placed 95 pixels above the bottom of pixelBounds and 38 pixels in, plus
            // 3 when flipped. This overload takes no SpriteEffects, so the post is never mirrored;
            // only its 3-pixel shift follows flip.
            sb.Draw(WorldSpriteHashtable.GetSprite("fence-end"), new Rectangle(pixelBounds.X+38+(this.flip ? 3 : 0), pixelBounds.Y + pixelBounds.Height - 95, 11,45), null, this.colour);
        }
    }
    public class WorldMapFenceSideEnd : WorldMapObject {
        private Color colour;
        private bool flip;
        public WorldMapFenceSideEnd(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, Color colour, bool flip):
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) {
            this.colour = colour;
            this.flip = flip;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.BLOCKED;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // Stretches the sprite over the whole pixelBounds rather than a fixed size.
            sb.Draw(WorldSpriteHashtable.GetSprite("fence-backend"), pixelBounds, null, this.colour, 0.0f, Vector2.Zero, this.flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0.0f);
        }
    }
}
