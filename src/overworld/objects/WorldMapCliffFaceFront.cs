/*
 * Draws a horizontal cliff face size tiles wide and one tall, and every tile in it blocks. Draw
 * puts a 10-pixel top-edge strip across the full width. It fills the face with the two-tile
 * "cliff" sprite, and an odd count ends with the one-tile sprite. The shorter constructor uses a
 * black top edge.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapCliffFaceFront : WorldMapObject
   {
      int numberOfTiles;
      Color cliffColour;
      Color topFaceColour;

      public WorldMapCliffFaceFront(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int size, Color cliffFaceColour)
         : this(layer, topLeftPtX, topLeftPtY, size, cliffFaceColour, Color.Black)
      {
      }

      public WorldMapCliffFaceFront(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int size,
         Color cliffFaceColour, Color topEdgeColour) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, size, 1))
      {
         numberOfTiles = size;
         cliffColour = cliffFaceColour;
         topFaceColour = topEdgeColour;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return WorldMapCollision.Type.BLOCKED;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
         sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y, pixelBounds.Width, 10),
            topFaceColour);
         // Each pair of tiles takes 180 px. For 5 tiles the loop draws pairs at offsets 0 and 180,
         // leaves t at 1, and the single sprite goes at 360. A size of 0 draws only the strip.
         int t = numberOfTiles;
         int tx = pixelBounds.X;
         while (t >= 2)
         {
            t -= 2;
            sb.Draw(WorldSpriteHashtable.GetSprite("cliff"),
               new Rectangle(tx, pixelBounds.Y, 180, 95), cliffColour);
            tx += 180;
         }
         if (t == 1)
            sb.Draw(WorldSpriteHashtable.GetSprite("cliff1tile"),
               new Rectangle(tx, pixelBounds.Y, 90, 95), cliffColour);
      }
   }
}
