/*
 * Defines two kitchen objects, a cabinet and a fridge. Each occupies a one by two tile area and
 * blocks movement on every tile. Both draw a named sprite at a fixed size with a small downward
 * offset instead of stretching it to the pixel bounds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace RPGEngine.overworld.objects
{
    /*
     * A tall cabinet
     */
    public class WorldMapCabinet : WorldMapObject
    {

        public WorldMapCabinet(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Drawn 15 pixels below the top at 90 by 169; the fridge uses a 10 pixel offset and 90
            // by 180.
            sb.Draw(WorldSpriteHashtable.GetSprite("cabinet"), new Rectangle(pixelBounds.X, pixelBounds.Y + 15, 90, 169), Color.White);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }
    }


    /*
     * A fridge
     */
    public class WorldMapFridge : WorldMapObject
    {

        public WorldMapFridge(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("fridge"), new Rectangle(pixelBounds.X, pixelBounds.Y + 10, 90, 180), Color.White);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

    }

}
