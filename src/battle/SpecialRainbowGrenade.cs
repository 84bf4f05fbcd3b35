/*
 * Plays the rainbow grenade effect. A row of twelve coloured flame particles appears one by one,
 * and once they have all faded, an AttackAllHandler damages every enemy. Update moves attackStage
 * from 1 (sound) to 2 (spawn and fade particles), 3 (set up damage), 4 (wait for the handler) and
 * 5, then back to 0. Draw shows the particles only in stage 2. The particle list is cleared in
 * stage 3, so a later use starts empty.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.audio;

namespace RPGEngine.battle
{
    public class SpecialRainbowGrenade : BattleSpecialAttack
    {
        /// <summary>
        /// One colour per particle, indexed by spawn order. There are twelve entries, matching the
        /// twelve-particle cap in Update.
        /// </summary>
        private static Color[] explosionColours = {
            new Color( (byte) 255, 20, 20),
            new Color( (byte) 255, 104, 20),
            new Color( (byte) 255, 194, 20),
            new Color( (byte) 254, 255, 20),
            new Color( (byte) 170, 255, 20),
            new Color( (byte) 50, 255, 20),
            new Color( (byte) 20, 255, 158),
            new Color( (byte) 20, 255, 255),
            new Color( (byte) 20, 140, 255),
            new Color( (byte) 20, 44, 255),
            new Color( (byte) 146, 20, 255),
            new Color( (byte) 255, 20, 255)
        };

        private List<FireParticleMotionless> fireParticles;
        private AttackAllHandler damager;

        public SpecialRainbowGrenade()
            : base(BattleSpecialAttack.ID.RAINBOW_GRENADE, "the Rainbow Grenade", 0, 0, BattleSpecialAttack.TargetType.NONE_NEEDED, null, null)
        {
            fireParticles = new List<FireParticleMotionless>();
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (attackStage == 2)
            {
                foreach (FireParticleMotionless particle in fireParticles)
                {
                    particle.Draw(gameTime, sb);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            if (attackStage == 1)
            {
                //make explosion
                attackStage = 2;
                // attackFrame is reused in stage 2 as a counter that cycles from 0 to 2.
                attackFrame = 0;
                MusicHandler.playSoundEffect("rainbowgrenade");
            }
            else if (attackStage == 2)
            {
                foreach (FireParticleMotionless particle in fireParticles)
                {
                    particle.Update(gameTime);
                }
                int particleCount = fireParticles.Count;

                // A particle is added on every third update. The position steps 85 pixels right
                // per particle, and the height alternates between 290 and 360. Particle 3 lands at
                // x 415, y 360.
                if (particleCount < 12)
                {
                    attackFrame = (attackFrame + 1) % 3;
                    if (attackFrame == 0)
                    {
                        fireParticles.Add(new FireParticleMotionless(160 + 85 * particleCount, 290 + 70 * (particleCount % 2), 23, 23, explosionColours[particleCount]));
                    }
                }
                else
                {
                    //see if all particles are done
                    bool done = true;

                    // The stage ends only when every particle's alpha has reached 0.
                    foreach (FireParticleMotionless particle in fireParticles)
                    {
                        if (particle.alpha > 0)
                        {
                            done = false;
                            break;
                        }
                    }

                    if (done)
                    {
                        attackStage = 3;
                    }
                }
            }

            // This check is a plain if, not else if, so the damage setup runs in the same update
            // in which the last particle finishes fading.
            if (attackStage == 3)
            {
                //setup the attack
                fireParticles.Clear();

                attackStage = 4;
                attackFrame = 0;

                // Created fresh on each use. Stage 4 polls it until isDone reports true.
                damager = new AttackAllHandler(40, 50);
            }
            else if (attackStage == 4)
            {
                //do damage
                damager.Update(gameTime);
                if (damager.isDone())
                {
                    attackStage = 5;
                }
            }
            else if (attackStage == 5)
            {
                // Returning both counters to 0 ends the attack, one update after the damage
                // handler finishes.
                attackStage = 0;
                attackFrame = 0;
            }
        }
    }
}
