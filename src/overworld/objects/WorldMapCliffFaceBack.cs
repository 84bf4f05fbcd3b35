/*
 * Builds a horizontal run of cliff-top edge that is size tiles wide and one tile tall. Draw
 * repeats the "cliff-edge-top" sprite once per tile, tinted with the top-edge colour. Every tile
 * reports the same collision type, which is blocked by default; the shorter constructor also uses
 * black.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapCliffFaceBack : WorldMapObject
   {
      int numberOfTiles;
      Color topFaceColour;
      int size;
      WorldMapCollision.Type walkType;

      public WorldMapCliffFaceBack(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int size)
         : this(layer, topLeftPtX, topLeftPtY, size, Color.Black)
      {
      }

      public WorldMapCliffFaceBack(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int size,
         Color topEdgeColour, WorldMapCollision.Type walkType = WorldMapCollision.Type.BLOCKED) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, size, 1))
      {
         numberOfTiles = size;
         topFaceColour = topEdgeColour;
         this.size = size;
         this.walkType = walkType;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return walkType;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         // Each copy is 90 px wide and 95 px tall and starts 90*i px right of the left edge, so
         // size 3 covers x offsets 0, 90 and 180. pixelBounds.Width is not read here.
         for (int i = 0; i < size; ++i)
            sb.Draw(WorldSpriteHashtable.GetSprite("cliff-edge-top"),
               new Rectangle(pixelBounds.X + 90 * i, pixelBounds.Y, 90, 95), topFaceColour);
      }
   }
}
