/*
 * Pairs a piece of text with a colour; TextWriterLine is a list of these segments.
 */
using Microsoft.Xna.Framework;

namespace RPGEngine.misc
{
    public struct ColourText
    {
        public Color colour;
        public string text;

        public ColourText(Color aColour, string aText)
        {
            colour = aColour;
            text = aText;
        }
    }
}
