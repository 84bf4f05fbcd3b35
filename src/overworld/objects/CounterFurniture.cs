/*
 * Defines counter pieces, a round table and a backpack as fixed overworld objects. Each covers a
 * tile rectangle given to the base constructor and reports collision for each tile. Every counter
 * piece and the backpack block all their tiles, while the round table blocks only where Y is 1.
 * Draw receives a pixel rectangle from the caller and either stretches a named sprite over it or
 * draws at fixed pixel offsets and sizes from its top-left corner. Corner and end pieces take a
 * flip flag that mirrors their sprite horizontally. The counter mat draws no sprite and builds its
 * rim and fill from the shared one-pixel white texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace RPGEngine.overworld.objects
{
    /*
     * Horizontal section of counter
     */
    public class WorldMapCounterHorizontal : WorldMapObject
    {

        /// <summary>
        /// The piece spans width tiles in a single row. Width sets both the blocked area and how
        /// many sprite copies Draw lays out.
        /// </summary>
        public WorldMapCounterHorizontal(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width) : 
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, width, 1))
        {

        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            int numTiles = this.getObjectTileDimensions().Width;
            // Copies are placed at a fixed 90 pixel step with a fixed 90 by 95 size rather than
            // stretched to pixelBounds, so a width of 3 draws at X, X plus 90 and X plus 180.
            for (int i = 0; i < numTiles; i++)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("counter-horizontal"), new Rectangle(pixelBounds.X + i * 90, pixelBounds.Y, 90, 95), Color.White);
            }
        }

    }

    /*
     * Top corner of a counter
     */
    public class WorldMapCounterTopCorner : WorldMapObject
    {
        /// <summary>
        /// When true, Draw mirrors the sprite horizontally; collision is unaffected.
        /// </summary>
        private bool flip;

        public WorldMapCounterTopCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool flip) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.flip = flip;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The longer Draw overload is used to pass SpriteEffects. Rotation 0, a zero origin
            // and depth 0 leave the sprite stretched over pixelBounds.
            sb.Draw(WorldSpriteHashtable.GetSprite("counter-top-corner"), pixelBounds, null, Color.White, 0, Vector2.Zero, flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
        }

    }

    /*
     * Bottom corner of a counter
     */
    public class WorldMapCounterBottomCorner : WorldMapObject
    {
        private bool flip;

        public WorldMapCounterBottomCorner(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool flip) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.flip = flip;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("counter-bottom-corner"), pixelBounds, null, Color.White, 0, Vector2.Zero, flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
        }

    }

    /*
     * Top end of a counter
     */
    public class WorldMapCounterTopEnd : WorldMapObject
    {
        private bool flip;

        public WorldMapCounterTopEnd(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool flip) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.flip = flip;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The end piece is drawn 43 pixels below the tile top at a fixed 90 by 52 size, so the
            // upper part of the tile shows no sprite while the whole tile still blocks.
            sb.Draw(WorldSpriteHashtable.GetSprite("counter-top-end"), new Rectangle(pixelBounds.X, pixelBounds.Y + 43, 90, 52), null, Color.White, 0, Vector2.Zero, flip ? SpriteEffects.FlipHorizontally : SpriteEffects.None, 0);
        }

    }

    /*
     * Bottom end of a counter
     */
    public class WorldMapCounterBottomEnd : WorldMapObject
    {

        public WorldMapCounterBottomEnd(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("counter-bottom-end"), pixelBounds, Color.White);
        }

    }

    /*
     * A mat for the top of a counter
     */
    public class WorldMapCounterMat : WorldMapObject
    {
        /// <summary>
        /// The rim colour is private, while the fill colour is protected so subclasses can read it.
        /// </summary>
        private static Color rimColour = new Color(50, 50, 50);
        protected static Color matColour = new Color(221,206,178);

        /// <summary>
        /// Chooses between a tall rectangle and a wide one in Draw.
        /// </summary>
        private bool vertical;

        public WorldMapCounterMat(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool vertical) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.vertical = vertical;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Draw fills rectangles with the shared whitePixel texture, so that texture is
            // prepared on this graphics device before use.
            cutscene.ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            Rectangle destRect;
            if (vertical)
            {
                destRect = new Rectangle(pixelBounds.X + 26, pixelBounds.Y + 16, 37, 72);
            }
            else
            {
                destRect = new Rectangle(pixelBounds.X + 15, pixelBounds.Y + 15, 62, 25);
            }
            sb.Draw(RPGEngine.cutscene.ScreenTransitions.whitePixel, destRect, rimColour);
            // The rim is a filled rectangle, and the fill is drawn over it inset by 2 pixels on
            // each side, which leaves a 2 pixel border. The wide mat, at 62 by 25 from offset
            // 15,15, gets a fill of 58 by 21 at offset 17,17.
            destRect.X = destRect.X + 2;
            destRect.Y = destRect.Y + 2;
            destRect.Width = destRect.Width - 4;
            destRect.Height = destRect.Height - 4;
            sb.Draw(RPGEngine.cutscene.ScreenTransitions.whitePixel, destRect, matColour);
        }
    }

    public class WorldMapRoundTable : WorldMapObject
    {
        public WorldMapRoundTable(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 2))
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The table art is drawn 75 pixels below the top of its 2 by 2 area at 163 by 116
            // pixels, not stretched to pixelBounds.
            sb.Draw(WorldSpriteHashtable.GetSprite("table"), new Rectangle(pixelBounds.X, pixelBounds.Y + 75, 163, 116), Color.White);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // X is ignored; the query blocks only when Y is 1, and every other value returns OPEN.
            if (Y == 1) return WorldMapCollision.Type.BLOCKED;
            else return WorldMapCollision.Type.OPEN;
        }

    }

    public class WorldMapBackpack : WorldMapObject
    {

        public WorldMapBackpack(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The shadow is drawn first so the backpack sprite covers it. It sits 12 pixels in and
            // 78 pixels down, at 65 by 20 pixels.
            sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(pixelBounds.X + 12, pixelBounds.Y + 78, 65, 20), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("backpacker-bp"), pixelBounds, Color.White);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

    }

}
