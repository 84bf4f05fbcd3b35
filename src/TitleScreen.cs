/*
 * Runs the opening sequence and main menu as one static state machine. Update moves currentState
 * through timed splash, credits and black phases, starts the title music, fades in the animated
 * logo, waits for a gamepad press, then handles a three-entry menu. Draw switches on the same
 * currentState, and states without a case there draw nothing. Most phases are timed by the shared
 * updateFrame counter, which is reset at each timed transition. New Game fades out first;
 * doActualNewGame then builds fresh game variables, loads the opening map and cutscene, and hands
 * control to the overworld.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.battle;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.cutscene;
using Microsoft.Xna.Framework.Input;
using RPGEngine.save;
using Microsoft.Xna.Framework.Audio;
using RPGEngine.audio;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine
{
    /// <summary>
    /// Global class to display the title screen, handle tressing of buttons, and initiate different game modes.
    /// </summary>
    public static class TitleScreen
    {
        /// <summary>
        /// Top-left corner of the 600x147 logo panel. Bulb spawn area, bulb wrap point, the black
        /// cover rectangles and the new-game camera Y are all derived from these.
        /// </summary>
        const int bondedX = 330;
        const int bondedY = 95;

        /// <summary>
        /// Set by setPlayerStrColour when a controller presses, and shown only in the PRESSED_START
        /// state.
        /// </summary>
        static string playerString;
        static Color playerColour;

        /// <summary>
        /// Update advances through these in roughly the listed order, and Draw picks what to render
        /// from the same value.
        /// </summary>
        private enum State
        {
            START, CREDITS_BLURB, AFTER_CREDITS_BLACKNESS, START_FADE_IN, FADE_IN, WAIT_FOR_PRESS_START, PRESSED_START, MAIN_MENU, NEW_GAME_FADE_OUT, DO_NEW_GAME, TRIAL_GAME_FADE_OUT, DO_TRIAL_GAME
        };

        /// <summary>
        /// Created and played on the 29th update of AFTER_CREDITS_BLACKNESS. It is stopped during
        /// the fade-out states and disposed and nulled in DO_NEW_GAME, so those states rely on it
        /// having been assigned.
        /// </summary>
        public static Cue titleMusic = null;

        /// <summary>
        /// Static, so the title screen resumes wherever it was left unless resetTitleScreen or
        /// DO_NEW_GAME sets it back to START.
        /// </summary>
        static State currentState = State.START;
        /// <summary>
        /// Advanced only by updateLogo and drives the sine bob of the beam in drawLogo.
        /// </summary>
        static int beamYOffsetFrame = 0;
        /// <summary>
        /// One counter reused by several states for timing and, in WAIT_FOR_PRESS_START, for the
        /// pulsing prompt alpha.
        /// </summary>
        static int updateFrame = 0;

        static TitleScreenTextBulb[] bulbs = new TitleScreenTextBulb[10];
        /// <summary>
        /// Never cleared, so bulb positions persist across title screen resets.
        /// </summary>
        static bool bulbsInited = false;

        static int mainMenuIndex = 0;
        static Texture2D mainMenuBox = null;

        /// <summary>
        /// Call to reset the title screen. Also stops rumble and music.
        /// </summary>
        public static void resetTitleScreen()
        {
            // Clearing updateFrame matters because START counts from it; without this the credits
            // would be cut short.
            updateFrame = 0;
            MediaPlayer.Stop();
            RumbleHandler.stopRumble();
            currentState = State.START;
        }

        private static void initBulbs()
        {
            // The fixed seed gives the same bulb layout on every run.
            Random r = new Random(25835);
            bulbsInited = true;
            for (int i = 0; i < bulbs.Length; i++)
            {
                // Width falls in 20..109 and height is half of it. Speed is width / 5, so 4..21
                // pixels per update; for example, width 60 gives height 30 and speed 12.
                int wid = r.Next(20, 110); // width + height
                // X starts within 330..929 and Y within 105..204, inside the logo panel.
                bulbs[i].drawRect = new Rectangle(r.Next(600) + bondedX, r.Next(100) + bondedY + 10, wid, wid / 2);
                bulbs[i].speed = wid / 5;
            }
        }

        private static void updateLogo()
        {
            // Initialised lazily, the first time a logo state updates.
            if (!bulbsInited)
            {
                initBulbs();
            }

            beamYOffsetFrame++;
            for (int i = 0; i < bulbs.Length; i++)
            {
                // Once a bulb passes x 940, just beyond the panel's right edge at 930, it jumps
                // back left. The extra -speed means the next step lands its right edge exactly on
                // bondedX, so it re-enters from the panel's left side.
                if (bulbs[i].drawRect.X > 940)
                {
                    bulbs[i].drawRect.X = bondedX - bulbs[i].drawRect.Width - bulbs[i].speed;
                }
                else
                {
                    bulbs[i].drawRect.X += bulbs[i].speed;
                }
            }
        }

        public static void Update(GameTime gameTime)
        {
            switch (currentState) {
                case State.START:
                    // START lasts 61 updates before the credits appear.
                    updateFrame++;
                    if (updateFrame > 60)
                    {
                        updateFrame = 0;
                        currentState = State.CREDITS_BLURB;
                    }
                    break;
                case State.CREDITS_BLURB:
                    updateFrame++;
                    // Credits stay up for 171 updates.
                    if (updateFrame > 150 + 20)
                    {
                        updateFrame = 0;
                        currentState = State.AFTER_CREDITS_BLACKNESS;
                    }
                    break;
                case State.AFTER_CREDITS_BLACKNESS:
                    updateFrame++;
                    // Music starts part-way into the black pause, at update 29. The state then
                    // ends after update 50.
                    if (updateFrame == 9+20)
                    {
                        titleMusic = MusicHandler.soundBank.GetCue("sweet-water");
                        titleMusic.Play();
                    }
                    if (updateFrame > 30+20) 
                    {
                        updateFrame = 0;
                        currentState = State.START_FADE_IN;
                    }
                    break;
                case State.START_FADE_IN:
                    // Runs for a single update: it moves the logo once, arms the fade and moves
                    // straight on.
                    updateLogo();
                    currentState = State.FADE_IN;
                    ScreenFade.resetFade(45, false, false);
                    break;
                case State.FADE_IN:
                    updateLogo();
                    // updateFrame is not reset here; it keeps counting into WAIT_FOR_PRESS_START
                    // to drive the prompt's pulse.
                    updateFrame++;
                    ScreenFade.Update(gameTime);
                    if (ScreenFade.isDone)
                    {
                        currentState = State.WAIT_FOR_PRESS_START;
                    }
                    break;
                case State.WAIT_FOR_PRESS_START:
                    updateLogo();
                    updateFrame++;

                    // Every player index is checked in the same update without breaking out. If
                    // several pads press at once, the last matching index in enum order is the one
                    // kept.
                    foreach (PlayerIndex i in PlayerIndex.GetValues(typeof(PlayerIndex)))
                    {
                        GamePadType gpt = GamePad.GetCapabilities(i).GamePadType;
                        // Guitar-type controllers are ignored for starting the game.
                        if (gpt == GamePadType.Guitar || gpt == GamePadType.AlternateGuitar) 
                        {
                            continue;
                        }
                        GamePadState gps = GamePad.GetState(i);
                        if (gps.IsConnected)
                        {
                            if (gps.IsButtonDown(Buttons.Start) || gps.IsButtonDown(Buttons.A))
                            {
                                // The controller index must be stored before setPlayerStrColour,
                                // which reads it.
                                ButtonHandler.controllerIndex = i;
                                currentState = State.PRESSED_START;
                                setPlayerStrColour();
                                updateFrame = 0;
                            }
                        }
                    }

                    break;
                case State.PRESSED_START:
                    updateLogo();
                    updateFrame++;
                    // The "PLAYER n START!" banner shows for 60 more updates before the menu
                    // opens, with the cursor reset to the first entry.
                    if (updateFrame == 61)
                    {
                        mainMenuIndex = 0;
                        currentState = State.MAIN_MENU;
                    }
                    break;
                case State.MAIN_MENU:
                    updateLogo();
                    // Only one input is acted on per update, checked in the order down, up, A, B.
                    if (ButtonHandler.getIsDownPressed())
                    {
                        // Down wraps from 2 back to 0 via the modulo, and Up wraps from 0 to 2
                        // below.
                        mainMenuIndex = (mainMenuIndex + 1) % 3;
                    }
                    else if (ButtonHandler.getIsUpPressed())
                    {
                        mainMenuIndex--;
                        if (mainMenuIndex < 0)
                        {
                            mainMenuIndex = 2;
                        }
                    }
                    else if (ButtonHandler.getIsAPressed())
                    {
                        switch (mainMenuIndex)
                        {
                            case 0:
                                // Load File hands control to the save-game display, telling it the
                                // title screen is where it was opened from.
                                SaveGameDisplayer.resetForDisplay(false, Game1.GameState.TITLESCREEN);
                                Game1.currentState = Game1.GameState.LOADINGSAVE;
                                break;
                            case 1:
                                doNewGame();
                                break;
                            case 2:
                                Game1.shouldExit = true;
                                break;
                            default:
                                break;
                        }
                    }
                    else if (ButtonHandler.getIsBPressed())
                    {
                        // B returns to the press-start prompt; the next press sets the controller
                        // and banner again.
                        currentState = State.WAIT_FOR_PRESS_START;
                    }
                    break;
                case State.NEW_GAME_FADE_OUT:
                case State.TRIAL_GAME_FADE_OUT:
                    // Stop is called on every fade-out update, not just once.
                    titleMusic.Stop(AudioStopOptions.AsAuthored);
                    updateLogo();
                    ScreenFade.Update(gameTime);
                    updateFrame++;
                    // The fade-out lasts 86 updates before the new game is actually built.
                    if (updateFrame > 85)
                    {
                        currentState = State.DO_NEW_GAME;
                    }
                    break;
                case State.DO_NEW_GAME:
                    titleMusic.Dispose();
                    titleMusic = null;
                    doActualNewGame();
                    // Returning to START means the full intro replays the next time the title
                    // screen runs.
                    currentState = State.START;
                    break;
                default:
                    break;
            }
        }

        private static void setPlayerStrColour()
        {
            // Each controller index has its own banner text and colour. An unmatched value leaves
            // the previous text and colour unchanged.
            switch (ButtonHandler.controllerIndex)
            {
                case PlayerIndex.One:
                    playerString = "PLAYER 1 START!";
                    playerColour = new Color(93, 143, 253);
                    break;
                case PlayerIndex.Two:
                    playerString = "PLAYER 2 START!";
                    playerColour = new Color(231, 140, 51);
                    break;
                case PlayerIndex.Three:
                    playerString = "PLAYER 3 START!";
                    playerColour = new Color(77, 199, 60);
                    break;
                case PlayerIndex.Four:
                    playerString = "PLAYER 4 START!";
                    playerColour = new Color(207, 66, 251);
                    break;
                default:
                    break;
            }
        }

        private static void drawLogo(SpriteBatch sb)
        {
            // The glow is drawn twice at 640 pixels wide, the second copy flipped horizontally,
            // giving a mirrored strip from x 0 to 1280.
            sb.Draw(WorldSpriteHashtable.GetSprite("titlescreenglow"), new Rectangle(0, 253, 640, 467), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("titlescreenglow"), new Rectangle(640, 253, 640, 467), null, Color.White, 0, Vector2.Zero, SpriteEffects.FlipHorizontally, 0);

            // Makes sure whitePixel exists before it is used as a solid-colour fill.
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);

            // bob stays between -5 and 5. The beam's top moves by bob while its height shrinks by
            // 2*bob, so its centre stays at y 169.5; for example, bob 3 gives top 135 and height
            // 69.
            int bob = (int)(Math.Sin(beamYOffsetFrame / 1.2) * 5);
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(bondedX, bondedY, 600, 147), new Color(34, 98, 28));
            sb.Draw(WorldSpriteHashtable.GetSprite("br-titlescreen-bonded-beam"), new Rectangle(bondedX, 132 + bob, 600, 75 - bob * 2), Color.White);

            // Bulbs are drawn after the beam but before the text overlay, so they appear behind
            // the lettering.
            foreach (TitleScreenTextBulb b in bulbs)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("br-titlescreen-bonded-bulb"), b.drawRect, Color.White);
            }

            sb.Draw(WorldSpriteHashtable.GetSprite("br-titlescreen-bonded-text"), new Rectangle(bondedX, bondedY, 600, 147), Color.White);
            // Cover over the letters
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(0, bondedY, bondedX, 147), Color.Black);
            // The right cover starts at bondedX + 600, the panel's right edge. Together with the
            // left cover, it hides bulbs that have moved outside the panel.
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(930, bondedY, 400, 147), Color.Black);

            sb.Draw(WorldSpriteHashtable.GetSprite("br-titlescreen-bonded-text2"), new Rectangle(370, 240, 505, 77), Color.White);
        }

        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            switch (currentState)
            {
                case State.CREDITS_BLURB:
                    sb.Draw(WorldSpriteHashtable.GetSprite("redcrest1"), new Rectangle(441, 140, 397, 300), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Created by FenneMex", new Vector2(430, 470), new Color(220, 220, 220));
                    sb.DrawString(TextWriterSpriteFont.font, "© 2011 WelreRix Studios", new Vector2(440, 520), new Color(220, 220, 220));
                    break;
                case State.FADE_IN:
                case State.WAIT_FOR_PRESS_START:
                    drawLogo(sb);
                    // Alpha swings between 150 and 250 around a centre of 200; at updateFrame 0 it
                    // is 200.
                    byte poo = (byte)(Math.Sin(updateFrame / 15d) * 50d + 200);
                    sb.DrawString(TextWriterSpriteFont.font, "Press START on any controller", new Vector2(390, 470), new Color(255, 255, 255, (int)poo));

                    if (currentState == State.FADE_IN)
                    {
                        // The fade is drawn on top of the logo and prompt only while fading in.
                        ScreenFade.Draw(gameTime, sb);
                    }
                    break;
                case State.PRESSED_START:
                    drawLogo(sb);
                    sb.DrawString(TextWriterSpriteFont.font, playerString, new Vector2(470, 470), playerColour);
                    break;
                case State.MAIN_MENU:
                    drawLogo(sb);
                    if (mainMenuBox == null)
                    {
                        // Built on the first menu draw and then cached for every later frame.
                        mainMenuBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 300, 190);
                    }
                    sb.Draw(mainMenuBox, new Rectangle(470, 400, 300, 190), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Load File", new Vector2(540, 410), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "New Game", new Vector2(540, 460), Color.White);
                    sb.DrawString(TextWriterSpriteFont.font, "Exit", new Vector2(540, 510), Color.White);
                    // Arrow rows sit 50 pixels apart, 15 below each text line, so index 1 puts it
                    // at y 475 beside "New Game".
                    sb.Draw(WorldSpriteHashtable.GetSprite("selectarrow"), new Rectangle(500, 425 + mainMenuIndex * 50, 20, 22), Color.White);
                    break;
                case State.NEW_GAME_FADE_OUT:
                case State.TRIAL_GAME_FADE_OUT:
                    drawLogo(sb);
                    ScreenFade.Draw(gameTime, sb);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Do new game.
        /// </summary>
        public static void doNewGame()
        {
            // Clears updateFrame because the fade-out state uses it to time its 86 updates.
            updateFrame = 0;
            ScreenFade.resetFade(50, true, false);
            currentState = State.NEW_GAME_FADE_OUT;
        }

        /// <summary>
        /// To be called AFTER the fadeout.
        /// </summary>
        private static void doActualNewGame()
        {
            // Replaces any previous game variables wholesale, so nothing from an earlier session
            // carries over.
            StaticGameVariables.variables = new GameVariables();

            // The index is chosen at random from 0 to 3.
            StaticGameVariables.variables.hyperButtonFreeCodeIndex = StaticUtilities.getRNG().Next(4);

            // The saved location is set to BEGINNING_MAP at tile (15, 6), while the map actually
            // loaded below is CHILD_CARE_INSIDE with silent music.
            StaticGameVariables.variables.savedMap = MapID.BEGINNING_MAP;
            StaticGameVariables.variables.savedMapX = 15;
            StaticGameVariables.variables.savedMapY = 6;
            WorldMap m = MapGenerator.getAllocatedNewMapForID(MapID.CHILD_CARE_INSIDE);
            m.setMusic(MusicSongID.SILENCE);
            GlobalWorldMapDetails d = new GlobalWorldMapDetails();
            // No player or allies are placed on the map.
            d.playerObject = null;
            d.ally1 = d.ally2 = d.ally3 = null;
            d.map = m;
            d.cameraPixelLocation = new Point(50, bondedY);
            // The map is installed before the cutscene starts, and the game state switches to the
            // overworld last.
            GlobalWorldMapHandler.setMap(d);
            GlobalCutsceneHandler.startTopLevelCutscene(new RPGEngine.overworld.mapgeneration.Childcare.BeginGameCutscene());
            Game1.currentState = Game1.GameState.OVERWORLD;
        }
    }
}
