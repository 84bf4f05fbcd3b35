/*
 * Haxor wall and floor decoration: a blocking wall-pipe sprite on one tile, plus walkable overhead
 * pipes, the pipe's shadow and floor wires. The pipe and the wires repeat one sprite per tile
 * along their length. The shadow is a single flat coloured bar.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHaxorWallPipes : WorldMapObject
    {
        public WorldMapHaxorWallPipes(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {

        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The 47×100 sprite sits 20 pixels in from the tile's left edge and starts at its top.
            sb.Draw(WorldSpriteHashtable.GetSprite("haxor-wallpipes"), new Rectangle(pixelBounds.X + 20, pixelBounds.Y, 47, 100), Color.White);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }
    }

    public class WorldMapHaxorOverheadPipe : WorldMapObject
    {
        private int width;

        public WorldMapHaxorOverheadPipe(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, width, 1))
        {
            this.width = width;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            for (int i = 0; i < width; i++)
            {
                // Draws one 90×50 sprite per unit of width at 90-pixel steps, so a width of 4
                // spans 360 pixels.
                sb.Draw(WorldSpriteHashtable.GetSprite("haxor-overheadpipe"), new Rectangle(pixelBounds.X + 90 * i, pixelBounds.Y, 90, 50), Color.White);
            }
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }
    }

    public class WorldMapHaxorOverheadPipeShadow : WorldMapObject
    {
        private static Color shadowCol = new Color((byte)36, (byte)41, (byte)46);

        /// <summary>
        /// The footprint starts one row below the given Y. Passing the overhead pipe's own
        /// coordinates therefore puts the shadow on the row beneath it.
        /// </summary>
        public WorldMapHaxorOverheadPipeShadow(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width) : base(layer, new Rectangle(topLeftPtX, topLeftPtY+1, width, 1))
        {
            
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);

            // A 30-pixel-high bar starting 8 pixels down and stretched across the full pixel
            // width, not drawn per tile.
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X, pixelBounds.Y + 8, pixelBounds.Width, 30), shadowCol);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }
    }

    public class WorldMapHaxorFloorWires : WorldMapObject
    {
        private int height;

        public WorldMapHaxorFloorWires(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int height) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, height))
        {
            this.height = height;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            for (int i = 0; i < height; i++)
            {
                // Each 76×95 copy is inset 4 pixels and stacked at 95-pixel steps, so a height of
                // 3 ends 285 pixels below the top.
                sb.Draw(WorldSpriteHashtable.GetSprite("haxor-floorwires"), new Rectangle(pixelBounds.X + 4, pixelBounds.Y + 95*i, 76, 95), Color.White);
            }
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }
    }
}
