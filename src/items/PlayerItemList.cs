using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RPGEngine.misc;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.battle;
using RPGEngine.overworld;

namespace RPGEngine.items
{
    /// <summary>
    /// Holds item hashes rather than item objects, so duplicates are allowed and each entry is
    /// resolved through ItemLookupTable when it is read.
    /// </summary>
    public class PlayerItemList
    {
        /// <summary>
        /// Also the size of the 6x2 menu grid, so the cursor can rest on empty slots past the item
        /// count.
        /// </summary>
        private const int maxItems = 12;

        private List<string> itemList;
        private bool isInteractive;
        private int selectedIndex;
        private string selectedItem; //holds the item menu option the user selected; null if there isn't one yet

        private MenuMode menuMode; //controls if items are blocked from usage in this menu context or not

        public static int getMaxItems() { return maxItems; }
        /// <summary>
        /// Uses &gt;= so a list longer than maxItems after Deserialize still counts as full.
        /// </summary>
        public bool isFull() { return getItemCount() >= maxItems; }

        public PlayerItemList()
        {
            itemList = new List<string>();
            selectedIndex = 0;
        }

        public int getItemCount() { return itemList.Count; }

        //removes the item at a certain index
        public void removeItemAt(int i)
        {
            itemList.RemoveAt(i);
        }
        public void removeItem(ItemBase item)
        {
            removeItem(item.getItemHash());
        }
        public void removeItem(string itemHash)
        {
            // Linear scan; when copies exist, only the first match (lowest index) is removed, and
            // an absent hash does nothing.
            for (int i = 0; i < getItemCount(); i++)
            {
                if (itemList[i].Equals(itemHash))
                {
                    removeItemAt(i);
                    break; //upon the first copy we find, remove it and break
                }
            }
        }
        public bool hasItem(string itemHash)
        {
            foreach (string s in itemList)
            {
                if (s.Equals(itemHash))
                    return true;
            }
            return false;
        }

        //get the item at the current index
        public ItemBase getItemAtIndex(int i) { return ItemLookupTable.lookupItem(itemList[i]); }

        //returns a random item with the specified action type in the player's item list
        public ItemBase getRandomItemOfType(ItemBase.ItemAction action) {
            if (getItemCount() == 0) //the item list must have at least one thing
                return null;

            // Next(n) returns 0..n-1, so the start index is always a valid element.
            int itemIndex = StaticUtilities.getRNG().Next(getItemCount()); //randomly pick an item list element

            //scan the list of items starting at the random index, wrapping back to 0 if necessary
            for (int i = itemIndex; i < getItemCount(); i++)
            {
                ItemBase item = getItemAtIndex(i);
                if (item.getActionType() == action)
                    return item;
            }
            for (int i = 0; i < itemIndex; i++)
            {
                ItemBase item = getItemAtIndex(i);
                if (item.getActionType() == action)
                    return item;
            }

            // Reached when no held item has the requested action.
            return null;
        }

        //update if the list should respond to input
        public void setIsInteractive(bool interactive) { isInteractive = interactive; }

        //add an item to the inventory
        public bool addItem(string item)
        {
            // Returns false rather than throwing, so callers must check the result to know the
            // item was not taken.
            if (isFull())
                return false;

            itemList.Add(item);
            return true;
        }

        //when an item is selected (either used or returned out of), reset the list to being capable of selecting another item
        public void resetListDraw()
        {
            isInteractive = true;
            // This method also reactivates input and clears the selection and mode, so call it
            // only once the previous choice has been consumed.
            selectedIndex = 0; //only time this index matters is when it's interactive, so set it back to 0
            resetListSelectedItem();
            menuMode = MenuMode.UNDEFINED;
        }
        public void resetListSelectedItem()
        {
            selectedItem = null;
        }
        public void setMenuMode(MenuMode mode) { menuMode = mode; }

        public void Update(GameTime gameTime)
        {
            // While not interactive, input is ignored and the selection is left untouched, so a
            // pending selectedItem stays readable.
            if (!isInteractive)
                return;

            // Only one direction or A is handled per frame, checked in this order.
            if (ButtonHandler.getIsDownPressed())
            {
                //since it's 2 per row, selectedIndex & 1 tells which column we're on; do a modulus in case it wraps around the end
                selectedIndex = (selectedIndex + 2) % maxItems;
            }
            else if (ButtonHandler.getIsUpPressed())
            {
                selectedIndex -= 2;
                // Up wraps from the top row to the bottom row in the same column: 1-2 = -1 becomes
                // 11.
                if (selectedIndex < 0)
                    selectedIndex = maxItems + selectedIndex;
            }
            else if (ButtonHandler.getIsRightPressed() || ButtonHandler.getIsLeftPressed())
            {
                //since it's 2 per row, selectedIndex & 1 tells which column we're on; do a modulus in case it wraps around the end
                if ((selectedIndex) % 2 == 0)
                    selectedIndex += 1;
                else
                    selectedIndex -= 1;
            }
            else if (ButtonHandler.getIsAPressed())
            {
                // Empty slots past the item count can be hovered but never selected.
                if (selectedIndex >= getItemCount())
                    return; //don't allow an item to be selected if it not (yet) present in the inventory

                //when the player presses A to select an item, don't allow them to actually select it unless it can be used in this situation
                ItemBase item = ItemLookupTable.lookupItem(itemList[selectedIndex]);
                // Only the battle restriction is enforced here; overworld usability is checked
                // separately by canUseItem.
                if (!item.canUseInBattle() && menuMode == MenuMode.BATTLE)
                    return;

                selectedItem = itemList[selectedIndex];
            }
        }
        public void Draw(GameTime gameTime, SpriteBatch sb, Vector2 topLeft)
        {
            // Six rows of two always make twelve slots, matching maxItems, so the cursor can be
            // drawn on empty slots too.
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 2; j++)
                {
                    // Row-major order, so even indices are the left column and odd indices the
                    // right.
                    int index = i * 2 + j;

                    //display the selectable item names
                    Vector2 drawMe = new Vector2(topLeft.X + j * 350 + 35, topLeft.Y + i * (TextWriterSpriteFont.font.LineSpacing + 5));

                    if (index < getItemCount())
                    {
                        ItemBase item = getItemAtIndex(index);
                        sb.DrawString(TextWriterSpriteFont.font, item.getName(),
                            drawMe,
                            !item.canUseInBattle() && menuMode == MenuMode.BATTLE ? Color.Gray : Color.White);
                    }

                    //draw a selector arrow going to the left of the item name if it's that row (column) selected
                    if (isInteractive && index == selectedIndex)
                    {
                        sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle((int)drawMe.X - 30, (int)drawMe.Y + 15, 20, 22), Color.White);
                    }
                }
            }
        }

        /// <summary>
        /// In UNDEFINED mode every item passes, since neither restriction applies.
        /// </summary>
        public bool canUseItem(ItemBase item)
        {
            if (!item.canUseInBattle() && menuMode == MenuMode.BATTLE)
                return false;
            if (!item.canUseInOverworld() && menuMode == MenuMode.OVERWORLD)
                return false;
            return true;
        }

        //returns the item HOVERED over if there is one; this is different than the selected item
        public ItemBase getMenuHoveredItem()
        {
            // Hovering an empty slot gives null, so callers must handle that case.
            if (selectedIndex < getItemCount())
                return ItemLookupTable.lookupItem(itemList[selectedIndex]);
            else
                return null;
        }

        //returns the item SELECTED by the player if there is one (call this AFTER the update method has checked for input)
        public ItemBase getMenuSelectedItem()
        {
            //return null if no item is selected or if the "null item" is selected
            if (selectedItem == null || selectedItem == "")
                return null;
            else
                return ItemLookupTable.lookupItem(selectedItem);
        }

        //items and equipment are saved separately in the save file
        public string[] Serialize() {
            // Copies the hashes in list order so Deserialize restores the same slot layout.
            string[] retval = new string[getItemCount()];

            for (int i = 0; i < getItemCount(); i++)
                retval[i] = itemList[i];

            return retval;
        }
        public void Deserialize(string[] items) {
            // Replaces the whole list without the maxItems check that addItem applies.
            itemList.Clear();
            foreach (string str in items)
                itemList.Add(str);
        }

        public enum MenuMode { UNDEFINED, BATTLE, OVERWORLD}
    }
}
