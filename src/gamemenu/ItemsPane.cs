/*
 * Runs the game menu's item pane: it shows an ally's item list or the key items, and it runs a
 * per-item action menu as a state machine that advances one step per frame. UpdateItemSpecificMenu
 * reads button input and changes static fields: the state, the two cursor indices, the response
 * text and the state to enter after that text. DrawItemSpecificMenu reads the same fields to
 * render the step. DONE never leaves by itself, so the caller polls returnToItemList and must call
 * resetItemSpecificMenu before opening the menu for another item. Every action acts on the item
 * list's menu-selected item.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.battle;
using RPGEngine.items;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.shop;
namespace RPGEngine.gamemenu
{
	public static class ItemsPane
	{
		/// <summary>
		/// Steps of the per-item menu; update and draw switch on the same value, so each state has
		/// both input handling and rendering.
		/// </summary>
		private enum State
		{
			START,
			CHOOSE_ACTION,
			CHOOSE_ALLY,
			EQUIP_CONFIRM,
			TOSS_CONFIRM,
			RESPONSE_TEXT,
			DO_TRADE,
			DONE
		}
		/// <summary>
		/// Shared static state, so only one item menu can be in progress at a time.
		/// </summary>
		private static ItemsPane.State currentState = ItemsPane.State.START;
		/// <summary>
		/// Created lazily on first draw because it needs the SpriteBatch's GraphicsDevice; shared
		/// by DrawItemSpecificMenu and DrawAlliesSelector.
		/// </summary>
		private static Texture2D menuBox = null;
		/// <summary>
		/// Range 0..3, matching the drawn rows Use/Equip, Give to..., Throw away, Back.
		/// </summary>
		private static int selectedActionIndex;
		/// <summary>
		/// Index into GlobalBattleHandler.getAlly, kept within 0..getAllyLength(true)-1 by the wrap
		/// logic in CHOOSE_ALLY.
		/// </summary>
		private static int selectedAllyIndex;
		private static string responseLine1;
		private static string responseLine2;
		/// <summary>
		/// State entered once the player dismisses RESPONSE_TEXT: CHOOSE_ACTION after a refusal,
		/// DONE after the item was used, given, tossed or equipped.
		/// </summary>
		private static ItemsPane.State stateAfterResponse;
		private const string useStr = "Use";
		private const string equipStr = "Equip";
		private const string giveStr = "Give to...";
		private const string tossStr = "Throw away";
		private const string backStr = "Back";
		private const string cantUseStr = "Can't use that now.";
		private const string equipHeadline = "Equip this?";
		private const string equip1 = "Replacing";
		private const string equip2 = "with";
		private const string equip3 = "makes these changes:";
		private const string tossConfirm1 = "Are you really, totally sure you want to throw this away?";
		private const string tossConfirm2a = "You threw away the ";
		private const string tossConfirm2b = ".";
		/// <summary>
		/// An allyIndex of -1 selects the shared key-item list instead of an ally's list. When not
		/// interactive, the list's draw state is reset, it is put back into overworld mode and
		/// input is disabled, so it reopens in a clean state.
		/// </summary>
		public static void UpdateItemsPane(GameTime gameTime, int allyIndex, bool interactive)
		{
			PlayerItemList playerItemList;
			if (allyIndex == -1)
			{
				playerItemList = StaticGameVariables.variables.getKeyItems();
			}
			else
			{
				playerItemList = GlobalBattleHandler.getAlly(allyIndex).getItemList();
			}
			if (interactive)
			{
				playerItemList.setIsInteractive(true);
				playerItemList.Update(gameTime);
				return;
			}
			playerItemList.resetListDraw();
			playerItemList.setMenuMode(PlayerItemList.MenuMode.OVERWORLD);
			playerItemList.setIsInteractive(false);
		}
		/// <summary>
		/// An allyIndex of -1 draws a "(Key Items)" label in place of an ally name; both lists are
		/// drawn at the same origin.
		/// </summary>
		public static void DrawItemsPaneFor(GameTime gameTime, SpriteBatch sb, int allyIndex)
		{
			if (allyIndex == -1)
			{
				sb.DrawString(TextWriterSpriteFont.font, "(Key Items)", new Vector2(550f, 220f), Color.White);
				StaticGameVariables.variables.getKeyItems().Draw(gameTime, sb, new Vector2(305f, 290f));
				return;
			}
			BattleAlly ally = GlobalBattleHandler.getAlly(allyIndex);
			StatisticsPane.DrawCenteredAllyName(sb, ally);
			ally.getItemList().Draw(gameTime, sb, new Vector2(305f, 290f));
		}
		/// <summary>
		/// Needs a real ally index; -1 (key items) is not handled here.
		/// </summary>
		public static ItemBase selectedItem(int allyIndex)
		{
			return GlobalBattleHandler.getAlly(allyIndex).getItemList().getMenuSelectedItem();
		}
		/// <summary>
		/// Runs one step of the item menu per call for the ally whose list is open.
		/// </summary>
		public static void UpdateItemSpecificMenu(GameTime gameTime, int allyIndex)
		{
			BattleAlly ally = GlobalBattleHandler.getAlly(allyIndex);
			switch (ItemsPane.currentState)
			{
			// Only resets fields and moves to CHOOSE_ACTION, so input is not read until the next
			// call.
			case ItemsPane.State.START:
				ItemsPane.selectedActionIndex = 0;
				ItemsPane.selectedAllyIndex = 0;
				ItemsPane.responseLine1 = null;
				ItemsPane.responseLine2 = null;
				ItemsPane.currentState = ItemsPane.State.CHOOSE_ACTION;
				return;
			case ItemsPane.State.CHOOSE_ACTION:
				ally.getItemList().setIsInteractive(true);
				// Wraps in both directions: Down on 3 gives 0, Up on 0 gives 3.
				if (ButtonHandler.getIsDownPressed())
				{
					ItemsPane.selectedActionIndex = (ItemsPane.selectedActionIndex + 1) % 4;
				}
				else
				{
					if (ButtonHandler.getIsUpPressed())
					{
						ItemsPane.selectedActionIndex--;
						if (ItemsPane.selectedActionIndex < 0)
						{
							ItemsPane.selectedActionIndex = 3;
						}
					}
				}
				// Row 0 uses or equips, row 1 picks a recipient, row 2 opens a yes/no box at (920,
				// 320) for throwing away, and row 3 closes the menu.
				if (ButtonHandler.getIsAPressed())
				{
					int num = ItemsPane.selectedActionIndex;
					if (num != 0)
					{
						if (num == 1)
						{
							ItemsPane.currentState = ItemsPane.State.CHOOSE_ALLY;
						}
						else
						{
							if (num != 2)
							{
								if (num == 3)
								{
									ItemsPane.currentState = ItemsPane.State.DONE;
								}
							}
							else
							{
								YesNoChoiceBox.resetForDisplay(false, 920, 320);
								ItemsPane.currentState = ItemsPane.State.TOSS_CONFIRM;
							}
						}
					}
					else
					{
						ItemsPane.decideActionForItem(allyIndex);
					}
				}
				// Checked after A, so if both are pressed in the same frame, B's DONE overrides
				// whatever A chose.
				if (ButtonHandler.getIsBPressed())
				{
					ItemsPane.currentState = ItemsPane.State.DONE;
					return;
				}
				break;
			case ItemsPane.State.CHOOSE_ALLY:
				if (ButtonHandler.getIsDownPressed())
				{
					// Wraps over the ally count; with 3 allies, Down on index 2 gives 0.
					ItemsPane.selectedAllyIndex = (ItemsPane.selectedAllyIndex + 1) % GlobalBattleHandler.getAllyLength(true);
				}
				else
				{
					if (ButtonHandler.getIsUpPressed())
					{
						ItemsPane.selectedAllyIndex--;
						if (ItemsPane.selectedAllyIndex < 0)
						{
							ItemsPane.selectedAllyIndex = GlobalBattleHandler.getAllyLength(true) - 1;
						}
					}
				}
				// selectedActionIndex 1 means giving. Otherwise this state was reached through
				// decideActionForItem for a targeted item, so the item is applied to the chosen
				// ally.
				if (ButtonHandler.getIsAPressed())
				{
					if (ItemsPane.selectedActionIndex == 1)
					{
						ItemsPane.currentState = ItemsPane.State.DO_TRADE;
					}
					else
					{
						ItemsPane.decideActionForItemWithTarget(allyIndex);
					}
				}
				// B returns to the action list and overrides an A press from the same frame.
				if (ButtonHandler.getIsBPressed())
				{
					ItemsPane.currentState = ItemsPane.State.CHOOSE_ACTION;
					return;
				}
				break;
			// Runs once: it builds the message, possibly moves the item, then always switches to
			// RESPONSE_TEXT.
			case ItemsPane.State.DO_TRADE:
			{
				ItemBase menuSelectedItem = ally.getItemList().getMenuSelectedItem();
				// Giving to oneself moves nothing and returns to the action list after the
				// message.
				if (allyIndex == ItemsPane.selectedAllyIndex)
				{
					ItemsPane.responseLine1 = ally.getName() + " gave the " + menuSelectedItem.getName() + " to " + ally.getName() + ",";
					ItemsPane.responseLine2 = "which felt a little weird...";
					ItemsPane.stateAfterResponse = ItemsPane.State.CHOOSE_ACTION;
				}
				else
				{
					BattleAlly ally2 = GlobalBattleHandler.getAlly(ItemsPane.selectedAllyIndex);
					if (ally2.getItemList().isFull())
					{
						ItemsPane.responseLine1 = ally2.getName() + " can't hold any more items.";
						ItemsPane.responseLine2 = "";
						ItemsPane.stateAfterResponse = ItemsPane.State.CHOOSE_ACTION;
					}
					else
					{
						// The item is removed from the giver first and then re-added to the
						// recipient by hash, so the recipient gets a fresh entry built from that
						// hash.
						ItemsPane.RemoveItemFromList(ally, menuSelectedItem);
						ally2.getItemList().addItem(menuSelectedItem.getItemHash());
						ItemsPane.responseLine1 = ally.getName() + " gave the " + menuSelectedItem.getName() + " to " + ally2.getName() + ".";
						ItemsPane.responseLine2 = "";
						ItemsPane.stateAfterResponse = ItemsPane.State.DONE;
					}
				}
				ItemsPane.currentState = ItemsPane.State.RESPONSE_TEXT;
				return;
			}
			// Yes removes the item and ends the menu after the message; No returns to the action
			// list.
			case ItemsPane.State.TOSS_CONFIRM:
				YesNoChoiceBox.Update(gameTime);
				if (YesNoChoiceBox.getHasMadeDecision())
				{
					if (YesNoChoiceBox.getDecision())
					{
						ItemBase menuSelectedItem2 = ally.getItemList().getMenuSelectedItem();
						ItemsPane.RemoveItemFromList(ally, menuSelectedItem2);
						// The item reference was taken before removal, so its name is still
						// available for the message.
						ItemsPane.responseLine1 = ItemsPane.tossConfirm2a + menuSelectedItem2.getName() + ItemsPane.tossConfirm2b;
						ItemsPane.responseLine2 = "";
						ItemsPane.currentState = ItemsPane.State.RESPONSE_TEXT;
						ItemsPane.stateAfterResponse = ItemsPane.State.DONE;
						return;
					}
					ItemsPane.currentState = ItemsPane.State.CHOOSE_ACTION;
					return;
				}
				break;
			// The list is made non-interactive so the A/B press that dismisses the text does not
			// also move the list cursor.
			case ItemsPane.State.RESPONSE_TEXT:
				ally.getItemList().setIsInteractive(false);
				if (ButtonHandler.getIsAPressed() || ButtonHandler.getIsBPressed())
				{
					ItemsPane.currentState = ItemsPane.stateAfterResponse;
					return;
				}
				break;
			// Yes swaps the item into the matching slot and puts the previously equipped hash back
			// into the list; a null slot means nothing was equipped, so nothing is returned.
			case ItemsPane.State.EQUIP_CONFIRM:
				YesNoChoiceBox.Update(gameTime);
				if (YesNoChoiceBox.getHasMadeDecision())
				{
					if (YesNoChoiceBox.getDecision())
					{
						ItemBase menuSelectedItem3 = ally.getItemList().getMenuSelectedItem();
						ItemsPane.RemoveItemFromList(ally, menuSelectedItem3);
						string hash;
						// Anything other than armour goes to the weapon slot; this state is
						// entered only for EQUIP_WEAPON or EQUIP_ARMOUR items.
						if (menuSelectedItem3.getActionType() == ItemBase.ItemAction.EQUIP_ARMOUR)
						{
							hash = ally.getEquipArmour();
							ally.setEquipArmour(menuSelectedItem3.getItemHash());
						}
						else
						{
							hash = ally.getEquipWeapon();
							ally.setEquipWeapon(menuSelectedItem3.getItemHash());
						}
						if (hash != null)
						{
							ally.getItemList().addItem(hash);
						}
						ItemsPane.responseLine1 = ally.getName() + " equipped the " + menuSelectedItem3.getName() + ".";
						ItemsPane.responseLine2 = "";
						ItemsPane.currentState = ItemsPane.State.RESPONSE_TEXT;
						ItemsPane.stateAfterResponse = ItemsPane.State.DONE;
						return;
					}
					ItemsPane.currentState = ItemsPane.State.CHOOSE_ACTION;
					return;
				}
				break;
			// Repeats every call while the caller has not yet reset the menu, keeping the list
			// interactive with its selection reset.
			case ItemsPane.State.DONE:
				ally.getItemList().setIsInteractive(true);
				ally.getItemList().resetListSelectedItem();
				break;
			default:
				return;
			}
		}
		/// <summary>
		/// After removal, the list cursor is reset, input is re-enabled and the list is forced back
		/// to overworld mode.
		/// </summary>
		private static void RemoveItemFromList(BattleAlly holder, ItemBase item)
		{
			holder.getItemList().removeItem(item);
			holder.getItemList().resetListSelectedItem();
			holder.getItemList().setIsInteractive(true);
			holder.getItemList().setMenuMode(PlayerItemList.MenuMode.OVERWORLD);
		}
		public static void DrawItemSpecificMenu(GameTime gameTime, SpriteBatch sb, int allyIndex)
		{
			if (ItemsPane.menuBox == null)
			{
				ItemsPane.menuBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 270, 200);
			}
			BattleAlly ally = GlobalBattleHandler.getAlly(allyIndex);
			ItemBase menuSelectedItem = ally.getItemList().getMenuSelectedItem();
			switch (ItemsPane.currentState)
			{
			case ItemsPane.State.CHOOSE_ACTION:
				sb.Draw(ItemsPane.menuBox, new Rectangle(850, 350, 270, 200), Color.White);
				// The first row reads "Equip" for weapons and armour and "Use" for everything
				// else; in both cases it triggers decideActionForItem.
				sb.DrawString(TextWriterSpriteFont.font, (menuSelectedItem.getActionType() == ItemBase.ItemAction.EQUIP_ARMOUR || menuSelectedItem.getActionType() == ItemBase.ItemAction.EQUIP_WEAPON) ? "Equip" : "Use", new Vector2(910f, 360f), Color.White);
				sb.DrawString(TextWriterSpriteFont.font, "Give to...", new Vector2(910f, 400f), Color.White);
				sb.DrawString(TextWriterSpriteFont.font, "Throw away", new Vector2(910f, 440f), Color.White);
				sb.DrawString(TextWriterSpriteFont.font, "Back", new Vector2(910f, 480f), Color.White);
				// The arrow moves 40 px per row; for index 2 it is at y 455, beside "Throw away"
				// drawn at 440.
				sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(870, 375 + 40 * ItemsPane.selectedActionIndex, 20, 22), Color.White);
				return;
			case ItemsPane.State.CHOOSE_ALLY:
				ItemsPane.DrawAlliesSelector(sb, ItemsPane.selectedAllyIndex, 850, 270);
				return;
			case ItemsPane.State.TOSS_CONFIRM:
				sb.DrawString(TextWriterSpriteFont.font, "Are you really, totally sure you want to throw this away?", GameMenuHandler.line1Location, Color.White);
				YesNoChoiceBox.Draw(gameTime, sb);
				return;
			case ItemsPane.State.EQUIP_CONFIRM:
			{
				// The cast holds because EQUIP_CONFIRM is entered only for equipment. The
				// "nothing" item stands in for an empty slot so the comparison still has an old
				// item.
				ItemEquip itemEquip = (ItemEquip)menuSelectedItem;
				ItemEquip itemEquip2;
				if (menuSelectedItem.getActionType() == ItemBase.ItemAction.EQUIP_ARMOUR)
				{
					if (ally.getEquipArmour() == null)
					{
						itemEquip2 = (ItemEquip)ItemLookupTable.lookupItem("nothing");
					}
					else
					{
						itemEquip2 = (ItemEquip)ItemLookupTable.lookupItem(ally.getEquipArmour());
					}
				}
				else
				{
					if (ally.getEquipWeapon() == null)
					{
						itemEquip2 = (ItemEquip)ItemLookupTable.lookupItem("nothing");
					}
					else
					{
						itemEquip2 = (ItemEquip)ItemLookupTable.lookupItem(ally.getEquipWeapon());
					}
				}
				sb.DrawString(TextWriterSpriteFont.font, "Equip this?", GameMenuHandler.line1Location, Color.White);
				sb.DrawString(TextWriterSpriteFont.font, "Replacing", new Vector2(320f, 230f), Color.White);
				sb.DrawString(TextWriterSpriteFont.font, itemEquip2.getName(), new Vector2(360f, 275f), Color.White);
				sb.DrawString(TextWriterSpriteFont.font, "with", new Vector2(320f, 320f), Color.White);
				sb.DrawString(TextWriterSpriteFont.font, itemEquip.getName(), new Vector2(360f, 365f), Color.White);
				sb.DrawString(TextWriterSpriteFont.font, "makes these changes:", new Vector2(320f, 410f), Color.White);
				// Each delta is the new item's modifier minus the current one; attackMod 7
				// replacing 4 shows +3.
				ShopMenuHandler.DrawStatDeltas(sb, 310, 475, itemEquip.hpMod - itemEquip2.hpMod, itemEquip.ppMod - itemEquip2.ppMod, itemEquip.attackMod - itemEquip2.attackMod, itemEquip.defenceMod - itemEquip2.defenceMod, itemEquip.speedMod - itemEquip2.speedMod);
				YesNoChoiceBox.Draw(gameTime, sb);
				return;
			}
			case ItemsPane.State.RESPONSE_TEXT:
				sb.DrawString(TextWriterSpriteFont.font, ItemsPane.responseLine1, GameMenuHandler.line1Location, Color.White);
				sb.DrawString(TextWriterSpriteFont.font, ItemsPane.responseLine2, GameMenuHandler.line2Location, Color.White);
				return;
			default:
				return;
			}
		}
		/// <summary>
		/// True only while the equip comparison is on screen, so the caller can hide the list
		/// behind it.
		/// </summary>
		public static bool hideItemList()
		{
			return ItemsPane.currentState == ItemsPane.State.EQUIP_CONFIRM;
		}
		public static bool returnToItemList()
		{
			return ItemsPane.currentState == ItemsPane.State.DONE;
		}
		public static void resetItemSpecificMenu()
		{
			ItemsPane.currentState = ItemsPane.State.START;
		}
		/// <summary>
		/// Handles the Use/Equip row. Targeted items go to ally selection, the HP_HEAL_ALL item
		/// acts at once, and equipment goes to a confirm box or a refusal. For REVIVE and unlisted
		/// types the state is not changed, so the action list stays open.
		/// </summary>
		private static void decideActionForItem(int allyIndex)
		{
			int i = 0;
			BattleAlly ally = GlobalBattleHandler.getAlly(allyIndex);
			ItemBase menuSelectedItem = ally.getItemList().getMenuSelectedItem();
			// Refused items show a message and return to the action list without being consumed.
			if (!menuSelectedItem.canUseInOverworld())
			{
				ItemsPane.responseLine1 = "Can't use that now.";
				ItemsPane.responseLine2 = "";
				ItemsPane.currentState = ItemsPane.State.RESPONSE_TEXT;
				ItemsPane.stateAfterResponse = ItemsPane.State.CHOOSE_ACTION;
				return;
			}
			switch (menuSelectedItem.getActionType())
			{
			case ItemBase.ItemAction.HP_HEAL_ONE:
			case ItemBase.ItemAction.PP_RESTORE_ONE:
			case ItemBase.ItemAction.PP_RESTORE_ALL:
			case ItemBase.ItemAction.RESTORE_EVERYTHING_ONE:
				ItemsPane.currentState = ItemsPane.State.CHOOSE_ALLY;
				break;
			case ItemBase.ItemAction.HP_HEAL_ALL:
				// Walks getValidAllyForIndex from 0 until it returns null. Each ally found gets
				// the item's amount added straight to currentHP.
				while (GlobalBattleHandler.getValidAllyForIndex(i, false) != null)
				{
					BattleAlly validAllyForIndex = GlobalBattleHandler.getValidAllyForIndex(i, false);
					validAllyForIndex.currentHP += menuSelectedItem.getItemSpecificData();
					i++;
				}
				ItemsPane.responseLine1 = "The party recovered " + menuSelectedItem.getItemSpecificData().ToString() + "HP each.";
				ItemsPane.responseLine2 = "";
				ItemsPane.currentState = ItemsPane.State.RESPONSE_TEXT;
				ItemsPane.stateAfterResponse = ItemsPane.State.DONE;
				ItemsPane.RemoveItemFromList(ally, menuSelectedItem);
				break;
			case ItemBase.ItemAction.EQUIP_WEAPON:
			case ItemBase.ItemAction.EQUIP_ARMOUR:
			{
				ItemEquip itemEquip = (ItemEquip)menuSelectedItem;
				if (itemEquip.canBeWornBy(ally.getAllyType()))
				{
					ItemsPane.currentState = ItemsPane.State.EQUIP_CONFIRM;
					// The yes/no box opens with true as its first argument, unlike the toss box.
					YesNoChoiceBox.resetForDisplay(true, 920, 320);
				}
				else
				{
					ItemsPane.responseLine1 = ally.getName() + " can't equip the " + menuSelectedItem.getName() + ". Who can:";
					ItemsPane.responseLine2 = "";
					// flag marks the first name so commas go only between names; two wearers give
					// "A, B".
					bool flag = true;
					i = 0;
					while (i < GlobalBattleHandler.getAllyLength(true))
					{
						BattleAlly ally2 = GlobalBattleHandler.getAlly(i);
						if (itemEquip.canBeWornBy(ally2.getAllyType()))
						{
							if (!flag)
							{
								ItemsPane.responseLine2 += ", ";
							}
							ItemsPane.responseLine2 += ally2.getName();
							flag = false;
						}
						i++;
					}
					ItemsPane.currentState = ItemsPane.State.RESPONSE_TEXT;
					ItemsPane.stateAfterResponse = ItemsPane.State.CHOOSE_ACTION;
				}
				break;
			}
			case ItemBase.ItemAction.REVIVE:
				break;
			default:
				return;
			}
		}
		/// <summary>
		/// Ally names are drawn in rows 40 px apart starting at Y+10. The arrow sits 15 px lower to
		/// line up with the row at currentIndex. The party is then drawn on top.
		/// </summary>
		public static void DrawAlliesSelector(SpriteBatch sb, int currentIndex, int X, int Y)
		{
			if (ItemsPane.menuBox == null)
			{
				ItemsPane.menuBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 270, 200);
			}
			sb.Draw(ItemsPane.menuBox, new Rectangle(X, Y, 270, 200), Color.White);
			for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
			{
				sb.DrawString(TextWriterSpriteFont.font, GlobalBattleHandler.getAlly(i).getName(), new Vector2((float)(X + 60), (float)(Y + 10 + 40 * i)), Color.White);
			}
			sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(X + 20, Y + 25 + 40 * currentIndex, 20, 22), Color.White);
			GlobalBattleHandler.DrawAllies(null, sb);
		}
		/// <summary>
		/// Applies the selected item to the ally at selectedAllyIndex and then ends the menu
		/// through RESPONSE_TEXT.
		/// </summary>
		private static void decideActionForItemWithTarget(int allyIndex)
		{
			BattleAlly ally = GlobalBattleHandler.getAlly(allyIndex);
			BattleAlly ally2 = GlobalBattleHandler.getAlly(ItemsPane.selectedAllyIndex);
			ItemBase menuSelectedItem = ally.getItemList().getMenuSelectedItem();
			switch (menuSelectedItem.getActionType())
			{
			case ItemBase.ItemAction.HP_HEAL_ONE:
				ally2.currentHP += menuSelectedItem.getItemSpecificData();
				ItemsPane.responseLine1 = string.Concat(new object[]
				{
					ally2.getName(),
					" recovered ",
					menuSelectedItem.getItemSpecificData(),
					"HP!"
				});
				ItemsPane.responseLine2 = "";
				break;
			case ItemBase.ItemAction.PP_RESTORE_ONE:
				ally2.currentPP += menuSelectedItem.getItemSpecificData();
				ItemsPane.responseLine1 = string.Concat(new object[]
				{
					ally2.getName(),
					" recovered ",
					menuSelectedItem.getItemSpecificData(),
					"PP!"
				});
				ItemsPane.responseLine2 = "";
				break;
			case ItemBase.ItemAction.RESTORE_EVERYTHING_ONE:
				ally2.currentHP = ally2.maxHP;
				ally2.currentPP = ally2.maxPP;
				ItemsPane.responseLine1 = ally2.getName() + " restored all HP and PP!";
				ItemsPane.responseLine2 = "";
				break;
			case ItemBase.ItemAction.PP_RESTORE_ALL:
				// The chosen ally gains the item's own amount and every other ally gains a fixed
				// 15. With an amount of 30 and ally 1 chosen in a party of three, ally 1 gains 30
				// and allies 0 and 2 gain 15.
				for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
				{
					if (i == ItemsPane.selectedAllyIndex)
					{
						ally2.currentPP += menuSelectedItem.getItemSpecificData();
					}
					else
					{
						GlobalBattleHandler.getAlly(i).currentPP += 15;
					}
				}
				ItemsPane.responseLine1 = "The party recovered some PP!";
				ItemsPane.responseLine2 = "";
				break;
			}
			// An item with hash "cornucopia" is not consumed; all other items are removed after
			// use.
			if (menuSelectedItem.getItemHash() != "cornucopia")
			{
				ItemsPane.RemoveItemFromList(ally, menuSelectedItem);
			}
			ItemsPane.currentState = ItemsPane.State.RESPONSE_TEXT;
			ItemsPane.stateAfterResponse = ItemsPane.State.DONE;
		}
	}
}
