/*
 * Drives a teleport screen over the world map: each Update first advances the map, and the first
 * Update after Reset locks player movement and moves to the menu state. Draw only paints the map.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.misc;
using RPGEngine.battle;
using RPGEngine.gamemenu;

namespace RPGEngine.overworld
{
	public static class TeleportHandler
	{
		private enum State {
			START,
			MENU
		};

		private static TeleportHandler.State currentState;

		public static void Reset () {
			currentState = State.START;
		}

		public static void Update (GameTime gameTime) {
			GlobalWorldMapHandler.Update (gameTime);
			switch (currentState) {
			case State.START:
				GlobalWorldMapHandler.setMovementLocked (true);
				currentState = State.MENU;
				break;
			}
		}

		/// <summary>
		/// Hands control back to the overworld and unlocks the movement Update locked.
		/// </summary>
		private static void returnToMap () {
			Game1.currentState = Game1.GameState.OVERWORLD;
			GlobalWorldMapHandler.setMovementLocked (false);
		}

		public static void Draw (GameTime gameTime, SpriteBatch sb) {
			GlobalWorldMapHandler.Draw (gameTime, sb);
		}
	}
}
