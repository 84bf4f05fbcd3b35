/*
 * Paints a glow behind the target combatant that pulses in brightness. Update advances a frame
 * counter and turns it into an alpha value. Draw hands the stored tint, with that alpha, to
 * SpecialResilience.drawBackGlow. Until the first Update the alpha is zero, so nothing shows.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    /**********************************************/
    /* Battle ALLY HP Healer                      */
    /* Gently paints a pulsing glow of the given  */
    /* tint behind an ally.                       */
    /**********************************************/
    public class AllyHPHealer
    {
        private int frameNo;
        private byte alpha;
        private BattleCombatant target;
        private Microsoft.Xna.Framework.Color tint;

        /**********************/
        /* Initializer Method */
        /**********************/
        public AllyHPHealer(BattleCombatant ally, Microsoft.Xna.Framework.Color colour)
        {
            target = ally;
            tint = colour;
        }

        /********************/
        /* Frame Update     */
        /********************/
        public void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            frameNo++;
            // Sine of frameNo/5 swings between -1 and 1, so alpha runs from 85-65=20 to 85+65=150,
            // one pulse about every 31 frames (2π×5).
            alpha = (byte)(System.Math.Sin(frameNo / 5.0f) * 65.0 + 85.0);
        }

        /********************/
        /* Draw             */
        /********************/
        public void Draw(Microsoft.Xna.Framework.GameTime gameTime, SpriteBatch sb)
        {
            SpecialResilience.drawBackGlow(sb, target, new Microsoft.Xna.Framework.Color(tint.R, tint.G, tint.B, (int)alpha));
        }
    }
}
