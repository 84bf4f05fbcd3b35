/*
 * Shows overworld dialogue. A caller sets the active TextWriter along with a background style and
 * a speaker name. Update advances the writer and the yes/no choice box, and Draw paints the styled
 * box, a speaker tab, the text, the choice box and the money box in that order. Dismiss clears the
 * writer, speaker and background together, while the yes/no and money box flags change only
 * through their own setters.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RPGEngine.misc;
using RPGEngine.overworld.objects;
using RPGEngine.cutscene;
using RPGEngine.shop;

namespace RPGEngine.overworld
{
    // text overlay in overworld
    public static class TextOverlay
    {
        /// <summary>
        /// Size of the dialogue box, drawn with its top-left corner at (143, 458) and framed by
        /// 3-pixel borders.
        /// </summary>
        private const int boxWidth = 947, boxHeight = 182;

        public enum Background { NULL, NORMAL_BG, PLAYER_BG, ALLY1_BG, ALLY2_BG, ALLY3_BG, SIGN, TOMBSTONE }

        private static TextWriter currentWriter;
        public static Background currentBg = Background.NULL;
        public static String currentSpeaker;

        /// <summary>
        /// Built on the first tombstone draw and reused after that.
        /// </summary>
        private static Texture2D graveBg;

        private static bool yesNoActive = false;

        public static void setCurrentWriter(TextWriter writer, Background bgToUse, String speaker)
        {
            currentWriter = writer;
            // Places the text inside the box, 27 pixels right of and 12 pixels below its corner.
            currentWriter.setTextOffset(new Vector2(170, 470));

            currentBg = bgToUse;
            currentSpeaker = speaker;
        }

        public static TextWriter getCurrentWriter()
        {
            return currentWriter;
        }

        public static void setYesNoBoxActive(bool isActive)
        {
            yesNoActive = isActive;
        }

        public static bool getYesNoBoxActive()
        {
            return yesNoActive;
        }

        private static bool moneyBoxActive = false;

        public static void setMoneyBoxActive(bool isActive)
        {
            moneyBoxActive = isActive;
        }

        /// <summary>
        /// Only the writer and the yes/no box need per-frame updates; the background and money box
        /// are drawn from state alone.
        /// </summary>
        public static void Update(GameTime gameTime)
        {
            if (currentWriter != null)
            {
                currentWriter.Update(gameTime);
            }

            if(yesNoActive)
            {
                YesNoChoiceBox.Update(gameTime);
            }
        }

        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (currentBg != Background.NULL)
            {
                // draw black background
                Color bgColour2 = Color.Black; // corrected later
                // NORMAL_BG, and any style without a case below, stays black at alpha 180; ally
                // styles use 210 and signs are opaque.
                byte alpha = 180;
                switch (currentBg)
                {
                    
                    case Background.PLAYER_BG:
                        bgColour2 = new Color((byte)0, (byte)0, (byte)70);
                        break;
                    case Background.ALLY1_BG:
                        bgColour2 = new Color((byte)85, (byte)45, (byte)0);
                        alpha = 210;
                        break;
                    case Background.ALLY2_BG:
                        bgColour2 = new Color((byte)0, (byte)45, (byte)0);
                        alpha = 210;
                        break;
                    case Background.ALLY3_BG:
                        bgColour2 = new Color((byte)55, (byte)0, (byte)85);
                        alpha = 210;
                        break;
                    case Background.SIGN:
                        bgColour2 = new Color((byte)132, (byte)98, (byte)44);
                        alpha = 255;
                        break;
                }

                // The tombstone texture replaces the fill, highlight and borders, and bgColour2
                // stays opaque black, which the speaker tab below then uses.
                if (currentBg == Background.TOMBSTONE)
                {
                    if (graveBg == null)
                    {
                        generateGraveBg(sb.GraphicsDevice);
                    }

                    sb.Draw(graveBg, new Rectangle(143, 458, boxWidth, boxHeight), Color.White);
                }
                else
                {

                    // Combines the chosen RGB with the chosen alpha; the speaker tab reuses this
                    // colour.
                    bgColour2 = new Color(bgColour2.R, bgColour2.G, bgColour2.B, alpha);

                    ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
                    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(143, 458, boxWidth, boxHeight), bgColour2);

                    switch (currentBg)
                    {
                        case Background.ALLY1_BG:
                            // Ally portraits are tinted slightly grey, made translucent and drawn
                            // over the right part of the box.
                            sb.Draw(WorldSpriteHashtable.GetSprite("textboxbg-liam"), new Rectangle(760, 458, 269, boxHeight), new Color((byte)240, (byte)240, (byte)240, (byte)210));
                            break;
                        case Background.ALLY2_BG:
                            sb.Draw(WorldSpriteHashtable.GetSprite("textboxbg-josh"), new Rectangle(760, 458, 267, boxHeight), new Color((byte)240, (byte)240, (byte)240, (byte)210));
                            break;
                        case Background.ALLY3_BG:
                            sb.Draw(WorldSpriteHashtable.GetSprite("textboxbg-maria"), new Rectangle(785, 458, 196, boxHeight), new Color((byte)240, (byte)240, (byte)240, (byte)210));
                            break;
                        case Background.SIGN:
                            // Signs get a dark inner panel inset 17 pixels from the box's left and
                            // top edges.
                            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(160, 475, 913, 148), new Color((byte)60, (byte)60, (byte)60));
                            break;
                    }

                    if (currentBg != Background.SIGN)
                    {
                        // A highlight over the top 50 rows: row i is white with alpha 50 - i,
                        // fading from 50 down to 1.
                        for (byte i = 0; i < 50; i++)
                        {
                            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(143, 458 + i, boxWidth, 1), new Color((byte)255, (byte)255, (byte)255, (byte)(50 - i)));
                        }
                    }

                    // draw the four outline borders
                    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(140, 455, 950, 3), Color.White); // top
                    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(140, 640, 950, 3), Color.White);
                    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(140, 455, 3, 185), Color.White); // left
                    // The right border is 3 pixels taller than the left so that it also covers the
                    // corner where it meets the bottom border.
                    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(1090, 455, 3, 188), Color.White); // right
                }
                // Dismiss sets the speaker to an empty string, which this check treats the same as
                // null.
                if (currentSpeaker != null && currentSpeaker.Length > 0)
                {
                    // A name measuring 100 pixels gives speakerWidth 101, a 118-pixel fill
                    // starting at x 143, and a right border at x 261 that meets the end of the top
                    // border.
                    int speakerWidth = (int)TextWriterSpriteFont.font.MeasureString(currentSpeaker).X + 1;
                    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(143, 398, speakerWidth + 17, 57), bgColour2);

                    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(140, 395, speakerWidth + 20, 3), Color.White);
                    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(140, 395, 3, 60), Color.White);
                    sb.Draw(ScreenTransitions.whitePixel, new Rectangle(140 + speakerWidth + 20, 395, 3, 60), Color.White);

                    sb.DrawString(TextWriterSpriteFont.font, currentSpeaker, new Vector2(150, 398), Color.White);
                }
            }

            if (currentWriter != null)
            {
                currentWriter.Draw(gameTime, sb);
            }

            if (yesNoActive)
            {
                YesNoChoiceBox.Draw(gameTime, sb);
            }

            if (moneyBoxActive)
            {
                ShopMenuHandler.DrawMoneyBox(sb, 0, 900, 250);
            }
        }

        public static void Dismiss()
        {
            currentWriter = null;
            currentSpeaker = "";
            currentBg = Background.NULL;
        }

        private static void generateGraveBg(GraphicsDevice gd)
        {
            graveBg = new Texture2D(gd, boxWidth, boxHeight);
            Color[] newCols = new Color[boxWidth * boxHeight];

            // first pass, fill with base level
            for(int i = 0; i < newCols.Length; i++)
            {
                newCols[i] = new Color((byte)80, (byte)85, (byte)100);
            }

            // A fixed seed draws the same speckle pattern every time the texture is built.
            Random rng = new Random(5678);

            // second pass, add in random noise
            for(int i = 0; i < 800; i++)
            {
                int mainPixel = rng.Next(newCols.Length);
                
                // make a cross, if feasible
                Color set = new Color((byte)50, (byte)55, (byte)70);
                // Each speckle darkens a 2 by 2 block; the lower row is skipped when the block
                // starts in the last row of pixels.
                newCols[mainPixel] = set;
                newCols[mainPixel + 1] = set;
                if(mainPixel + boxWidth < newCols.Length)
                {
                    newCols[mainPixel + boxWidth] = set;
                    newCols[mainPixel + boxWidth + 1] = set;
                }
            }

            graveBg.SetData<Color>(newCols);
        }
    }
}
