/*
 * Draws a looping particle effect, with blue "sleepyz" sprites or, for poison, purple
 * "poisonskull" sprites, that drift up and to the right, grow and fade out. SleepZAnimation owns a
 * ring of four particles. Each Update it restarts the next particle in turn about every 600 ms of
 * game time, then moves and fades all four, so several fading particles overlap.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace RPGEngine.battle
{
    public class SleepyZ
    {
        protected Rectangle spriteRect;
        /// <summary>
        /// Zero marks an idle particle, and both Draw overrides skip it.
        /// </summary>
        public byte alpha;
        public SleepyZ()
        {
            this.alpha = 0;
        }

        public virtual void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (this.alpha == 0) return;
            sb.Draw(BattleSpriteHashtable.GetSprite("sleepyz"), this.spriteRect,
                           new Color(120, 170, 255, (int)this.alpha));
        }

        public void Update(GameTime gameTime)
        {
            this.spriteRect.X += 1;
            this.spriteRect.Y -= 2;
            this.spriteRect.Width += 1;
            this.spriteRect.Height += 1;
            // The subtraction happens in int before the clamp, so the byte never wraps. From 255
            // the alpha reaches exactly 0 after 85 updates.
            this.alpha = (byte)Math.Max(0, this.alpha - 3);
        }
        public void Start(int startX, int startY)
        {
            this.spriteRect = new Rectangle(startX, startY, 30, 30);
            this.alpha = 255;
        }
        
    }

    public class PoisonSkull: SleepyZ
    {
        public PoisonSkull(): base()
        {
        }
        /// <summary>
        /// This override only swaps the sprite key and tint; motion and fade come from the base
        /// class.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (this.alpha == 0) return;
            sb.Draw(BattleSpriteHashtable.GetSprite("poisonskull"), this.spriteRect,
                            new Color(200, 0, 255, (int)this.alpha));
        }

    }

    class SleepZAnimation
    {
        /// <summary>
        /// The particles are reused round robin, and resetItemIndex names the next one to restart.
        /// </summary>
        SleepyZ[] sleepzlist;
        int resetItemIndex;
        int frameNo;
        int X;
        int Y;
        bool poison;

        public SleepZAnimation(int startX, int startY, bool isPoison)
        {
            if (isPoison)
            {
                this.sleepzlist = new PoisonSkull[4];
                for (int i = 0; i < 4; i++)
                {
                    this.sleepzlist[i]= new PoisonSkull();
                }
            }
            else
            {
                this.sleepzlist = new SleepyZ[4];
                for (int i = 0; i < 4; i++)
                {
                    this.sleepzlist[i] = new SleepyZ();
                }
            }
            this.resetItemIndex = 0;
            this.frameNo = 0;
            this.X = startX;
            this.Y = startY;
            this.poison = isPoison;
        }

        public void Update(GameTime gameTime)
        {
            // A restart happens on the first update and on the update after each reset of frameNo.
            // The restarted particle is then updated in the same call.
            if (this.frameNo == 0)
            {
                this.sleepzlist[this.resetItemIndex].Start(this.X, this.Y);
                this.resetItemIndex = (this.resetItemIndex + 1) % 4;
            }

            foreach (SleepyZ sz in this.sleepzlist) sz.Update(gameTime);
            this.frameNo += gameTime.ElapsedGameTime.Milliseconds;
            // At 16 ms per update frameNo passes 600 after 38 updates, so restarts are 38 updates
            // apart. Each particle lasts 85 updates, so at most three are visible and four slots
            // suffice.
            if (this.frameNo > 600)
        	{
				this.frameNo = 0;
			}
        }

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            foreach (SleepyZ sz in this.sleepzlist) sz.Draw(gameTime, sb);
        }
    }
}
