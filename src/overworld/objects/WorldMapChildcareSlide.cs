/*
 * A four-by-four daycare slide whose collision depends on the tile and whose sprite is drawn at a
 * fixed pixel size.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareSlide : WorldMapObject
    {

        public WorldMapChildcareSlide(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 4, 4)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Tiles with Y below 2 or X equal to 2 give NPC_CANT_WALK: (1, 0) and (2, 3) do, (0,
            // 3) gives BLOCKED.
            if (Y < 2 || X == 2)
            {
                return WorldMapCollision.Type.NPC_CANT_WALK;
            }
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The size is fixed at 338 by 386 from the top-left, ignoring the bounds' width and
            // height.
            sb.Draw(WorldSpriteHashtable.GetSprite("daycare-slide"), new Rectangle(pixelBounds.X, pixelBounds.Y,338,386), Color.White);
        }
    }
}
