/*
 * Draws pieces of an overworld switch puzzle. A static helper paints a switch in its pressed or
 * open pose, and SwitchHUD is a map object that shows one line of outlined text. SwitchHUD is
 * one-shot per frame: setDisplayString arms it, and the next Draw shows the text and disarms it. A
 * caller must therefore call setDisplayString every frame to keep the text visible.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPGEngine.items;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
    public static class HauntedHouseSwitch
    {
        public static void DrawSwitch(SpriteBatch sb, int screenX, int screenY, Color tint, bool isPressed)
        {
            // The base is always drawn untinted and only the lever takes the tint. The open lever
            // is taller (25 pixels against 11), so it starts 13 pixels higher.
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostswitch-base"),         new Rectangle(screenX + 23,     screenY + 80,   51, 16), Color.White);
            if (isPressed)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("ghostswitch-switchclosed"), new Rectangle(screenX + 30,     screenY + 80,   37, 11), tint);
            }
            else
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("ghostswitch-switchopen"),   new Rectangle(screenX + 29,     screenY + 67,   37, 25), tint);
            }
        }
    }


    public class SwitchHUD : WorldMapObject
    {
        private bool doDisplay= false;
        private int X;
        private int Y;
        private string str;
        private Color colour;

        /// <summary>
        /// Its bounds span the whole map in tiles, so the object is not tied to one spot.
        /// </summary>
        public SwitchHUD(WorldMapLayer layer) : base(layer, new Rectangle(0, 0, layer.getWorldMap().getMapTileDimensions().X, layer.getWorldMap().getMapTileDimensions().Y))
        {
        }


        public void setDisplayString(int X, int Y, string str, Color colour)
        {
            doDisplay = true;
            this.X = X;
            this.Y = Y;
            this.str = str;
            this.colour = colour;

        }

        /// <summary>
        /// Returns UNDEFINED for every tile, whatever the coordinates.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.UNDEFINED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            if (!doDisplay)
            {
                return;
            }

            doDisplay = false;
            
            // i and j each take only -2 and 2. This gives four black copies offset diagonally by 2
            // pixels, which form an outline behind the coloured text drawn last.
            for (int i = -2; i <= 2; i += 4)
            {
                for (int j = -2; j <= 2; j += 4)
                {
                    sb.DrawString(TextWriterSpriteFont.boldDamageFont, str, new Vector2(X+i, Y+j), Color.Black);
                }
            }
            sb.DrawString(TextWriterSpriteFont.boldDamageFont, str, new Vector2(X, Y), colour);

        }
    }
}
