/*
 * Draws an inn or shop sign sprite, 188 by 116 pixels, offset 45 right and 25 down inside a 3 by 2
 * tile area. It overrides no getCollisionOnTile, so its collision is whatever WorldMapObject
 * provides.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects {
    public class WorldMapRoofSign : WorldMapObject {
        private bool inn;
        public WorldMapRoofSign(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool isInn) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 3, 2)) {
            inn = isInn;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            sb.Draw(WorldSpriteHashtable.GetSprite(this.inn ? "roofsign-inn" : "roofsign-shop"), new Rectangle(pixelBounds.X + 45, pixelBounds.Y + 25, 188, 116), Color.White);
        }
    }
}
