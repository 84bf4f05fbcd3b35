/*
 * Runs the save-slot screen for both saving and loading, over four fixed slots whose data comes
 * from SaveGameHandler. Update advances a private state machine once per call, driven by
 * ButtonHandler presses and YesNoChoiceBox decisions, while Draw renders whatever the current
 * state needs. Each visit must begin with resetForDisplay, which puts the machine back at
 * LOADING_FILES, picks save or load behaviour and records the Game1 state to return to. Slot files
 * are read on a background thread that Update polls. Map previews are built and drawn with each
 * save's own variables swapped into StaticGameVariables, and the live variables are put back
 * afterwards.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.battle;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;

namespace RPGEngine.save {

    public static class SaveGameDisplayer {

        /// <summary>
        /// The first three values cover reading the slots and reporting storage failures, and the
        /// rest are the slot list, its sub-menus and the confirmation prompts.
        /// </summary>
        private enum State {
            LOADING_FILES,
            WAITING_FOR_LOAD,
            LOADING_ERROR,

            DISPLAYING_FILES,
            LOAD_FILE_MENU,
            EMPTY_LOAD_FILE_MENU,
            CONFIRM_DELETE,
            CONFIRM_DELETE_WITH_EMPTY_SLOTS,
            JOKE_DELETE,
            JOKE_DELETE_UNDO,
            REAL_DELETE,
            SAVE_FILE_CONFIRM_EMPTY,
            SAVE_FILE_CONFIRM_OVERWRITE,
            NOW_SAVING,
            SAVE_COMPLETED
        }

        /// <summary>
        /// Game1 state that endThisState restores; it is set only by resetForDisplay.
        /// </summary>
        private static Game1.GameState returnTo;
        /// <summary>
        /// The box textures are made lazily in Draw, because generating them needs the
        /// SpriteBatch's GraphicsDevice.
        /// </summary>
        private static Texture2D saveFileDataBox = null;

        private static Texture2D fileActionMenuBox = null;
        private static Texture2D saveCompleteActionsBox = null;

        /// <summary>
        /// Starts at LOADING_FILES, so the first Update after a reset starts a new background load.
        /// </summary>
        private static State currentState = State.LOADING_FILES;

        /// <summary>
        /// Indexed by slot number, 0 to 3, and null for a slot with no data; cleared per slot on
        /// delete and entirely after a load.
        /// </summary>
        private static WorldMap[] mapPreviews = new WorldMap[4];

        /// <summary>
        /// selectedIndex is the slot cursor, 0 to 3. fileMenuIndex is reused by two menus: 0 to 2
        /// in LOAD_FILE_MENU (Load, Delete, Go Back) and 0 to 1 in SAVE_COMPLETED (Continue, Exit).
        /// </summary>
        private static int selectedIndex = 0;
        private static int fileMenuIndex = 0;

        /// <summary>
        /// While true, drawSaveDataBox shows "No Data" and plain colours even though the file still
        /// exists.
        /// </summary>
        private static bool doFakeDeletionJoke = false;

        /// <summary>
        /// Decides what A does on a slot: confirm a save when true, or open the load menu when
        /// false.
        /// </summary>
        private static bool isSaveMode = true;

        /// <summary>
        /// Indexed with DateTime.Month - 1, so month 1 maps to element 0.
        /// </summary>
        private static string[] months = new string[]{"Jan", "Feb",
            "Mar", "Apr", "May", "Jun", "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};

        /// <summary>
        /// Checks the device and the file again before deleting. A missing device or file sends the
        /// screen to the error state and leaves nothing to delete. The preview is cleared so
        /// drawMapPreview skips this slot.
        /// </summary>
        private static void deleteSelectedFile() {
            if (!SaveGameHandler.saveDeviceIsValid() || !SaveGameHandler.saveFileExists(selectedIndex)) {
                currentState = State.LOADING_ERROR;
                return;
            }
            SaveGameHandler.deleteFile(selectedIndex);
            mapPreviews[selectedIndex] = null;
            currentState = State.REAL_DELETE;
        }

        /// <summary>
        /// Runs on the update thread, so the frame stalls until the save finishes. Any exception
        /// ends on the storage error screen rather than the completed screen.
        /// </summary>
        private static void saveToSelectedFile() {
            try {
                SaveGameHandler.saveGame(selectedIndex);
                currentState = State.SAVE_COMPLETED;
            } catch (Exception) {
                currentState = State.LOADING_ERROR;
            }
        }

        /// <summary>
        /// Resets only the state, cursor, mode and return target. fileMenuIndex and the previews
        /// are set by the states that use them.
        /// </summary>
        public static void resetForDisplay(bool isSave, Game1.GameState stateToReturnTo) {
            SaveGameDisplayer.currentState = State.LOADING_FILES;
            SaveGameDisplayer.selectedIndex = 0;
            SaveGameDisplayer.isSaveMode = isSave;
            returnTo = stateToReturnTo;
        }

        /// <summary>
        /// Changes only Game1's state. This screen keeps its own state until the next
        /// resetForDisplay.
        /// </summary>
        private static void endThisState() {
            Game1.currentState = returnTo;
        }

        public static void Update(GameTime gameTime) {
            switch (currentState) {
                case State.LOADING_FILES:
                    // The state moves on before the thread starts, so later frames poll the result
                    // instead of starting another load.
                    currentState = State.WAITING_FOR_LOAD;
                    // Set to PENDING before the thread exists, so a result left over from an
                    // earlier visit is not read as finished.
                    SaveGameHandler.loadResult = SaveGameHandler.LoadFileResult.PENDING;
                    // SaveGameHandler.loadSaveFiles runs on a new thread; WAITING_FOR_LOAD then
                    // reads loadResult once per frame until it stops being PENDING.
                    new System.Threading.Thread(new System.Threading.ThreadStart(SaveGameHandler.loadSaveFiles)).Start();
                    break;
                case State.WAITING_FOR_LOAD:
                    switch (SaveGameHandler.loadResult) {
                        case SaveGameHandler.LoadFileResult.PENDING:
                            break;
                        case SaveGameHandler.LoadFileResult.SUCCESS:
                            // Old save versions are handled before previews are built, and the
                            // list is shown only after both steps.
                            checkSaveVersions();
                            loadMapPreviews();
                            currentState = State.DISPLAYING_FILES;
                            break;
                        case SaveGameHandler.LoadFileResult.ERROR:
                            currentState = State.LOADING_ERROR;
                            break;
                        // A cancelled device dialog leaves the screen at once without showing the
                        // list.
                        case SaveGameHandler.LoadFileResult.CANCELED_DIALOG:
                            endThisState();
                            break;
                    }
                    break;
                #region normal controls
                case State.DISPLAYING_FILES:
                    if (ButtonHandler.getIsDownPressed()) {
                        // Wraps both ways: Down from 3 gives (3 + 1) % 4 = 0, and Up from 0 gives
                        // -1, which is reset to 3.
                        selectedIndex = (selectedIndex + 1) % 4;
                    } else if (ButtonHandler.getIsUpPressed()) {
                        selectedIndex -= 1;
                        if (selectedIndex < 0) {
                            selectedIndex = 3;
                        }
                    }
                    // B is tested before A, so if both are pressed in one frame the screen closes.
                    if (ButtonHandler.getIsBPressed()) {
                        endThisState();
                    } else if (ButtonHandler.getIsAPressed()) {
                        if (isSaveMode) {
                            // The choice box is reset before the confirm state is entered, so that
                            // state starts with no decision made.
                            YesNoChoiceBox.resetForDisplay(true, 900, 400);
                            // Null data marks an empty slot, which picks the softer save prompt
                            // over the overwrite warning.
                            if (SaveGameHandler.getDataForFile(selectedIndex) == null) {
                                currentState = State.SAVE_FILE_CONFIRM_EMPTY;
                            } else {
                                currentState = State.SAVE_FILE_CONFIRM_OVERWRITE;
                            }
                        } else {
                            if (SaveGameHandler.getDataForFile(selectedIndex) == null) {
                                YesNoChoiceBox.resetForDisplay(true, 900, 400);
                                currentState = State.EMPTY_LOAD_FILE_MENU;
                            } else {
                                fileMenuIndex = 0;
                                currentState = State.LOAD_FILE_MENU;
                            }
                        }
                    }
                    break;
                case State.LOAD_FILE_MENU:
                    // Go Back (index 2) and B are handled before the cursor moves, so they return
                    // to the list using the index from before this frame.
                    if (ButtonHandler.getIsBPressed() || (ButtonHandler.getIsAPressed() && fileMenuIndex == 2)) {
                        currentState = State.DISPLAYING_FILES;
                        break;
                    }

                    if (ButtonHandler.getIsDownPressed()) {
                        // Three entries, wrapped the same way as the slot cursor: 2 goes to 0 and
                        // -1 becomes 2.
                        fileMenuIndex = (fileMenuIndex + 1) % 3;
                    } else if (ButtonHandler.getIsUpPressed()) {
                        fileMenuIndex -= 1;
                        if (fileMenuIndex < 0) {
                            fileMenuIndex = 2;
                        }
                    }

                    // A is read after the cursor moves, so Down plus A in one frame acts on the
                    // new entry.
                    if (ButtonHandler.getIsAPressed()) {
                        switch (fileMenuIndex) {
                            case 0:
                                // The data is passed to doLoadGameData before cleanUpAfterLoad
                                // calls setSaveFilesToNull, which drops every slot's data.
                                SaveGameHandler.doLoadGameData(SaveGameHandler.getDataForFile(selectedIndex));
                                Game1.currentState = Game1.GameState.OVERWORLD;
                                cleanUpAfterLoad();
                                break;
                            case 1:
                                currentState = State.CONFIRM_DELETE;
                                // The Delete entry opens a fresh yes/no prompt, with false as the
                                // first argument instead of true.
                                YesNoChoiceBox.resetForDisplay(false, 900, 400);
                                break;
                        }
                    }
                    break;
                case State.LOADING_ERROR:
                    // Either button returns to the caller; the error is not retried.
                    if (ButtonHandler.getIsAPressed() || ButtonHandler.getIsBPressed()) {
                        endThisState();
                    }
                    break;
                case State.EMPTY_LOAD_FILE_MENU:
                    YesNoChoiceBox.Update(gameTime);
                    if (YesNoChoiceBox.getHasMadeDecision()) {
                        if (YesNoChoiceBox.getDecision()) {
                            // In load mode, answering Yes on an empty slot hands control to the
                            // title screen's new-game path.
                            Game1.currentState = Game1.GameState.TITLESCREEN;
                            TitleScreen.doNewGame();
                        } else {
                            currentState = State.DISPLAYING_FILES;
                        }
                    }
                    break;
                case State.CONFIRM_DELETE:
                    YesNoChoiceBox.Update(gameTime);
                    if (YesNoChoiceBox.getHasMadeDecision()) {
                        if (YesNoChoiceBox.getDecision()) {
                            // Scans all four slots, and any null one triggers a second "are you
                            // really sure" prompt before deleting.
                            bool emptySlotExists = false;
                            for (int i = 0; i < 4; i++) {
                                if (SaveGameHandler.getDataForFile(i) == null) {
                                    emptySlotExists = true;
                                    break;
                                }
                            }
                            if (emptySlotExists) {
                                YesNoChoiceBox.resetForDisplay(false, 900, 400);
                                currentState = State.CONFIRM_DELETE_WITH_EMPTY_SLOTS;
                            } else {
                                // With every slot full, one Yes is enough to delete.
                                deleteSelectedFile();
                            }
                        } else {
                            // No returns to the Load/Delete/Go Back menu for the same slot.
                            currentState = State.LOAD_FILE_MENU;
                        }
                    }

                    break;
                case State.CONFIRM_DELETE_WITH_EMPTY_SLOTS:
                    YesNoChoiceBox.Update(gameTime);
                    if (YesNoChoiceBox.getHasMadeDecision()) {
                        if (YesNoChoiceBox.getDecision()) {
                            deleteSelectedFile();
                        } else {
                            // Answering No here starts the joke: the screen claims the file was
                            // deleted, but deleteSelectedFile is never called.
                            currentState = State.JOKE_DELETE;
                        }
                    }
                    break;
                case State.JOKE_DELETE:
                    // Set on every frame in this state and cleared on A, so the "No Data" display
                    // lasts only until the player presses A.
                    doFakeDeletionJoke = true;
                    if (ButtonHandler.getIsAPressed()) {
                        currentState = State.JOKE_DELETE_UNDO;
                        doFakeDeletionJoke = false;
                    }
                    break;
                case State.REAL_DELETE:
                    if (ButtonHandler.getIsAPressed()) {
                        currentState = State.DISPLAYING_FILES;
                        // After a real delete the list reopens with the cursor on slot 0.
                        selectedIndex = 0;
                    }
                    break;
                case State.JOKE_DELETE_UNDO:
                    if (ButtonHandler.getIsAPressed()) {
                        // The undo message returns to the file's menu, since the file was never
                        // removed.
                        currentState = State.LOAD_FILE_MENU;
                    }
                    break;

                // Both prompts share the same logic; only the text in Draw differs.
                case State.SAVE_FILE_CONFIRM_EMPTY:
                case State.SAVE_FILE_CONFIRM_OVERWRITE:
                    YesNoChoiceBox.Update(gameTime);
                    if (YesNoChoiceBox.getHasMadeDecision()) {
                        if (YesNoChoiceBox.getDecision()) {
                            // Puts the save-complete cursor on "Continue playing".
                            fileMenuIndex = 0;
                            currentState = State.NOW_SAVING;
                        } else {
                            currentState = State.DISPLAYING_FILES;
                        }
                    }
                    break;
                case State.NOW_SAVING:
                    // saveToSelectedFile always changes the state, to SAVE_COMPLETED or
                    // LOADING_ERROR, so each save attempt runs once.
                    saveToSelectedFile();
                    break;
                case State.SAVE_COMPLETED:
                    if (ButtonHandler.getIsDownPressed()) {
                        // Two entries: Down from 1 gives (1 + 1) % 2 = 0, and Up from 0 becomes 1.
                        fileMenuIndex = (fileMenuIndex + 1) % 2;
                    } else if (ButtonHandler.getIsUpPressed()) {
                        fileMenuIndex -= 1;
                        if (fileMenuIndex < 0) {
                            fileMenuIndex = 1;
                        }
                    }

                    if (ButtonHandler.getIsAPressed()) {
                        switch (fileMenuIndex) {
                            case 0:
                                endThisState();
                                break;
                            case 1:
                                // "Exit game" calls Game1.softReset instead of returning to the
                                // saved state.
                                Game1.softReset();
                                break;
                        }
                    }
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Runs after a load is committed. It stops and disposes the title music, with a null check
        /// so it runs only when music exists, then drops all previews and cached slot data and
        /// forces a garbage collection to reclaim their memory.
        /// </summary>
        private static void cleanUpAfterLoad() {
            if (TitleScreen.titleMusic != null) {
                TitleScreen.titleMusic.Stop(AudioStopOptions.Immediate);
                TitleScreen.titleMusic.Dispose();
                TitleScreen.titleMusic = null;
            }
            for (int i = 0; i < mapPreviews.Length; i++) {
                mapPreviews[i] = null;
            }
            SaveGameHandler.setSaveFilesToNull();
            System.GC.Collect();
        }

        private static void checkSaveVersions() {
            for (int i = 0; i < 4; i++) {
                SaveGameData data = SaveGameHandler.getDataForFile(i);
                if (data != null) {
                    
                    // A failure while deleting an old-version file is swallowed, so the remaining
                    // slots are still checked and the load continues.
                    switch (data.pointerToStaticVariables.saveDataVersion) {
                        //when breaking save format, just increment the save data version and add a case
                        //to delete the version old save
                        case 1:
                            try {
                                SaveGameHandler.deleteFile(i);
                            } catch (Exception) {
                            }
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Each map is generated while that save's variables sit in StaticGameVariables, so
        /// generation reads the save's state. The live variables held in tmp are restored once all
        /// four slots are done.
        /// </summary>
        private static void loadMapPreviews() {
            GameVariables tmp = StaticGameVariables.variables;
            for (int i = 0; i < 4; i++) {
                SaveGameData d = SaveGameHandler.getDataForFile(i);
                if (d == null) {
                    mapPreviews[i] = null;
                } else {
                    StaticGameVariables.variables = d.pointerToStaticVariables;
                    mapPreviews[i] = MapGenerator.getAllocatedNewMapForID(d.pointerToStaticVariables.savedMap);
                    // The preview camera is centred on the player's saved map position.
                    Rectangle rectToDrawToScreen = MapGenerator.getCameraCenteredOn(mapPreviews[i], d.pointerToStaticVariables.savedMapX, d.pointerToStaticVariables.savedMapY);
                    mapPreviews[i].setScreenRect(rectToDrawToScreen);
                }
            }
            StaticGameVariables.variables = tmp;
        }

        #region drawing

        /// <summary>
        /// saveFileDataBox is made on the first call because every state's drawing uses it.
        /// </summary>
        public static void Draw(GameTime gameTime, SpriteBatch sb) {
            if (saveFileDataBox == null) {
                saveFileDataBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 900, 130);
            }
            switch (currentState) {
                case State.LOADING_FILES:
                case State.WAITING_FOR_LOAD:
                    sb.Draw(saveFileDataBox, new Rectangle(190, 290, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Loading...", new Vector2(580f, 320f), Color.White);
                    break;
                case State.DISPLAYING_FILES:
                    drawMapPreview(gameTime, sb);
                    for (int i = 0; i < 4; i++) {
                        // Rows are 140 px apart: tops at 62, 202, 342 and 482.
                        drawSaveDataBox(i, 62 + 140 * i, gameTime, sb);
                    }
                    // The arrow sits 48 px below its row's top; for slot 2 that is 110 + 280 = 390
                    // against the row at 342.
                    sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(230, 110 + (140 * selectedIndex), 30, 33), Color.White);
                    break;
                case State.LOADING_ERROR:
                    sb.Draw(saveFileDataBox, new Rectangle(190, 290, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "An error occurred while accessing the storage device.", new Vector2(230f, 300f), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Is the device still connected and in good condition?", new Vector2(230f, 350f), Color.White);
                    break;
                case State.LOAD_FILE_MENU:
                    drawMapPreview(gameTime, sb);
                    drawSaveDataBox(selectedIndex, 62, gameTime, sb);
                    if (fileActionMenuBox == null) {
                        fileActionMenuBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 350, 200);
                    }
                    sb.Draw(fileActionMenuBox, new Rectangle(450, 250, 350, 200), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Load", new Vector2(540f, 260f), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Delete", new Vector2(540f, 320f), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Go Back", new Vector2(540, 380f), Color.White);
                    sb.Draw(
                        WorldSpriteHashtable.GetSprite("selectarrow"),
                        new Rectangle(490, 275 + 60 * fileMenuIndex, 20, 22),
                        Color.White
                    );
                    break;
                case State.EMPTY_LOAD_FILE_MENU:
                    drawMapPreview(gameTime, sb);
                    drawSaveDataBox(selectedIndex, 62, gameTime, sb);
                    sb.Draw(saveFileDataBox, new Rectangle(190, 250, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "This save file is empty.", new Vector2(230f, 260f), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Did you wish to start a new game?", new Vector2(230f, 310f), Color.White);
                    YesNoChoiceBox.Draw(gameTime, sb);
                    break;
                case State.CONFIRM_DELETE:
                    drawMapPreview(gameTime, sb);
                    drawSaveDataBox(selectedIndex, 62, gameTime, sb);
                    sb.Draw(saveFileDataBox, new Rectangle(190, 250, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Are you sure you want to delete this file?", new Vector2(230f, 260f), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "You cannot get it back!", new Vector2(230f, 310f), Color.White);
                    YesNoChoiceBox.Draw(gameTime, sb);
                    break;
                case State.CONFIRM_DELETE_WITH_EMPTY_SLOTS:
                    drawMapPreview(gameTime, sb);
                    drawSaveDataBox(selectedIndex, 62, gameTime, sb);
                    sb.Draw(saveFileDataBox, new Rectangle(190, 250, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Are you REALLY sure? Even though you still have", new Vector2(230f, 260f), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "empty save slots available to you?", new Vector2(230f, 310f), Color.White);
                    YesNoChoiceBox.Draw(gameTime, sb);
                    break;
                // The joke and the real delete share one message, so the player cannot tell them
                // apart until A is pressed. No map preview is drawn in either.
                case State.JOKE_DELETE:
                case State.REAL_DELETE:
                    drawSaveDataBox(selectedIndex, 62, gameTime, sb);
                    sb.Draw(saveFileDataBox, new Rectangle(190, 250, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "The save file was deleted.", new Vector2(230f, 260f), Color.White);
                    break;
                case State.JOKE_DELETE_UNDO:
                    drawMapPreview(gameTime, sb);
                    drawSaveDataBox(selectedIndex, 62, gameTime, sb);
                    sb.Draw(saveFileDataBox, new Rectangle(190, 250, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Just kidding!", new Vector2(230f, 260f), Color.White);
                    break;
                case State.SAVE_FILE_CONFIRM_EMPTY:
                    drawMapPreview(gameTime, sb);
                    drawSaveDataBox(selectedIndex, 62, gameTime, sb);
                    sb.Draw(saveFileDataBox, new Rectangle(190, 250, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Save to this file?", new Vector2(230f, 260f), Color.White);
                    YesNoChoiceBox.Draw(gameTime, sb);
                    break;
                case State.SAVE_FILE_CONFIRM_OVERWRITE:
                    drawMapPreview(gameTime, sb);
                    drawSaveDataBox(selectedIndex, 62, gameTime, sb);
                    sb.Draw(saveFileDataBox, new Rectangle(190, 250, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Saving to this file will overwrite the existing", new Vector2(230f, 260f), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "data! Save to this file anyway?", new Vector2(230f, 310f), Color.White);
                    YesNoChoiceBox.Draw(gameTime, sb);
                    break;
                case State.NOW_SAVING:
                    sb.Draw(saveFileDataBox, new Rectangle(190, 250, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Saving, do NOT turn off the console or", new Vector2(230, 260f), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "disconnect your storage device...", new Vector2(230f, 310f), Color.White);
                    YesNoChoiceBox.Draw(gameTime, sb);
                    break;
                case State.SAVE_COMPLETED:
                    // Made on first use, like the other boxes.
                    if (saveCompleteActionsBox == null) {
                        saveCompleteActionsBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 380, 150);
                    }
                    sb.Draw(saveFileDataBox, new Rectangle(190, 250, 900, 130), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "The game was saved.", new Vector2(230, 260f), Color.White);
                    sb.Draw(saveCompleteActionsBox, new Rectangle(700, 400, 380, 150), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Continue playing", new Vector2(790f, 410f), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Exit game", new Vector2(790f, 470f), Color.White);
                    sb.Draw(
                        WorldSpriteHashtable.GetSprite("selectarrow"),
                        new Rectangle(740, 425 + 60 * fileMenuIndex, 20, 22),
                        Color.White
                    );
                    break;
            }
        }

        /// <summary>
        /// Does nothing for a slot with no preview. The save's variables are swapped in only for
        /// this call and restored at the end, so the live game's variables are left as they were.
        /// </summary>
        private static void drawMapPreview(GameTime gameTime, SpriteBatch sb) {
            if (mapPreviews[selectedIndex] != null) {
                //for the sake of good map drawing, we need to use the save file variables
                GameVariables started = StaticGameVariables.variables;
                StaticGameVariables.variables = SaveGameHandler.getDataForFile(selectedIndex).pointerToStaticVariables;
                mapPreviews[selectedIndex].Draw(gameTime, sb);
                Texture2D bgTexture = WorldSpriteHashtable.GetSprite("savepickerbg");
                // Four copies of the 640 by 360 background, flipped across and down, fill 1280 by
                // 720 as mirror images. They are drawn after the map, so they cover it.
                sb.Draw(bgTexture, new Rectangle(0, 0, 640, 360), Color.White);
                sb.Draw(bgTexture, new Rectangle(640, 0, 640, 360), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipHorizontally, 0f);
                sb.Draw(bgTexture, new Rectangle(0, 360, 640, 360), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipVertically, 0f);
                sb.Draw(bgTexture, new Rectangle(640, 360, 640, 360), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipVertically | SpriteEffects.FlipHorizontally, 0f);
                StaticGameVariables.variables = started;
            }
        }

        private static void drawSaveDataBox(int fileID, int Y, GameTime gameTime, SpriteBatch sb) {
            Color boxColor = Color.White;
            SaveGameData d = SaveGameHandler.getDataForFile(fileID);
            // The box is gold when the save has bTunicOfGods, except while the fake deletion is
            // shown.
            if (d != null && !doFakeDeletionJoke && d.pointerToStaticVariables.bTunicOfGods) {
                boxColor = Color.Gold;
            }
            sb.Draw(saveFileDataBox, new Rectangle(190, Y, 900, 130), boxColor);
            
            if (d == null || doFakeDeletionJoke) {
                sb.DrawString(TextWriterSpriteFont.font, "No Data", new Vector2(580, Y+23), Color.White);
            } else {
                sb.DrawString(TextWriterSpriteFont.font, d.pointerToStaticVariables.playerName, new Vector2(300f, Y + 8), boxColor);
                sb.DrawString(TextWriterSpriteFont.font, getDateStringForTicks(d.pointerToStaticVariables.saveTime), new Vector2(300, Y + 58), boxColor);
                sb.DrawString(TextWriterSpriteFont.font, "Level", new Vector2(550, Y + 8), boxColor);
                // The level shown is that of the first ally only.
                sb.DrawString(TextWriterSpriteFont.font, d.alliesData[0].level.ToString(), new Vector2(639, Y + 8), boxColor);
                // Icons stop at the first null ally. They start at X 680 and step 90 px while
                // being 110 px wide, so neighbouring icons overlap by 20 px.
                for (int i = 0; i < d.alliesData.Length; i++) {
                    if (d.alliesData[i] == null) {
                        break;
                    }
                    RPGEngine.gamemenu.StatisticsPane.DrawCharacterIcon(sb, d.alliesData[i].getAllyType(), new Rectangle(680 + 90*i, Y + 8, 110, 115), Color.White, d.pointerToStaticVariables.bTunicOfGods);
                }
            }
        }
        #endregion

        /// <summary>
        /// Formats as day, short month, year, then a 12-hour time with the minutes padded to two
        /// digits. Hour 0 becomes 12 AM, hour 12 stays 12 PM, and 14:05 becomes "2:05PM".
        /// </summary>
        private static string getDateStringForTicks(long ticks) {
            DateTime d = new DateTime(ticks);
            string ret = "";
            ret += d.Day + " " + months[d.Month - 1] + " " + d.Year;
            ret += " ";
            string period = "AM";
            if (d.Hour > 11) {
                period = "PM";
            }
            string hour = "" + d.Hour;
            if (d.Hour == 0) {
                hour = "12";
            } else if (d.Hour > 12) {
                hour = "" + (d.Hour - 12);
            }
            ret += hour + ":";
            string minute = "" + d.Minute;
            if (d.Minute < 10) {
                minute = "0" + d.Minute;
            }
            ret += minute + period;

            return ret;
            
        }
    }
}
