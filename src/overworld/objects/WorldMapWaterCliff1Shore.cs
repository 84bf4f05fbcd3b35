/*
 * Draws the water-cliff1shore sprite stretched to the full pixel bounds of a one-tile object.
 * Collision is not overridden, so it comes from WorldMapObject.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapWaterCliff1Shore : WorldMapObject
    {
        public WorldMapWaterCliff1Shore(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("water-cliff1shore"), pixelBounds, Color.White);
        }
    }
}
