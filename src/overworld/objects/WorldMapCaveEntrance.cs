/*
 * Draws a single walkable cave-opening tile. Draw lays a 10-pixel strip of the top-edge colour
 * across the top of the tile, then stretches the "caveentrance" sprite over the whole tile, tinted
 * with the cliff colour.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapCaveEntrance : WorldMapObject
   {
      Color cliffColour;
      Color topFaceColour;

      public WorldMapCaveEntrance(WorldMapLayer layer, int topLeftPtX, int topLeftPtY,
         Color cliffFaceColour, Color topEdgeColour) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
      {
         cliffColour = cliffFaceColour;
         topFaceColour = topEdgeColour;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return WorldMapCollision.Type.OPEN;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         // ensureWhitePixel must run before whitePixel is used as a solid-colour brush for the
         // strip.
         ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
         sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y,
            pixelBounds.Width, 10), topFaceColour);
         sb.Draw(WorldSpriteHashtable.GetSprite("caveentrance"), pixelBounds, cliffColour);
      }
   }
}
