/*
 * Draws a rug that can be walked over on every tile, built from solid colour blocks instead of a
 * sprite. The layers are a fill in rugColour, a gold border inset from the edge, and a black
 * outline.
 */
using System;

using RPGEngine.cutscene;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHouseRug : WorldMapObject
    {
        /// <summary>
        /// The colour belongs to each rug; a subclass constructor may set its own after this one.
        /// </summary>
        protected Color rugColour = new Color(98, 80, 135, 255);

        public WorldMapHauntedHouseRug(WorldMapLayer layer, Rectangle dimensions) : base(layer, dimensions)
        {
            rugColour.R = 98;
            rugColour.G = 80;
            rugColour.B = 135;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            sb.Draw(ScreenTransitions.whitePixel, pixelBounds, rugColour);
            Color c = Color.Gold;
            // Each gold border side is drawn twice. First comes a 7-pixel band at alpha 150 of
            // 255, inset 14 pixels; then a solid 5-pixel line inset 15. The band therefore shows 1
            // pixel of translucent gold on each side of the line. For a 270×190 rug, the left band
            // spans x+14 to x+20 and the line x+15 to x+19, both 160 pixels tall starting at y+15.
            // Lengths subtract 30, so a side of 30 pixels or less gives bars of zero or negative
            // size.
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X+14, pixelBounds.Y+15, 7, pixelBounds.Height-30), new Color((int)c.R, c.G, c.B, 150));
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + pixelBounds.Width - 21, pixelBounds.Y + 15, 7, pixelBounds.Height - 30), new Color((int)c.R, c.G, c.B, 150));
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X+15, pixelBounds.Y+14, pixelBounds.Width-30, 7), new Color((int)c.R, c.G, c.B, 150));
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X+15, pixelBounds.Y+pixelBounds.Height-21, pixelBounds.Width-30, 7), new Color((int)c.R, c.G, c.B, 150));
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 15, pixelBounds.Y + 15, 5, pixelBounds.Height - 30), c);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + pixelBounds.Width - 20, pixelBounds.Y + 15, 5, pixelBounds.Height - 30), c);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 15, pixelBounds.Y + 15, pixelBounds.Width - 30, 5), c);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 15, pixelBounds.Y + pixelBounds.Height - 20, pixelBounds.Width - 30, 5), c);
            // The 2-pixel black outline is drawn last, so it lies over the fill and the border at
            // the outer edge.
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y, 2, pixelBounds.Height), Color.Black);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + pixelBounds.Width-2, pixelBounds.Y, 2, pixelBounds.Height), Color.Black);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y, pixelBounds.Width, 2), Color.Black);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y+pixelBounds.Height-2, pixelBounds.Width, 2), Color.Black);
        }
    }
}
