/*
 * Draws a one-tile cluster of mushrooms that characters can walk through, with a blue additive
 * glow over the tile.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapGlowingMushrooms : WorldMapObject
    {
        public WorldMapGlowingMushrooms(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("glowmushrooms"), new Rectangle(pixelBounds.X + 20, pixelBounds.Y + 30, 41, 32), Color.White);

            // The caller's batch is ended and restarted as additive, so the glow brightens what
            // lies beneath it. The same glow is drawn twice, which adds its colour twice. The
            // final Begin leaves a Deferred NonPremultiplied batch open for the caller to keep
            // using.
            sb.End();
            sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            Color color = new Color(100, 150, 255);
            sb.Draw(WorldSpriteHashtable.GetSprite("torchflameglow"),
                pixelBounds, color);
            sb.Draw(WorldSpriteHashtable.GetSprite("torchflameglow"),
                pixelBounds, color);
            sb.End();
            sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
        }
    }
}
