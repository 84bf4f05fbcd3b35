/*
 * Draws a rotten tomato and its shadow rising up the screen once triggered. The object never
 * blocks movement.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


using RPGEngine.overworld.objects;

namespace RPGEngine.overworld.mapgeneration {
	public class PistrelloTomatoThrowDrawer : WorldMapObject {
		private bool isDrawing;

		private int tomatoY;

		
		public PistrelloTomatoThrowDrawer(WorldMapLayer layer) : 
				base(layer, new Rectangle(11, 4, 1, 1)) {
			isDrawing = false;

			// Screen-space Y, not taken from pixelBounds; the tomato starts at 350.
			tomatoY = 350;
			
		}
		
		
		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
			return WorldMapCollision.Type.OPEN;
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds) {
			if(!isDrawing) {
				return;
			}
			
			// The shadow is drawn 80 pixels below the tomato, so it rises along with it.
			sb.Draw(
				WorldSpriteHashtable.GetSprite("shadowcircle"),
				new Rectangle((int)pixelBounds.X + 30, tomatoY + 80, 28, 10),
				Color.White
			);
			
			sb.Draw(
				WorldSpriteHashtable.GetSprite("rottentomato"), 
				new Rectangle((int)pixelBounds.X + 30, tomatoY, 28, 26), 
				Color.White
			);
			
		}
		
		public override void Update(GameTime gameTime) {
			if(!isDrawing) {
				return;
			}
			
			
			// Rises 15 pixels per update: from 350, it takes 17 updates to reach 95, which is at
			// or below 100 and stops drawing.
			tomatoY -= 15;
			
			if(tomatoY <= 100) {
				isDrawing = false;
			}
				
			
		}
		
		
		/// <summary>
		/// Only sets the drawing flag; Update moves the tomato and Draw shows it.
		/// </summary>
		public void startTomato() {
			isDrawing = true;
		}
		
		
	}
}
