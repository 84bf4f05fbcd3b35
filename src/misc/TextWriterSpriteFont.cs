/*
 * Holds the two sprite fonts in static fields. LoadFonts fills them from the content manager and
 * must run before anything reads them, since both start as null.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.misc
{
    public static class TextWriterSpriteFont
    {
        public static SpriteFont font;
        public static SpriteFont boldDamageFont;

        public static void LoadFonts(ContentManager cm)
        {
            font = cm.Load<SpriteFont>("debugfont");
            boldDamageFont = cm.Load<SpriteFont>("bolddamagefont");
        }
    }
}
