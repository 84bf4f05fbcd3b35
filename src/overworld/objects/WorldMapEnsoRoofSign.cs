/*
 * A walkable 3-by-2 decoration that draws either the inn or the shop roof sign at a fixed 188 by
 * 116 px, offset 45 px right and 25 px down. The inn sign is rotated 0.5 radians and the shop sign
 * -0.2, both about the sprite's top-left corner.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapEnsoRoofSign : WorldMapObject
   {
      bool inn;
      public WorldMapEnsoRoofSign(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool isInn) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 3, 2))
      {
         inn = isInn;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         sb.Draw(WorldSpriteHashtable.GetSprite(inn ? "roofsign-inn" : "roofsign-shop"),
            new Rectangle(pixelBounds.X + 45, pixelBounds.Y + 25, 188, 116),
            null, Color.White, inn ? 0.5f : -0.2f, Vector2.Zero, SpriteEffects.None, 0);
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return WorldMapCollision.Type.OPEN;
      }
   }
}
