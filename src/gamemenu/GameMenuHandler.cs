/*
 * Runs the overworld's pause menu as a static state machine: the game calls Update once per frame
 * to move currentState on button input, and Draw renders whatever that state shows. Both methods
 * share the same static fields (state, menu cursors, the chosen ally, the blink counter and the
 * marketplace error code), so Draw always reflects the last Update. resetGameMenu must be called
 * before the menu is shown, so that the next Update starts the dim-in and resets the cursors. The
 * flow runs START, DIM_IN, MAIN_MENU, then a sub-pane (stats and unequipping, items, abilities,
 * save or purchase, or quit confirmation), then DIM_OUT and END. At END the menu sets Game1 back
 * to the overworld state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using RPGEngine.misc;
using RPGEngine.battle;
using RPGEngine.overworld;
using RPGEngine.save;
using RPGEngine.shop;
using RPGEngine.items;

namespace RPGEngine.gamemenu
{
    public static class GameMenuHandler
    {
        /// <summary>
        /// Main menu labels, drawn 50 px apart in the order of mainMenuSelectedIndex 0 to 4; slot 3
        /// shows mainMenuPurchase instead of mainMenuSave when the console is in trial mode.
        /// </summary>
        private const String mainMenuStats = "Statistics";
        private const String mainMenuItems = "Items";
        private const String mainMenuAbilities = "Abilities";
        private const String mainMenuSave = "Save";
        private const String mainMenuPurchase = "Purchase game";
        private const String mainMenuReturn = "Return to game";

        /// <summary>
        /// Help text for each main menu entry, chosen by DrawMainMenuHelpStrings; entries with a
        /// single line leave the second line empty.
        /// </summary>
        private const String statsDesc1 = "Summarise your battle statistics and choose to";
        private const String statsDesc2 = "unequip any gear.";
        private const String itemsDesc1 = "Manage your items and equip any gear you have.";
        private const String saveDesc1 = "Insure yourself against rage-quits.";
        private const String saveDesc2 = "Save early, save often.";
        private const String purchaseDesc1 = "Unlock the full experience for a tiny price.";
        private const String purchaseDesc2 = "What have you got to lose?";
        private const String abilsDesc1 = "Review and, in some cases, use your party's abilities.";
        private const String returnDesc1 = "Close this menu.";

        /// <summary>
        /// Prompts drawn in the commentary box while a sub-pane is open.
        /// </summary>
        private const String pressAForEquipStr = "Press A for equipment details.";
        private const String inventoryFullError = "Your item inventory is full.";
        private const String lrSelectAllyStr = "Use left/right to select an ally.";
        private const String selItemStr = "Press A to open their items list.";
        private const String selAbilitiesStr = "Press A to open their abilities list.";

        /// <summary>
        /// Headline and the three reasons for a failed purchase; Draw picks the reason from
        /// marketError 1, 2 or 3.
        /// </summary>
        private const String marketErrorStrFirst = "Couldn't purchase the game.";
        private const String marketErrorStr1 = "You are not signed in on any gamer account.";
        private const String marketErrorStr2 = "You are not connected to Xbox LIVE.";
        private const String marketErrorStr3 = "You are not allowed to buy content on this gamer account.";

        /// <summary>
        /// Two-line warning drawn above the yes/no box while in CONFIRM_QUIT.
        /// </summary>
        private const String quitConfirm1 = "Quit to the title screen? You will LOSE any unsaved";
        private const String quitConfirm2 = "progress! (Unless you just saved, obviously...)";
        

        /// <summary>
        /// Public positions of the two text lines inside the commentary box, which Draw places at
        /// (150, 70) with size 1000x110; both lines start at x 165 and sit 45 px apart.
        /// </summary>
        public static Vector2 line1Location = new Vector2(165, 75);
        public static Vector2 line2Location = new Vector2(165, 120);

        //Marketplace errors
        private static int marketError = 0;

        //Textures generated within the class the first time they are drawn
        private static Texture2D mainMenuTexture = null;
        private static Texture2D quitGameTexture = null;
        
        /// <summary>
        /// Each phase of the menu; Update handles one case per frame, and Draw hides all menu UI in
        /// START, DIM_IN, DIM_OUT and END.
        /// </summary>
        private enum State
        {
            START,
            DIM_IN,
            MAIN_MENU,
            STATS,
            STATS_EQUIP,
            ITEM_UNEQUIP_FAILURE,
            ITEMS,
            CHOOSE_ITEM_ON_ALLY,
            ITEM_OPTION_MENU,
            ABILITIES,
            ABILITIES_SELECT,
            GUIDE_MARKETPLACE_CHECKSIGNIN,
            GUIDE_MARKETPLACE_CHECKBUY,
            GUIDE_MARKETPLACE_ERROR,
            DIM_OUT,
            CONFIRM_QUIT,
            END
        };
        /// <summary>
        /// Only changed by Update and resetGameMenu; Draw only reads it.
        /// </summary>
        private static State currentState;

        /// <summary>
        /// Main menu cursor, kept in 0..4 by wrap-around in both directions.
        /// </summary>
        private static int mainMenuSelectedIndex;
        /// <summary>
        /// Ally shown by the stats, items and abilities panes, shared so that all three keep the
        /// same ally when switching. It can only become -1 in ITEMS, where -1 selects the key item
        /// list instead of an ally.
        /// </summary>
        private static int currentAllyIndex;
        /// <summary>
        /// Cursor on the equipment pane: 0 returns, 1 unequips the weapon, 2 unequips the armour.
        /// </summary>
        private static int unequipMenuSelectedIndex;
        /// <summary>
        /// Counts 0..29 while an ally-scrolling pane is open; DrawFlashyArrows shows the arrows for
        /// values 0..14 and hides them for 15..29, giving a blink on a 30-update cycle.
        /// </summary>
        private static int flashFrame;

        //----------------------------------------------------------------
        #region misc

        public static void resetGameMenu()
        {
            // Only sets the state; the cursors, ally index and dimmer are re-initialised by the
            // START case on the next Update.
            currentState = State.START;
        }

        #endregion
        //----------------------------------------------------------------
        #region update

        public static void Update(GameTime gameTime)
        {
            // Allies are updated every frame before the state is handled, whatever the current
            // state is.
            GlobalBattleHandler.UpdateAllAllies(gameTime);

            switch (currentState)
            {
                case State.START:
                    // START lasts a single update. It restarts the dimmer with true, where leaving
                    // passes false. It also resets the main cursor, blink counter and ally, then
                    // hands over to DIM_IN.
                    OverworldDimmer.resetDimmer(true);
                    currentState = State.DIM_IN;
                    mainMenuSelectedIndex = 0;
                    flashFrame = 0;

                    currentAllyIndex = 0;
                    break;
                case State.DIM_IN:
                    // Input is ignored until the dimmer reports it has finished.
                    OverworldDimmer.Update(gameTime);
                    if (OverworldDimmer.dimmerIsDone())
                    {
                        currentState = State.MAIN_MENU;
                    }
                    break;
                case State.MAIN_MENU:
                    if (ButtonHandler.getIsDownPressed())
                    {
                        // Down wraps from 4 back to 0; up from 0 gives -1, which is corrected to 4
                        // below.
                        mainMenuSelectedIndex = (mainMenuSelectedIndex + 1) % 5;
                    }
                    else if (ButtonHandler.getIsUpPressed())
                    {
                        mainMenuSelectedIndex--;
                        if (mainMenuSelectedIndex < 0)
                        {
                            mainMenuSelectedIndex = 4;
                        }
                    }

                    // A is checked after the cursor moves, so a frame with both a direction and A
                    // acts on the new entry.
                    if (ButtonHandler.getIsAPressed())
                    {
                        switch (mainMenuSelectedIndex)
                        {
                            case 0:
                                currentState = State.STATS;
                                break;
                            case 1:
                                currentState = State.ITEMS;
                                break;
                            case 2:
                                currentState = State.ABILITIES;
                                break;
                            case 3:
                                // Slot 3 depends on trial mode, in the same way as its label in
                                // Draw: a trial console starts the purchase checks, while a full
                                // game opens the save screen.
                                if (GlobalWorldMapHandler.consoleInTrialMode())
                                {
                                    currentState = State.GUIDE_MARKETPLACE_CHECKSIGNIN;
                                }
                                else
                                {
                                    // Switches the whole game to LOADINGSAVE; this menu's
                                    // currentState stays MAIN_MENU meanwhile.
                                    SaveGameDisplayer.resetForDisplay(true, Game1.GameState.GAMEMENU);
                                    Game1.currentState = Game1.GameState.LOADINGSAVE;
                                }
                                break;
                            case 4:
                                // Return to game dims out the same way as B or Start below.
                                OverworldDimmer.resetDimmer(false);
                                currentState = State.DIM_OUT;
                                break;
                        }
                    }

                    // Checked after A, so if B or Start is pressed in the same frame as A, the
                    // menu dims out instead of opening the chosen pane.
                    if (ButtonHandler.getIsBPressed() || ButtonHandler.getIsStartPressed())
                    {
                        OverworldDimmer.resetDimmer(false);
                        currentState = State.DIM_OUT;
                    }

                    // Reads the raw pad state instead of ButtonHandler's presses, so holding both
                    // triggers on any frame opens the quit prompt. This check runs last and wins
                    // over any choice made above in the same frame.
                    GamePadState gps = GamePad.GetState(ButtonHandler.controllerIndex);
                    if (gps.IsButtonDown(Buttons.LeftTrigger) && gps.IsButtonDown(Buttons.RightTrigger))
                    {
                        YesNoChoiceBox.resetForDisplay(true, 880, 200);
                        currentState = State.CONFIRM_QUIT;
                    }
                        

                    break;
                case State.STATS:
                    // Reset on every STATS frame, so the equipment pane always opens with the
                    // cursor on its first entry.
                    unequipMenuSelectedIndex = 0;
                    if (ButtonHandler.getIsAPressed())
                    {
                        currentState = State.STATS_EQUIP;
                    }
                    if (ButtonHandler.getIsBPressed())
                    {
                        currentState = State.MAIN_MENU;
                    }
                    break;
                case State.STATS_EQUIP:
                    if (ButtonHandler.getIsDownPressed())
                    {
                        // Three entries wrap: down from 2 goes to 0, and up from 0 goes to 2.
                        unequipMenuSelectedIndex = (unequipMenuSelectedIndex + 1) % 3;
                    }
                    else if (ButtonHandler.getIsUpPressed())
                    {
                        unequipMenuSelectedIndex--;
                        if (unequipMenuSelectedIndex < 0)
                        {
                            unequipMenuSelectedIndex = 2;
                        }
                    }

                    if (ButtonHandler.getIsAPressed())
                    {
                        // Unequipping leaves the player on this pane unless the item list is full,
                        // in which case unequipItem switches to ITEM_UNEQUIP_FAILURE.
                        switch (unequipMenuSelectedIndex)
                        {
                            case 0:
                                currentState = State.STATS;
                                break;
                            case 1:
                                unequipItem(true);
                                break;
                            case 2:
                                unequipItem(false);
                                break;
                        }
                    }

                    if (ButtonHandler.getIsBPressed())
                    {
                        currentState = State.STATS;
                    }
                    break;
                case State.ITEM_UNEQUIP_FAILURE:
                    // Dismissing the "inventory full" message with A or B returns to the equipment
                    // pane with its cursor unchanged.
                    if (ButtonHandler.getIsAPressed() || ButtonHandler.getIsBPressed())
                    {
                        currentState = State.STATS_EQUIP;
                    }
                    break;

                case State.ITEMS:
                    // The pane is updated with false here and with true in CHOOSE_ITEM_ON_ALLY; A
                    // moves on to choosing an item.
                    ItemsPane.UpdateItemsPane(gameTime, currentAllyIndex, false);

                    if (ButtonHandler.getIsAPressed())
                    {
                        currentState = State.CHOOSE_ITEM_ON_ALLY;
                    }
                    if (ButtonHandler.getIsBPressed())
                    {
                        // The key item slot -1 is only valid in ITEMS, so it is set back to the
                        // first ally before the other panes can read it.
                        if (currentAllyIndex == -1)
                        {
                            currentAllyIndex = 0;
                        }
                        currentState = State.MAIN_MENU;
                    }
                    break;
                case State.CHOOSE_ITEM_ON_ALLY:
                    // A selected item only opens the option menu for a real ally; on the key item
                    // list (-1) this state only ends with B.
                    ItemsPane.UpdateItemsPane(gameTime, currentAllyIndex, true);

                    if (ButtonHandler.getIsBPressed())
                    {
                        currentState = State.ITEMS;
                    }
                    if (currentAllyIndex != -1 && ItemsPane.selectedItem(currentAllyIndex) != null)
                    {
                        // The item option menu is reset before entering it, so it never starts
                        // with leftover choices.
                        ItemsPane.resetItemSpecificMenu();
                        currentState = State.ITEM_OPTION_MENU;
                    }
                    break;


                case State.ITEM_OPTION_MENU:
                    // The flag is read before this frame's update of the option menu, and that
                    // update still runs in the frame the state changes back.
                    if (ItemsPane.returnToItemList())
                    {
                        currentState = State.CHOOSE_ITEM_ON_ALLY;
                    }
                    ItemsPane.UpdateItemSpecificMenu(gameTime, currentAllyIndex);
                    break;


                case State.ABILITIES:
                    // Held non-interactive on every ABILITIES frame; A switches the pane to
                    // interactive at the same moment the state changes.
                    AbilitiesPane.setIsInteractive(false);
                    if (ButtonHandler.getIsAPressed())
                    {
                        AbilitiesPane.setIsInteractive(true);
                        currentState = State.ABILITIES_SELECT;
                    }
                    if (ButtonHandler.getIsBPressed())
                    {
                        currentState = State.MAIN_MENU;
                    }
                    break;
                case State.ABILITIES_SELECT:
                    // The pane itself handles input while interactive, so this state ends only
                    // when the pane turns its interactive flag off.
                    AbilitiesPane.Update(gameTime, currentAllyIndex);
                    
                    //The pane marks itself as non-interactive when the player backs out of it.
                    if(AbilitiesPane.getIsInteractive() == false)
                    {
                        currentState = State.ABILITIES;
                    }
                    break;
                


                case State.GUIDE_MARKETPLACE_CHECKSIGNIN:
                    // SignedInGamers returns null when no gamer is signed in on that controller;
                    // if so, the sign-in guide is opened for one pane with only online profiles
                    // allowed. Exceptions from the guide are swallowed, so the menu carries on.
                    SignedInGamer gamer = Gamer.SignedInGamers[ButtonHandler.controllerIndex];
                    if (gamer == null)
                    {
                        try
                        {
                            Guide.ShowSignIn(1, true);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Moves on at the next update without waiting for the guide, and the checks
                    // below decide the outcome.
                    currentState = State.GUIDE_MARKETPLACE_CHECKBUY;
                    break;
                case State.GUIDE_MARKETPLACE_CHECKBUY:
                    // Each check runs in order and records the first failure: 1 for no signed-in
                    // gamer, 2 for not on Xbox LIVE, 3 for lacking purchase rights.
                    SignedInGamer gamer2 = Gamer.SignedInGamers[ButtonHandler.controllerIndex];
                    if (gamer2 == null)
                    {
                        marketError = 1;
                        currentState = State.GUIDE_MARKETPLACE_ERROR;
                    }
                    else if (!gamer2.IsSignedInToLive)
                    {
                        marketError = 2;
                        currentState = State.GUIDE_MARKETPLACE_ERROR;
                    }
                    else if (!gamer2.Privileges.AllowPurchaseContent)
                    {
                        marketError = 3;
                        currentState = State.GUIDE_MARKETPLACE_ERROR;
                    }
                    else
                    {
                        try
                        {
                            // Opening the marketplace also closes this menu by dimming out. If the
                            // guide is already visible, the exception leaves the state at
                            // CHECKBUY, so the whole check runs again next update.
                            Guide.ShowMarketplace(ButtonHandler.controllerIndex);

                            OverworldDimmer.resetDimmer(false);
                            currentState = State.DIM_OUT;
                        }
                        catch (GuideAlreadyVisibleException)
                        {
                        }
                    }
                    break;
                case State.GUIDE_MARKETPLACE_ERROR:
                    // A or B dismisses the error and returns to the main menu; marketError keeps
                    // its value until the next failure overwrites it.
                    if (ButtonHandler.getIsAPressed() || ButtonHandler.getIsBPressed())
                    {
                        currentState = State.MAIN_MENU;
                    }
                    break;









                case State.DIM_OUT:
                    // Same dimmer as DIM_IN, restarted with false before entering this state; the
                    // menu ends when it finishes.
                    OverworldDimmer.Update(gameTime);
                    if (OverworldDimmer.dimmerIsDone())
                    {
                        currentState = State.END;
                    }
                    break;
                case State.CONFIRM_QUIT:
                    // The choice box runs each frame until a decision exists: yes calls
                    // Game1.softReset, and no returns to the main menu.
                    YesNoChoiceBox.Update(gameTime);
                    if (YesNoChoiceBox.getHasMadeDecision())
                    {
                        if (YesNoChoiceBox.getDecision())
                        {
                            Game1.softReset();
                        }
                        else
                        {
                            currentState = State.MAIN_MENU;
                        }
                    }
                    break;




















                case State.END:
                    // Sets the game back to the overworld on every update while in END; the menu
                    // stays in END until resetGameMenu is called.
                    Game1.currentState = Game1.GameState.OVERWORLD;
                    break;
            }


            // Left/right ally scrolling and the arrow blink run only on the three browsing panes.
            // The inner selection states don't change allies, so an item or ability menu always
            // stays on one ally.
            if (currentState == State.ITEMS ||
                currentState == State.STATS ||
                currentState == State.ABILITIES)
            {
                flashFrame = (flashFrame + 1) % 30;

                if (ButtonHandler.getIsRightPressed())
                {
                    // ITEMS adds an extra slot -1 after the last ally. With 3 allies, right goes
                    // 0, 1, 2, -1, then 0 again, because (-1 + 1) % 3 is 0. The other panes cycle
                    // 0, 1, 2, 0.
                    if (currentState == State.ITEMS && currentAllyIndex == (GlobalBattleHandler.getAllyLength(true) - 1))
                    {
                        currentAllyIndex = -1;
                    }
                    else
                    {
                        currentAllyIndex = (currentAllyIndex + 1) % GlobalBattleHandler.getAllyLength(true);
                    }
                }
                else if (ButtonHandler.getIsLeftPressed())
                {
                    // Left mirrors right. With 3 allies in ITEMS it goes 0, -1, then -2 becomes 2.
                    // Elsewhere 0 goes to -1, which becomes 2.
                    currentAllyIndex--;
                    if (currentState == State.ITEMS)
                    {
                        if (currentAllyIndex < -1)
                        {
                            currentAllyIndex = GlobalBattleHandler.getAllyLength(true) - 1;
                        }
                    }
                    else
                    {
                        if (currentAllyIndex < 0)
                        {
                            currentAllyIndex = GlobalBattleHandler.getAllyLength(true) - 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the chosen equipped item of the current ally back into that ally's item list. The
        /// item is added before the slot is cleared, so it is never dropped. With a full list
        /// nothing changes and the failure message is shown; with an empty slot nothing happens at
        /// all.
        /// </summary>
        private static void unequipItem(bool isWeapon)
        {
            // Only reached from STATS_EQUIP, where currentAllyIndex is never -1 because leaving
            // ITEMS resets it.
            BattleAlly currAlly = GlobalBattleHandler.getAlly(currentAllyIndex);
            if (isWeapon)
            {
                string weapon = currAlly.getEquipWeapon();
                if (weapon != null)
                {
                    if (currAlly.getItemList().isFull())
                    {
                        currentState = State.ITEM_UNEQUIP_FAILURE;
                    }
                    else
                    {
                        currAlly.getItemList().addItem(weapon);
                        currAlly.setEquipWeapon(null);
                    }

                }
            }
            else
            {
                string armour = currAlly.getEquipArmour();
                if (armour != null)
                {
                    if (currAlly.getItemList().isFull())
                    {
                        currentState = State.ITEM_UNEQUIP_FAILURE;
                    }
                    else
                    {
                        currAlly.getItemList().addItem(armour);
                        currAlly.setEquipArmour(null);
                    }

                }
            }
        }

        #endregion
        //----------------------------------------------------------------
        #region Draw


        private static void DrawMainMenuHelpStrings(SpriteBatch sb)
        {
            // Lines stay empty for entries with a single line of help, so the second DrawString
            // draws nothing visible.
            String line1 = "";
            String line2 = "";

            switch(mainMenuSelectedIndex)
            {
                //Stats
                case 0:
                    line1 = statsDesc1;
                    line2 = statsDesc2;
                    break;
                //Items
                case 1:
                    line1 = itemsDesc1;
                    break;
                //Abilities
                case 2:
                    line1 = abilsDesc1;
                    break;
                case 3:
                    // Must match the trial-mode check in Update and in the label drawing, so the
                    // help text describes what A will actually do.
                    if (GlobalWorldMapHandler.consoleInTrialMode())
                    {
                        line1 = purchaseDesc1;
                        line2 = purchaseDesc2;
                    }
                    else
                    {
                        line1 = saveDesc1;
                        line2 = saveDesc2;
                    }
                    break;
                case 4:
                    line1 = returnDesc1;
                    break;

            }

            // Both lines are drawn at the shared commentary box positions used by every pane.
            sb.DrawString(TextWriterSpriteFont.font, line1, line1Location, Color.White);
            sb.DrawString(TextWriterSpriteFont.font, line2, line2Location, Color.White);
        }

        //Flashing effect to represent the player's ability to scroll between allies in the menu.
        private static void DrawFlashyArrows(SpriteBatch sb, int X, int Y)
        {
            // Returning early for flashFrame 15..29 hides the arrows on the second half of each
            // 30-update cycle.
            if (flashFrame > 14)
            {
                return;
            }

            // The same sprite is drawn at X and at X + 610, rotated by opposite quarter turns
            // (3π/2 and π/2) around the origin (10, 15), so the two arrows face opposite ways.
            sb.Draw(WorldSpriteHashtable.GetSprite("shop-stat-arrow"),
                    new Rectangle(X, Y, 20, 30),
                    null, Color.White, (float)(3 * Math.PI / 2), new Vector2(10, 15), SpriteEffects.None, 0);
            sb.Draw(WorldSpriteHashtable.GetSprite("shop-stat-arrow"),
                    new Rectangle(X+610, Y, 20, 30), null, Color.White, (float)(Math.PI/2), new Vector2(10, 15), SpriteEffects.None, 0);
        }


        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            // The dimmer is drawn first in every state, so the menu UI sits on top of the dimmed
            // overworld.
            OverworldDimmer.Draw(gameTime, sb);

            // During dim-in, dim-out and the start and end states, only the dimmer is visible.
            if (currentState == State.START ||
                currentState == State.DIM_IN ||
                currentState == State.DIM_OUT ||
                currentState == State.END)
            {
                return;
            }

            // The box textures need a graphics device, so they are built from the SpriteBatch's
            // device on the first Draw. The two menu textures are kept in static fields and reused
            // afterwards.
            if (GlobalBattleHandler.commentaryBox == null)
            {
                GlobalBattleHandler.regenerateCommentaryBox(sb.GraphicsDevice);
            }
            // The commentary box is drawn behind every pane's text at line1Location and
            // line2Location.
            sb.Draw(GlobalBattleHandler.commentaryBox, new Rectangle(150, 70, 1000, 110), Color.White);

            if (mainMenuTexture == null)
            {
                mainMenuTexture = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 315, 275);
            }
            if (quitGameTexture == null)
            {
                quitGameTexture = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 250, 110);
            }

            switch (currentState)
            {
                case State.MAIN_MENU:
                    GlobalBattleHandler.DrawAllies(gameTime, sb);

                    // The main menu shows the ally display, the money box, the list of entries and
                    // a reminder of the trigger shortcut for quitting.
                    ShopMenuHandler.DrawMoneyBox(sb, 0, 900, 200);
                    sb.Draw(mainMenuTexture, new Rectangle(500, 215, 315, 275), Color.White);
                    sb.Draw(quitGameTexture, new Rectangle(900, 300, 250, 110), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "LT + RT:", new Vector2(920, 300), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Quit game", new Vector2(920, 350), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, mainMenuStats, new Vector2(560, 230), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, mainMenuItems, new Vector2(560, 280), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, mainMenuAbilities, new Vector2(560, 330), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font,
                                  GlobalWorldMapHandler.consoleInTrialMode() ? mainMenuPurchase : mainMenuSave,
                                  new Vector2(560, 380), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, mainMenuReturn, new Vector2(560, 430), Color.White);

                    DrawMainMenuHelpStrings(sb);

                    // The arrow's y is 245 + 50 × index, following the labels at 230 + 50 × index;
                    // for example index 3 puts it at y 395, beside the label at 380.
                    sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(520, 245 + (50 * mainMenuSelectedIndex), 20, 22), Color.White);
                    break;
                case State.GUIDE_MARKETPLACE_ERROR:
                    String temp;
                    // marketError is only ever set to 1, 2 or 3, so the default case gives the
                    // third message.
                    switch (marketError)
                    {
                        case 1:
                            temp = marketErrorStr1;
                            break;
                        case 2:
                            temp = marketErrorStr2;
                            break;
                        default:
                            temp = marketErrorStr3;
                            break;
                    }
                    sb.DrawString(TextWriterSpriteFont.font, marketErrorStrFirst, line1Location, Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, temp, line2Location, Color.White);
                    break;
                case State.STATS:
                    sb.DrawString(TextWriterSpriteFont.font, pressAForEquipStr, line1Location, Color.White);

                    ShopMenuHandler.DrawShopBackground(sb, 280, 200);
                    // The blinking arrows on either side of the pane tell the player that
                    // left/right changes the ally.
                    DrawFlashyArrows(sb, 330, 240);

                    StatisticsPane.DrawStatisticsPaneFor(sb, currentAllyIndex);
                    break;
                case State.STATS_EQUIP:
                    ShopMenuHandler.DrawShopBackground(sb, 280, 200);
                    StatisticsPane.DrawEquipmentPaneFor(sb, currentAllyIndex);
                    // The cursor on the equipment pane is placed at y 460 + 40 ×
                    // unequipMenuSelectedIndex, matching the three options handled in Update.
                    sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(360, 460 + (40 * unequipMenuSelectedIndex), 20, 22), Color.White);
                    break;
                case State.ITEM_UNEQUIP_FAILURE:
                    // Only the message is drawn here; the pane behind it is not redrawn.
                    sb.DrawString(TextWriterSpriteFont.font, inventoryFullError, line1Location, Color.White);
                    break;
                case State.ITEMS:
                    sb.DrawString(TextWriterSpriteFont.font, lrSelectAllyStr, line1Location, Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, selItemStr, line2Location, Color.White);


                    ShopMenuHandler.DrawShopBackground(sb, 280, 200);
                    DrawFlashyArrows(sb, 330, 240);

                    ItemsPane.DrawItemsPaneFor(gameTime, sb, currentAllyIndex);
                    break;
                case State.CHOOSE_ITEM_ON_ALLY:
                    ShopMenuHandler.DrawShopBackground(sb, 280, 200);

                    ItemsPane.DrawItemsPaneFor(gameTime, sb, currentAllyIndex);

                    ItemBase item;
                    // Slot -1 reads the hovered item from the key item list held in the game
                    // variables; any other slot reads it from that ally's own item list. Nothing
                    // is written when nothing is hovered.
                    if (currentAllyIndex == -1)
                    {
                        item = StaticGameVariables.variables.getKeyItems().getMenuHoveredItem();
                    }
                    else
                    {
                        item = GlobalBattleHandler.getAlly(currentAllyIndex).getItemList().getMenuHoveredItem();
                    }
                    if (item != null)
                    {
                        sb.DrawString(TextWriterSpriteFont.font, item.getDescriptionLine1(), line1Location, Color.White);
                        sb.DrawString(TextWriterSpriteFont.font, item.getDescriptionLine2(), line2Location, Color.White);
                    }
                    
                    break;
                case State.ITEM_OPTION_MENU:
                    ShopMenuHandler.DrawShopBackground(sb, 280, 200);
                    // The item pane itself decides whether its list stays visible behind the
                    // option menu.
                    if (!ItemsPane.hideItemList())
                    {
                        ItemsPane.DrawItemsPaneFor(gameTime, sb, currentAllyIndex);
                    }
                    ItemsPane.DrawItemSpecificMenu(gameTime, sb, currentAllyIndex);
                    break;
                case State.ABILITIES:
                    sb.DrawString(TextWriterSpriteFont.font, lrSelectAllyStr, line1Location, Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, selAbilitiesStr, line2Location, Color.White);

                    ShopMenuHandler.DrawShopBackground(sb, 280, 200);
                    DrawFlashyArrows(sb, 330, 240);

                    // Non-interactive here, since Update turns interactivity off on every
                    // ABILITIES frame.
                    AbilitiesPane.Draw(gameTime, sb, currentAllyIndex);
                    break;
                case State.ABILITIES_SELECT:
                    ShopMenuHandler.DrawShopBackground(sb, 280, 200);

                    AbilitiesPane.Draw(gameTime, sb, currentAllyIndex);
                    break;
                case State.CONFIRM_QUIT:
                    // The warning text is drawn above the yes/no box, which draws itself.
                    sb.DrawString(TextWriterSpriteFont.font, quitConfirm1, line1Location, Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, quitConfirm2, line2Location, Color.White);
                    YesNoChoiceBox.Draw(gameTime, sb);
                    break;
            }
        }
        #endregion
    }
}
