/*
 * Runs the sell dialogue of a shop as a state machine stepped once per Update: choose which ally
 * holds the item, pick an item from that ally's list, confirm with a yes/no box, then get paid and
 * see a thank-you. Draw renders the ally's item list and the prompt lines for the current state,
 * reading the same selection Update uses. resetMenu must be called before each visit, and the
 * caller watches isDone to leave once B is pressed at ally selection.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.misc;
using RPGEngine.battle;
using RPGEngine.items;
using RPGEngine.overworld;
using RPGEngine.gamemenu;

namespace RPGEngine.shop
{
	public static class ShopSellHandler
	{
		private const String youWantMirrionDorrarStr = "You want to sell an item?";
		private const String whoSellsStr = "Who is holding it?";
		private const String whichItemStr = "This better be something valuable...";
		private const String youreSellingPrefix = "Hmm, ";
		private const String youreSellingSuffix = "...";
		private const String illGiveYouPrefix = "I'll give you £ ";
		private const String illGiveYouSuffix = " for it.";
		private const String thankYouStr = "Thank you!";

		private static State currentState;
		/// <summary>
		/// Index into the battle handler's ally list; Left and Right wrap around it, so Left from 0
		/// goes to the last ally.
		/// </summary>
		private static int allyIndex;
		/// <summary>
		/// Counts 0 to 29 while choosing an ally; the arrows show during the first 15 counts, so
		/// they blink.
		/// </summary>
		private static int flashFrame;

		public static void resetMenu () {
			currentState = State.SELECT_ALLY;
			allyIndex = 0;
			flashFrame = 0;
		}

		public static void Update (GameTime gameTime) {
			var currentAlly = GlobalBattleHandler.getAlly (allyIndex);
			switch (currentState) {
			case State.SELECT_ALLY:
				flashFrame = (flashFrame + 1) % 30;
				// While choosing, the ally's list is shown as a non-interactive preview.
				currentAlly.getItemList ().resetListDraw ();
				currentAlly.getItemList ().setMenuMode (PlayerItemList.MenuMode.OVERWORLD);
				currentAlly.getItemList ().setIsInteractive (false);
				if (ButtonHandler.getIsRightPressed ()) {
					allyIndex = (allyIndex + 1) % GlobalBattleHandler.getAllyLength (true);
				} else if (ButtonHandler.getIsLeftPressed ()) {
					allyIndex--;
					if (allyIndex < 0) {
						allyIndex = GlobalBattleHandler.getAllyLength (true) - 1;
					}
				}
				if (ButtonHandler.getIsAPressed ()) {
					currentState = State.SELECT_ITEM;
				}
				if (ButtonHandler.getIsBPressed ()) {
					currentState = State.BACK_TO_ACTIONS;
				}
				break;
			case State.SELECT_ITEM:
				currentAlly.getItemList ().setIsInteractive (true);
				currentAlly.getItemList ().Update (gameTime);
				// A chosen item moves to confirmation, but B is checked afterwards and overrides
				// it in the same update.
				if (currentAlly.getItemList ().getMenuSelectedItem () != null) {
					YesNoChoiceBox.resetForDisplay (true, 900, 360);
					currentState = State.CONFIRM_SALE;
				}
				if (ButtonHandler.getIsBPressed ()) {
					flashFrame = 0;
					currentState = State.SELECT_ALLY;
				}
				break;
			case State.CONFIRM_SALE:
				currentAlly.getItemList ().setIsInteractive (false);
				YesNoChoiceBox.Update (gameTime);
				if (YesNoChoiceBox.getHasMadeDecision ()) {
					if (YesNoChoiceBox.getDecision ()) {
						ItemBase selectedItem = currentAlly.getItemList ().getMenuSelectedItem ();
						// Pays half the purchase price with integer division: an item bought for
						// 15 sells for 7.
						StaticGameVariables.addMoney (selectedItem.getPurchasePrice () / 2);
						currentAlly.getItemList ().removeItem (selectedItem);
						currentState = State.THANK_YOU;
					} else {
						currentState = State.SELECT_ITEM;
					}
					// Clearing the selection after either answer stops SELECT_ITEM from jumping
					// straight back into confirmation.
					currentAlly.getItemList ().resetListSelectedItem ();
				}
				break;
			case State.THANK_YOU:
				if (ButtonHandler.getIsAPressed() || ButtonHandler.getIsBPressed()) {
					currentState = State.SELECT_ITEM;
				}
				break;
			}
		}

		public static void Draw (GameTime gameTime, SpriteBatch sb) {
			ShopMenuHandler.DrawAllyItemList (GlobalBattleHandler.getAlly (allyIndex), gameTime, sb, 185, 220);
			switch (currentState) {
			case State.SELECT_ALLY:
				if (flashFrame < 15) {
					// The two arrows are rotated in opposite directions, by 3π/2 and π/2 radians,
					// on either side of the list.
					sb.Draw (WorldSpriteHashtable.GetSprite ("shop-stat-arrow"), new Rectangle (200, 240, 20, 30), null, Color.White, 4.712389f, new Vector2(10f, 15f), SpriteEffects.None, 0f);
					sb.Draw (WorldSpriteHashtable.GetSprite ("shop-stat-arrow"), new Rectangle (810, 240, 20, 30), null, Color.White, 1.5707964f, new Vector2(10f, 15f), SpriteEffects.None, 0f);
				}
				sb.DrawString (TextWriterSpriteFont.font, youWantMirrionDorrarStr, GameMenuHandler.line1Location, Color.White);
				sb.DrawString (TextWriterSpriteFont.font, whoSellsStr, GameMenuHandler.line2Location, Color.White);
				break;
			case State.SELECT_ITEM:
				sb.DrawString (TextWriterSpriteFont.font, youWantMirrionDorrarStr, GameMenuHandler.line1Location, Color.White);
				sb.DrawString (TextWriterSpriteFont.font, whichItemStr, GameMenuHandler.line2Location, Color.White);
				break;
			case State.CONFIRM_SALE:
				ItemBase selectedItem = GlobalBattleHandler.getAlly (allyIndex).getItemList ().getMenuSelectedItem ();
				sb.DrawString (TextWriterSpriteFont.font, youreSellingPrefix + selectedItem.getName() + youreSellingSuffix, GameMenuHandler.line1Location, Color.White);
				// Same halved price as paid in Update, so the offer matches the payout.
				sb.DrawString (TextWriterSpriteFont.font, illGiveYouPrefix + selectedItem.getPurchasePrice () / 2 + illGiveYouSuffix, GameMenuHandler.line2Location, Color.White);
				YesNoChoiceBox.Draw (gameTime, sb);
				break;
			case State.THANK_YOU:
				sb.DrawString (TextWriterSpriteFont.font, thankYouStr, GameMenuHandler.line1Location, Color.White);
				break;
			}
		}

		/// <summary>
		/// True only after B at ally selection; resetMenu clears it.
		/// </summary>
		public static bool isDone () {
			return currentState == State.BACK_TO_ACTIONS;
		}

		private enum State {
			SELECT_ALLY,
			SELECT_ITEM,
			CONFIRM_SALE,
			THANK_YOU,
			BACK_TO_ACTIONS
		};
	}
}
