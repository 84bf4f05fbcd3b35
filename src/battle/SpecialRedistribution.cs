/*
 * Plays Redistribution. The PP of every ally is pooled and each ally's PP is zeroed. An orb rises
 * from each ally, hovers, turns red and drops, and then the pool is split evenly.
 * RedistributionOrb runs its own four-state motion from its own frame counters.
 * SpecialRedistribution creates one orb per ally, updates and draws them in stage 2, and waits on
 * the first orb only, since all orbs are created on the same frame with the same timings; stage 4
 * then idles for 25 frames before returning to stage 0.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class RedistributionOrb
    {
        /// <summary>
        /// Window within the hover state, in frames, over which the tint blends to red.
        /// </summary>
        private const int firstRedFrame = 65;
        private const int lastRedFrame = 80;

        private float X;
        private float Y;

        /// <summary>
        /// 0 is rising, 1 hovering, 2 falling and 3 done; frameNo restarts at 0 on each change.
        /// </summary>
        private int state;
        private int frameNo;
        private int ringFrameNo;

        private Color tint;
        private Color originalTint;

        public RedistributionOrb(int aX, int aY, Color atint)
        {
            this.state = 0;
            this.frameNo = 0;
            this.ringFrameNo = 0;

            this.X = aX;
            this.Y = aY;
            this.tint = atint;
            this.originalTint = atint;
        }

        public void Update(GameTime gameTime)
        {
            this.frameNo++;
            // The ring pulse cycles through 0 to 9 regardless of state, growing the ring from 46
            // to 100 px square around the orb.
            this.ringFrameNo = (this.ringFrameNo + 1) % 10;

            if (state == 0)
            {
                // The rise slows linearly: 11.66 px at frame 1, 0 at frame 35, and a slight drop
                // at frame 36, when state 1 begins. The total rise is about 204 px.
                this.Y -= 12 - 12 * (float)frameNo/35;

                if (this.frameNo > 35)
                {
                    this.state = 1;
                    this.frameNo = 0;
                }
            }
            else if (state == 1)
            {
                this.Y += (float)Math.Cos((float) frameNo/15);

                if (this.frameNo > 140)
                {
                    this.state = 2;
                    this.frameNo = 0;
                }

                // Frames 66 to 79 blend from the original tint toward red by (frameNo - 65) / 15,
                // and frame 80 sets pure red, which the orb then keeps.
                if (this.frameNo > firstRedFrame && this.frameNo < lastRedFrame)
                {
                    this.tint = StaticUtilities.colourInterpolation(this.originalTint, Color.Red,
                        (this.frameNo-firstRedFrame)/(float)(lastRedFrame-firstRedFrame));
                }
                else if (this.frameNo == lastRedFrame)
                {
                    this.tint = Color.Red;
                }

            }
            else if (state == 2)
            {
                // Falls 10 px per frame for 22 frames, 220 px in all, before reporting done.
                this.Y += 10f;
                if (this.frameNo > 21)
                {
                    this.state = 3;
                    this.frameNo = 0;
                }
            }
        }

        public bool isDone()
        {
            return this.state == 3;
        }

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            sb.Draw(BattleSpriteHashtable.GetSprite("hypnosisring"),
                new Rectangle((int)(X - 3 * ringFrameNo + 1), (int)(Y - 3 * ringFrameNo + 1),
                    46 + 6 * ringFrameNo, 46 + 6 * ringFrameNo), StaticUtilities.colourInterpolation(
                    this.tint, Color.White, 0.3f));

            sb.Draw(BattleSpriteHashtable.GetSprite("redistributionorb"),
                new Rectangle((int)this.X, (int)this.Y, 46, 46), tint);
        }
    }

    public class SpecialRedistribution : BattleSpecialAttack
    {
        private List<RedistributionOrb> orbs;
        private int totalPP;

        public SpecialRedistribution() : base(ID.REDISTRIBUTION, "Redistribution", 19, 4, TargetType.NONE_NEEDED,
            "Takes the PP of all party members and equally distributes", "them.")
        {
            
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (attackStage == 1)
            {
                this.orbs = new List<RedistributionOrb>();
                this.totalPP = 0;

                for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
                {
                    // PP is taken from each ally as it is visited. The orb colour depends only on
                    // ally type, with a fallback colour for any other type.
                    this.totalPP += GlobalBattleHandler.getAlly(i).currentPP;
                    GlobalBattleHandler.getAlly(i).currentPP = 0;

                    Color colour;

                    switch (GlobalBattleHandler.getAlly(i).getAllyType())
                    {
                        case BattleAlly.AllyType.PLAYER:
                            colour = new Color(90, 90, 245);
                            break;
                        case BattleAlly.AllyType.LIAM_BATDEMON:
                            colour = new Color(245, 110, 0);
                            break;
                        case BattleAlly.AllyType.JOSH_DRAGON:
                            colour = new Color(40, 190, 40);
                            break;
                        default:
                            colour = new Color(205, 30, 245);
                            break;
                    }

                    // Orbs start a third of the way across the ally's draw rectangle and 30 px
                    // above it.
                    this.orbs.Add(new RedistributionOrb(
                        GlobalBattleHandler.getAlly(i).getDrawRect().X + 
                        GlobalBattleHandler.getAlly(i).getDrawRect().Width/3,
                        GlobalBattleHandler.getAlly(i).getDrawRect().Y - 30,
                        colour
                        ));
                }

                audio.MusicHandler.playSoundEffect("maria-redistribution");
                attackStage = 2;
            }
            else if (attackStage == 2)
            {
                foreach (RedistributionOrb orb in this.orbs)
                {
                    orb.Update(gameTime);
                }

                if (orbs[0].isDone())
                {
                    this.attackStage = 3;
                    this.attackFrame = 0;
                }
            }
            else if (attackStage == 3)
            {
                this.orbs.Clear();

                // Integer division: 100 PP over 3 allies gives 33 each, and the remaining 1 is not
                // handed out.
                int num = this.totalPP / GlobalBattleHandler.getAllyLength(true);
                for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
                {
                    GlobalBattleHandler.getAlly(i).currentPP = num;
                }

                this.attackStage = 4;
            }
            else if (attackStage == 4)
            {
                // Short pause after the split; attackFrame was reset when stage 3 was entered.
                if (this.attackFrame > 25)
                {
                    this.attackStage = 0;
                    this.attackFrame = 0;
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (this.attackStage == 2)
            {
                foreach(RedistributionOrb orb in this.orbs)
                {
                    orb.Draw(gameTime, sb);
                }
            }
        }
    }
}
