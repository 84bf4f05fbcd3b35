/*
 * Shows an ally's ability list inside the game menu and lets the player use a few abilities out of
 * battle. All state is static, so one cursor and mode serve whichever ally index Update and Draw
 * receive. setIsInteractive(true) enters SELECT_ABILITY, and Update, called each frame, moves
 * through targeting and a response message. Only HEAL_HP, SOOTHING_SONIC, HEAL_EVERYONE_HP and
 * REDISTRIBUTION do anything; the two party-wide abilities take effect as soon as they are chosen,
 * while the single-target heals wait for an ally to be picked. Draw renders the list plus the
 * arrow, selector or message for the current state.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld;
using RPGEngine.misc;

namespace RPGEngine.gamemenu
{
    public static class AbilitiesPane
    {
        /// <summary>
        /// DISPLAY_ABILITIES is the passive, read-only view; every other state takes input.
        /// </summary>
        enum State
        {
            DISPLAY_ABILITIES,
            SELECT_ABILITY,
            HEAL_TARGETTER,
            RESPONSE_TEXT
        };

        /// <summary>
        /// Shown by every usable ability when the caster's PP is below its cost.
        /// </summary>
        private const string needPPStr = "Not enough PP to use this ability.";
        private const string hpHealAllStr =
            "The party recovered 50HP each.";
        private const string redistStr =
            "The PP was redistributed among the party.";

        /// <summary>
        /// As the first enum member, DISPLAY_ABILITIES is the default, so the pane starts
        /// non-interactive.
        /// </summary>
        private static State currentState;
        /// <summary>
        /// Cursor into the ability list of whichever ally is shown; only setIsInteractive(false)
        /// resets it.
        /// </summary>
        private static int selectedIndex = 0;
        private static int selectedAlly = 0;
        private static string responseLine = null;

        /// <summary>
        /// Turning interaction on keeps the previous cursor, while turning it off clears the cursor
        /// and any pending message.
        /// </summary>
        public static void setIsInteractive(bool interactive)
        {
            if (interactive)
                currentState = State.SELECT_ABILITY;
            else
            {
                currentState = State.DISPLAY_ABILITIES;
                selectedIndex = 0;
                responseLine = null;
            }
        }
        public static bool getIsInteractive()
        {
            return currentState != State.DISPLAY_ABILITIES;
        }

        /// <summary>
        /// The ability list is rebuilt from the ally on every call, so it tracks the index passed
        /// in.
        /// </summary>
        public static void Update(GameTime gameTime, int allyIndex)
        {
            battle.BattleAlly ally =
                battle.GlobalBattleHandler.getAlly(allyIndex);

            List<battle.BattleSpecialAttack> specialAttackMenu =
                battle.BattleSpecialAttackList.GetListForAlly(ally);

            switch (currentState)
            {
                case State.SELECT_ABILITY:
                    {
                        // There is no break after this, so A and cursor keys are still read in the
                        // same frame. This path also keeps selectedIndex, unlike
                        // setIsInteractive(false).
                        if (ButtonHandler.getIsBPressed())
                        {
                            currentState = State.DISPLAY_ABILITIES; 
                        }

                        // With no abilities, there is nothing to select; this also prevents the
                        // modulo below from dividing by zero.
                        if (specialAttackMenu.Count == 0)
                            break;

                        if (ButtonHandler.getIsDownPressed())
                        {
                            // Wraps forward. Example: with three abilities, Down on index 2 gives
                            // 0.
                            selectedIndex =
                                (selectedIndex + 1) %
                                specialAttackMenu.Count;
                        }
                        else if (ButtonHandler.getIsUpPressed())
                        {
                            // extra math jazz to make sure we don't wind
                            // up negative.
                            selectedIndex--;
                            if (selectedIndex < 0)
                                selectedIndex = specialAttackMenu.Count - 1;
                        }

                        // A is not chained to the cursor checks, so it acts on the index that was
                        // just moved in this frame.
                        if (ButtonHandler.getIsAPressed())
                        {
                            // Abilities with other ids fall through with no effect, so A on them
                            // does nothing.
                            switch (specialAttackMenu[selectedIndex].id)
                            {
                                case (battle.BattleSpecialAttack.ID.HEAL_HP):
                                case (battle.BattleSpecialAttack.ID.SOOTHING_SONIC):
                                    {
                                        // The inner break leaves the switch before HEAL_TARGETTER
                                        // is set. PP is charged only when a target is confirmed.
                                        if (ally.currentPP <
                                            specialAttackMenu[selectedIndex].neededPP)
                                        {
                                            responseLine = needPPStr;
                                            currentState = State.RESPONSE_TEXT;
                                            break;
                                        }

                                        selectedAlly = 0;
                                        currentState = State.HEAL_TARGETTER;
                                        break;
                                    }
                                case (battle.BattleSpecialAttack.ID.HEAL_EVERYONE_HP):
                                    {
                                        if (ally.currentPP <
                                            specialAttackMenu[selectedIndex].neededPP)
                                        {
                                            responseLine = needPPStr;
                                        }
                                        else
                                        {
                                            // Adds 50 to every ally counted by
                                            // getAllyLength(true), then charges the caster once.
                                            int size = battle.GlobalBattleHandler.getAllyLength(true);
                                            for (int x = 0; x < size; x++)
                                            {
                                                battle.GlobalBattleHandler.getAlly(x).currentHP += 50;
                                            }

                                            responseLine = hpHealAllStr;
                                            ally.currentPP -=
                                                specialAttackMenu[selectedIndex].neededPP;
                                        }
                                        currentState = State.RESPONSE_TEXT;
                                        break;
                                    }
                                case (battle.BattleSpecialAttack.ID.REDISTRIBUTION):
                                    {
                                        if (ally.currentPP <
                                            specialAttackMenu[selectedIndex].neededPP)
                                        {
                                            responseLine = needPPStr;
                                        }
                                        else
                                        {
                                            // The caster pays first, so the cost comes out before
                                            // averaging. Integer division then drops the
                                            // remainder. Example: caster PP 30 with cost 10,
                                            // others 12 and 5: the caster drops to 20, the total
                                            // is 37, 37 / 3 = 12, and all three end at 12.
                                            // partyCount must be at least 1.
                                            int ppTotal = 0;
                                            int partyCount = 
                                                battle.GlobalBattleHandler.getAllyLength(true);
                                            ally.currentPP -= specialAttackMenu[selectedIndex].neededPP;
                                            for (int i = 0; i < partyCount; i++)
                                            {
                                                ppTotal += battle.GlobalBattleHandler.getAlly(i).currentPP;
                                            }

                                            ppTotal /= partyCount;
                                            for (int i = 0; i < partyCount; i++)
                                            {
                                                battle.GlobalBattleHandler.getAlly(i).currentPP = ppTotal;
                                            }

                                            responseLine = redistStr;
                                        }

                                        currentState = State.RESPONSE_TEXT;
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                case State.HEAL_TARGETTER:
                    {
                        // The ally cursor wraps over getAllyLength(true) in both directions, the
                        // same way the ability cursor does.
                        if (ButtonHandler.getIsDownPressed())
                        {
                            selectedAlly = (selectedAlly + 1) %
                                battle.GlobalBattleHandler.getAllyLength(true);
                        }
                        else if (ButtonHandler.getIsUpPressed())
                        {
                            // extra math jazz to make sure we don't wind
                            // up negative.
                            selectedAlly--;
                            if (selectedAlly < 0)
                                selectedAlly = battle.GlobalBattleHandler.getAllyLength(true) - 1;
                        }

                        // B and A are checked in sequence, not as alternatives, so both can act in
                        // one frame.
                        if (ButtonHandler.getIsBPressed())
                        {
                            currentState = State.SELECT_ABILITY;
                        }

                        if (ButtonHandler.getIsAPressed())
                        {
                            int healAmount;
                            // Only HEAL_HP and SOOTHING_SONIC reach this state, so the else branch
                            // means SOOTHING_SONIC.
                            if (specialAttackMenu[selectedIndex].id ==
                                battle.BattleSpecialAttack.ID.HEAL_HP)
                            {
                                healAmount = 70;
                            }
                            else
                                healAmount = 40;

                            battle.GlobalBattleHandler.getAlly(selectedAlly).currentHP +=
                                healAmount;
                            responseLine =
                                battle.GlobalBattleHandler.getAlly(selectedAlly).getName() +
                                " recovered " +
                                healAmount +
                                "HP!";
                            // PP is deducted only here, so backing out with B before confirming
                            // costs nothing.
                            ally.currentPP -=
                                        specialAttackMenu[selectedIndex].neededPP;
                            currentState = State.RESPONSE_TEXT;
                        }
                        break;
                    }
                case State.RESPONSE_TEXT:
                    {

                        // The state changed in SELECT_ABILITY is not read until the next call, so
                        // the A press that opened this message does not also close it.
                        if (ButtonHandler.getIsAPressed() ||
                            ButtonHandler.getIsBPressed())
                        {
                            currentState = State.SELECT_ABILITY;
                        }
                        break;
                    }
            } 
        }

        // draw the item page.
        public static void Draw(GameTime gameTime, SpriteBatch sb, int allyIndex)
        {
            // The ally's name is drawn before the list, including when the list is empty.
            battle.BattleAlly ally = 
                battle.GlobalBattleHandler.getAlly(allyIndex);

            StatisticsPane.DrawCenteredAllyName(sb, ally);

            List<battle.BattleSpecialAttack> specialAttackMenu =
                battle.BattleSpecialAttackList.GetListForAlly(ally);

            // With no abilities, only the arrow is drawn, at a fixed spot and only in selection
            // mode.
            if (specialAttackMenu.Count == 0)
            {
                if (currentState == State.SELECT_ABILITY)
                    sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"),
                        new Rectangle(
                            360,
                            290,
                            20, 22), Color.White);
                return;
            }


            for (int i = 0; i < specialAttackMenu.Count; i++)
            {
                // In display mode every row is white. In interactive modes, only the four usable
                // ids are white and the rest are grey. PP is not compared here.
                Color underFundsOutColor = Color.Gray;

                if (currentState == State.DISPLAY_ABILITIES ||
                    specialAttackMenu[i].id ==
                        battle.BattleSpecialAttack.ID.REDISTRIBUTION || 
                    specialAttackMenu[i].id ==
                        battle.BattleSpecialAttack.ID.HEAL_EVERYONE_HP || 
                    specialAttackMenu[i].id ==
                        battle.BattleSpecialAttack.ID.HEAL_HP || 
                    specialAttackMenu[i].id ==
                        battle.BattleSpecialAttack.ID.SOOTHING_SONIC)
                    underFundsOutColor = Color.White;

                // Rows are 50 pixels apart starting at y 280, and the PP cost column is at x 850.
                sb.DrawString(misc.TextWriterSpriteFont.font, specialAttackMenu[i].name,
                    new Vector2(400, 280 + i * 50),
                    underFundsOutColor); 
                sb.DrawString(misc.TextWriterSpriteFont.font,
                    specialAttackMenu[i].neededPP.ToString(),
                    new Vector2(850, 280 + i * 50), underFundsOutColor);
            }
            switch (currentState)
            {
                case State.SELECT_ABILITY:
                    {
                        // The arrow's Y is 295 + 50 × index. Example: index 1 gives 345, 15 pixels
                        // below that row's text at 330.
                        sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"),
                            new Rectangle(
                                360,
                                295 + 50 * selectedIndex,
                                20, 22), Color.White);
                        sb.DrawString(misc.TextWriterSpriteFont.font,
                            specialAttackMenu[selectedIndex].descriptionLine1, 
                            GameMenuHandler.line1Location, Color.White);
                        sb.DrawString(misc.TextWriterSpriteFont.font,
                            specialAttackMenu[selectedIndex].descriptionLine2,
                            GameMenuHandler.line2Location, Color.White);
                        break;
                    }
                case State.HEAL_TARGETTER:
                    {
                        sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"),
                            new Rectangle(
                                360,
                                295 + 50 * selectedIndex,
                                20, 22), Color.White);
                        // The ability arrow stays on the chosen heal while ItemsPane's ally
                        // selector is drawn at (850, 270) for the target cursor.
                        ItemsPane.DrawAlliesSelector(sb,
                            selectedAlly, 850, 270);
                        break;
                    }
                case State.RESPONSE_TEXT:
                    {
                        // The message replaces the description lines; the list and arrow positions
                        // above still come from the loop.
                        sb.DrawString(misc.TextWriterSpriteFont.font, responseLine,
                            GameMenuHandler.line1Location, Color.White);
                        break;
                    }
            }
        }
    }
}
