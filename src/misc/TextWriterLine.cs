/*
 * A commentary line made of coloured segments, with a helper that builds a single white segment
 * and a method that counts characters.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace RPGEngine.misc
{
    public class TextWriterLine : List<ColourText>
    {
        /// <summary>
        /// Adds up the character counts of all segments. A segment whose text is null would throw
        /// here.
        /// </summary>
        public int GetLength()
        {
            int length = 0;
            foreach (ColourText colourText in this)
            {
                length += colourText.text.Length;
            }
            return length;
        }

        /// <summary>
        /// Wraps plain text as one white segment; every enemy message above is built through this.
        /// </summary>
        public static TextWriterLine simpleLine(string text)
        {
            ColourText colourText;
            colourText.text = text;
            colourText.colour = Color.White;
            TextWriterLine line = new TextWriterLine();
            line.Add(colourText);
            return line;
        }

        public TextWriterLine()
        {
        }
    }
}
