/*
 * Value type pairing an integer speed with a draw rectangle for the title screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using System.Xml.Serialization;

namespace RPGEngine
{
    public struct TitleScreenTextBulb
    {
        public int speed;
        public Rectangle drawRect;
    }
}
