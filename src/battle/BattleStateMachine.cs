using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.audio;
using RPGEngine.cutscene;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class BattleStateMachine
    {
        public enum BattleResult
        {
            IN_PROGRESS,
            WIN,
            LOSS,
            RUN
        };
        public enum BattleState
        {
            HELLO,
            PLAYER_CHOICE,
            CHOOSE_COMBATANT,
            DO_ACTION,
            TURN_END,
            LOST_BATTLE,
            WON_BATTLE,
            RAN_AWAY,
            CHECK_POISON,
            CHECK_SLEEP,
            CHECK_DRAGONS_LOVE,
            FADE_OUT,
            FADE_OUT_TO_LOSS
        }

        /// <summary>
        /// Holds the number of the round in progress, starting at 1. A combatant whose turnCounter
        /// equals it has already acted this round, so bumping it at TURN_END lets everyone act
        /// again without clearing each counter. As a byte it wraps to 0 after round 255, which
        /// matches the counters zeroed in HELLO.
        /// </summary>
        private byte staticTurnCounter;                 // Count the number of turns that have passed, as well as functioning like an enumeration

        private TextWriter txtCommentary;               // Text commentary to dismiss that appears at the top of the screen
        private BattleState currentState;               // Current sub-routine of battle that we're on
        /// <summary>
        /// Each state runs in two phases: on entry (false) it sets up text or an action and sets
        /// this true, then it waits for that event to finish before moving on and clearing it
        /// again. Every state that sets it must clear it on exit or the next state skips its setup.
        /// </summary>
        private bool stateMachinePaused;                // True if new state needs to be created due to a state event completing
        private long battleStartTimestamp;              // Timestamp from DateTime.Now for when the player's first turn started
        public List<BattleEnemy> enemies;               // List of enemies in this battle

        public BattlePlayerMenu playerMenu;             // Current battle menu, there will only be one player ally active at a time
        private PostBattleHandler postBattleHandler;

        public bool isRunning;                          // True if whole party has elected to run
        private bool canRun;                            // True if party can run at all (false during boss fights)
        /// <summary>
        /// Rounds left on Dragon's Love; 0 means inactive. It is decremented once per round in
        /// CHECK_DRAGONS_LOVE, so resetDragonsLove gives it four round ends before the wear-off
        /// message appears.
        /// </summary>
        private byte dragonsLoveCounter;                // Dragon's Love counter, so we know if and when to remove it.

        public bool checkDragonsLove()
        {
            return (dragonsLoveCounter != 0);
        }
        public void resetDragonsLove()
        {
            // Setting 4 again while active restarts the count rather than adding to it.
            dragonsLoveCounter = 4;
        }

        // Quick switch variables used throughout state machine
        private BattleCombatant currentCombatant;
        /// <summary>
        /// Index of the ally whose menu is open during PLAYER_CHOICE; -1 until the first round's
        /// choices begin.
        /// </summary>
        private int currentAlly;
        /// <summary>
        /// Holds where CHECK_SLEEP goes once its message is dismissed: DO_ACTION on waking,
        /// CHOOSE_COMBATANT while still asleep.
        /// </summary>
        private BattleState stateAfterSleepCheck;

        // Final boss specific - remove player character from imiediately from battle and into other background
        private BattleAlly removePlayer = null;
        
        public BattleStateMachine(bool aCanRun)
        {
            stateMachinePaused = false;
            currentState = BattleState.HELLO;
            txtCommentary = null;
            staticTurnCounter = 1;
            enemies = new List<BattleEnemy>();
            playerMenu = null;
            postBattleHandler = null;
            currentCombatant = null;
            currentAlly = -1;
            isRunning = false;
            canRun = true;
            dragonsLoveCounter = 0;

            // Overwrites the default true set above; boss fights pass false, which also selects
            // boss music.
            canRun = aCanRun;
            removePlayer = null;    // Checked on fade-out to loss, added back to party if not null

            // Always fade in battle anyway - need this if removePlayer is being used
            ScreenFade.resetFade(25, false, false);
        }
        
        /// <summary>
        /// Every commentary box is placed at the same offset, inside the box drawn at (150, 60) in
        /// Draw.
        /// </summary>
        public void setTextCommentary(TextWriter text)
        {
            txtCommentary = text;
            if (txtCommentary != null)
            {
                txtCommentary.setTextOffset(new Vector2(160, 60));
            }
        }

        public TextWriter getTextCommentary()
        {
            return txtCommentary;
        }

        public BattleState getCurrentState()
        {
            return currentState;
        }

        public long getBattleStartTimestamp()
        {
            return battleStartTimestamp;
        }

        public void doPreviousAllyMenu()
        {
            // The first ally cannot step back any further, so the menu stays on it.
            if (currentAlly == 0)
            {
                return;
            }

            currentAlly--;
            playerMenu = new BattlePlayerMenu(GlobalBattleHandler.getValidAllyForIndex(currentAlly));
        }

        /// <summary>
        /// Called once per frame. Text, post-battle screen, enemies and allies are ticked every
        /// frame whatever the state, and only then does the current state run; the player menu is
        /// ticked last so a menu created this frame is updated once.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // TextWriter can be ticked anywhere
            if (txtCommentary != null)
            {
                txtCommentary.Update(gameTime);
            }

            if (postBattleHandler != null)
            {
                postBattleHandler.Update(gameTime);
            }

            // If the player character has been removed into the other background, update that background
            if (removePlayer != null)
            {
                EpicBattleBackground.Update(gameTime);
            }

            foreach (BattleEnemy enemy in enemies)
            {
                enemy.Update(gameTime);
            }
            GlobalBattleHandler.UpdateAllAllies(gameTime);
            
            switch (currentState)
            {
                case BattleState.HELLO:
                    // Update fade in at start of battle
                    ScreenFade.Update(gameTime);

                    // Setup runs once; the battle only advances when both the greeting is
                    // dismissed and the fade-in is done, in either order.
                    if (!stateMachinePaused)
                    {
                        // Zero the turn counters and store the item lists of the characters
                        for (int i = 0; i < GlobalBattleHandler.getAllyLength(); i++)
                        {
                            // Turn counters are zeroed so that none matches staticTurnCounter (1)
                            // and everyone acts in the first round. Item lists are stored so a
                            // loss can rewind items used here.
                            GlobalBattleHandler.getAlly(i).turnCounter = 0;
                            GlobalBattleHandler.getAlly(i).storeItemList();
                        }

                        // Create battle hello text
                        setTextCommentary(new TextWriter());
                        // One or two enemies are named; three or more are described as the first
                        // enemy's party.
                        if (enemies.Count == 1)
                        {
                            TextWriterLine txtComment1 = TextWriterLine.simpleLine(enemies[0].getName() + " engaged in battle.");
                            txtCommentary.addLine(txtComment1);
                        }
                        else if (enemies.Count == 2)
                        {
                            TextWriterLine txtComment1 = TextWriterLine.simpleLine(enemies[0].getName() + " and " + enemies[1].getName());
                            txtCommentary.addLine(txtComment1);
                            TextWriterLine txtComment2 = TextWriterLine.simpleLine("engaged in battle.");
                            txtCommentary.addLine(txtComment2);
                        }
                        else
                        {
                            TextWriterLine txtComment1 = TextWriterLine.simpleLine(enemies[0].getName() + "'s party engaged in battle.");
                            txtCommentary.addLine(txtComment1);
                        }

                        stateMachinePaused = true;
                        GlobalBattleHandler.battleResult = BattleResult.IN_PROGRESS;
                        // Reset the menu index for next encounter
                        BattlePlayerMenu.resetEnemeyMenuIndex();
                        
                        // Start playing battle music
                        setCorrectBattleMusic();
                    }
                    else if (stateMachinePaused && txtCommentary.getIsDismissed() && ScreenFade.isDone)
                    {
                        stateMachinePaused = false;
                        currentState = BattleState.PLAYER_CHOICE;
                        txtCommentary = null;
                        // Stored in ticks (100 ns units) of local time, taken when the first
                        // choice menu opens rather than when the greeting starts.
                        battleStartTimestamp = DateTime.Now.Ticks;
                    }
                    break;
                case BattleState.PLAYER_CHOICE:
                    if (!stateMachinePaused)
                    {
                        // Make choices for each character, starting at character 1
                        currentAlly = 0;
                        // Choices are gathered only for valid allies; getValidAllyForIndex
                        // returning null marks the end of the party.
                        BattleAlly ally = GlobalBattleHandler.getValidAllyForIndex(0);
                        stateMachinePaused = true;
                        playerMenu = new BattlePlayerMenu(ally);
                    }
                    else if (stateMachinePaused && playerMenu.getIsDone())
                    {
                        // Clear menu colours and start new menu
                        playerMenu.setToPlayer();
                        // Advancing past the last valid ally ends the choice phase.
                        currentAlly++;
                        BattleAlly ally = GlobalBattleHandler.getValidAllyForIndex(currentAlly);

                        // All allies have made their choice, move on to the combat
                        if (ally == null)
                        {
                            stateMachinePaused = false;
                            currentCombatant = null;
                            currentState = BattleState.CHOOSE_COMBATANT;
                            playerMenu = null;
                        }
                        else
                        {
                            playerMenu = new BattlePlayerMenu(ally);
                        }
                    }
                    break;
                // Runs once per frame and picks one combatant per frame until everyone has a
                // turnCounter equal to the round number.
                case BattleState.CHOOSE_COMBATANT:
                    // Set variable to null to start each turn 
                    currentCombatant = null;

                    // Find enemy with highest speed that hasn't already acted, mark as current combatant
                    foreach (BattleEnemy enemy in enemies)
                    {
                        // Speed ties keep the first found, because only a strictly greater speed
                        // replaces the current pick. Allies are checked after enemies with the
                        // same rule, so an enemy wins a tie with an ally.
                        if (currentCombatant == null || enemy.getSpeed() > currentCombatant.getSpeed())
                        {
                            // The speed comparison runs before this check, so an enemy that has
                            // already acted can never be compared against.
                            if (enemy.turnCounter != staticTurnCounter)
                            {
                                currentCombatant = enemy;
                            }
                        }
                    }
                    for (int i = 0; i < GlobalBattleHandler.getAllyLength(); i++)
                    {
                        // Find player with highest speed that hasn't already acted, mark as current combatant
                        if (currentCombatant == null || GlobalBattleHandler.getAlly(i).getSpeed() > currentCombatant.getSpeed())
                        {
                            if (GlobalBattleHandler.getAlly(i).turnCounter != staticTurnCounter)
                            {
                                currentCombatant = GlobalBattleHandler.getAlly(i);
                            }
                        }
                    }

                    // If it's still null, all combatants must have acted, go on to battle turn end
                    if (currentCombatant == null)
                    {
                        currentState = BattleState.CHECK_DRAGONS_LOVE;
                    }
                    // Skip combatant if dead
                    else if (currentCombatant.isDead())
                    {
                        // Marking the dead combatant as done keeps it from being picked again; it
                        // has no effect until the next frame's search.
                        currentCombatant.turnCounter = staticTurnCounter;
                        currentCombatant = null;
                    }
                    else
                    {
                        currentState = BattleState.CHECK_SLEEP;
                    }
                    break;
                case BattleState.CHECK_SLEEP:
                    // Let the player know and count down a sleep counter
                    if (!stateMachinePaused)
                    {
                        if (currentCombatant.getCurrentStatus() != BattleCombatant.StatusEffect.SLEEP)
                        {
                            // Normal, not sleeping
                            currentState = BattleState.DO_ACTION;
                        }
                        else
                        {
                            setTextCommentary(new TextWriter());
                            // clockSleepCounter is called only here, once per turn the sleeper
                            // would take, so a sleeper waking with a count of 0 or below still
                            // acts this same turn.
                            if (currentCombatant.clockSleepCounter() <= 0)
                            {
                                stateAfterSleepCheck = BattleState.DO_ACTION;

                                TextWriterLine txtComment = TextWriterLine.simpleLine(currentCombatant.getName() + " woke up!");
                                txtCommentary.addLine(txtComment);
                                currentCombatant.doWakeUp();
                            }
                            else
                            {
                                // A sleeping combatant loses its turn but still counts as having
                                // acted this round.
                                currentCombatant.turnCounter = staticTurnCounter; 
                                stateAfterSleepCheck = BattleState.CHOOSE_COMBATANT;

                                TextWriterLine txtComment = TextWriterLine.simpleLine(currentCombatant.getName() + " is fast asleep...");
                                txtCommentary.addLine(txtComment);

                                // Cleared so nothing later in the round acts on a combatant who
                                // slept through it.
                                currentCombatant = null;
                            }

                            stateMachinePaused = true;
                        }
                    }
                    else if (stateMachinePaused && txtCommentary.getIsDismissed())
                    {
                        txtCommentary = null;
                        currentState = stateAfterSleepCheck;
                        stateMachinePaused = false;
                    }
                    break;
                case BattleState.DO_ACTION:
                    if (!stateMachinePaused)
                    {
                        // Performs the choice the ally made in PLAYER_CHOICE, or the enemy's own
                        // action, and then waits on getTurnFinished.
                        currentCombatant.doTurnAction();
                        stateMachinePaused = true;
                    }
                    else if (stateMachinePaused && currentCombatant.getTurnFinished())
                    {
                        txtCommentary = null;
                        stateMachinePaused = false;
                        // Marked done only after the action finishes, so CHOOSE_COMBATANT cannot
                        // pick this combatant again this round.
                        currentCombatant.turnCounter = staticTurnCounter;
                        // Running ends the battle as soon as the running combatant's action
                        // completes, before any win or loss check.
                        if (isRunning)
                        {
                            currentState = BattleState.RAN_AWAY;
                        }
                        else
                        {
                            // Poison is applied after this combatant's own action, and only if the
                            // battle is not already decided.
                            currentState = CheckWinOrLose(BattleState.CHECK_POISON);
                        }
                    }
                    break;
                case BattleState.CHECK_POISON:
                    // Once movement is done, allow user to dismiss text, before advancing the state machine
                    // Run through each status effect check on current combatant, as well as the checks for winning/losing, at the end
                    if (!stateMachinePaused)
                    {
                        if (currentCombatant.getCurrentStatus() != BattleCombatant.StatusEffect.POISON)
                        {
                            // Normal, not poisoned
                            currentState = BattleState.CHOOSE_COMBATANT;
                        }
                        else
                        {
                            setTextCommentary(new TextWriter());

                            TextWriterLine txtComment = TextWriterLine.simpleLine(currentCombatant.getName() + " was hurt by poison.");
                            txtCommentary.addLine(txtComment);

                            stateMachinePaused = true;
                        }
                    }
                    else if (stateMachinePaused && txtCommentary.getIsDismissed())
                    {
                        // Damage lands only after the message is dismissed, then win or loss is
                        // checked again, since poison alone can finish a side.
                        currentCombatant.doPoisonDamage();
                        txtCommentary = null;
                        stateMachinePaused = false;
                        currentState = CheckWinOrLose(BattleState.CHOOSE_COMBATANT);
                    }
                    break;
                case BattleState.CHECK_DRAGONS_LOVE:
                    // Each round-end runs this once: it decrements the counter, and only on
                    // hitting 0 shows a message and pauses; otherwise it falls straight through to
                    // TURN_END.
                    if (!stateMachinePaused && dragonsLoveCounter > 0)
                    {
                        dragonsLoveCounter--;
                        if (dragonsLoveCounter == 0)
                        {
                            stateMachinePaused = true;
                            setTextCommentary(new TextWriter());
                            TextWriterLine txtComment = TextWriterLine.simpleLine("Dragon's Love wore off.");
                            txtCommentary.addLine(txtComment);
                            
                            // Skip rest of this turn
                            break;  
                        }
                    }
                    else if (stateMachinePaused)
                    {
                        if (!txtCommentary.getIsDismissed())
                        {
                            break;
                        }

                        txtCommentary = null;
                        stateMachinePaused = false;
                    }

                    // Advance state if Dragon's Love didn't wear off, or if the message was dismissed.
                    currentState = BattleState.TURN_END;
                    break;
                case BattleState.TURN_END:
                    // Starts a new round: every combatant's turnCounter now differs from this
                    // value and becomes eligible again.
                    staticTurnCounter++;
                    GlobalBattleHandler.endResilience();

                    // What happens at end of each turn
                    int myAlly = 0;
                    BattleAlly currentPlayer = GlobalBattleHandler.getValidAllyForIndex(myAlly);
                    while (currentPlayer != null)
                    {
                        // do end of turn stuff for allies
                        if (currentPlayer.getEquipArmour() == "suckshitcthulhu")
                        {
                            // Heal the wearer
                            currentPlayer.currentHP += (currentPlayer.maxHP / 16) + 1;
                        }

                        myAlly++;
                        currentPlayer = GlobalBattleHandler.getValidAllyForIndex(myAlly);
                    }

                    // A new round starts with all the party's choices again.
                    currentState = BattleState.PLAYER_CHOICE;
                    break;
                case BattleState.LOST_BATTLE:
                    if (!stateMachinePaused)
                    {
                        // Create lost text
                        setTextCommentary(new TextWriter());
                        TextWriterLine txtComment = TextWriterLine.simpleLine("You lose...");
                        txtCommentary.addLine(txtComment);

                        stateMachinePaused = true;
                        // Set on entry so the result is already LOSS while the message is shown.
                        GlobalBattleHandler.battleResult = BattleResult.LOSS;
                    }
                    else if (stateMachinePaused && txtCommentary.getIsDismissed())
                    {
                        txtCommentary = null;
                        stateMachinePaused = false;
                        currentState = BattleState.FADE_OUT_TO_LOSS;
                    }
                    break;
                // PostBattleHandler shows the victory screen; it is updated and drawn from the top
                // of Update and from Draw while not null.
                case BattleState.WON_BATTLE:
                    if (!stateMachinePaused)
                    {
                        stateMachinePaused = true;
                        postBattleHandler = new PostBattleHandler();
                        GlobalBattleHandler.battleResult = BattleResult.WIN;
                    }
                    else if (stateMachinePaused && postBattleHandler.isDone())
                    {
                        stateMachinePaused = false;
                        currentState = BattleState.FADE_OUT;
                    }
                    break;
                case BattleState.RAN_AWAY:
                    stateMachinePaused = false;
                    currentState = BattleState.FADE_OUT;
                    GlobalBattleHandler.battleResult = BattleResult.RUN;
                    break;
                case BattleState.FADE_OUT:
                    // On transition to this state, set the fade to happen
                    if (!stateMachinePaused)
                    {
                        ScreenFade.resetFade(25, true, false);
                        stateMachinePaused = true;
                    }
                    // Fade to end of battle
                    else
                    {
                        ScreenFade.Update(gameTime);
                        if (ScreenFade.isDone)
                        {
                            GlobalBattleHandler.endBattle();        // Free up enemies from memory
                            Game1.currentState = Game1.GameState.OVERWORLD;
                            // After a win the music is left running on its own; music is stopped
                            // only after a run, then the overworld song fades in.
                            if (GlobalBattleHandler.battleResult != BattleResult.WIN)
                            {
                                MusicHandler.stopBattleMusic();
                            }
                            MusicHandler.fadeInOverworldSong();
                        }
                    }
                    break;
                case BattleState.FADE_OUT_TO_LOSS:
                    // On transition to this state, set the fade to happen
                    if (!stateMachinePaused)
                    {
                        ScreenFade.resetFade(25, true, false);
                        stateMachinePaused = true;
                    }
                    // Take the player to their last save point
                    else
                    {
                        ScreenFade.Update(gameTime);
                        if (ScreenFade.isDone)
                        {
                            // Loss undoes the battle: each ally's EXP is set back to the amount
                            // needed for its current level, discarding progress within that level,
                            // and items are set back to the list stored in HELLO.
                            for (int i = 0; i < GlobalBattleHandler.getAllyLength(); i++)
                            {
                                BattleAlly ally = GlobalBattleHandler.getAlly(i);

                                // Reset exp back to level this battle started at
                                ally.expPoints = ally.getExpNeededForLevel(ally.level);

                                // Reset any item changes
                                ally.rewindItemListToStored();
                            }

                            // Return the removed player character to the front of the party
                            if (removePlayer != null)
                            {
                                // Returned to the front before the heal below, so it is healed
                                // along with the party.
                                GlobalBattleHandler.addAllyToFront(removePlayer);
                            }

                            // If the first battle was Maria's fight, Maria's been added to the battle so remove her
                            if (enemies[0].isMariasFirstFight())
                            {
                                // Index 3 is the party slot removed when the first enemy marks
                                // this fight.
                                GlobalBattleHandler.removeAlly(3);
                            }
                            
                            // End battle and heal fully
                            GlobalBattleHandler.endBattle();        // Free up enemies from memory
                            GlobalBattleHandler.doFullPartyHeal();

                            // Send player back to their last save point
                            MapGenerator.loadSavedGameMap(StaticGameVariables.variables.savedMap, StaticGameVariables.variables.savedMapX, StaticGameVariables.variables.savedMapY);
                            // Purged so the saved map is rebuilt instead of showing the cached map
                            // from before the battle.
                            GlobalWorldMapHandler.purgeCachedMap();

                            Game1.currentState = Game1.GameState.OVERWORLD;
                            MusicHandler.fadeInOverworldSong();
                            MusicHandler.stopBattleMusic();
                        }
                    }
                    break;
                default:
                    break;
            }

            if (playerMenu != null)
            {
                playerMenu.Update(gameTime);
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            // Draw the other background for the removed player character
            if (removePlayer != null)
            {
                EpicBattleBackground.Draw(sb);
            }

            foreach (BattleEnemy enemy in enemies)
            {
                enemy.Draw(gameTime, sb);
            }
            GlobalBattleHandler.DrawBattleSeparator(sb);

            if (postBattleHandler != null)
            {
                postBattleHandler.Draw(gameTime, sb);
            }

            GlobalBattleHandler.DrawAllies(gameTime, sb);

            // Draw player menu if any
            if (playerMenu != null)
            {
                playerMenu.Draw(gameTime, sb);
            }

            // Draw Text Commentary box
            if (txtCommentary != null)
            {
                // Regenerate the commentary box if it's missing
                if (GlobalBattleHandler.commentaryBox == null)
                {
                    GlobalBattleHandler.regenerateCommentaryBox(sb.GraphicsDevice);
                }

                sb.Draw(GlobalBattleHandler.commentaryBox, new Rectangle(150, 60, 1000, 150), Color.White);
                txtCommentary.Draw(gameTime, sb);
            }

            // Draw the screen fade while fading in or out
            if (currentState == BattleState.HELLO
                || currentState == BattleState.FADE_OUT
                || currentState == BattleState.FADE_OUT_TO_LOSS)
            {
                ScreenFade.Draw(gameTime, sb);
            }
        }

        // For returning the next available enemy to attack, if target is dead already
        public BattleEnemy ReviewEnemyTarget(BattleEnemy originalTarget)
        {
            // If original target isn't dead - return unchanged
            if (!originalTarget.isDead())
            {
                return originalTarget;
            }

            // Original target was dead, update to first available enemy.  If all dead, we won.
            foreach (BattleEnemy enemy in enemies)
            {
                if (!enemy.isDead())
                {
                    return enemy;
                }
            }

            // Still here?  Must have been all dead
            return null;
        }

        /// <summary>
        /// A loss takes priority: if both sides are dead at once, the battle is lost.
        /// </summary>
        public BattleState CheckWinOrLose(BattleState stateForNeither)
        {
            // Check if all allies were killed
            if (GlobalBattleHandler.allAlliesDead())
            {
                return BattleState.LOST_BATTLE;
            }

            // Check if all enemies were killed
            foreach (BattleEnemy enemy in enemies)
            {
                if (!enemy.isDead())
                {
                    return stateForNeither;
                }
            }

            return BattleState.WON_BATTLE;
        }

        public bool getCanRun()
        {
            return canRun;
        }

        /// <summary>
        /// Takes the party leader out of the battle at once; the fade-out-to-loss path puts it back
        /// at the front. It must be called before HELLO runs so that setCorrectBattleMusic picks
        /// the final boss track.
        /// </summary>
        public void setRemovePlayer()
        {
            removePlayer = GlobalBattleHandler.getAlly(0);
            GlobalBattleHandler.removeAlly(0);
        }

        // Pick the battle music once the battle object generation is done.
        private void setCorrectBattleMusic()
        {
            MusicBattleType myType = MusicBattleType.NORMAL_BATTLE;

            // The removed-player case is checked before boss fights, so a battle with no running
            // still gets the final boss track when someone was removed.
            if (removePlayer != null)
            {
                myType = MusicBattleType.FINAL_BOSS_TECHNO;
            }
            else if (!canRun)
            {
                myType = MusicBattleType.BOSS_BATTLE;
            }

            MusicHandler.startBattleMusic(myType);
        }
    }
}
