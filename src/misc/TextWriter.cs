/*
 * Types out a list of coloured text lines into an on-screen box, a few characters at a time, one
 * page of up to three lines at a time. Update runs a state machine once per frame. It waits a
 * short delay, advances currentChar and currentLine, and on a button press either fills the page
 * at once or, when the page is complete, moves topLine to the next page and finally flags the text
 * as done and then dismissed. Draw reads the same topLine, currentLine and currentChar to render
 * the finished lines above the one being typed, plus a prefix of that line. Lines are added with
 * addLine before Update runs; reset rewinds progress but keeps the lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.misc
{
    public class TextWriter
    {
        private enum states
        {
            START,
            WAIT_FOR_CHAR,
            PRINT_CHAR,
            DISPLAY_WHOLE_BOX,
            DONE_WHOLE_BOX,
            CLEAR_BOX,
            DONE
        };

        /// <summary>
        /// Milliseconds that WAIT_FOR_CHAR collects from the frame time before each PRINT_CHAR
        /// step.
        /// </summary>
        private const int characterWait = 15;
        private const int charactersPerTick = 2;
        /// <summary>
        /// Page size: a box shows lines topLine through topLine + 2 at most.
        /// </summary>
        private const int linesToDisplay = 3;

        private List<TextWriterLine> text;

        private states currentState;
        /// <summary>
        /// Screen position of the first line's left edge; later lines step down by the font's
        /// LineSpacing.
        /// </summary>
        private Vector2 textboxOffset;
        private int currentLine;
        private int topLine;
        /// <summary>
        /// Index of the last visible character on currentLine; Draw shows currentChar + 1
        /// characters of it.
        /// </summary>
        private int currentChar;

        private Boolean isDone;
        private Boolean isDismissed;
        private Boolean playerControl;
        /// <summary>
        /// Latch for the advance button: while set, a held button is ignored until it is released,
        /// so one press cannot both close a page and skip the next.
        /// </summary>
        private Boolean isKeyPressedForNextLine;
        private int stateTime;

        public TextWriter()
        {
            text = new List<TextWriterLine>();
            textboxOffset = new Vector2(100, 450);
            isKeyPressedForNextLine = false;

            playerControl = true;

            // reset rewinds progress only; the lines, offset and playerControl keep their values.
            reset();
        }

        public void reset()
        {
            isDone = false;
            isDismissed = false;
            currentState = states.START;
            currentLine = 0;
            topLine = 0;
            currentChar = 0;
            stateTime = 0;
        }

        public void setTextOffset(Vector2 offset)
        {
            textboxOffset = offset;
        }

        public void setPlayerControl(Boolean control)
        {
            // With control off the button never counts, so typing stops at the end of the current
            // page in DONE_WHOLE_BOX until control returns.
            playerControl = control;
        }

        public Boolean getIsDismissed()
        {
            return isDismissed;
        }

        public Boolean getIsDone()
        {
            return isDone;
        }

        public void addLine(TextWriterLine aString)
        {
            text.Add(aString);
        }

        private Boolean isNextKeyPressed()
        {
            if (!playerControl)
                return false;

            return ButtonHandler.getIsAHeld();
        }

        private Boolean isLastLine()
        {
            return (currentLine == (topLine+linesToDisplay-1) || currentLine == (text.Count-1));
        }

        public void Update(GameTime gameTime)
        {
            switch (currentState)
            {
                case states.START:
                    // Starts latched so a button still held from whatever opened the box is not
                    // taken as a skip.
                    isKeyPressedForNextLine = true;
                    currentState = states.WAIT_FOR_CHAR;
                    break;
                case states.WAIT_FOR_CHAR:
                    // A fresh press skips the typing and fills the page; releasing the button
                    // clears the latch.
                    if (isNextKeyPressed() && !isKeyPressedForNextLine)
                    {
                        stateTime = 0;
                        currentState = states.DISPLAY_WHOLE_BOX;
                    }
                    else if (!isNextKeyPressed()){
                        isKeyPressedForNextLine = false;
                    }

                    stateTime += (int)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (stateTime >= characterWait)
                    {
                        // stateTime restarts on each step, so every character step waits the full
                        // delay again.
                        stateTime = 0;
                        currentState = states.PRINT_CHAR;
                    }
                    break;
                case states.PRINT_CHAR:
                    if (isNextKeyPressed() && !isKeyPressedForNextLine)
                    {
                        currentState = states.DISPLAY_WHOLE_BOX;
                        break;
                    }
                    else if (!isNextKeyPressed())
                    {
                        isKeyPressedForNextLine = false;
                    }

                    // End of the page: if the button is still held from before, route through
                    // DISPLAY_WHOLE_BOX so it must be released before the page can be closed.
                    if (isLastLine() && currentChar >=  (text[currentLine].GetLength()-1))
                    {
                        if (isKeyPressedForNextLine)
                        {
                            currentState = states.DISPLAY_WHOLE_BOX;
                            break;
                        }
                        currentState = states.DONE_WHOLE_BOX;
                        break;
                    }
                    else if (currentChar >= (text[currentLine].GetLength() -1))
                    {
                        // The line is finished but the page is not, so move to the next line's
                        // first character.
                        currentChar = 0;
                        currentLine++;
                    }
                    else
                    {
                        // Advance two characters and clamp to the last index. Example: a line
                        // whose GetLength is 6 goes 0, 2, 4, then 5, and the next step moves to
                        // the next line.
                        currentChar+=charactersPerTick;
                        if (currentChar >= (text[currentLine].GetLength() - 1))
                            currentChar = text[currentLine].GetLength()-1;
                    }
                    currentState = states.WAIT_FOR_CHAR;
                    break;
                case states.DISPLAY_WHOLE_BOX:
                    // Jump to the page's last line, clamped to the last line of text, fully
                    // revealed; stay here until the button is released.
                    currentLine = (topLine + linesToDisplay - 1);

                    if (currentLine >= text.Count)
                        currentLine = text.Count - 1;

                    currentChar = text[currentLine].GetLength() - 1;
                    if (!isNextKeyPressed())
                        currentState = states.DONE_WHOLE_BOX;
                    break;
                case states.DONE_WHOLE_BOX:
                    // isDone marks the last page as fully shown; a further press is still needed
                    // before isDismissed is set.
                    if (currentLine >= text.Count - 1)
                        isDone = true;

                    if (isNextKeyPressed())
                    {
                        isKeyPressedForNextLine = true;
                        currentState = states.CLEAR_BOX;
                    }
                    break;
                case states.CLEAR_BOX:
                    if (currentLine >= text.Count-1)
                        currentState = states.DONE;
                    else
                    {
                        // The next page starts on the line after the one just finished. Example:
                        // with 5 lines, page one covers 0 to 2, then topLine becomes 3.
                        topLine = currentLine + 1;
                        currentLine = topLine;
                        currentChar = 0;
                        currentState = states.WAIT_FOR_CHAR;
                    }
                    break;
                case states.DONE:
                    isDismissed = true;
                    break;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Draws the completed lines topLine to currentLine - 1 in full, placing each
            // ColourText segment after the previous one's measured width; each row sits 3 pixels
            // above its LineSpacing multiple.
            for (int i = 0; i < (currentLine - topLine); i++)
            {
                float xOffset = 0;
                foreach (ColourText str in text[i + topLine])
                {
                    spriteBatch.DrawString(TextWriterSpriteFont.font, str.text,
                        new Vector2(textboxOffset.X+ xOffset, textboxOffset.Y+(i * TextWriterSpriteFont.font.LineSpacing - 3)), str.colour);
                    xOffset += TextWriterSpriteFont.font.MeasureString(str.text).X;
                }
            }

            if (currentLine < text.Count)
            {

                // Spreads currentChar + 1 visible characters across the current line's segments.
                // Example: currentChar 4 with segments "Hi " and "there" draws "Hi " then "th".
                int charsRemaining = currentChar + 1;
                float xOffsetForCurLine = 0;
                foreach (ColourText str in text[currentLine])
                {
                    int charsToWrite = charsRemaining;
                    if (charsRemaining > str.text.Length)
                        charsToWrite = str.text.Length;

                    String strPart = str.text.Substring(0, charsToWrite);
                    spriteBatch.DrawString(TextWriterSpriteFont.font, strPart,
                        new Vector2(textboxOffset.X + xOffsetForCurLine, textboxOffset.Y + ((currentLine - topLine) * TextWriterSpriteFont.font.LineSpacing - 3)), str.colour);

                    charsRemaining -= charsToWrite;
                    if (charsRemaining <= 0)
                        break;
                    else
                        xOffsetForCurLine += TextWriterSpriteFont.font.MeasureString(strPart).X;

                }
            }
        }
    }
}
