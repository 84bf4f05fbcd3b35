/*
 * Places one walkable 1 by 1 tile showing where grass meets sand at a corner. It picks the corner
 * by mirroring a single sprite rather than using four.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapGrassToSandCorner : WorldMapObject {
        public enum CornerType {
            TOP_LEFT = 0, TOP_RIGHT = 1, BOTTOM_LEFT = 2, BOTTOM_RIGHT = 3
        };
        private SpriteEffects appliedEffects;
        public WorldMapGrassToSandCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, CornerType cornerNumber) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) {
            this.appliedEffects = SpriteEffects.None;
            // Left corners flip horizontally and top corners flip vertically; the flags are OR-ed
            // so they combine. TOP_LEFT gets both, TOP_RIGHT only vertical, BOTTOM_LEFT only
            // horizontal and BOTTOM_RIGHT none. The unmirrored sprite is therefore drawn for the
            // bottom-right corner.
            if (cornerNumber == CornerType.BOTTOM_LEFT || cornerNumber == CornerType.TOP_LEFT) this.appliedEffects |= SpriteEffects.FlipHorizontally;
            if (cornerNumber == CornerType.TOP_LEFT || cornerNumber == CornerType.TOP_RIGHT) this.appliedEffects |= SpriteEffects.FlipVertically;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.OPEN;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // The sprite is stretched to pixelBounds with no rotation, so only appliedEffects
            // changes its orientation.
            sb.Draw(WorldSpriteHashtable.GetSprite("grass-to-dirt-corner1"), pixelBounds, null, Color.White, 0.0f, new Vector2(0, 0), this.appliedEffects, 0.0f);
        }
    }
}
