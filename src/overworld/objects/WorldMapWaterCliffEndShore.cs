/*
 * Draws the water-cliffendshore sprite over one tile, mirrored horizontally when the constructor's
 * edgeLeft is true, so one image serves both ends of a shore. Collision comes from WorldMapObject.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapWaterCliffEndShore : WorldMapObject
    {
        /// <summary>
        /// Copied from edgeLeft and fixed for the object's life.
        /// </summary>
        bool flipped;

        public WorldMapWaterCliffEndShore(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool edgeLeft)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.flipped = edgeLeft;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("water-cliffendshore"), pixelBounds, null, Color.White, 0, Vector2.Zero,
                flipped ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
        }
    }
}
