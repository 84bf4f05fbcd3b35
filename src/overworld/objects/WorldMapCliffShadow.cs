/*
 * Paints a blocked shadow strip that is length tiles wide and one tall. The bottom 25 px is solid
 * black, and above it 25 two-pixel bands of black grow more transparent as they go up.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapCliffShadow : WorldMapObject
   {
      public WorldMapCliffShadow(WorldMapLayer layer, int topLeftPtX, int topLeftPtY,
         int length) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, length, 1))
      {
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return WorldMapCollision.Type.BLOCKED;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         Color fadeColour = new Color(0, 0, 0);
         ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
         sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + 70,
            pixelBounds.Width, 25), fadeColour);

         // Alpha starts at 255 and drops by 10 per band: 245 for the band at y+68 down to 5 for
         // the band at y+20. The byte therefore never wraps, and the first band sits directly on
         // the solid block at y+70.
         for (int i = 0; i < 25; ++i)
         {
            fadeColour.A -= 10;
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + 68 - i * 2,
               pixelBounds.Width, 2), fadeColour);
         }
      }
   }
}
