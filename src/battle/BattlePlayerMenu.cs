/*
 * Runs one ally's battle command menu as a small state machine: Update is called each frame to
 * read buttons and move between states, and Draw renders the box for the current state. The menu
 * starts at SELECT_ACTION, where confirming a row builds a fresh BattlePlayerAction and moves on
 * to enemy, ally, ability or item selection, or straight to DONE. B steps back one level, and from
 * the top level hands control to the previous ally's menu. The caller polls getIsDone and then
 * calls setToPlayer to give the finished action to the ally. The enemy cursor is static, so every
 * menu instance shares it until resetEnemeyMenuIndex clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class BattlePlayerMenu
    {
        /// <summary>
        /// DONE means returnAction is complete and setToPlayer may be called; every other state is
        /// still gathering input.
        /// </summary>
        enum State
        {
            SELECT_ACTION,
            ENEMY_SELECT,
            ALLY_SELECT,
            CHOOSE_ITEM,
            CHOOSE_SPECIAL_ATTACK,
            DONE
        };

        State currentState;
        int allyMenuIndex;
        /// <summary>
        /// Row count of the action list; it must match the five rows Draw writes and the indices 0
        /// to 4 that onSelectAction tests.
        /// </summary>
        const int selectActionItems = 5;
        /// <summary>
        /// Static, so the highlighted enemy carries over from one ally's menu to the next and is
        /// shared by all instances.
        /// </summary>
        static int enemyMenuIndex;
        BattleAlly currentAlly;

        /// <summary>
        /// Puts the shared enemy cursor back on the first enemy; instances never do this
        /// themselves, so the caller decides when it happens.
        /// </summary>
        public static void resetEnemeyMenuIndex()
        {
            enemyMenuIndex = 0;
        }

        // the action that will be returned at the end of this menu.
        // getIsDone() says if we are done the menu and may pull down a return value, and will return the value when done.
        // setToPlayer() finishes the menu and returns the item up the line.
        BattlePlayerAction returnAction;

        // when the player does ABILITIES, the special attack to pull.
        List<BattleSpecialAttack> specialAttackMenu;

        // the selected action for an ally (including special attacks).
        int selectActionMenuIndex;
        /// <summary>
        /// Cursor into specialAttackMenu; it wraps at both ends and is only moved while the list is
        /// non-empty.
        /// </summary>
        int specialAttackMenuIndex;

        /// <summary>
        /// The ability list is fetched once here, so it stays fixed for the life of this menu even
        /// if the ally's abilities change.
        /// </summary>
        public BattlePlayerMenu(BattleAlly you)
        {
            currentState = State.SELECT_ACTION;
            allyMenuIndex = 0;
            currentAlly = you;
            selectActionMenuIndex = 0;
            specialAttackMenuIndex = 0;
            specialAttackMenu = BattleSpecialAttackList.GetListForAlly(you);
            currentBoxToDraw = null;
            enemyStringX = 0;
        }


        // if there's an enemy selected during this menu, give the highlighted enemy.
        // be sure to check for null before using it.
        public BattleEnemy getHighlightedEnemy()
        {
            if (currentState == State.ENEMY_SELECT)
            {
                // The shared static cursor indexes the battle machine's enemy list directly, so it
                // is assumed to be in range of that list.
                return GlobalBattleHandler.machine.enemies[enemyMenuIndex];
            }
            return null;
        }

        public bool getIsDone()
        {
            // Once DONE, Update keeps running but only B can leave this state, and that goes back
            // to the action list.
            return (currentState == State.DONE);
        }

        public void setToPlayer()
        {
            if (!getIsDone())
            {
                // Throws instead of handing over a half-built action; returnAction is only
                // complete once a path reaches DONE.
                throw new Exception("Getting the action before we have completed!");
            }

            // Hands the same returnAction object to the ally; this menu keeps its reference.
            currentAlly.setTurnAction(returnAction);
        }

        public BattleAlly getAllyForMenu()
        {
            return currentAlly;
        }

        /// <summary>
        /// In spite of the name, a living enemy under the cursor is kept. Only when that enemy is
        /// dead does the scan restart at index 0 and step forward, wrapping, until it finds a
        /// living one. At least one enemy must be alive for the loop to end. Example: enemies
        /// [dead, alive, alive] with the cursor on 0 end on 1; with the cursor on 2 it stays on 2.
        /// </summary>
        private void leftMostAliveEnemy()
        {
            // point at a non-dead enemy automatically.
            if (GlobalBattleHandler.machine.enemies[enemyMenuIndex].isDead())
            {
                enemyMenuIndex = 0;
                while (GlobalBattleHandler.machine.enemies[enemyMenuIndex].isDead())
                {
                    enemyMenuIndex++;
                    if (enemyMenuIndex >= GlobalBattleHandler.machine.enemies.Count)
                        enemyMenuIndex = 0;
                }
            }
            // The name position is recomputed even when the cursor did not move, because the enemy
            // under a carried-over cursor may not be the one last measured.
            updateEnemyStringX();
        }

        private void onSelectAction()
        {
            // A new action is made on every confirm, so choices from an earlier pass through the
            // menu are dropped. If none of the branches below matches, for example Abilities with
            // an empty list or Run when running is not allowed, the state stays SELECT_ACTION and
            // nothing else changes.
            returnAction = new BattlePlayerAction();
            if (selectActionMenuIndex == 0) // normal attack = pick enemies, return.
            {
                leftMostAliveEnemy();
                currentState = State.ENEMY_SELECT;

                returnAction.action = BattlePlayerAction.ActionType.NORMAL_ATTACK;
                // A normal attack still carries a special-attack object, taken from the ally's
                // normal-attack entry.
                returnAction.specialAttack = BattleSpecialAttackList.GetNormalAttackForAlly(currentAlly);
            }
            else if (selectActionMenuIndex == 1 && specialAttackMenu.Count > 0) // special attack menu
            {
                currentState = State.CHOOSE_SPECIAL_ATTACK;
                returnAction.action = BattlePlayerAction.ActionType.SPECIAL_ATTACK;
            }
            else if (selectActionMenuIndex == 2) // item menu
            {
                currentState = State.CHOOSE_ITEM;
                returnAction.action = BattlePlayerAction.ActionType.ITEM;
                // The item list is reset and put into battle mode before CHOOSE_ITEM hands input
                // to it.
                currentAlly.getItemList().resetListDraw();
                currentAlly.getItemList().setMenuMode(RPGEngine.items.PlayerItemList.MenuMode.BATTLE);
            }
            else if (selectActionMenuIndex == 3) // defend
            {
                // Defend and Run need no target, so they finish the menu at once.
                currentState = State.DONE;
                returnAction.action = BattlePlayerAction.ActionType.DEFEND;
            }
            else if (selectActionMenuIndex == 4 && 
                    GlobalBattleHandler.machine.getCanRun()) // run
            {
                currentState = State.DONE;
                returnAction.action = BattlePlayerAction.ActionType.RUN;
            }
        }

        private void onSelectSpecialAttack()
        {
            // Too little PP makes A do nothing; the cursor stays on the ability. Example: neededPP
            // 8 and currentPP 5 returns here. PP is not deducted anywhere in this menu.
            if (specialAttackMenu[specialAttackMenuIndex].neededPP >
                currentAlly.currentPP)
                return;

            returnAction.specialAttack = specialAttackMenu[specialAttackMenuIndex];
            // The ability's target type picks the next state; a target type not listed here leaves
            // the state unchanged.
            switch(returnAction.specialAttack.targetType)
            {
                case BattleSpecialAttack.TargetType.NONE_NEEDED:
                    currentState = State.DONE;
                    break;
                case BattleSpecialAttack.TargetType.ENEMIES:
                    leftMostAliveEnemy();
                    currentState = State.ENEMY_SELECT;
                    break;
                case BattleSpecialAttack.TargetType.ALLIES:
                    // Ally selection always starts from the first ally.
                    allyMenuIndex = 0;
                    currentState = State.ALLY_SELECT;
                    break;
            }
        }

        int enemyStringX;
        /// <summary>
        /// Centres the highlighted enemy's name inside the 800-pixel box that Draw places at x 220.
        /// The measured width is cast to int before halving, so odd results lose half a pixel.
        /// Example: a name 200 pixels wide gives 220 + (800 - 200) / 2 = 520.
        /// </summary>
        private void updateEnemyStringX()
        {
            enemyStringX = 220 + ((int)((float)800 - 
                TextWriterSpriteFont.font.MeasureString(GlobalBattleHandler.machine.enemies[enemyMenuIndex].getName()).X)) / 2;
        }

        public void Update(GameTime gameTime)
        {
            // B is handled before the state switch, so the switch below runs in the same frame on
            // the state B just chose. From any state other than the action list or the target
            // states (the ability list, the item list, and DONE) B goes back to the action list.
            if (misc.ButtonHandler.getIsBPressed())
            {
                if (currentState == State.SELECT_ACTION)
                {
                    // Returns at once so the action list does not also read input in this frame.
                    GlobalBattleHandler.machine.doPreviousAllyMenu();
                    return;
                }
                else if ((currentState == State.ALLY_SELECT || 
                    currentState == State.ENEMY_SELECT))
                {
                    // Backing out of target selection returns to the list the action came from.
                    // For items, the list's selected item is cleared first; otherwise CHOOSE_ITEM
                    // would find it still set and select it again on the next Update.
                    if (returnAction.action == BattlePlayerAction.ActionType.NORMAL_ATTACK)
                        currentState = State.SELECT_ACTION;
                    else if (returnAction.action == BattlePlayerAction.ActionType.ITEM)
                    {
                        currentState = State.CHOOSE_ITEM;
                        currentAlly.getItemList().resetListSelectedItem();
                        
                    }
                        
                    else if (returnAction.action == BattlePlayerAction.ActionType.SPECIAL_ATTACK)
                        currentState = State.CHOOSE_SPECIAL_ATTACK;
                }
                else
                    currentState = State.SELECT_ACTION;
            }


            switch (currentState)
            {
                case State.SELECT_ACTION:
                    {
                        // Down, Up and A are checked in else-if order, so only one of them acts
                        // per frame. Example with five rows: Down on index 4 gives 0, and Up on
                        // index 0 gives 4.
                        if (ButtonHandler.getIsDownPressed())
                        {
                            // do a wrap-select here.
                            selectActionMenuIndex = (selectActionMenuIndex + 1) % selectActionItems;
                        }
                        else if (ButtonHandler.getIsUpPressed())
                        {
                            selectActionMenuIndex--;
                            if (selectActionMenuIndex < 0)
                                selectActionMenuIndex = (selectActionItems - 1);
                        }
                        else if (ButtonHandler.getIsAPressed())
                        {
                            // based on which selected, we handle that.
                            onSelectAction();
                        }

                        break;
                    }
                case State.CHOOSE_SPECIAL_ATTACK:
                    {
                        // The modulo by Count is safe because onSelectAction only enters this
                        // state when the list is non-empty.
                        if (ButtonHandler.getIsDownPressed())
                        {
                            // do a wrap-select here.
                            specialAttackMenuIndex = (specialAttackMenuIndex + 1)
                                % specialAttackMenu.Count;
                        }
                        else if (ButtonHandler.getIsUpPressed())
                        {
                            specialAttackMenuIndex--;
                            if (specialAttackMenuIndex < 0)
                                specialAttackMenuIndex = specialAttackMenu.Count - 1;
                        }
                        else if (ButtonHandler.getIsAPressed())
                        {
                            onSelectSpecialAttack();
                        }
                        break;
                    }
                case State.ALLY_SELECT:
                    {
                        // The ally cursor wraps over getAllyLength(true) and does not skip dead
                        // allies; Draw shows them in red but they can still be chosen.
                        if (ButtonHandler.getIsUpPressed())
                        {
                            allyMenuIndex--;
                            if (allyMenuIndex < 0)
                                allyMenuIndex = GlobalBattleHandler.getAllyLength(true) - 1;
                        }
                        else if (ButtonHandler.getIsDownPressed())
                        {
                            allyMenuIndex = (allyMenuIndex + 1) % GlobalBattleHandler.getAllyLength(true);
                        }
                        else if (ButtonHandler.getIsAPressed())
                        {
                            // The target is looked up by index when confirmed, not stored while
                            // the cursor moves.
                            returnAction.target = GlobalBattleHandler.getAlly(allyMenuIndex);
                            currentState = State.DONE;
                        }
                        break;
                    }
                case State.ENEMY_SELECT:
                    {
                        if (ButtonHandler.getIsLeftPressed())
                        {

                            // The do-while always moves at least one step, then keeps going past
                            // dead enemies, wrapping at the ends. Example with three enemies where
                            // index 2 is dead: Left from 0 lands on 2, which is dead, and
                            // continues to 1. A living enemy is needed for the loop to stop.
                            do
                            {
                                enemyMenuIndex--;
                                if (enemyMenuIndex < 0)
                                    enemyMenuIndex = GlobalBattleHandler.machine.enemies.Count - 1;
                            } while (getHighlightedEnemy().isDead());
                            // The name is measured again because the highlighted enemy changed.
                            updateEnemyStringX();
                        }
                        else if (ButtonHandler.getIsRightPressed())
                        {
                            // Same as the left move but stepping forward with modulo wrap-around.
                            do
                            {
                                enemyMenuIndex = (enemyMenuIndex + 1) % GlobalBattleHandler.machine.enemies.Count;
                            } while (getHighlightedEnemy().isDead());
                            updateEnemyStringX();
                        }
                        else if (ButtonHandler.getIsAPressed())
                        {
                            // Any enemy that can be highlighted is alive, because the cursor only
                            // stops on living enemies.
                            returnAction.target = getHighlightedEnemy();
                            currentState = State.DONE;
                        }
                        break;
                    }
                case State.CHOOSE_ITEM:
                    {
                        // get input stuff on the item menu, as it handles
                        // page transitions.
                        currentAlly.getItemList().Update(gameTime);

                        // if our item menu has returned an item, or we got back button'd from it
                        if (currentAlly.getItemList().getMenuSelectedItem() != null)
                        {
                            returnAction.item = currentAlly.getItemList().getMenuSelectedItem();
                            // An item's target type routes it the same way as an ability's in
                            // onSelectSpecialAttack.
                            switch (returnAction.item.targetsWho())
                            {
                                case BattleSpecialAttack.TargetType.ALLIES:
                                    allyMenuIndex = 0;
                                    currentState = State.ALLY_SELECT;
                                    break;
                                case BattleSpecialAttack.TargetType.ENEMIES:
                                    leftMostAliveEnemy();
                                    currentState = State.ENEMY_SELECT;
                                    break;
                                case BattleSpecialAttack.TargetType.NONE_NEEDED:
                                    currentState = State.DONE;
                                    break;
                            }
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Per-instance box texture shared by the ability, ally and enemy boxes; it is rebuilt
        /// whenever the size needed differs from the cached one.
        /// </summary>
        Texture2D currentBoxToDraw;

        /// <summary>
        /// Created lazily on first draw and shared by every menu instance, because their sizes
        /// never change.
        /// </summary>
        static Texture2D mainMenuBox = null, itemSelectBox = null;

        /// <summary>
        /// Only the box for the current state is drawn; DONE draws nothing.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            switch (currentState)
            {
                case State.SELECT_ACTION:
                    {
                        if (mainMenuBox == null)
                            mainMenuBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 180, 240);

                        // The action box sits 300 pixels above the ally's draw rectangle, and its
                        // rows are spaced 45 pixels apart starting at offset 5.
                        sb.Draw(mainMenuBox, new Rectangle(currentAlly.getDrawRect().X,
                            currentAlly.getDrawRect().Y - 300, 180, 240), Color.White);
                        sb.DrawString(misc.TextWriterSpriteFont.font, "Attack",
                            new Vector2(currentAlly.getDrawRect().X + 40, currentAlly.getDrawRect().Y - 300 + 5),
                            Color.White);
                        // Greyed under the same condition that makes onSelectAction ignore this
                        // row; Run below uses getCanRun in the same way.
                        sb.DrawString(misc.TextWriterSpriteFont.font, "Abilities",
                            new Vector2(currentAlly.getDrawRect().X + 40, currentAlly.getDrawRect().Y - 300 + 50),
                            (specialAttackMenu.Count == 0) ? Color.Gray : Color.White);
                        sb.DrawString(misc.TextWriterSpriteFont.font, "Item",
                            new Vector2(currentAlly.getDrawRect().X + 40, currentAlly.getDrawRect().Y - 300 + 95),
                            Color.White);
                        sb.DrawString(misc.TextWriterSpriteFont.font, "Defend",
                            new Vector2(currentAlly.getDrawRect().X + 40, currentAlly.getDrawRect().Y - 300 + 140),
                            Color.White);
                        sb.DrawString(misc.TextWriterSpriteFont.font, "Run",
                            new Vector2(currentAlly.getDrawRect().X + 40, currentAlly.getDrawRect().Y - 300 + 185),
                            (GlobalBattleHandler.machine.getCanRun()) ? Color.White : Color.Gray);

                        // The arrow's Y is Y - 280 + 45 × index. Example: index 2 gives Y - 190,
                        // next to the Item row drawn at Y - 205.
                        sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(
                            currentAlly.getDrawRect().X + 10,
                            currentAlly.getDrawRect().Y - 280 + 45 * selectActionMenuIndex,
                            20, 22), Color.White);
                        break;
                    }
                case State.CHOOSE_SPECIAL_ATTACK:
                    {
                        int selBoxWidth = 360;
                        // The box height grows with the list. Example: four abilities give 4 × 45
                        // + 12 = 192.
                        int selBoxHeight = specialAttackMenu.Count * 45 + 12;

                        // Because one cached texture serves boxes of several sizes, switching
                        // states forces a rebuild here.
                        if (currentBoxToDraw == null ||
                            currentBoxToDraw.Width != selBoxWidth ||
                            currentBoxToDraw.Height != selBoxHeight)
                        {
                            currentBoxToDraw = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice,
                                selBoxWidth, selBoxHeight);
                        }

                        sb.Draw(currentBoxToDraw, new Rectangle(currentAlly.getDrawRect().X - 50,
                            currentAlly.getDrawRect().Y - 260, 360, selBoxHeight), Color.White);
                        for (int i = 0; i < specialAttackMenu.Count; i++)
                        {
                            Color underFundsOutColor = Color.White;
                            // This is the same PP test that onSelectSpecialAttack uses to refuse a
                            // choice, so grey rows are the ones A will ignore.
                            if (specialAttackMenu[i].neededPP > currentAlly.currentPP)
                                underFundsOutColor = Color.Gray;

                            sb.DrawString(misc.TextWriterSpriteFont.font, specialAttackMenu[i].name,
                                new Vector2(currentAlly.getDrawRect().X - 6,
                                    currentAlly.getDrawRect().Y - 260 + (i * 45)),
                                underFundsOutColor);
                            sb.DrawString(misc.TextWriterSpriteFont.font, specialAttackMenu[i].neededPP.ToString(),
                                new Vector2(currentAlly.getDrawRect().X + 250, currentAlly.getDrawRect().Y - 260 + (i * 45)),
                                underFundsOutColor);
                        }

                        // The arrow follows the same 45-pixel row spacing, 15 pixels below each
                        // row's text.
                        sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(
                            currentAlly.getDrawRect().X - 40,
                            currentAlly.getDrawRect().Y - 245 + specialAttackMenuIndex * 45,
                            20, 22), Color.White);

                        // The commentary box at the top shows both description lines of the
                        // highlighted ability.
                        sb.Draw(GlobalBattleHandler.commentaryBox, new Rectangle(150, 60, 1000, 150), Color.White);
                        sb.DrawString(misc.TextWriterSpriteFont.font, specialAttackMenu[specialAttackMenuIndex].descriptionLine1,
                            new Vector2(160, 60),
                            Color.White);
                        sb.DrawString(misc.TextWriterSpriteFont.font, specialAttackMenu[specialAttackMenuIndex].descriptionLine2,
                            new Vector2(160, 110),
                            Color.White);

                        break;
                    }
                case State.ALLY_SELECT:
                    {
                        int selBoxWidth = 250;
                        // Sized like the ability box, but from the ally count. Example: three
                        // allies give 3 × 45 + 12 = 147.
                        int selBoxHeight = GlobalBattleHandler.getAllyLength(true) * 45 + 12;

                        if (currentBoxToDraw == null ||
                            currentBoxToDraw.Width != selBoxWidth ||
                            currentBoxToDraw.Height != selBoxHeight)
                        {
                            currentBoxToDraw = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice,
                                selBoxWidth, selBoxHeight);
                        }

                        sb.Draw(currentBoxToDraw, new Rectangle(currentAlly.getDrawRect().X,
                            currentAlly.getDrawRect().Y - 250, 250, selBoxHeight), Color.White);

                        for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
                        {
                            Color allyTextColor = Color.White;
                            // Dead is checked first, so a dead ally with a status effect still
                            // shows red; a living ally with any status shows purple.
                            if (GlobalBattleHandler.getAlly(i).isDead())
                                allyTextColor = new Color(255, 10, 25);
                            else if (GlobalBattleHandler.getAlly(i).getCurrentStatus() != BattleCombatant.StatusEffect.NONE)
                                allyTextColor = new Color(205, 30, 205);

                            sb.DrawString(misc.TextWriterSpriteFont.font, GlobalBattleHandler.getAlly(i).getName(),
                                new Vector2(currentAlly.getDrawRect().X + 40, currentAlly.getDrawRect().Y - 250 + i * 45),
                                allyTextColor);
                        }

                        sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(
                            currentAlly.getDrawRect().X + 10,
                            currentAlly.getDrawRect().Y - 240 + allyMenuIndex * 45, 20, 22), Color.White);
                        break;
                    }
                case State.ENEMY_SELECT:
                    {
                        // Fixed size and position; updateEnemyStringX assumes exactly this
                        // 800-wide box at x 220.
                        int selBoxWidth = 800;
                        int selBoxHeight = 60;

                        if (currentBoxToDraw == null ||
                            currentBoxToDraw.Width != selBoxWidth ||
                            currentBoxToDraw.Height != selBoxHeight)
                        {
                            currentBoxToDraw = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice,
                                selBoxWidth, selBoxHeight);
                        }

                        sb.Draw(currentBoxToDraw, new Rectangle(220,
                            90, 800, 60), Color.White);
                        sb.DrawString(misc.TextWriterSpriteFont.font, getHighlightedEnemy().getName(),
                            new Vector2(enemyStringX, 90),
                            Color.White);
                        break;
                    }
                case State.CHOOSE_ITEM:
                    {
                        // Created lazily once and shared by all instances, like mainMenuBox.
                        if (itemSelectBox == null)
                            itemSelectBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 720, 350);

                        sb.Draw(itemSelectBox, new Rectangle(310, 240, 720, 350), Color.White);
                        currentAlly.getItemList().Draw(gameTime, sb, new Vector2(315, 250));


                        sb.Draw(GlobalBattleHandler.commentaryBox, new Rectangle(150, 60, 1000, 150), Color.White);
                        // Descriptions are drawn only when the list reports a hovered item.
                        items.ItemBase i = currentAlly.getItemList().getMenuHoveredItem();

                        if (i != null)
                        {
                            sb.DrawString(misc.TextWriterSpriteFont.font, i.getDescriptionLine1(),
                                new Vector2(160, 60),
                                Color.White);
                            sb.DrawString(misc.TextWriterSpriteFont.font, i.getDescriptionLine2(),
                                new Vector2(160, 110),
                                Color.White);
                        }

                        break;
                    }
            }
        }
    }
}
