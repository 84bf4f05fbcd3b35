/*
 * A decorative dead tree with a 2x3 tile footprint where only the bottom row blocks movement; it
 * draws a shadow and then the tree sprite at fixed offsets inside the pixel bounds the map passes
 * in.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapDeadTree : WorldMapObject
    {
        
        public WorldMapDeadTree(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 3))
        {
        }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			// Only row 2, the last of the three rows, is solid; the two upper rows are walkable.
			if (Y == 2)
				return WorldMapCollision.Type.BLOCKED;
			else
				return WorldMapCollision.Type.OPEN;
		}

        public override void Draw(GameTime gameTime,
                                  SpriteBatch sb,
                                  Rectangle pixelBounds)
        {
			// The shadow is drawn first so the tree covers it, and its width follows the bounds
			// (Width - 60) while every other size is fixed.
			sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"),
						new Rectangle(pixelBounds.X + 20,
									  pixelBounds.Y + 255,
									  pixelBounds.Width - 60,
									  40),
						Color.White);
			sb.Draw(WorldSpriteHashtable.GetSprite("deadtree"),
						new Rectangle(pixelBounds.X + 7,
									  pixelBounds.Y + 12,
									  165,
									  272),
						Color.White);
        }
    }
}
