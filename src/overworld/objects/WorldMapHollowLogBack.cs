/*
 * Draws the back half of a hollow log over a 7x2 tile area that reports open collision everywhere.
 * A dark strip is painted first and the hollowlog-back image after it, so the image is layered
 * over the strip.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHollowLogBack : WorldMapObject
    {
        public WorldMapHollowLogBack(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 7, 2))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);

            // The strip is 7*90 - 30 = 600 pixels wide and starts 14 pixels in from the left. The
            // image on the next line spans 630 pixels from the left edge.
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 14, pixelBounds.Y + 180, (7*90) -30, 20), new Color(36,41,46));
            sb.Draw(WorldSpriteHashtable.GetSprite("hollowlog-back"), new Rectangle(pixelBounds.X, pixelBounds.Y + 55, 90 * 7, 140), Color.White);
        }
    }
}
