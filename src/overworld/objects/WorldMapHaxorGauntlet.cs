/*
 * Two Haxor props that draw their sprites straight into the pixel bounds they are given. The
 * gauntlet is one tile wide and two tiles high, and it blocks only tiles queried with Y equal to
 * 1. The stairs are a walkable single row drawn as repeated narrow strips.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHaxorGauntlet : WorldMapObject
    {
        public WorldMapHaxorGauntlet(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        {

        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("haxor-gauntlet"), new Rectangle(pixelBounds.X + 9, pixelBounds.Y + 70, 72, 114), Color.White);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // only the side is blocked
            if (Y == 1)
                return WorldMapCollision.Type.BLOCKED;
            // Every tile whose Y is not 1, including Y equal to 0, is walkable.
            return WorldMapCollision.Type.OPEN;
        }
    }

    public class WorldMapHaxorStairs : WorldMapObject
    {
        private static Color stairsTint = Color.Gray;

        private int width;

        public WorldMapHaxorStairs(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int width) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, width, 1))
        {
            this.width = width;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Six 15-pixel strips per unit of width make 90 pixels per unit. A width of 2 draws 12
            // strips spanning 180 pixels, each 42 pixels tall and starting 35 pixels below the
            // top.
            for (int i = 0; i < width*6; i++)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("haxor-stairs"), new Rectangle(pixelBounds.X + 15*i, pixelBounds.Y+35, 15, 42), Color.White);
            }
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }
    }
}
