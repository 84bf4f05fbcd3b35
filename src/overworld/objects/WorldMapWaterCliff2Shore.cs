/*
 * Draws the water-cliff2shore sprite stretched over the pixel bounds of an object two tiles wide
 * and one tall. Collision is not overridden, so it comes from WorldMapObject.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapWaterCliff2Shore : WorldMapObject
    {
        public WorldMapWaterCliff2Shore(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 1))
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("water-cliff2shore"), pixelBounds, Color.White);
        }
    }
}
