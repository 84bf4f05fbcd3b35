/*
 * Builds a vertical cliff edge one tile wide and size tiles tall. Draw stacks one
 * "cliff-edge-side" sprite per tile, tinted with the top-edge colour and mirrored horizontally
 * when edgeOnLeft is true. Every tile reports the same collision type, blocked unless another is
 * passed. The shorter constructor uses black.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapCliffFaceSide : WorldMapObject
   {
      bool edgeOnLeft;
      Color topEdgeColour;
      int size;
      WorldMapCollision.Type walkType;

      public WorldMapCliffFaceSide(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int size, bool edgeOnLeft)
         : this(layer, topLeftPtX, topLeftPtY, size, edgeOnLeft, Color.Black)
      {
      }

      public WorldMapCliffFaceSide(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int size,
         bool edgeOnLeft, Color topEdgeColour, WorldMapCollision.Type walkType = WorldMapCollision.Type.BLOCKED) : 
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, size))
      {
         this.edgeOnLeft = edgeOnLeft;
         this.topEdgeColour = topEdgeColour;
         this.size = size;
         this.walkType = walkType;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return walkType;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         // Each copy is 90 by 95 px and sits 95*i px down, so size 2 covers y offsets 0 and 95.
         // pixelBounds.Height is not read.
         for (int i = 0; i < size; ++i)
            sb.Draw(WorldSpriteHashtable.GetSprite("cliff-edge-side"),
               new Rectangle(pixelBounds.X, pixelBounds.Y + 95 * i, 90, 95), null, topEdgeColour, 0, new Vector2(0, 0),
               edgeOnLeft ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
      }
   }
}
