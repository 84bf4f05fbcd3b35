/*
 * A 7-by-8 tile castle drawn at a fixed 628 by 769 px from its top-left corner, ignoring the size
 * of pixelBounds. Tiles with Y below 5 return UNDEFINED. The tile at X 3, Y 7 is the only open
 * one, and every other tile blocks.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
   public class WorldMapHaxorCastle : WorldMapObject
   {
      public WorldMapHaxorCastle(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 7, 8))
      {
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         if (Y < 5)
            return WorldMapCollision.Type.UNDEFINED;
         if (Y == 7 && X == 3)
            return WorldMapCollision.Type.OPEN;
         return WorldMapCollision.Type.BLOCKED;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         sb.Draw(WorldSpriteHashtable.GetSprite("haxorcastle"), new Rectangle(pixelBounds.X, pixelBounds.Y, 628, 769),
            Color.White);
      }
   }
}
