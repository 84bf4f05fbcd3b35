/*
 * Provides the breath attacks. SpecialBreath streams FireParticle sprites from the user toward the
 * target, applies damage once, and waits for the particles to fade. Each FireParticle flies in a
 * straight line at 7 px per frame, grows, shifts from a start tint to a finish tint, and fades out
 * over the second half of its path. SpecialBreath's id chooses the colours, sound, emission point
 * and damage strength, and its Draw switches the sprite batch to additive blending for the
 * particles.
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
    public class FireParticle
    {
        private float Xdelta;
        private float Ydelta;

        private float X;
        private float Y;

        public byte alpha;
        private byte alphaDiff;

        private int width;
        private int height;
        private int widthDelta;
        private int heightDelta;

        private float rotation;

        private Color startColour;
        private Color finishColour;

        private int frameLifetime;
        private int currentFrame;

        public FireParticle(int X0, int Y0, int X1, int Y1, 
            Color start, Color finish)
        {
            this.X = X0;
            this.Y = Y0;
            this.alpha = 255;
            this.width = 70;
            this.height = 51;

            // Velocity is a 7 px step along the angle to the target, and frameLifetime is the path
            // length divided by 7, so the particle arrives near the target on its last frame.
            double rads = Math.Atan2(Y1 - Y, X1 - X);
            this.Xdelta = (float) (7.0 * Math.Cos(rads));
            this.Ydelta = (float) (7.0 * Math.Sin(rads));

            int totalLength = (int)Math.Sqrt((Y1-Y)*(Y1-Y) + (X1-X)*(X1-X));
            this.frameLifetime = totalLength / 7;

            // For a 700 px path: frameLifetime is 100, alphaDiff is 255 / 50 = 5, and growth is
            // 150 / 100 = 1 px per frame. The path must be at least 14 px, since frameLifetime / 2
            // is a divisor.
            this.alphaDiff = (byte)(255 / (frameLifetime / 2));
            this.widthDelta = (int) (150 / frameLifetime);
            this.heightDelta = (int)(150 / frameLifetime);

            int degrees = StaticUtilities.getRNG().Next(360);
            this.rotation = MathHelper.ToRadians(degrees);

            this.startColour = start;
            this.finishColour = finish;

            this.currentFrame = 0;
        }

        public void Update(GameTime gameTime)
        {
            this.X += this.Xdelta;
            this.Y += this.Ydelta;
            this.width += widthDelta;
            this.height += heightDelta;
            this.currentFrame++;

            // Fading starts at half the lifetime. In the 700 px case alpha is 250 at frame 50 and
            // 0 at frame 100, and the Max keeps it from wrapping below 0.
            if (this.currentFrame >= this.frameLifetime/2)
                this.alpha = (byte)Math.Max(0, alpha-alphaDiff);
        }

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            // The colour blends by the share of lifetime used, capped at 1; the alpha from Update
            // then replaces the blend's alpha.
            Color refColour = StaticUtilities.colourInterpolation(this.startColour, this.finishColour,
                Math.Min(1, 1.0f*currentFrame / this.frameLifetime));
            refColour.A = this.alpha;

            sb.Draw(BattleSpriteHashtable.GetSprite("firebreathparticle"),
    new Rectangle((int)this.X, (int)this.Y, this.width, this.height),
    null, refColour, this.rotation, new Vector2(134, 100), SpriteEffects.None, 0.0f);
        }
    }

    public class SpecialBreath : BattleSpecialAttack
    {
        private List<FireParticle> particles;

        private Color colour1;
        private Color colour2;

        public SpecialBreath(ID id) : base(id, "Ice Breath", 19, 11, TargetType.ENEMIES,
            "Shoots a stream of frosty air at an enemy.", "")
        {
            this.particles = new List<FireParticle>();

            // ICE_BREATH gets one colour pair and every other id gets the other; the name and
            // description stay the same for all ids.
            if (id == ID.ICE_BREATH)
            {
                this.colour1 = new Color(216, 243, 243);
                this.colour2 = new Color(65, 199, 241);
            }
            else
            {
                this.colour1 = new Color(255, 130, 0);
                this.colour2 = new Color(255, 10, 0);
            }
        }

        /// <summary>
        /// Needs an open batch. It ends the caller's batch, draws the particles additively, then
        /// reopens with NonPremultiplied blending, so any other Begin settings the caller used are
        /// not restored.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            sb.End();
            sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);

            foreach (FireParticle particle in this.particles)
            {
                particle.Draw(gameTime, sb);
            }

            sb.End();
            sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (attackStage == 1)
            {
                this.attackStage = 2;
                this.attackFrame = 0;

                // NORMAL_MARIA_SLAP and any unlisted id play no sound.
                switch (this.id)
                {
                    case ID.NORMAL_MARIA_SLAP:
                        break;
                    case ID.NORMAL_JOSH_FIRE:
                    case ID.STEVE_FIRE_BREATH:
                        audio.MusicHandler.playSoundEffect("joshbreath");
                        break;
                    case ID.ICE_BREATH:
                        audio.MusicHandler.playSoundEffect("icebreath");
                        break;
                }
            }
            else if (attackStage == 2 && attackFrame >= 70)
            {
                this.attackStage = 3;
                attackFrame = 0;

                // Damage strength: 135 for ICE_BREATH, 35 for NORMAL_JOSH_FIRE, and 60 for any
                // other id.
                if (id == ID.ICE_BREATH)
                {
                    attackTarget.doDamageAnimation(attackTarget.damageFormula(attackUser.getAttack(true), 135));
                }
                else if (id == ID.NORMAL_JOSH_FIRE)
                {
                    attackTarget.doDamageAnimation(attackTarget.damageFormula(attackUser.getAttack(true), 35));
                }
                else
                {
                    attackTarget.doDamageAnimation(attackTarget.damageFormula(attackUser.getAttack(true), 60));
                }
            }
            else if (attackStage == 3 && attackTarget.damageAnimationDone())
            {
                attackStage = 4;
                attackFrame = 0;
            }
            else if (attackStage == 4)
            {
                if (this.particles == null || this.particles.Count == 0)
                {
                    this.attackStage = 0;
                    this.particles.Clear();
                }
            }

            // Runs after the stage checks, so bursts of two particles fall on attackFrame 0, 5,
            // ... 65. The first burst comes on the frame stage 2 begins, and none comes at 70
            // because the stage has already moved on.
            if (attackStage == 2 && attackFrame % 5 == 0)
            {
                int centreX;
                int centreY;

                // STEVE_FIRE_BREATH emits from a fixed offset inside the user's draw rectangle;
                // other ids emit from 40 px above its horizontal centre.
                if (id == ID.STEVE_FIRE_BREATH)
                {
                    centreX = attackUser.getDrawRect().X + 305;
                    centreY = attackUser.getDrawRect().Y + 244;
                }
                else
                {
                    centreX = attackUser.getDrawRect().X + attackUser.getDrawRect().Width / 2;
                    centreY = attackUser.getDrawRect().Y - 40;
                }

                for (int i = 0; i < 2; i++)
                {
                    this.particles.Add(new FireParticle(
                        centreX,
                        centreY,
                        attackTarget.getDrawRect().X + attackTarget.getDrawRect().Width / 2,
                        attackTarget.getDrawRect().Y + attackTarget.getDrawRect().Height / 2,
                        colour1, colour2));
                }
            }

            // Only the front particle is checked, so at most one faded particle leaves per frame,
            // and one that fades early waits behind older ones.
            if (this.particles.Count != 0 && this.particles[0].alpha == 0)
            {
                this.particles.RemoveAt(0);
            }

            foreach (FireParticle particle in this.particles)
            {
                particle.Update(gameTime);
            }
        }
    }
}
