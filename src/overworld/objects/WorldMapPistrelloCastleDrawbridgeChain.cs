/*
 * Draws two hanging chains over a 4×3 tile area that is OPEN on every tile. Each chain is a black
 * square at the top with chain-link sprites stacked below it.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloCastleDrawbridgeChain : WorldMapObject
    {
        public WorldMapPistrelloCastleDrawbridgeChain(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 4, 3))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            // j picks the column: x+75 or x+270. Each link is 30 pixels tall but placed 17 apart,
            // so neighbouring links overlap by 13. The 14th link starts at y+5+13×17 = y+226 and
            // ends at y+256.
            for (int j = 0; j < 2; ++j)
            {
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X+75+j*195, pixelBounds.Y, 15, 15), Color.Black);
                for (int i = 0; i < 14; ++i)
                    sb.Draw(WorldSpriteHashtable.GetSprite("pistrellocastle-drawbridgechain"), new Rectangle(pixelBounds.X + 75 + j * 195, pixelBounds.Y+5 + i * 17, 15, 30), Color.White);
            }
        }
    }
}
