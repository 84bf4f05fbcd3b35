/*
 * A fixed map object two tiles wide and one tile high. It blocks movement on every tile it covers
 * and draws one beer-tap sprite inset into its pixel bounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapBeerTaps : WorldMapObject
    {
        public WorldMapBeerTaps(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 1))
        {

        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }


        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The 143×79 sprite is placed 21 pixels right of and 18 pixels below the object's
            // top-left pixel.
            sb.Draw(WorldSpriteHashtable.GetSprite("beertaps"), new Rectangle(pixelBounds.X + 21, pixelBounds.Y + 18, 143, 79), Color.White);
        }
    }
}
