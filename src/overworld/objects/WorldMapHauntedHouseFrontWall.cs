using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    /// <summary>
    /// Draws a solid wall block that always blocks movement, with a 2-pixel black edge along the
    /// bottom and optionally along the left and right sides.
    /// </summary>
    public class WorldMapHauntedHouseFrontWall : WorldMapObject
    {
        /// <summary>
        /// This colour belongs to each wall instance; subclass constructors may set their own
        /// value after the base constructor runs.
        /// </summary>
        protected Color wallColour = new Color((byte)62, (byte)63, (byte)111);

        private bool leftWall, rightWall;

        public WorldMapHauntedHouseFrontWall(WorldMapLayer layer, Rectangle dimensions, bool leftWall, bool rightWall) : base(layer, dimensions)
        {
            this.leftWall = leftWall;
            this.rightWall = rightWall;

            // Sets this wall's default colour; a subclass constructor may replace it afterwards.
            wallColour.R = (byte)62;
            wallColour.G = (byte)63;
            wallColour.B = (byte)111;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);

            sb.Draw(ScreenTransitions.whitePixel, pixelBounds, wallColour);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + pixelBounds.Height - 2, pixelBounds.Width, 2), Color.Black);
            if (leftWall)
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y, 2, pixelBounds.Height), Color.Black);
            if (rightWall)
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + pixelBounds.Width - 2, pixelBounds.Y, 2, pixelBounds.Height), Color.Black);
        }
    }

    public class WorldMapInnWall : WorldMapHauntedHouseFrontWall
    {
        public WorldMapInnWall(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, width, 1), true, true)
        {
            // Runs after the base constructor, so this wall's colour ends up grey.
            wallColour.R = (byte)97;
            wallColour.G = (byte)94;
            wallColour.B = (byte)94;
        }
    }

    public class WorldMapIndoorWall : WorldMapHauntedHouseFrontWall
    {
        public WorldMapIndoorWall(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width, Color wallCol) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, width, 1), true, true)
        {
            // Replaces this wall's colour only.
            wallColour = wallCol;
        }
    }
}
