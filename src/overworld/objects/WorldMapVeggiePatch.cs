/*
 * One tile of vegetable patch drawn stretched over its bounds. It returns NPC_CANT_WALK on every
 * tile rather than BLOCKED, unlike the fully blocking bush and rock objects.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapVeggiePatch : WorldMapObject {
        public WorldMapVeggiePatch(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : 
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) {
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.NPC_CANT_WALK;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            sb.Draw(WorldSpriteHashtable.GetSprite("veggiepatch"), pixelBounds, Color.White);
        }
    }
}
