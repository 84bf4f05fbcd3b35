/*
 * Draws blocked water on the map. WorldMapWaterEdge fills any rectangle with flat blue, tiles a
 * ripple sprite over it and paints layered bank strips along whichever sides were switched on. It
 * relies on draw order: later strips cover earlier ones where they overlap.
 * WorldMapWaterEdgeFrontCorner is a single blocked tile with the same blue and ripple plus a small
 * corner piece on the land side. Both call ScreenTransitions.ensureWhitePixel before stretching
 * and tinting ScreenTransitions.whitePixel for every solid strip.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects {
    public class WorldMapWaterEdge : WorldMapObject {
        private bool topEdge;
        private bool bottomEdge;
        private bool leftEdge;
        private bool rightEdge;
        private int width;
        private int height;
        /// <summary>
        /// The parameters map to sides by position: horizontalBorder sets the top, frontSideBorder
        /// the bottom, backSideBorder the left and eastSideBorder the right. Width and height are
        /// kept in tiles for the ripple loop.
        /// </summary>
        public WorldMapWaterEdge(WorldMapLayer layer, Rectangle dimensions, bool horizontalBorder, bool frontSideBorder, bool backSideBorder, bool eastSideBorder) : base(layer, dimensions) {
            this.topEdge = horizontalBorder;
            this.bottomEdge = frontSideBorder;
            this.leftEdge = backSideBorder;
            this.rightEdge = eastSideBorder;
            this.width = dimensions.Width;
            this.height = dimensions.Height;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.BLOCKED;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            // Runs before the first read of whitePixel in this method.
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            // The base colour RGB (26, 79, 128) covers the full bounds first, so ripples and bank
            // strips all land on top of it.
            sb.Draw(ScreenTransitions.whitePixel, pixelBounds, new Color(26, 79, 128));
            //some ripples
            for (int i = 0; i < width; i++) {
                for (int j = 0; j < height; j++) {
                    // One ripple per tile in 90 by 95 pixel steps, so a 4 by 2 area draws eight
                    // ripples.
                    sb.Draw(WorldSpriteHashtable.GetSprite("waterripple"), new Rectangle(pixelBounds.X+i*90, pixelBounds.Y+j*95, 90, 95), Color.White);
                }
            }
            //outlines
            if (this.topEdge) {
                // First pass: white lines fading from solid to alpha 128 to alpha 64, set just
                // inside each enabled side. For the top edge they fill rows 9-11, then 12, then
                // 13, below the brown bands that the second pass puts in rows 0-8.
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y+9, pixelBounds.Width, 3), Color.White); //top-most outline
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y+12, pixelBounds.Width, 1), new Color(255, 255, 255, 128)); //middle outline
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + 13, pixelBounds.Width, 1), new Color(255, 255, 255, 64)); //bottom-most outline
            }
            if (this.bottomEdge) {
                // The bottom gets only the two faint lines at Height-6 and Height-5, with no solid
                // white line and no darkest band.
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y+pixelBounds.Height-5, pixelBounds.Width, 1), new Color(255, 255, 255, 128)); //middle outline
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y+pixelBounds.Height - 6, pixelBounds.Width, 1), new Color(255, 255, 255, 64)); //top-most outline
            }
            if (this.rightEdge) {
                // Mirrors the left side: solid white at Width-7 to Width-5, then fainter columns
                // at Width-8 and Width-9.
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X+pixelBounds.Width-7, pixelBounds.Y, 3, pixelBounds.Height), Color.White); //right-most outline
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + pixelBounds.Width - 8, pixelBounds.Y, 1, pixelBounds.Height), new Color(255, 255, 255, 128)); //middle outline
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + pixelBounds.Width - 9, pixelBounds.Y, 1, pixelBounds.Height), new Color(255, 255, 255, 64)); //left-most outline
            }
            if (this.leftEdge) {
                // Solid white in columns 4-6, then column 7 at alpha 128 and column 8 at alpha 64.
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 4, pixelBounds.Y, 3, pixelBounds.Height), Color.White); //left-most outline
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 7, pixelBounds.Y, 1, pixelBounds.Height), new Color(255, 255, 255, 128)); //middle outline
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 8, pixelBounds.Y, 1, pixelBounds.Height), new Color(255, 255, 255, 64)); //right-most outline
            }
            #region outlines 2
            // The second pass draws all brown bank strips after every white line. Where a top or
            // bottom side meets a left or right side, the brown of one covers the other's white
            // lines in the corner.
            if (this.topEdge) {
                // The top bank from the outer edge inward is rows 0-2 light brown (drawn further
                // down), row 3 RGB (128, 83, 30), and rows 4-8 RGB (104, 63, 16). The white lines
                // of rows 9-13 follow after them.
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + 3, pixelBounds.Width, 1), new Color(128, 83, 30)); //darker outline
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + 4, pixelBounds.Width, 5), new Color(104, 63, 16)); //darkest outline
            }
            if (this.bottomEdge) {
                // Bottom bank: Height-4 in the darker brown, then the light brown band drawn
                // further down fills the last three rows.
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + pixelBounds.Height - 4, pixelBounds.Width, 1), new Color(128, 83, 30)); //darker outline
            }
            if (this.rightEdge) {
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + pixelBounds.Width - 4, pixelBounds.Y, 1, pixelBounds.Height), new Color(128, 83, 30)); //darker outline
                // The outermost three columns take the light brown RGB (155, 106, 48), with the
                // darker column at Width-4 just inside them.
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + pixelBounds.Width - 3, pixelBounds.Y, 3, pixelBounds.Height), new Color(155, 106, 48));
            }
            if (this.leftEdge) {
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 3, pixelBounds.Y, 1, pixelBounds.Height), new Color(128, 83, 30)); //darker outline
                // Columns 0-2 take the light brown and column 3 the darker brown, the mirror of
                // the right side.
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y, 3, pixelBounds.Height), new Color(155, 106, 48));
            }
            if (this.topEdge) {
                // The top and bottom light-brown bands come after the left and right bands. At a
                // shared corner they therefore paint over that vertical side's top or bottom three
                // rows.
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y, pixelBounds.Width, 3), new Color(155, 106, 48));
            }
            if (this.bottomEdge) {
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + pixelBounds.Height - 3, pixelBounds.Width, 3), new Color(155, 106, 48));
            }
            #endregion

        }
    }
    /// <summary>
    /// A single blocked tile of water that gets a 9 by 23 pixel corner piece at its top, on the
    /// side facing land.
    /// </summary>
    public class WorldMapWaterEdgeFrontCorner : WorldMapObject {
        private bool landLeft;
        public WorldMapWaterEdgeFrontCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool landIsOnLeftSide) : base(layer, new Rectangle(topLeftPtX,topLeftPtY,1,1)) {
            this.landLeft = landIsOnLeftSide;
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.BLOCKED;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            // Same water colour as WorldMapWaterEdge, with a single ripple stretched over the
            // whole tile.
            sb.Draw(ScreenTransitions.whitePixel, pixelBounds, new Color(26, 79, 128));
            sb.Draw(WorldSpriteHashtable.GetSprite("waterripple"), pixelBounds, Color.White);
            // With land on the left, the piece sits at the left edge and is mirrored. Otherwise it
            // sits flush with the right edge at Width-9 and is not mirrored.
            if (this.landLeft) {
                sb.Draw(WorldSpriteHashtable.GetSprite("wateredge-frontcorner"), new Rectangle(pixelBounds.X, pixelBounds.Y, 9, 23), null, Color.White, 0.0f, new Vector2(0,0), SpriteEffects.FlipHorizontally, 0.0f);
            } else {
                sb.Draw(WorldSpriteHashtable.GetSprite("wateredge-frontcorner"), new Rectangle(pixelBounds.X+pixelBounds.Width-9, pixelBounds.Y, 9, 23), Color.White);
            }

        }
    }
}
