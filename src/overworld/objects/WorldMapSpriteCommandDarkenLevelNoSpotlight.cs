/*
 * Covers the map's full tile area with an object that reports open collision. When drawn, it lays
 * black at alpha 50 over a fixed 1300x750 screen rectangle at the origin, ignoring pixelBounds.
 * Unlike the spotlight version, it stays within the caller's batch.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapSpriteCommandDarkenLevelNoSpotlight : WorldMapObject
    {
        public WorldMapSpriteCommandDarkenLevelNoSpotlight(WorldMapLayer layer)
            : base(layer, new Rectangle(0, 0, layer.getWorldMap().getMapTileDimensions().X, layer.getWorldMap().getMapTileDimensions().Y))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(0, 0, 1300, 750), new Color(0, 0, 0, 50));
        }
    }
}
