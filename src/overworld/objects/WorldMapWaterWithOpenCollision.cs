/*
 * Draws one tile of water that characters can walk through, because every tile it covers reports
 * open collision.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapWaterWithOpenCollision : WorldMapObject
    {
        public WorldMapWaterWithOpenCollision(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);

            // A solid blue fill goes down first, so the waterripple sprite drawn over it has a
            // water-coloured base.
            sb.Draw(ScreenTransitions.whitePixel, pixelBounds, new Color(26, 79, 128));
            sb.Draw(WorldSpriteHashtable.GetSprite("waterripple"), pixelBounds, Color.White);
        }
    }
}
