/*
 * Draws a single blocked tile at the bottom corner of a cliff face. Draw first lays a 10-pixel
 * top-edge strip across the tile. It then draws the "cliff-front-corner" sprite tinted with the
 * cliff colour, mirrored horizontally when edgeOnLeft is true. The shorter constructor defaults
 * the top edge to black.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapCliffFaceBottomCorner : WorldMapObject
   {
      bool edgeOnLeft;
      Color cliffColour;
      Color topFaceColour;

      public WorldMapCliffFaceBottomCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool edgeOnLeft, Color cliffFaceColour)
         : this(layer, topLeftPtX, topLeftPtY, edgeOnLeft, cliffFaceColour, Color.Black)
      {
      }

      public WorldMapCliffFaceBottomCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool edgeOnLeft,
         Color cliffFaceColour, Color topEdgeColour) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
      {
         this.edgeOnLeft = edgeOnLeft;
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
         // Rotation 0, a zero origin and depth 0 keep the sprite filling pixelBounds exactly. Only
         // the flip changes, so one sprite serves corners on both sides.
         sb.Draw(WorldSpriteHashtable.GetSprite("cliff-front-corner"),
            pixelBounds, null, cliffColour, 0, new Vector2(0, 0), edgeOnLeft ? SpriteEffects.FlipHorizontally :
            SpriteEffects.None, 0);
      }
   }
}
