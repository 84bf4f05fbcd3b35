/*
 * Fills the whole given tile rectangle with one solid colour using the shared white pixel. Every
 * tile inside reports the same collision type, open unless the caller passes another. Unlike the
 * fixed-size objects, the caller supplies the full dimensions rectangle directly, so one instance
 * can cover any area.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapColourPainter : WorldMapObject
   {
      Color paintColour;
      WorldMapCollision.Type collisionType;

      public WorldMapColourPainter(WorldMapLayer layer, Rectangle dimensions, Color colour,
         WorldMapCollision.Type collision = WorldMapCollision.Type.OPEN) : base(layer, dimensions)
      {
         paintColour = colour;
         collisionType = collision;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return collisionType;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
         sb.Draw(ScreenTransitions.whitePixel, pixelBounds, paintColour);
      }
   }
}
