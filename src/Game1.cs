/*
 * Runs the game loop as a screen state machine: the static currentState picks which screen's
 * Update and Draw run each frame, and other code changes screens by assigning it or by calling
 * softReset. The constructor fills the lookup tables and creates the device manager. Initialize
 * and LoadContent then start the music handler and load every sprite table and font before any
 * frame runs. Update services components, exit requests, music, saving and rumble, runs the
 * current screen, then polls buttons and moves to the disconnected-controller screen when the pad
 * is lost. Draw clears to black and lets the current screen draw into one sprite batch.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPGEngine.overworld;
using RPGEngine.battle;
using RPGEngine.misc;
using RPGEngine.audio;
using RPGEngine.cutscene;
using RPGEngine.shop;
using RPGEngine.gamemenu;
using RPGEngine.save;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.items;

namespace RPGEngine
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        public const bool debugMode = false;

        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// TESTMUSIC has no case in Update or Draw, so in that state only the shared per-frame work
        /// runs and the screen stays black.
        /// </summary>
        public enum GameState { TITLESCREEN, LOADINGSAVE, OVERWORLD, BATTLE, SHOP, GAMEMENU, TESTMUSIC, DISCONNECTED_CONTROLLER, NAME_ENTRY, CREDITS };
        /// <summary>
        /// Public and static so any screen can move the game to another state; the change takes
        /// effect at the next Update or Draw that reads it.
        /// </summary>
        public static GameState currentState;

        //game version 2 introduced a change in save file version, everything is the same in game state
        public const int saveDataVersion = 2;

        /// <summary>
        /// Polled at the start of each Update, right after base.Update. Setting it from anywhere
        /// ends the game on the next frame, before any other handler runs.
        /// </summary>
        public static bool shouldExit = false;

        public Game1()
        {
            // The device manager has to be created in the constructor, before the framework
            // creates the graphics device.
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Registered components are initialized by base.Initialize and updated by base.Update
            // each frame, ahead of the game's own handlers.
            Components.Add(new GamerServicesComponent(this));
            Components.Add(new VirtualGamePad(this));

            currentState = GameState.TITLESCREEN;

            // The special attack list, item table and ally list are filled here, before Initialize
            // or any frame runs, so screens can look them up from their first Update.
            BattleSpecialAttackList.InitSpecialAttacks();

            ItemLookupTable.initAllItems();

            GlobalBattleHandler.resetAllyList();

            if (currentState == GameState.LOADINGSAVE || currentState == GameState.TITLESCREEN)
            {
                //initialize stuff in SaveGameHandler
            }
            else
            {
                InitStaticGameVariables();
                StaticGameVariables.variables.playerName = "MMMMMM";

                GlobalBattleHandler.addAlly(new BattleAlly("Mike", 104, 104, 62, 46, 40, 23, 57550, BattleAlly.AllyType.PLAYER, 40, 40));

                GlobalBattleHandler.addAlly(new BattleAlly("Liam", 92, 92, 62, 45, 87, 23, 56399, BattleAlly.AllyType.LIAM_BATDEMON, 56, 56));
                GlobalBattleHandler.addAlly(new BattleAlly("Josh", 117, 117, 59, 81, 38, 23, 55864, BattleAlly.AllyType.JOSH_DRAGON, 80, 80));

                StaticGameVariables.variables.getKeyItems().addItem("smokeball");

                StaticGameVariables.variables.savedMap = MapID.LIAM_SOLO_BOSS_AREA; //FOR DEBUG
                StaticGameVariables.variables.savedMapX = 6;
                StaticGameVariables.variables.savedMapY = 7;
                MapGenerator.loadSavedGameMap(MapID.HAUNTED_HOUSE_OUTSIDE, 7, 6);

                StaticGameVariables.addMoney(100);
            }

            // Subscribed before the device exists, so the handler can change the presentation
            // parameters as the device is created.
            graphics.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs>(graphics_PreparingDeviceSettings);
        }

        private void InitStaticGameVariables()
        {
            StaticGameVariables.variables = new GameVariables();
        }

        /// <summary>
        /// Scans every supported mode for 1280×720. On a match it copies that mode's format and
        /// size into the back buffer and asks for full screen. If several modes match, the last one
        /// seen wins; if none does, the default parameters stay unchanged and full screen is not
        /// requested.
        /// </summary>
        void graphics_PreparingDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
        {
            DisplayModeCollection modes = GraphicsAdapter.DefaultAdapter.SupportedDisplayModes;
            foreach (DisplayMode mode in modes)
            {
                if (mode.Width == 1280 && mode.Height == 720)
                {
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferFormat = mode.Format;
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight = mode.Height;
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth = mode.Width;
                    e.GraphicsDeviceInformation.PresentationParameters.IsFullScreen = true;
                }
            }
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // base.Initialize calls LoadContent, so MusicHandler.Initialize has to come first to
            // run before MusicHandler.LoadContent.
            MusicHandler.Initialize();
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // The sprite tables and fonts are loaded once here, so the by-name sprite lookups that
            // map objects make during Draw find loaded content.
            WorldSpriteHashtable.LoadAllContent(Content);
            BattleSpriteHashtable.LoadAllContent(Content);
            TextWriterSpriteFont.LoadFonts(Content);

            MusicHandler.LoadContent(Content);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Returns to the title screen without restarting the program: it clears the smoke ball
        /// flag, stops music, resets the title screen and ally list, and drops the cached map. The
        /// state is switched last, so the next Update starts the title screen with everything
        /// already reset.
        /// </summary>
        public static void softReset()
        {
            GlobalWorldMapHandler.smokeBallOn = false;
            MediaPlayer.Stop();
            MusicHandler.setOverworldSong(MusicSongID.SILENCE);
            TitleScreen.resetTitleScreen();
            GlobalBattleHandler.resetAllyList();
            GlobalWorldMapHandler.purgeCachedMap();

            currentState = GameState.TITLESCREEN;
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Components update first, so whatever they record this frame is in place before the
            // handlers below run.
            base.Update(gameTime);

            if (shouldExit)
            {
                Exit();
                return;
            }

            // Music and saving sit before the IsActive check, so they keep running while the
            // window is inactive.
            MusicHandler.Update(gameTime);
            SaveGameHandler.Update(gameTime);

            // While the window is inactive, rumble is paused and the rest of the frame is skipped,
            // so no screen logic or button polling runs.
            if (!IsActive)
            {
                RumbleHandler.pauseRumble();

                return;
            }

            RumbleHandler.Update(gameTime);

            ButtonHandler.stopAssertion = true;

            switch (currentState)
            {
                case GameState.TITLESCREEN:
                    TitleScreen.Update(gameTime);
                    break;
                case GameState.LOADINGSAVE:
                    SaveGameDisplayer.Update(gameTime);
                    break;
                case GameState.OVERWORLD:
                    GlobalWorldMapHandler.Update(gameTime);
                    break;
                case GameState.BATTLE:
                    GlobalBattleHandler.machine.Update(gameTime);
                    break;
                case GameState.SHOP:
                    ShopMenuHandler.Update(gameTime);
                    break;
                case GameState.GAMEMENU:
                    GameMenuHandler.Update(gameTime);
                    break;
                case GameState.DISCONNECTED_CONTROLLER:
                    DisconnectedController.Update(gameTime);
                    break;
                case GameState.NAME_ENTRY:
                    NameEntry.Update(gameTime);
                    break;
                case GameState.CREDITS:
                    CreditsScreen.Update(gameTime);
                    break;
            }

            // Buttons are polled after the screen has updated, and the controller check below uses
            // this fresh poll.
            ButtonHandler.Update(gameTime);

            // The state is not saved again while the disconnected screen is already showing.
            // Otherwise stateToReturn would be overwritten with DISCONNECTED_CONTROLLER, and the
            // interrupted screen could not be restored.
            if (currentState != GameState.DISCONNECTED_CONTROLLER && !ButtonHandler.controllerIsConnected())
            {
                DisconnectedController.stateToReturn = currentState;
                currentState = GameState.DISCONNECTED_CONTROLLER;
            }
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // One batch per frame. Deferred keeps sprites in the order the screens draw them, so
            // later draws cover earlier ones. NonPremultiplied blends colours by their plain
            // alpha, like the partly transparent colours the map objects build.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            switch (currentState)
            {
                case GameState.TITLESCREEN:
                    TitleScreen.Draw(gameTime, spriteBatch);
                    break;
                case GameState.LOADINGSAVE:
                    SaveGameDisplayer.Draw(gameTime, spriteBatch);
                    break;
                case GameState.OVERWORLD:
                    GlobalWorldMapHandler.Draw(gameTime, spriteBatch);
                    break;
                case GameState.BATTLE:
                    GlobalBattleHandler.machine.Draw(gameTime, spriteBatch);
                    break;
                case GameState.SHOP:
                    ShopMenuHandler.Draw(gameTime, spriteBatch);
                    break;
                case GameState.GAMEMENU:
                    GameMenuHandler.Draw(gameTime, spriteBatch);
                    break;
                case GameState.DISCONNECTED_CONTROLLER:
                    DisconnectedController.Draw(gameTime, spriteBatch);
                    break;
                case GameState.NAME_ENTRY:
                    NameEntry.Draw(gameTime, spriteBatch);
                    break;
                case GameState.CREDITS:
                    CreditsScreen.Draw(gameTime, spriteBatch);
                    break;
            }
            spriteBatch.End();

            // Called after End, so any drawable components render outside the screen's batch and
            // on top of it.
            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws a 3-pixel red frame just outside the viewport's title safe area, into spriteBatch,
        /// so it must run between Begin and End. The side bars start 3 pixels above the area and
        /// are 6 pixels taller, which fills the corners. For a safe area at (64, 36) sized
        /// 1152×648, the left bar covers x 61 to 63 and y 33 to 686.
        /// </summary>
        private void paintTitleSafe() //used for GUI sizing
        {
            Rectangle safe = spriteBatch.GraphicsDevice.Viewport.TitleSafeArea;
            ScreenTransitions.ensureWhitePixel(spriteBatch.GraphicsDevice);

            // paint the title safe area red
            spriteBatch.Draw(ScreenTransitions.whitePixel, new Rectangle(safe.X-3, safe.Y-3, 3, safe.Height+6), Color.Red);
            spriteBatch.Draw(ScreenTransitions.whitePixel, new Rectangle(safe.X + safe.Width, safe.Y-3, 3, safe.Height + 6), Color.Red);
            spriteBatch.Draw(ScreenTransitions.whitePixel, new Rectangle(safe.X, safe.Y-3, safe.Width, 3), Color.Red);
            spriteBatch.Draw(ScreenTransitions.whitePixel, new Rectangle(safe.X, safe.Y+safe.Height, safe.Width, 3), Color.Red);
        }
    }
}
