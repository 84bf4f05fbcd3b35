/*
 * Draws optional borders around a rectangle of lava, and it never blocks movement. Each of the
 * four flags turns on one side. Top and left reuse the edge sprites flipped, and right uses the
 * side sprite unflipped. The bottom also lays a land-coloured strip under its edge sprite. The
 * area is one row taller than the height passed in.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapLavaShore : WorldMapObject
   {
      bool topEdge, bottomEdge, leftEdge, rightEdge;
      int width, height;
      Color colour, landColour;

      public WorldMapLavaShore(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width, int height,
         Color shoreColour, Color landColour, bool topEdge, bool bottomEdge, bool leftEdge, bool rightEdge) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, width, height + 1))
      {
         this.width = width;
         this.height = height;
         this.topEdge = topEdge;
         this.bottomEdge = bottomEdge;
         this.leftEdge = leftEdge;
         this.rightEdge = rightEdge;

         colour = shoreColour;
         this.landColour = landColour;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return WorldMapCollision.Type.OPEN;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         // The top edge reuses the bottom-edge sprite flipped vertically, 5 px tall per 90-px
         // tile. The left edge below reuses the side sprite flipped horizontally, 8 px wide per
         // 95-px row.
         if (topEdge)
            for (int i = 0; i < width; ++i)
               sb.Draw(WorldSpriteHashtable.GetSprite("dragoncave-edgebottom"),
                  new Rectangle(pixelBounds.X + i * 90, pixelBounds.Y, 90, 5), null, colour, 0, Vector2.Zero,
                  SpriteEffects.FlipVertically, 0);
         if (leftEdge)
            for (int i = 0; i < height; ++i)
               sb.Draw(WorldSpriteHashtable.GetSprite("dragoncave-edgeside"),
                  new Rectangle(pixelBounds.X, pixelBounds.Y + i * 95, 8, 95), null, colour, 0, Vector2.Zero,
                  SpriteEffects.FlipHorizontally, 0);
         if (bottomEdge)
         {
            // For each tile, the land strip is drawn first and the edge sprite goes in the same 90
            // by 8 px spot. The edge is therefore laid over solid land colour.
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            for (int i = 0; i < width; ++i)
            {
               sb.Draw(ScreenTransitions.whitePixel,
                  new Rectangle(pixelBounds.X + i * 90, pixelBounds.Y + pixelBounds.Height - 95, 90, 8), landColour);
               sb.Draw(WorldSpriteHashtable.GetSprite("dragoncave-edgebottom"),
                  new Rectangle(pixelBounds.X + i * 90, pixelBounds.Y + pixelBounds.Height - 95, 90, 8), colour);
            }
         }
         // Placing the 8-px sprite at Width - 8 makes it end flush with the right side of the
         // bounds.
         if (rightEdge)
            for (int i = 0; i < height; ++i)
               sb.Draw(WorldSpriteHashtable.GetSprite("dragoncave-edgeside"),
                  new Rectangle(pixelBounds.X + pixelBounds.Width - 8, pixelBounds.Y + i * 95, 8, 95), colour);
      }
   }
}
