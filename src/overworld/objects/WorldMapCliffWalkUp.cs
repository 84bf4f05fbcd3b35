/*
 * Draws one walkable tile marking a path up a cliff. A 10-pixel floor-colour strip sits at the
 * top, and below it the floor colour fades out in bands. Mirrored "cliff-upwalk-side" wall sprites
 * in the cliff colour frame the left and right edges. Widths are fixed to a 90-pixel tile rather
 * than taken from pixelBounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapCliffWalkUp : WorldMapObject
   {
      Color cliffFaceColour, floorColour;

      public WorldMapCliffWalkUp(WorldMapLayer layer, int topLeftPtX, int topLeftPtY,
         Color cliffFaceColour, Color floorColour) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
      {
         this.cliffFaceColour = cliffFaceColour;
         this.floorColour = floorColour;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return WorldMapCollision.Type.OPEN;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
         sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y, 90, 10), floorColour);
         // 25 bands of 3 px fill y+10 to y+85, with alpha falling from 245 to 5, so the floor
         // fades toward the bottom of the tile.
         for (int i = 0; i < 25; ++i)
         {
            floorColour.A -= 10;
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X,
               pixelBounds.Y + 10 + i * 3, 90, 3), floorColour);
         }
         // The loop changed the stored field's alpha. Setting it back to 255 makes every later
         // Draw start its fade from opaque.
         floorColour.A = 255;
         sb.Draw(WorldSpriteHashtable.GetSprite("cliff-upwalk-side"),
            new Rectangle(pixelBounds.X, pixelBounds.Y + 1, 13, 93), cliffFaceColour);
         // The right wall starts at x+77 so its 13 px end flush with the 90-px tile edge. Flipping
         // it mirrors the left wall.
         sb.Draw(WorldSpriteHashtable.GetSprite("cliff-upwalk-side"),
            new Rectangle(pixelBounds.X + 77, pixelBounds.Y + 1, 13, 93), null, cliffFaceColour, 0,
            Vector2.Zero, SpriteEffects.FlipHorizontally, 0);
      }
   }
}
