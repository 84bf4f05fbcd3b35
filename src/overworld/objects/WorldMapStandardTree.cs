/*
 * A 2-by-3 pine tree. Draw puts a shadow sprite near the bottom, stretches the "pinetree" sprite
 * over the whole area, then calls the base class Draw. Only tiles with a Y of 2 block movement,
 * and the rest stay open.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
   public class WorldMapStandardTree : WorldMapObject
   {
      public WorldMapStandardTree(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 3))
      {
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         if (Y == 2)
            return WorldMapCollision.Type.BLOCKED;
         return WorldMapCollision.Type.OPEN;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         // The shadow is inset 10 px from the left, sits 255 px down, and is 30 px narrower than
         // the bounds. It is drawn first, ahead of the tree sprite.
         sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(pixelBounds.X + 10,
            pixelBounds.Y + 255, pixelBounds.Width - 30, 40), Color.White);
         sb.Draw(WorldSpriteHashtable.GetSprite("pinetree"), pixelBounds, Color.White);
         base.Draw(gameTime, sb, pixelBounds);
      }
   }
}
