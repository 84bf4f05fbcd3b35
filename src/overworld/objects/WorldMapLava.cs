/*
 * A 2-by-2 block of lava that blocks every tile. It draws one "lavatile2x2" sprite stretched
 * across the whole area given in pixelBounds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
   public class WorldMapLava : WorldMapObject
   {
      public WorldMapLava(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 2))
      {
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return WorldMapCollision.Type.BLOCKED;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         sb.Draw(WorldSpriteHashtable.GetSprite("lavatile2x2"), pixelBounds, Color.White);
      }
   }
}
