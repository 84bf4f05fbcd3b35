/*
 * Darkens the view and leaves a soft light around the player. Draw ends the caller's sprite batch
 * and runs three passes over a fixed 1300x750 screen rectangle: an additive dark-blue wash, a
 * NonPremultiplied black layer at alpha 75, and an additive torchflameglow around the player's
 * screen position. It then begins a Deferred NonPremultiplied batch so the caller can keep drawing
 * and end it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapSpriteCommandDarkenLevel : WorldMapObject
    {
        public WorldMapSpriteCommandDarkenLevel(WorldMapLayer layer)
            : base(layer, new Rectangle(0,0,layer.getWorldMap().getMapTileDimensions().X, layer.getWorldMap().getMapTileDimensions().Y))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);

            sb.End();
            sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(0, 0, 1300, 750), new Color(10, 0, 50));
            sb.End();

            sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(0, 0, 1300, 750), new Color(0, 0, 0, 75));
            sb.End();

            sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            // No spotlight is drawn without a player object. The glow is 290 pixels square and
            // starts 100 pixels above and left of the player's point.
            if (GlobalWorldMapHandler.getPlayerObject() != null)
            {
                Point center = GlobalWorldMapHandler.getPlayerObject().getPreciseCharacterScreenLocation();
                sb.Draw(WorldSpriteHashtable.GetSprite("torchflameglow"), new Rectangle(center.X - 100, center.Y - 100, 290, 290), Color.LightGray);
            }
            sb.End();

            sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
        }
    }
}
