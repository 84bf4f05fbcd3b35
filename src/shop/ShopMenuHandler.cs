/*
 * Runs a shop screen as a state machine held in static fields. The caller clears it with
 * resetShopUI, fills the stock with addSaleItem, then calls Update and Draw each frame. The flow
 * goes from START through a dimmer fade-in to a Buy/Sell/Leave menu. Buying means picking an item,
 * comparing equipment through YesNoChoiceBox, choosing which ally carries it, then seeing a
 * thank-you; selling hands over to ShopSellHandler. A fade-out then returns control by setting
 * Game1.currentState. Update moves between states, and Draw renders whatever state and indices
 * Update left.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.battle;
using RPGEngine.gamemenu;
using RPGEngine.items;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.shop;

namespace RPGEngine.shop
{
    public static class ShopMenuHandler
    {
        /// <summary>
        /// States are listed in flow order. CHECK_EQUIP is entered only for weapons and armour, and
        /// SELL passes every frame to ShopSellHandler until it reports done.
        /// </summary>
        enum ShopMenuState { START, DIM_IN, CHOOSE_ACTION, CHOOSE_ITEM, CHECK_EQUIP, WHO_TAKES_IT, CONDUCT_PURCHASE, SELL, DIM_OUT } 

        private const string replacesStr = @"Replaces: ";
        private const string cannotEquipStr = @"Cannot equip";
        private const string HPStr = @"HP";
        private const string PPStr = @"PP";
        private const string AtkStr = @"Atk";
        private const string DefStr = @"Def";
        private const string SpdStr = @"Spd";

        private const string wantStrPrefix= @"You want ";
        private const string wantStrSuffix = @"?";
        private const string equipCompareStr = @"Here's how it compares to what you have...";
        private const string whoWillTake = @"Who will carry it?";
        private const string canCarryPrefix = @"";
        private const string canCarrySuffix = @" can carry ";
        private const string moreItemsPrefix = @"";
        private const string moreItemsSuffix = @" more items.";
        private const string thankYouStr = @"Thank you!";
        private const string equipReminderStr = @"(If you're buying equipment, remember to equip it!)";

        private const string buyStr = @"Buy items";
        private const string buyCountPrefix = @"Welcome! I have ";
        private const string buyCountSuffix = @" items for sale.";
        private const string sellStr = @"Sell items";
        private const string sellSubStr = @"I'll take pretty much anything...";
        private const string leaveStr = @"Leave";
        private const string leaveSubStr1 = @"Are you sure? Don't you hate carrying around";
        private const string leaveSubStr2 = @"all that excess money with you?";




        /// <summary>
        /// Only Update changes this. DIM_OUT sets it back to START, so the next visit fades in
        /// again even without resetShopUI.
        /// </summary>
        private static ShopMenuState currentState = ShopMenuState.START;
        /// <summary>
        /// Holds item hashes that are resolved through ItemLookupTable. They are kept across visits
        /// until resetShopUI clears them.
        /// </summary>
        private static List<String> itemsForSale = new List<string>();
        private static int itemSelectedIndex = 0;
        /// <summary>
        /// This is the first visible row. Update keeps itemSelectedIndex within topItemIndex to
        /// topItemIndex + itemsPerPage - 1. When the list is longer than a page, topItemIndex never
        /// exceeds Count - itemsPerPage, so Draw's rows stay in range.
        /// </summary>
        private static int topItemIndex = 0;
        private static int allySelectedIndex = 0;
        private static int actionSelectedIndex = 0;

        /// <summary>
        /// Eight rows at a 50-pixel step span y 210 to 560, and the down arrow sits below them at
        /// 580.
        /// </summary>
        private const int itemsPerPage = 8;

        /// <summary>
        /// Rising stats use the blue tint and falling stats use the red tint.
        /// </summary>
        private static Color upArrowTint = new Color(145, 190, 255);
        private static Color downArrowTint = new Color(255, 110, 105);
   
        
        /// <summary>
        /// Both box textures are built on first draw and reused afterwards.
        /// </summary>
        private static Microsoft.Xna.Framework.Graphics.Texture2D shopListBGTexture = null;
        private static Microsoft.Xna.Framework.Graphics.Texture2D currentMoneyBGTexture = null;


        public static void addSaleItem(string itemHash)
        {
            // The hash is not checked here; it is first looked up in Update and Draw.
            itemsForSale.Add(itemHash);
        }

        /// <summary>
        /// Must run before a new shop's addSaleItem calls, because stock otherwise accumulates
        /// across shops.
        /// </summary>
        public static void resetShopUI()
        {
            itemsForSale.Clear();
            currentState = ShopMenuState.START;
            itemSelectedIndex = 0;
            topItemIndex = 0;
            allySelectedIndex = 0;
            actionSelectedIndex = 0;
        }


        public static void Update(GameTime gameTime)
        {
            const int actionListCount = 3;



            // This lookup runs every frame in every state, so itemsForSale must hold at least one
            // entry before Update runs.
            ItemBase selectedItem = ItemLookupTable.lookupItem(itemsForSale[itemSelectedIndex]);

            switch (currentState)
            {
                case ShopMenuState.START:
                    // START is passed through in a single frame. The dimmer is reset with true
                    // here and with false when leaving, and the DIM_ states wait on dimmerIsDone.
                    RPGEngine.gamemenu.OverworldDimmer.resetDimmer(true);
                    currentState = ShopMenuState.DIM_IN;
                    break;

                case ShopMenuState.DIM_IN:
                    RPGEngine.gamemenu.OverworldDimmer.Update(gameTime);
                    if (RPGEngine.gamemenu.OverworldDimmer.dimmerIsDone())
                    {
                        currentState = ShopMenuState.CHOOSE_ACTION;
                    }
                    break;


                case ShopMenuState.CHOOSE_ACTION:

                    if (ButtonHandler.getIsDownPressed())
                    {
                        // The three actions wrap both ways: Down from 2 gives 0, and Up from 0
                        // gives 2.
                        actionSelectedIndex = (actionSelectedIndex + 1) % actionListCount;
                    }
                    else if (ButtonHandler.getIsUpPressed())
                    {
                        if (--actionSelectedIndex < 0)
                        {
                            actionSelectedIndex = actionListCount-1;
                        }
                    }

                    if (ButtonHandler.getIsAPressed())
                    {
                        switch (actionSelectedIndex)
                        {
                            case 0: currentState = ShopMenuState.CHOOSE_ITEM; break;
                            // ShopSellHandler is reset before SELL is entered, so its own menu
                            // starts fresh on each visit.
                            case 1: ShopSellHandler.resetMenu(); currentState=ShopMenuState.SELL; break;
                            case 2: RPGEngine.gamemenu.OverworldDimmer.resetDimmer(false); currentState = ShopMenuState.DIM_OUT; break;
                        }
                    }

                    // B is checked after A, so pressing both in one frame still ends in DIM_OUT.
                    if (ButtonHandler.getIsBPressed())
                    {
                        RPGEngine.gamemenu.OverworldDimmer.resetDimmer(false);
                        currentState = ShopMenuState.DIM_OUT;
                    }

                    break;


                case ShopMenuState.CHOOSE_ITEM:
                    if (ButtonHandler.getIsDownPressed())
                    {
                        // topItemIndex follows the wrap. Example with 12 items and top 4: Down
                        // from 11 wraps to 0, and 0 < 4 sets top to 0. Up from 0 then wraps to 11,
                        // and 11 >= 0 + 8 sets top to 11 - 8 + 1 = 4.
                        if (++itemSelectedIndex >= itemsForSale.Count)
                        {
                            itemSelectedIndex = 0;
                        }

                        if (itemSelectedIndex < topItemIndex)
                        {
                            topItemIndex = itemSelectedIndex;
                        }
                        else if (itemSelectedIndex >= topItemIndex + itemsPerPage)
                        {
                            topItemIndex = Math.Max(0, itemSelectedIndex - itemsPerPage + 1);
                        }
                    }
                    else if (ButtonHandler.getIsUpPressed())
                    {
                        if (--itemSelectedIndex < 0)
                        {
                            itemSelectedIndex = itemsForSale.Count - 1;
                        }


                        if (itemSelectedIndex < topItemIndex)
                        {
                            topItemIndex = itemSelectedIndex;
                        }
                        else if (itemSelectedIndex >= topItemIndex + itemsPerPage)
                        {
                            topItemIndex = Math.Max(0, itemSelectedIndex - itemsPerPage + 1);
                        }
                    }


                    if (ButtonHandler.getIsAPressed())
                    {
                        // A on an unaffordable item returns from Update at once, which also skips
                        // the B check for that frame.
                        if (!StaticGameVariables.canAfford(selectedItem.getPurchasePrice()))
                        {
                            return;
                        }

                        // Only weapons and armour get the comparison step. The yes/no box opens at
                        // (900, 360) with Yes preselected.
                        if(selectedItem.getActionType() == ItemBase.ItemAction.EQUIP_ARMOUR ||
                           (selectedItem.getActionType() == ItemBase.ItemAction.EQUIP_WEAPON))
                        {
                            currentState = ShopMenuState.CHECK_EQUIP;
                            YesNoChoiceBox.resetForDisplay(true, 900, 360);
                        }
                        else
                        {
                            currentState = ShopMenuState.WHO_TAKES_IT;
                        }
                    }


                    if (ButtonHandler.getIsBPressed())
                    {
                        currentState = ShopMenuState.CHOOSE_ACTION;
                    }


                    break;



                case ShopMenuState.CHECK_EQUIP:
                    YesNoChoiceBox.Update(gameTime);
                    // YesNoChoiceBox maps B to No, so cancelling the comparison returns to the
                    // item list.
                    if (YesNoChoiceBox.getHasMadeDecision())
                    {
                        if (YesNoChoiceBox.getDecision())
                        {
                            currentState = ShopMenuState.WHO_TAKES_IT;
                        }
                        else
                        {
                            currentState = ShopMenuState.CHOOSE_ITEM;
                        }
                    }

                    break;


                case ShopMenuState.WHO_TAKES_IT:
                    if (ButtonHandler.getIsDownPressed())
                    {
                        // Ally selection wraps over getAllyLength(true) in both directions.
                        if (++allySelectedIndex >= GlobalBattleHandler.getAllyLength(true))
                        {
                            allySelectedIndex = 0;
                        }
                    }
                    else if(ButtonHandler.getIsUpPressed())
                    {
                        if (--allySelectedIndex < 0)
                        {
                            allySelectedIndex = GlobalBattleHandler.getAllyLength(true) - 1;
                        }
                    }

                    // B is tested before A, so pressing both in one frame cancels instead of
                    // buying.
                    if (ButtonHandler.getIsBPressed())
                    {
                        currentState = ShopMenuState.CHOOSE_ITEM;
                        break;
                    }

                    if (ButtonHandler.getIsAPressed())
                    {
                        // With a full item list, A does nothing and the player stays here until
                        // picking another ally or pressing B.
                        BattleAlly ally = GlobalBattleHandler.getAlly(allySelectedIndex);
                        if (!ally.getItemList().isFull())
                        {
                            // The price is deducted by adding its negative. itemsForSale is not
                            // changed, so the same entry stays on sale.
                            ally.getItemList().addItem(selectedItem.getItemHash());
                            StaticGameVariables.addMoney(-selectedItem.getPurchasePrice());
                            currentState = ShopMenuState.CONDUCT_PURCHASE;
                            // Prepares the buyer's list for the read-only view that
                            // CONDUCT_PURCHASE draws through DrawAllyItemList.
                            ally.getItemList().resetListDraw();
                            ally.getItemList().setMenuMode(PlayerItemList.MenuMode.OVERWORLD);
                            ally.getItemList().setIsInteractive(false);

                        }
                    }



                    break;


                case ShopMenuState.CONDUCT_PURCHASE:
                    // Either button dismisses the thank-you screen, returning to the item list
                    // with the same selection.
                    if (ButtonHandler.getIsAPressed() || ButtonHandler.getIsBPressed())
                    {
                        currentState = ShopMenuState.CHOOSE_ITEM;
                    }
                    break;


                case ShopMenuState.SELL:
                    ShopSellHandler.Update(gameTime);
                    if (ShopSellHandler.isDone())
                    {
                        currentState = ShopMenuState.CHOOSE_ACTION;
                    }
                    break;




                case ShopMenuState.DIM_OUT:
                    RPGEngine.gamemenu.OverworldDimmer.Update(gameTime);
                    if (RPGEngine.gamemenu.OverworldDimmer.dimmerIsDone())
                    {
                        // Returning to START lets the next entry fade in again. The stock and
                        // indices stay until resetShopUI.
                        currentState = ShopMenuState.START;
                        Game1.currentState = Game1.GameState.OVERWORLD;
                    }
                    break;

            }
        







            


        }




        /// <summary>
        /// Draws one stat change as a label, a sign and a magnitude at xOffset, then moves xOffset
        /// right by xDelta + 70 through ref. A zero change draws nothing and takes no space, so
        /// later stats shift left. Example: starting at X 270, HP +5 with xDelta 45 puts "HP" at
        /// 270, "+" at 315 and "5" at 337. The next stat then starts at 385.
        /// </summary>
        private static void DrawOneStat(Microsoft.Xna.Framework.Graphics.SpriteBatch sb, int y, string label, int statDelta, int xDelta, ref int xOffset)
        {
            if (statDelta == 0)
            {
                return;
            }

            Color col = statDelta > 0 ? upArrowTint : downArrowTint;
            sb.DrawString(TextWriterSpriteFont.font,    label,                                  new Vector2(xOffset, y), Color.White);
            sb.DrawString(TextWriterSpriteFont.font,    (statDelta > 0?"+" : "-"),              new Vector2(xOffset+xDelta, y), col);
            sb.DrawString(TextWriterSpriteFont.font,    Math.Abs(statDelta).ToString(),         new Vector2(xOffset+xDelta+22, y), col);

            xOffset += xDelta+70;
        }

        /// <summary>
        /// X is passed by ref so the stats run left to right in the fixed order HP, PP, Atk, Def,
        /// Spd. The two-letter labels use a gap of 45 and the three-letter labels a gap of 58.
        /// </summary>
        public static void DrawStatDeltas(Microsoft.Xna.Framework.Graphics.SpriteBatch sb, int X, int Y,  int hpChange, int ppChange, int atkChange, int defChange, int spdChange)
        {
            DrawOneStat(sb, Y, HPStr, hpChange, 45, ref X);
            DrawOneStat(sb, Y, PPStr, ppChange, 45, ref X);
            DrawOneStat(sb, Y, AtkStr, atkChange, 58, ref X);
            DrawOneStat(sb, Y, DefStr, defChange, 58, ref X);
            DrawOneStat(sb, Y, SpdStr, spdChange, 58, ref X);
        }


        /// <summary>
        /// Draws one block per ally who can wear the item, 125 pixels apart. Each block shows the
        /// ally's icon, the equipment it would replace, and the stat differences against that
        /// equipment.
        /// </summary>
        private static void DrawEquipDetails(Microsoft.Xna.Framework.Graphics.SpriteBatch sb, ItemEquip item)
        {
            int yOff = 0;
            for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
            {
                BattleAlly ally = GlobalBattleHandler.getAlly(i);
                if (item.canBeWornBy(ally.getAllyType()))
                {
                    StatisticsPane.DrawCharacterIcon(sb, ally.getAllyType(), new Rectangle(150, 215+yOff, 115, 121), Color.White, false);
                    
                    string oldEquipName = (item.getActionType() == ItemBase.ItemAction.EQUIP_WEAPON ? ally.getEquipWeapon() : ally.getEquipArmour());
                    // An empty slot is looked up as the hash "nothing", so that lookup and the
                    // cast below must succeed for it too.
                    if (oldEquipName == null)
                    {
                        oldEquipName = "nothing";
                    }
                    ItemEquip oldItem = (ItemEquip)ItemLookupTable.lookupItem(oldEquipName);
                    oldEquipName = oldItem.getName();
                                                        
                    int xOff = 270;
                    sb.DrawString(TextWriterSpriteFont.font, replacesStr+oldEquipName, new Vector2(xOff, 270 + yOff), Color.White);

                    
                    // Each change is the new modifier minus the old one, so a positive value means
                    // the purchase raises the stat. Example: attackMod 12 over 8 shows +4.
                    int hpChange = item.hpMod - oldItem.hpMod;
                    int ppChange = item.ppMod - oldItem.ppMod;
                    int atkChange = item.attackMod - oldItem.attackMod;
                    int defChange = item.defenceMod - oldItem.defenceMod;
                    int spdChange = item.speedMod - oldItem.speedMod;

                    DrawStatDeltas(sb, xOff, 218 + yOff, hpChange, ppChange, atkChange, defChange, spdChange);
                    yOff += 125;
                }
            }
            // yOff is still 0 only when no ally qualified.
            if (yOff == 0)
            {
                sb.DrawString(TextWriterSpriteFont.font, @"Nobody in your party can equip this.", new Vector2(230, 270), Color.White);
            }
        }



        public static void DrawMoneyBox(Microsoft.Xna.Framework.Graphics.SpriteBatch sb, int purchaseAmount, int X, int Y)
        {
            if (currentMoneyBGTexture == null)
            {
                currentMoneyBGTexture = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 250, 70);
            }
            sb.Draw(currentMoneyBGTexture, new Rectangle(X,Y,250,70), Color.White);
            // Money turns red when it is below purchaseAmount. Draw passes 0 here outside
            // CHOOSE_ITEM.
            sb.DrawString(TextWriterSpriteFont.font, "£ "+StaticGameVariables.getMoney(), new Vector2(X+15, Y+10), StaticGameVariables.getMoney() >= purchaseAmount ?  Color.White : Color.Red);        
        }


        public static void DrawAllyItemList(BattleAlly ally, GameTime gameTime, Microsoft.Xna.Framework.Graphics.SpriteBatch sb, int X, int Y)
        {
            // Centres the name within a 640-pixel span that starts at X.
            sb.DrawString(TextWriterSpriteFont.font, ally.getName(), new Vector2(X + (640 - TextWriterSpriteFont.font.MeasureString(ally.getName()).X) / 2, Y), Color.White);
            ally.getItemList().Draw(gameTime, sb, new Vector2(X, Y + 60));
        }

        public static void DrawShopBackground(Microsoft.Xna.Framework.Graphics.SpriteBatch sb, int X, int Y)
        {
            if (shopListBGTexture == null)
            {
                shopListBGTexture = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 730, 430);
            }
            sb.Draw(shopListBGTexture, new Rectangle(X, Y, 730, 430), Color.White);
        }
        
        public static void Draw(GameTime gameTime, Microsoft.Xna.Framework.Graphics.SpriteBatch sb)
        {
            // The dimmer is drawn first in every state so the shop sits above it. During START and
            // the fades, only the dimmer appears.
            RPGEngine.gamemenu.OverworldDimmer.Draw(gameTime, sb);
            if (currentState == ShopMenuState.START ||
                currentState == ShopMenuState.DIM_IN ||
                currentState == ShopMenuState.DIM_OUT)
            {
                return;
            }


            if (GlobalBattleHandler.commentaryBox == null)
            {
                GlobalBattleHandler.regenerateCommentaryBox(sb.GraphicsDevice);
            }
            sb.Draw(GlobalBattleHandler.commentaryBox, new Microsoft.Xna.Framework.Rectangle(150, 70, 1000, 110), Color.White);

            DrawShopBackground(sb, 150, 200);


            // This is the same lookup as in Update. The CHECK_EQUIP and WHO_TAKES_IT cases read
            // it.
            ItemBase selectedItem = ItemLookupTable.lookupItem(itemsForSale[itemSelectedIndex]);
            int purchaseAmount = currentState == ShopMenuState.CHOOSE_ITEM ? selectedItem.getPurchasePrice() : 0;

            DrawMoneyBox(sb, purchaseAmount, 900, 200);
           
            


            switch (currentState)
            {
                case ShopMenuState.CHOOSE_ACTION:
                    sb.DrawString(TextWriterSpriteFont.font, buyStr, new Vector2(230, 220), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, sellStr, new Vector2(230, 270), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, leaveStr, new Vector2(230, 320), Color.White);

                    // The arrow's y of 235 + 50 * index sits 15 pixels below the label rows at
                    // 220, 270 and 320.
                    sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(180, 235 + 50 * actionSelectedIndex, 20, 22), Color.White);

                    switch (actionSelectedIndex)
                    {
                        case 0: sb.DrawString(TextWriterSpriteFont.font, buyCountPrefix+itemsForSale.Count+buyCountSuffix, GameMenuHandler.line1Location, Color.White); break;
                        case 1: sb.DrawString(TextWriterSpriteFont.font, sellSubStr, GameMenuHandler.line1Location, Color.White); break;
                        case 2: sb.DrawString(TextWriterSpriteFont.font, leaveSubStr1, GameMenuHandler.line1Location, Color.White); 
                                sb.DrawString(TextWriterSpriteFont.font, leaveSubStr2, GameMenuHandler.line2Location, Color.White); break;
                    }

                break;



                case ShopMenuState.CHOOSE_ITEM:
                {
                    // The description lines come first because the loop below reassigns
                    // selectedItem for each row.
                    sb.DrawString(TextWriterSpriteFont.font, selectedItem.getDescriptionLine1(), GameMenuHandler.line1Location, Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, selectedItem.getDescriptionLine2(), GameMenuHandler.line2Location, Color.White);

                    // Draws up to itemsPerPage rows, where row i shows entry i + topItemIndex.
                    // Rows the player cannot afford are greyed.
                    for (int i = 0; i < itemsForSale.Count; i++)
                    {
                        if (i >= itemsPerPage)
                        {
                            break;
                        }
                        selectedItem = ItemLookupTable.lookupItem(itemsForSale[i+topItemIndex]);
                        Color itemCol = StaticGameVariables.canAfford(selectedItem.getPurchasePrice()) ? Color.White : Color.Gray;
                        sb.DrawString(TextWriterSpriteFont.font, selectedItem.getName(), new Vector2(220, 210 + 50 * i), itemCol);                        
                        sb.DrawString(TextWriterSpriteFont.font, selectedItem.getPurchasePrice().ToString(), new Vector2(710, 210 + 50 * i), itemCol);


                        if (i + topItemIndex == itemSelectedIndex)
                        {
                            sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(185, 225 + 50 * i, 20, 22), Color.White);
                        }
                    }

                    // An up arrow shows when rows lie above the page. A vertically flipped arrow
                    // at the bottom shows when entries remain below it.
                    if (topItemIndex != 0)
                    {
                        sb.Draw(WorldSpriteHashtable.GetSprite("shop-stat-arrow"), new Rectangle(840, 220, 20, 30), Color.White);
                    }

                    if (itemsForSale.Count > topItemIndex + itemsPerPage)
                    {
                        sb.Draw(WorldSpriteHashtable.GetSprite("shop-stat-arrow"), new Rectangle(840, 580, 20, 30), null, Color.White, 0,  Vector2.Zero, Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipVertically, 0);
                    }
                }
                break;



            case ShopMenuState.CHECK_EQUIP:
                    // Update enters this state only for EQUIP_WEAPON or EQUIP_ARMOUR items, and
                    // the cast needs their lookup to yield an ItemEquip.
                    ItemEquip itemData = (ItemEquip)selectedItem;
                    sb.DrawString(TextWriterSpriteFont.font, wantStrPrefix + itemData.getName() + wantStrSuffix, GameMenuHandler.line1Location, Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, equipCompareStr, GameMenuHandler.line2Location, Color.White);

                    DrawEquipDetails(sb, itemData);


                    // The box is drawn last so it sits above the comparison blocks.
                    YesNoChoiceBox.Draw(gameTime, sb);

                break;


                case ShopMenuState.WHO_TAKES_IT:
                {
                    sb.DrawString(TextWriterSpriteFont.font, wantStrPrefix + selectedItem.getName() + wantStrSuffix, GameMenuHandler.line1Location, Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, whoWillTake, GameMenuHandler.line2Location, Color.White);
                    for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
                    {
                        BattleAlly ally = GlobalBattleHandler.getAlly(i);
                        // Free slots are the maximum minus the current count, and an ally with
                        // none is greyed. Rows are 95 pixels apart to match the arrow at 235 + 95
                        // * index.
                        int spaceLeft = PlayerItemList.getMaxItems() - ally.getItemList().getItemCount();
                        Color col = spaceLeft == 0 ? Color.Gray : Color.White;
                        sb.DrawString(TextWriterSpriteFont.font, ally.getName() + canCarrySuffix, new Vector2(230, 220 + 95*i), col);
                        sb.DrawString(TextWriterSpriteFont.font, (spaceLeft).ToString() + moreItemsSuffix, new Vector2(260, 260 + 95*i), col);
                    }
                    sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(185, 235 + 95 * allySelectedIndex, 20, 22), Color.White);

                    
                }
                break;

            case ShopMenuState.CONDUCT_PURCHASE:
                sb.DrawString(TextWriterSpriteFont.font, thankYouStr, GameMenuHandler.line1Location, Color.White);
                sb.DrawString(TextWriterSpriteFont.font, equipReminderStr, GameMenuHandler.line2Location, Color.White);


                // allySelectedIndex is unchanged since the purchase, so this shows the list of the
                // ally who just received the item.
                DrawAllyItemList(GlobalBattleHandler.getAlly(allySelectedIndex), gameTime, sb, 185, 220);

                break;

                case ShopMenuState.SELL:
                    ShopSellHandler.Draw(gameTime, sb);
                    break;


            }
        }
    }
}
