/*
 * Plays a sulfur-rain attack. After a rumbling wind-up, drops are spawned every other attack frame
 * at random X positions. Each drop falls diagonally and bursts into a fire particle, and once
 * every burst has faded an AttackAllHandler deals the damage. SpecialBrimstoneRain drives
 * attackStage 1 to 6 and owns the BrimstoneRaindrop list, which it fills, updates, trims from the
 * front and draws only in stages 3 and 4.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class BrimstoneRaindrop
    {
        /// <summary>
        /// Per-update step of 20 px left and 35 px down, shared by every drop.
        /// </summary>
        private const int deltaX = 20;
        private const int deltaY = 35;

        private int X;
        private int Y;
        private int finishY;

        private Boolean isExploded;
        private FireParticleMotionless explosion;

        public BrimstoneRaindrop(int explosionX, int explosionY)
        {
            this.finishY = explosionY;
            this.isExploded = false;

            // The start X is offset right by the horizontal distance the drop covers while
            // falling. With explosionY 390, (390 + 20) / 35 is 11, so X starts 220 px right of
            // explosionX at Y -20. After 12 updates Y is 400, which is past 390, X has moved 240
            // px left, and the burst lands at explosionX - 20.
            this.X = explosionX + ((this.finishY + BrimstoneRaindrop.deltaX) / BrimstoneRaindrop.deltaY)
                * BrimstoneRaindrop.deltaX;
            this.Y = -20;
        }

        public void Update(GameTime gameTime)
        {
            if (this.isExploded)
            {
                this.explosion.Update(gameTime);
                return;
            }

            this.X -= BrimstoneRaindrop.deltaX;
            this.Y += BrimstoneRaindrop.deltaY;

            // The burst is placed on finishY, not on the overshot Y, and later updates only
            // advance the explosion.
            if (this.Y > this.finishY)
            {
                this.explosion = new FireParticleMotionless(X - 10, finishY-10, 40, 40, new Color(200, 180, 0));
                this.isExploded = true;
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (isExploded)
            {
                this.explosion.Draw(gameTime, sb);
                return;
            }

            sb.Draw(BattleSpriteHashtable.GetSprite("brimstone"), new Rectangle(this.X, this.Y, 80, 143),
                null, Color.White, 0.5f, new Vector2(41, 104), SpriteEffects.None, 0.0f);
        }

        /// <summary>
        /// A drop still falling is never done; a burst drop is done once its explosion's alpha is 0
        /// or below.
        /// </summary>
        public Boolean isDone()
        {
            return this.isExploded && this.explosion.alpha <= 0;
        }
    }

    public class SpecialBrimstoneRain : BattleSpecialAttack
    {
        private List<BrimstoneRaindrop> brimstones;
        private int totalNumOfBrimstones;

        AttackAllHandler damager;

        public SpecialBrimstoneRain() : base(ID.BRIMSTONE_RAIN, "Brimstone Rain", 17, 14, TargetType.NONE_NEEDED,
            "Showers your enemies in piping-hot balls of sulfur", "from the sky.")
        {
            this.brimstones = new List<BrimstoneRaindrop>();
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (attackStage == 1)
            {
                attackStage = 2;
                attackFrame = 0;
                totalNumOfBrimstones = 0;

                RumbleHandler.startRumble(100, 0.2f, 0.2f);

                audio.MusicHandler.playSoundEffect("brimstonerain_rumble");
            }
            else if (attackStage == 2)
            {
                attackFrame++;
                if (attackFrame > 100)
                {
                    attackFrame = 0;
                    attackStage++;
                }
            }
            else if (attackStage == 3)
            {
                // Adds one drop on each even attackFrame, at a random X in [200, 1000) with its
                // burst line at Y 390.
                if (attackFrame % 2 == 0)
                {
                    totalNumOfBrimstones++;
                    this.brimstones.Add(new BrimstoneRaindrop(StaticUtilities.getRNG().Next(200, 1000), 390));
                }

                if (attackFrame % 10 == 1)
                {
                    audio.MusicHandler.playSoundEffect("brimstonerain_whoosh");
                }

                foreach (BrimstoneRaindrop str in brimstones)
                {
                    str.Update(gameTime);
                }

                if (this.attackFrame == 11)
                {
                    RumbleHandler.startRumble(110, 1, 1);
                }

                // All drops share the same 12-update fall, so the oldest sits at the front; at
                // most one finished drop is removed per frame.
                if (brimstones.Count > 0 && brimstones[0].isDone())
                {
                    brimstones.RemoveAt(0);
                }

                // Spawning stops after the 46th drop; drops still in flight finish during stage 4.
                if (totalNumOfBrimstones > 45)
                {
                    attackStage++;
                }
            }
            else if (attackStage == 4)
            {
                // Stays true for an empty list, so damage starts as soon as no unfinished drop
                // remains.
                bool donzo = true;

                foreach (BrimstoneRaindrop str in brimstones)
                {
                    str.Update(gameTime);
                    if (!str.isDone())
                        donzo = false;
                }

                if (donzo)
                {
                    damager = new AttackAllHandler(this.attackUser.getAttack(true), 115);
                    attackStage++;
                }
            }
            else if (attackStage == 5)
            {
                damager.Update(gameTime);
                if (damager.isDone())
                {
                    attackStage++;
                }
            }
            else if (attackStage == 6)
            {
                // Clearing the list lets the next use start empty before the stage returns to 0.
                this.brimstones.Clear();
                this.attackFrame = 0;
                this.attackStage = 0;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (attackStage == 3 || attackStage == 4)
            {
                foreach (BrimstoneRaindrop str in brimstones)
                {
                    str.Draw(gameTime, sb);
                }
            }
        }
    }
}
