/*
 * A 3-by-3 tile gallows whose sprite is stretched across the whole area it is given. Only tiles
 * with a Y of 2 block movement; every other tile stays open.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapEnsoGallows : WorldMapObject
   {
      public WorldMapEnsoGallows(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 3, 3))
      {
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         sb.Draw(WorldSpriteHashtable.GetSprite("ensogallows"), pixelBounds, Color.White);
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         if (Y == 2)
            return WorldMapCollision.Type.BLOCKED;
         return WorldMapCollision.Type.OPEN;
      }
   }
}
