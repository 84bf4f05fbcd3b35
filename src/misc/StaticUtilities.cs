/*
 * Holds shared helpers for the overworld and drawing code: linear colour blending, reversing a
 * movement direction, building a white copy of a texture, and one Random that every caller of
 * getRNG shares.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.overworld;

namespace RPGEngine.misc
{
    public static class StaticUtilities
    {
        private static Random rng = new Random();

        /// <summary>
        /// Blends each channel separately and rounds the result: interp 0 gives colour1, 1 gives
        /// colour2, and blending R from 0 to 200 at 0.25 gives 50.
        /// </summary>
        public static Color colourInterpolation(Color colour1, Color colour2, float interp)
        {
            return new Color()
            {
                R = (Byte)Math.Round(colour1.R + (colour2.R - colour1.R) * interp),
                G = (Byte)Math.Round(colour1.G + (colour2.G - colour1.G) * interp),
                B = (Byte)Math.Round(colour1.B + (colour2.B - colour1.B) * interp),
                A = (Byte)Math.Round(colour1.A + (colour2.A - colour1.A) * interp)
            };
        }

        public static CharacterMovement.Direction getOppositeDirection(CharacterMovement.Direction dir)
        {
            switch(dir)
            {
                case CharacterMovement.Direction.LEFT:
                    return CharacterMovement.Direction.RIGHT;
                case CharacterMovement.Direction.RIGHT:
                    return CharacterMovement.Direction.LEFT;
                case CharacterMovement.Direction.UP:
                    return CharacterMovement.Direction.DOWN;
                case CharacterMovement.Direction.DOWN:
                    return CharacterMovement.Direction.UP;
                // NONE, and any value not listed above, maps to NONE.
                default:
                    return CharacterMovement.Direction.NONE;
            }
        }

        public static Texture2D createWhiteSilhouette(Texture2D source)
        {
            Texture2D silhouette = new Texture2D(source.GraphicsDevice, source.Width, source.Height);

            Color[] cols = new Color[source.Width * source.Height];

            source.GetData<Color>(cols);

            // Only RGB is overwritten, so each pixel keeps its alpha and the result is the
            // source's shape filled with white.
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i].R  = (Byte)255;
                cols[i].G  = (Byte)255;
                cols[i].B  = (Byte)255;
            }

            silhouette.SetData<Color>(cols);

            return silhouette;
        }

        /// <summary>
        /// Returns the same instance on every call, so the random sequences of different callers
        /// interleave.
        /// </summary>
        public static Random getRNG()
        {
            return rng;
        }


    }
}
