/*
 * Runs the end-of-game sequence as a static state machine: Update moves currentState from a short
 * pause, through a scrolling list of credit lines, to a fade out, then fades in a picture of
 * character sprites with a thank-you message, and waits for a button press before fading out and
 * calling Game1.softReset. Draw switches on the same state, so both must be called each frame for
 * the screen to match the logic. All progress lives in static fields, so resetCredits has to run
 * before the sequence is shown again. Every fade goes through the shared ScreenFade, which each
 * transition restarts with a new length.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.audio;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.overworld;

namespace RPGEngine
{
    public static class CreditsScreen
    {
        /// <summary>
        /// Phases in the order Update walks through them; Draw has no case for START, so nothing is
        /// drawn during that single frame.
        /// </summary>
        enum State
        {
            START,
            PAUSED_ON_ME,
            SCROLLING,
            FADE_OUT_FROM_CREDITS,
            FADE_IN_TO_PHOTO,
            FADE_OUT_FROM_PHOTO,
        };

        static State currentState = State.START;
        /// <summary>
        /// Counts Update calls spent in PAUSED_ON_ME; scrolling starts when it reaches 140.
        /// </summary>
        static int pausedFrame = 0;

        /// <summary>
        /// Pixel height of one credits line, set when the class's static fields are initialised, so
        /// TextWriterSpriteFont.font must be loaded before the class is first used.
        /// </summary>
        static int lineDiff = TextWriterSpriteFont.font.LineSpacing;
        /// <summary>
        /// Scroll offset in pixels. Line i is drawn at y = i * lineDiff - creditsYPos, so the text
        /// moves up as this grows.
        /// </summary>
        static int creditsYPos = 0;
        /// <summary>
        /// Both set by generateThankYouMessage when the photo phase begins and read by
        /// drawWholeCast, so they have no value until the credits have finished once.
        /// </summary>
        static Vector2 thankPos;
        static string thankMsg;

        /// <summary>
        /// One entry per line of vertical space. Null entries are skipped by Draw but still use up
        /// a line, which gives blank gaps, and the five leading nulls start the text five lines
        /// down.
        /// </summary>
        static string[] creditsStrings = new string[] {
            null,null,null,null,null,
            "(With apologies)",
            "- PROGRAMMER, ARTIST & DESIGNER -",
            "Alex Marlowe",
            null,null,null,null,null,null,null,null,null,
            "(Also has a font that looks like from old DOS games)",
            "- FONT DESIGNED BY -",
            "Jordan Ellery",
            null,null,
            "(Because passwords are for babies)",
            "- SAVE SYSTEM CODE DERIVED FROM -",
            "EasyStorage",
            null,null,
            "(Warning, legalese ahead)",
            "Some sound effects created by and copyright Hollowpine",
            "Games. Others are either licensed, public domain, or",
            "significantly transformed remixes (as required by Creative",
            "Commons Sampling Plus 1.0) of sound effects from",
            "freesound.org users:",
            null,
            "Tonewright",
            "R.J.",
            "foxglove17",
            "ambient_al",
            "Brindle",
            "clicktrack",
            "FXsmith",
            "lakeside",
            "HertzGuy",
            "pumice",
            "Mr Careful",
            "cubeloop",
            "zinny",
            "sonic-rim",
            null,null,
            "(No, you can't put them as your ringtones)",
            "- LICENSED MUSIC & SOUND EFFECTS -",
            "Sam Whitfield",
            "Nikola Petrovski",
            "Eli Narkis",
            "Tom Fielding",
            "Ivan Morozko",
            "Calderon",
            "Lukas Brenner",
            "Owen Hartley",
            "Carl Ashdown",
            "Acoustic Music Productions",
            "Shockwave-Sound.com",
            "Lynne Publishing",
            null,null,
            "(He's living proof that programmers like me should be kept",
            "at least 500 metres away from artistic equipment)",
            "- COVER ART -",
            "Reed Calloway",
            null,null,
            "(I pity da foo)",
            "Any resemblance by in-game characters to real people",
            "or other characters is not intentional and purely",
            "coincidental. Why would we put celebrities in this",
            "game anyway?",
            null,null,
            "(Anyone for pizza?)",
            "- PROJECT MOTIVATOR -",
            "Pizza",
            null,null,
            "- AWESOME WINNER -",
            "You",
            null,null,
            "Bonded Realities, a Hollowpine Games production",
            null
        };

        /// <summary>
        /// Sprite keys for the cast picture, one array per row. drawWholeCast lays each row out
        /// from left to right with its own start x, step, y, size and tint, so adding a key makes
        /// that row reach further right.
        /// </summary>
        static string[] row1 = new string[] { "spinningjenny-down", "ensozombie1-sleep", "nero-civ1-down-1", "nero-civ9-down-1", "pis-female2-down-1", "richard-down-1", "nero-civ11-down-1", "johnny-down-1", "nero-emo", "lazysusan-down-1" };
        static string[] row2 = new string[] { "oldman-down-1", "nero-civ2-down-1", "nero-civ10-down-1", "pis-male-down-1", "prelude1-down-1", "polarbear-down", "backpacker-down-1", "ensozombie2-down-1", "nero-civ5-down-1", "prelude2-down-1" };
        static string[] row3 = new string[] { "preludefatty-down-1", "mom-down-1", "nero-civ3-down-1", "pistrello-guard-down-1", "nero-civ6-down-1", "nero-civ8-down-1", "pis-male2-down-1", "enso-innkeeper", "pis-male3-down-1", "haxor-down" };
        static string[] row4 = new string[] { "kingdavid-down-1", "mrscrotchet-down-1", "nero-civ7-down-1", "ensozombie1-down-1", "ronnie-down-1", "prelude-innkeeper", "don-down" };
        static string[] row5 = new string[] { "player-down-1", "liam-down-1", "josh-down-1", "maria-down-1" };


        /// <summary>
        /// Sends the sequence back to its first phase and clears the counters; thankMsg and
        /// thankPos are kept and rebuilt on the next run.
        /// </summary>
        public static void resetCredits()
        {
            currentState = State.START;
            pausedFrame = 0;
            creditsYPos = 0;
        }

        public static void Update(GameTime gameTime)
        {
            switch (currentState)
            {
                // Lasts for a single Update, so the overworld song is started once per run.
                case State.START:
                    {
                        currentState = State.PAUSED_ON_ME;
                        MusicHandler.setOverworldSong(MusicSongID.OVERWORLD);
                        break;
                    }
                case State.PAUSED_ON_ME:
                    {
                        pausedFrame++;
                        // Compared with == after the increment, so the switch happens once, on the
                        // 140th frame in this state.
                        if (pausedFrame == 140)
                        {
                            currentState = State.SCROLLING;
                        }
                        break;
                    }
                case State.SCROLLING:
                    {
                        int scrollSpeed;
                        // Holding the right trigger on the current controller scrolls eight pixels
                        // per frame instead of one.
                        if (GamePad.GetState(ButtonHandler.controllerIndex).IsButtonDown(Buttons.RightTrigger))
                        {
                            scrollSpeed = 8;
                        }
                        else
                        {
                            scrollSpeed = 1;
                        }
                        creditsYPos += scrollSpeed;
                        // Ends once the offset passes the height of the whole list. For example,
                        // with a line spacing of 20 and 100 entries it ends at offset 2001, when
                        // the last line is drawn at -21, above the top edge.
                        if (creditsYPos > lineDiff * creditsStrings.Length)
                        {
                            // The screen fade and the music fade start together; the next state
                            // moves on once ScreenFade.isDone is set.
                            ScreenFade.resetFade(45, true, false);
                            currentState = State.FADE_OUT_FROM_CREDITS;
                            MusicHandler.fadeOutOverworldSong();
                        }
                        break;
                    }
                case State.FADE_OUT_FROM_CREDITS:
                    {
                        ScreenFade.Update(gameTime);
                        if (ScreenFade.isDone)
                        {
                            // Starts a 60-long fade for the photo and builds the thank-you text in
                            // the same step, so thankMsg exists before Draw first calls
                            // drawWholeCast.
                            ScreenFade.resetFade(60, false, false);
                            currentState = State.FADE_IN_TO_PHOTO;
                            generateThankYouMessage();
                        }
                        break;
                    }
                case State.FADE_IN_TO_PHOTO:
                    {
                        ScreenFade.Update(gameTime);
                        // The photo stays up until A or Start is pressed, and a press counts even
                        // while the fade-in is still running.
                        if (ButtonHandler.getIsAPressed() || ButtonHandler.getIsStartPressed())
                        {
                            ScreenFade.resetFade(110, true, false);
                            currentState = State.FADE_OUT_FROM_PHOTO;
                        }
                        break;
                    }
                case State.FADE_OUT_FROM_PHOTO:
                    {
                        ScreenFade.Update(gameTime);
                        if (ScreenFade.isDone)
                        {
                            Game1.softReset();
                        }
                        break;
                    }
            }
        }

        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            switch (currentState)
            {
                case State.PAUSED_ON_ME:
                case State.SCROLLING:
                    {
                        // The glow image fills the left half and is drawn again mirrored for the
                        // right half, giving a symmetric 1280-wide backdrop from y 253 down to
                        // 720.
                        sb.Draw(WorldSpriteHashtable.GetSprite("titlescreenglow"), new Rectangle(0, 253, 640, 467), Color.White);
                        sb.Draw(WorldSpriteHashtable.GetSprite("titlescreenglow"), new Rectangle(640, 253, 640, 467), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipHorizontally, 0f);

                        // Only lines that can be on screen are drawn: the first is the line whose
                        // top is at or above the top edge, and 18 lines are drawn from there. For
                        // example, offset 45 with a line spacing of 20 gives firstLine 2, drawn at
                        // y -5.
                        int firstLine = creditsYPos / lineDiff;
                        for (int i = firstLine; i < firstLine + 18; i++)
                        {
                            if (i >= creditsStrings.Length) { break; }
                            if (i < 0) { continue; }
                            if (creditsStrings[i] == null) { continue; }
                            // Centres each line on the 1280-pixel width by its measured width.
                            Vector2 pos = new Vector2((1280 - TextWriterSpriteFont.font.MeasureString(creditsStrings[i]).X) / 2, i * lineDiff - creditsYPos);
                            sb.DrawString(TextWriterSpriteFont.font, creditsStrings[i], pos, Color.White);
                        }
                    }
                    break;
                case State.FADE_OUT_FROM_CREDITS:
                    {
                        // The backdrop stays under the fade, but the credit text is no longer
                        // drawn.
                        sb.Draw(WorldSpriteHashtable.GetSprite("titlescreenglow"), new Rectangle(0, 253, 640, 467), Color.White);
                        sb.Draw(WorldSpriteHashtable.GetSprite("titlescreenglow"), new Rectangle(640, 253, 640, 467), null, Color.White, 0f, Vector2.Zero, SpriteEffects.FlipHorizontally, 0f);
                        ScreenFade.Draw(gameTime, sb);
                    }
                    break;
                case State.FADE_IN_TO_PHOTO:
                case State.FADE_OUT_FROM_PHOTO:
                    {
                        // The cast is drawn first so the fade overlay covers it.
                        drawWholeCast(sb);
                        ScreenFade.Draw(gameTime, sb);
                    }
                    break;
            }
        }

        static void generateThankYouMessage()
        {
            // Uses the player's name as it stands when the credits finish. The text is centred
            // with the bold font, the same font drawWholeCast draws it in.
            thankMsg = "Thank you, " + StaticGameVariables.variables.playerName + "!";
            thankPos = new Vector2((1280 - TextWriterSpriteFont.boldDamageFont.MeasureString(thankMsg).X) / 2, 110);
        }

        static void drawWholeCast(SpriteBatch sb)
        {
            // Later rows sit lower, are larger and use brighter tints, and they are drawn after
            // the earlier rows so they overlap them like a group photo seen from the front.
            sb.Draw(WorldSpriteHashtable.GetSprite("teapot"), new Rectangle(400, 165, 85, 105), new Color(200, 200, 200));

            for (int i = 0; i < row1.Length; i++)
            {
                // Sprites are 85 wide but spaced 67 apart, so neighbours overlap. For example,
                // index 2 sits at x 310 + 134 = 444.
                sb.Draw(WorldSpriteHashtable.GetSprite(row1[i]), new Rectangle(310 + i * 67, 210, 85, 90), new Color(200, 200, 200));
            }

            for (int i = 0; i < row2.Length; i++)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite(row2[i]), new Rectangle(240 + i * 72, 250, 90, 95), new Color(225, 225, 225));
            }

            for (int i = 0; i < row3.Length; i++)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite(row3[i]), new Rectangle(225 + i * 76, 300, 95, 100), new Color(245, 245, 245));
            }

            for (int i = 0; i < row4.Length; i++)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite(row4[i]), new Rectangle(340 + i * 80, 350, 99, 104), Color.White);
            }

            for (int i = 0; i < row5.Length; i++)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite(row5[i]), new Rectangle(410 + i * 110, 455, 99, 104), Color.White);
            }

            // Drawn last so the message sits above every sprite.
            sb.DrawString(TextWriterSpriteFont.boldDamageFont, thankMsg, thankPos, Color.White);
        }
    }
}
