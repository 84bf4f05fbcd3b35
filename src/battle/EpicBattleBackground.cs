/*
 * Animates a background of sparks that rise from below the screen and share one slowly shifting
 * tint. Update recycles a spark that has left the top, or adds a new one, on every third call. It
 * then moves every spark upward by its own speed and advances the colour blend factor. Draw blends
 * the current palette colour with the next one and draws each spark in that colour. All state is
 * static, so every caller shares one spark list and one colour cycle.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class EpicBackgroundSpark
    {
        public Rectangle drawRect;
        public int speed;
    }

    public static class EpicBattleBackground
    {
        /// <summary>
        /// Sparks are reused rather than removed, so the list grows only when no spark has a Y
        /// below -10 at spawn time.
        /// </summary>
        static List<EpicBackgroundSpark> sparks = new List<EpicBackgroundSpark>();
        /// <summary>
        /// Counts 0, 1, 2 so that a spawn happens on one Update call in three.
        /// </summary>
        static int frame = 0;

        static Color[] interpColours = new Color[]
        {
            Color.White,
            new Color((byte) 255, (byte) 30, (byte) 60),
            new Color((byte) 30, (byte) 255, (byte) 60),
            new Color((byte) 40, (byte) 40, (byte) 255)
        };

        /// <summary>
        /// Index of the palette colour the blend starts from; the blend moves toward the next
        /// index, wrapping after the last.
        /// </summary>
        static int currentInterpColour = 0;
        static float interpColourFactor = 0.0f;

        public static void Update(GameTime gameTime)
        {
            if (frame == 0)
            {
                // Finds the first spark that has risen past y = -10, above the top edge, so it can
                // be reused.
                int targetSpark = -1;
                for (int i = 0; i < sparks.Count; i++)
                {
                    if (sparks[i].drawRect.Y < -10)
                    {
                        targetSpark = i;
                        break;
                    }
                }

                if (targetSpark == -1)
                {
                    sparks.Add(new EpicBackgroundSpark());
                    targetSpark = sparks.Count - 1;
                }

                // Respawns below the bottom edge at a random X in [10, 1200), because Next's upper
                // bound is exclusive.
                sparks[targetSpark].drawRect.Y = 740;
                sparks[targetSpark].drawRect.X = StaticUtilities.getRNG().Next(10, 1200);

                // Width is 8 to 21 and height is twice the width. Speed is 10 plus twice the
                // width, so larger sparks rise faster: width 8 moves 26 pixels per call and width
                // 21 moves 52.
                int width = StaticUtilities.getRNG().Next(8, 22);
                sparks[targetSpark].drawRect.Width = width;
                sparks[targetSpark].drawRect.Height = width*2;
                sparks[targetSpark].speed = 10 + (width * 2);
            }
            frame = (frame + 1) % 3;


            for (int i = 0; i < sparks.Count; i++)
            {
                sparks[i].drawRect.Y -= sparks[i].speed;
            }

            // *slowly* drift the colours...
            if (interpColourFactor >= 1.0f)
            {
                interpColourFactor = 0.0f;
                // The factor grows by 0.001 per call, so each colour-to-colour transition takes
                // about 1000 calls before moving on to the next of the four colours.
                currentInterpColour = (currentInterpColour + 1) % interpColours.Length;
            }
            else
            {
                interpColourFactor += 0.001f;
            }
        }

        public static void Draw(SpriteBatch sb)
        {
            // The next index wraps with modulo, so the last colour blends back into the first.
            Color interpColour = StaticUtilities.colourInterpolation(
                interpColours[currentInterpColour],
                interpColours[(currentInterpColour + 1) % interpColours.Length],
                interpColourFactor);

            foreach (EpicBackgroundSpark spark in sparks)
            {
                sb.Draw(BattleSpriteHashtable.GetSprite("epicbattlebg"),
                    spark.drawRect, interpColour);
            }
        }
    }
}
