/*
 * Draws one walkable tile with up to three grass puffs at fixed spots. Draw always places the
 * first puff, stops after it when puffs is 1, and stops after the second when puffs is 2. Any
 * other count, including 0 or more than 3, draws all three.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapGrassPuffGroup : WorldMapObject
   {
      int puffs;

      public WorldMapGrassPuffGroup(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int numOfPuffs) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
      {
         puffs = numOfPuffs;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return WorldMapCollision.Type.OPEN;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         // Each puff is 33 by 16 px. The three sit at offsets (10,10), (50,30) and (25,75) inside
         // the tile.
         sb.Draw(WorldSpriteHashtable.GetSprite("grasspuff"),
            new Rectangle(pixelBounds.X + 10, pixelBounds.Y + 10, 33, 16), Color.White);
         if (puffs == 1)
            return;
         sb.Draw(WorldSpriteHashtable.GetSprite("grasspuff"),
            new Rectangle(pixelBounds.X + 50, pixelBounds.Y + 30, 33, 16), Color.White);
         if (puffs == 2)
            return;
         sb.Draw(WorldSpriteHashtable.GetSprite("grasspuff"),
            new Rectangle(pixelBounds.X + 25, pixelBounds.Y + 75, 33, 16), Color.White);
      }
   }
}
