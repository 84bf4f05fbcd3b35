/*
 * Draws a single cliff-top corner tile with the "cliff-back-corner" sprite, tinted with the
 * top-edge colour and mirrored horizontally when edgeOnLeft is true. Unlike the bottom corner, it
 * draws no separate colour strip. Collision is the same for the whole tile and is blocked unless
 * another type is passed. The shortest constructor gives an unflipped corner in black.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapCliffFaceTopCorner : WorldMapObject
   {
      bool edgeOnLeft;
      Color topFaceColour;
      WorldMapCollision.Type walkType;

      public WorldMapCliffFaceTopCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool edgeOnLeft = false)
         : this(layer, topLeftPtX, topLeftPtY, edgeOnLeft, Color.Black)
      {
      }

      public WorldMapCliffFaceTopCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool edgeOnLeft,
         Color topEdgeColour, WorldMapCollision.Type walkType = WorldMapCollision.Type.BLOCKED) : 
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
      {
         this.edgeOnLeft = edgeOnLeft;
         topFaceColour = topEdgeColour;
         this.walkType = walkType;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return walkType;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         sb.Draw(WorldSpriteHashtable.GetSprite("cliff-back-corner"),
            pixelBounds, null, topFaceColour, 0, new Vector2(0, 0), edgeOnLeft ? SpriteEffects.FlipHorizontally :
            SpriteEffects.None, 0);
      }
   }
}
