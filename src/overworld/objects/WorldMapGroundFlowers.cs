/*
 * Draws one walkable tile with four small flowers, all the same "groundflower" sprite at 20 by 10
 * px and tinted with the given colour. The offsets (20,30), (50,40), (30,50) and (60,60) step
 * diagonally down and to the right. All four therefore fall within the first 80 by 70 px of the
 * tile.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
   public class WorldMapGroundFlowers : WorldMapObject
   {
      Color flowerColour;

      public WorldMapGroundFlowers(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, Color colour) :
      base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
      {
         flowerColour = colour;
      }

      public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
      {
         return WorldMapCollision.Type.OPEN;
      }

      public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
      {
         sb.Draw(WorldSpriteHashtable.GetSprite("groundflower"),
            new Rectangle(pixelBounds.X + 20, pixelBounds.Y + 30, 20, 10), flowerColour);
         sb.Draw(WorldSpriteHashtable.GetSprite("groundflower"),
            new Rectangle(pixelBounds.X + 50, pixelBounds.Y + 40, 20, 10), flowerColour);
         sb.Draw(WorldSpriteHashtable.GetSprite("groundflower"),
            new Rectangle(pixelBounds.X + 30, pixelBounds.Y + 50, 20, 10), flowerColour);
         sb.Draw(WorldSpriteHashtable.GetSprite("groundflower"),
            new Rectangle(pixelBounds.X + 60, pixelBounds.Y + 60, 20, 10), flowerColour);
      }
   }
}
