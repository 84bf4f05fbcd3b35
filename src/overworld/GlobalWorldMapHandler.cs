/*
 * Drives the overworld each frame. It owns the current map, the player object and up to three ally
 * objects, and it reads button input to move the player, open the menu or toggle the smoke ball
 * before updating the map, text overlay and cutscenes. Allies follow the player through a
 * three-slot movement history: moveAlliesWithPlayer shifts it and Update replays it, so each ally
 * repeats the player's steps a fixed number of moves later. setMap caches the old map before
 * swapping in the new one. Screen fades and battle transitions are flags that Update and Draw
 * check each frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RPGEngine.overworld.mapgeneration;
using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using RPGEngine.battle;
using RPGEngine.misc;
using RPGEngine.save;
using RPGEngine.audio;

using RPGEngine.gamemenu;


namespace RPGEngine.overworld
{
    public static class GlobalWorldMapHandler
    {
        public const int screenWidth = 1280, screenHeight = 720;

        private static WorldMap currentMap = null;

        // for player
        private static WorldMapPlayerObject playerObject = null;
        /// <summary>
        /// While true, Update ignores movement, query, menu and smoke ball input and forces walking
        /// speed. A query that returns true sets it, and setMovementLocked clears it.
        /// </summary>
        private static bool movementLocked = false;
        private static bool battleTransition = false;
        private static bool hasScreenFade = false;
        private static bool shouldScreenFadeUpdate = false;

        /// <summary>
        /// Remembers whether run speed has been applied, so speed changes only on frames where the
        /// run state flips.
        /// </summary>
        private static bool isRunButtonDown = false;

        // for allies
        private static WorldMapAllyObject[] playerAllies = new WorldMapAllyObject[3];

        // cached map for core neighbours
        private static WorldMap cachedLastMap = null;

        // smoke ball thing
        public static bool smokeBallOn = false;

        // chance to encounter enemy
        public static int tilesToWalkBeforeEnemy = genTilesToWalkBeforeEnemy();

        /// <summary>
        /// Random.Next excludes its upper bound, so this gives 16 to 29 tiles.
        /// </summary>
        public static int genTilesToWalkBeforeEnemy()
        {
            return StaticUtilities.getRNG().Next(16, 30);
        }

        /// <summary>
        /// Update lowers this by one per call and holds it at zero.
        /// </summary>
        public static int ticksBeforeEnemy = 200;

        public static void Update(GameTime gameTime)
        {
            // see if screen transitions need update
            if (battleTransition)
            {
                ScreenBattleTransition.Update(gameTime);
            }

            if (hasScreenFade)
            {
                if (shouldScreenFadeUpdate)
                {
                    ScreenFade.Update(gameTime);
                }
            }

            // update encounter ticks
            if (ticksBeforeEnemy > 0)
            {
                ticksBeforeEnemy--;
            }

            // update movement
            if (!movementLocked)
            {
                // Only one direction is tried per frame; down wins over up, left and right when
                // several are held.
                if (ButtonHandler.getIsDownHeld())
                {
                    playerObject.TryToMoveDown();
                }
                else if (ButtonHandler.getIsUpHeld())
                {
                    playerObject.TryToMoveUp();
                }
                else if (ButtonHandler.getIsLeftHeld())
                {
                    playerObject.TryToMoveLeft();
                }
                else if (ButtonHandler.getIsRightHeld())
                {
                    playerObject.TryToMoveRight();
                }

                // run Query
                if (ButtonHandler.getIsAPressed())
                {
                    // Movement is locked only when the query returns true, and it stays locked
                    // until setMovementLocked(false) is called.
                    if(playerObject.doPlayerQuery())
                    {
                        movementLocked = true;
                    }
                }

                if (ButtonHandler.getIsStartPressed())
                {
                    // The game menu cannot be opened on maps for which MapGenerator.isMapChildcare
                    // returns true.
                    if (!MapGenerator.isMapChildcare(currentMap.getMapID()))
                    {
                        // open Menu
                        GameMenuHandler.resetGameMenu();
                        Game1.currentState = Game1.GameState.GAMEMENU;
                    }
                }

                if (ButtonHandler.getIsSmokeBallPressed())
                {
                    // Each press toggles the flag, but only if the smokeball key item is owned.
                    if(StaticGameVariables.variables.getKeyItems().hasItem("smokeball"))
                        smokeBallOn = !smokeBallOn;
                }
            }

            if (!isRunButtonDown)
            {
                // Speed 12 is applied once, on the frame the run button goes down, to the player
                // and to allies up to the first empty slot.
                if (!movementLocked && ButtonHandler.isRunButtonDown())
                {
                    playerObject.setMoveSpeed(12);
                    for (int i = 0; i < playerAllies.Length; i++)
                    {
                        if (playerAllies[i] == null) break;
                        playerAllies[i].setMoveSpeed(12);
                    }
                    isRunButtonDown = true;
                }
            }
            else
            {
                // Locking movement also drops speed back to 5, even while the button is still
                // held.
                if (movementLocked || !ButtonHandler.isRunButtonDown())
                {
                    playerObject.setMoveSpeed(5);
                    for (int i = 0; i < playerAllies.Length; i++)
                    {
                        if (playerAllies[i] == null) break;
                        playerAllies[i].setMoveSpeed(5);
                    }
                    isRunButtonDown = false;
                }
            }

            for (int i = 0; i < playerAllies.Length; i++)
            {
                // Allies fill slots from index 0, so the first null ends the loop.
                if (playerAllies[i] == null) break; // if found null, skip

                // A deferred step is applied only after the ally finishes its current move. The
                // slot is then cleared, even if it held NONE.
                if (!playerAllies[i].getIsMoving())
                {
                    switch (allyMovementDeferredStack[i])
                    {
                        case CharacterMovement.Direction.UP:
                            playerAllies[i].MoveYPosition(-1);
                            break;
                        case CharacterMovement.Direction.DOWN:
                            playerAllies[i].MoveYPosition(1);
                            break;
                        case CharacterMovement.Direction.LEFT:
                            playerAllies[i].MoveXPosition(-1);
                            break;
                        case CharacterMovement.Direction.RIGHT:
                            playerAllies[i].MoveXPosition(1);
                            break;
                    }
                    allyMovementDeferredStack[i] = CharacterMovement.Direction.NONE;
                }
            }

            currentMap.Update(gameTime);
            TextOverlay.Update(gameTime);

            GlobalCutsceneHandler.Update(gameTime);
        }

        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            // Layers are drawn back to front: map, fade, text overlay, then battle transition.
            // Dialogue therefore stays visible over a fade, and the transition covers everything.
            currentMap.Draw(gameTime, sb);
            if(hasScreenFade)
                ScreenFade.Draw(gameTime, sb);
            TextOverlay.Draw(gameTime, sb);

            if (battleTransition)
                ScreenBattleTransition.Draw(gameTime, sb);

        }

        public static void removeBattleTransition()
        {
            battleTransition = false;
        }

        public static void startBattleTransition()
        {
            ScreenBattleTransition.resetTransition();
            battleTransition = true;
        }

        public static void removeScreenFade()
        {
            hasScreenFade = false;
            shouldScreenFadeUpdate = false;
        }

        /// <summary>
        /// Unlike deferredScreenFade, this fade starts advancing on the next Update.
        /// </summary>
        public static void startScreenFade(int frameduration, bool isFadeOut, bool isWhite)
        {
            ScreenFade.resetFade(frameduration, isFadeOut, isWhite);
            hasScreenFade = true;
            shouldScreenFadeUpdate = true;
        }

        public static WorldMap getCachedPreviousMap()
        {
            return cachedLastMap;
        }

        private static void cacheLastMap()
        {
            if (currentMap == null || currentMap.getMustRegenerate()) return; // do nothing if nothing is cached, or if the map MUST be regenerated

            cachedLastMap = currentMap;
            // The player and allies are taken off the old map before it is kept, because setMap
            // then hands the new map its own player and ally objects.
            playerObject.removeObjectFromMap();
            for (int i = 0; i < playerAllies.Length; i++)
            {
                if (playerAllies[i] != null)
                    playerAllies[i].removeObjectFromMap();
            }
        }

        public static void purgeCachedMap()
        {
            cachedLastMap = null;
        }

        public static void setMap(GlobalWorldMapDetails details)
        {
            // Must run before currentMap and playerObject are replaced, because cacheLastMap works
            // on the outgoing map and its player object.
            cacheLastMap();

            currentMap = details.map;
            playerObject = details.playerObject;
            currentMap.setScreenRect(new Rectangle(details.cameraPixelLocation.X, details.cameraPixelLocation.Y, screenWidth, screenHeight));

            // Clears the follow history so allies do not replay steps taken on the previous map.
            deleteAllyMovements();

            playerAllies[0] = details.ally1;
            playerAllies[1] = details.ally2;
            playerAllies[2] = details.ally3;

            MusicHandler.setOverworldSong(details.map.getMusic());
        }

        /// <summary>
        /// Follow history: slot 0 holds the player's newest move, and slot i holds what ally i will
        /// do on the next player move.
        /// </summary>
        private static CharacterMovement.Direction[] playerMovements = new CharacterMovement.Direction[3];

        /// <summary>
        /// The step each ally still has to perform; Update applies and clears it once that ally
        /// stops moving.
        /// </summary>
        private static CharacterMovement.Direction[] allyMovementDeferredStack = new CharacterMovement.Direction[3];

        public static void deleteAllyMovements()
        {
            for (int i = 0; i < playerMovements.Length; i++)
            {
                playerMovements[i] = CharacterMovement.Direction.NONE;
                allyMovementDeferredStack[i] = CharacterMovement.Direction.NONE;
            }
        }

        public static void setMovementLocked(bool locked)
        {
            movementLocked = locked;
        }

        public static bool getMovementLocked()
        {
            return movementLocked;
        }

        /// <summary>
        /// Writes the history slot, not the deferred step, so the change takes effect on a later
        /// player move.
        /// </summary>
        public static void editAllyMovementStack(int index, CharacterMovement.Direction direction)
        {
            playerMovements[index] = direction;
        }

        /// <summary>
        /// Example: with history [LEFT, NONE, NONE], a call with UP gives ally 0 the step LEFT and
        /// leaves history [UP, LEFT, NONE], so ally 1 repeats LEFT one move later.
        /// </summary>
        public static void moveAlliesWithPlayer(CharacterMovement.Direction playerMove)
        {
            // push the top stack into deferred
            for (int i = 0; i < playerAllies.Length; i++)
            {
                allyMovementDeferredStack[i] = playerMovements[i];
            }

            // push values backward
            for (int i = playerMovements.Length - 1; i > 0; i--)
            {
                playerMovements[i] = playerMovements[i - 1];
            }

            // and to add new input
            playerMovements[0] = playerMove;
        }

        public static WorldMap getMap()
        {
            return currentMap;
        }

        public static WorldMapPlayerObject getPlayerObject()
        {
            return playerObject;
        }

        public static void setPlayerObject(WorldMapPlayerObject obj)
        {
            playerObject = obj;
        }

        public static WorldMapAllyObject getAlly(int index)
        {
            return playerAllies[index];
        }

        public static void setAlly(int index, WorldMapAllyObject obj)
        {
            playerAllies[index] = obj;
        }

        public static bool consoleInTrialMode()
        {
            return Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode;
        }

        /// <summary>
        /// Resets the fade and draws it without advancing it, so it stays frozen in its reset state
        /// until defferedScreenFadeSetUpdate lets Update move it on.
        /// </summary>
        public static void deferredScreenFade(int frameduration)
        {
            ScreenFade.resetFade(frameduration, false, false);
            hasScreenFade = true;
            shouldScreenFadeUpdate = false;
        }

        public static void defferedScreenFadeSetUpdate()
        {
            shouldScreenFadeUpdate = true;
        }
    }
}
