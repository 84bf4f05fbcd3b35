/*
 * Places a five-by-three-tile house on the world map, blocks movement over its inner tiles, and
 * draws it with or without a roof plus an optional block sprite when locked.
 */
using System;

using RPGEngine.cutscene;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
	public class WorldMapEnsoHouse : WorldMapObject
	{
		static Color shadowCol = new Color(0x24, 0x29, 0x2E);
		
		private bool roof;
		private bool locked;

		public WorldMapEnsoHouse(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool hasRoof, bool isBlocked = false) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 5, 3)) {
			roof = hasRoof;
			locked = isBlocked;
		}

		//Checks if the given collision-space rectangle intersects with the given coordinates
		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y){
			// The outer columns 0 and 4 and the top row stay walkable. Of the inner tiles, only
			// the bottom-middle tile (2,2) is open, and only when the house is not locked.
			if(X == 0 || X == 4 || Y == 0) return WorldMapCollision.Type.OPEN;
			if(!locked && X == 2 && Y == 2) return WorldMapCollision.Type.OPEN;
			return WorldMapCollision.Type.BLOCKED;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			if(!roof) {
				// The roofless sprite gets a shadow strip, drawn first so that the house sprite
				// covers part of it.
				ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
				sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 170, pixelBounds.Y + 272, 110, 8), shadowCol);
			}
			sb.Draw(WorldSpriteHashtable.GetSprite(roof ? "ensohouse" : "ensohousenoroof"), new Rectangle(pixelBounds.X + 90, pixelBounds.Y + 92, 270, 190), Color.White);
			if(locked) 
				sb.Draw(WorldSpriteHashtable.GetSprite("ensohouseblock"), 
				        new Rectangle(pixelBounds.X + 172, pixelBounds.Y + 155, 125, 124), Color.White);
		}
	}
}
