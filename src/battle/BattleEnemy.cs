/*
 * Turns a combatant into an on-screen enemy with a turn flag, experience and money rewards, a
 * hover pulse, a flicker when hit, a rising damage number and a death sequence. doTurnAction
 * raises nowOurTurn and zeroes turnStage. Subclasses then drive their move from Update and clear
 * the flag, which getTurnFinished reports back. doDamageAnimation starts two frame counters that
 * Update advances once per call, while Draw paints from those counters and is also the only place
 * that sets them back to zero. A death is noticed in Draw by comparing isDead with cachedDead; the
 * death message then goes to the battle's text commentary, and the counters are cleared once that
 * commentary is dismissed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class BattleEnemy : BattleCombatant
    {
        /// <summary>
        /// Phase angle in radians for the hover pulse. It advances 0.1 per Update and wraps at
        /// 6.28, so one pulse lasts about 63 updates.
        /// </summary>
        protected float menuHoverTintValue;
        protected Color spriteTint;
        private int exp;
        private int money;
        protected bool nowOurTurn;
        protected int turnStage;
        /// <summary>
        /// Zero means idle; from 1 upward it counts updates since the last hit. damageAnimationDone
        /// is true only at zero, and only Draw resets it to zero.
        /// </summary>
        private int damageAnimationFrame;
        private int deathAnimationFrame;
        /// <summary>
        /// Counts updates of the rising damage number from 1 to 55, then returns to 0, which hides
        /// the number.
        /// </summary>
        private int damageFactorAnimationFrame;
        /// <summary>
        /// The isDead value that Draw last saw, so a change between draws starts the death sequence
        /// once.
        /// </summary>
        private bool cachedDead;
        protected Texture2D enemyImage;
        protected Texture2D whiteSilhouette;
        private string lastDamageFactor;
        /// <summary>
        /// Pixels cut from the top of the silhouette during the fade. Update adds 8 per update for
        /// frames 10 to 19, reaching 80.
        /// </summary>
        private int deathAnimationRectOffset;

        public BattleEnemy(string aname, int ahp, int amaxhp, int aattack, int adefence, int aspeed, int givesExp, int givesMoney, string imageName, Rectangle adrawrect)
            : base(aname, ahp, amaxhp, aattack, adefence, aspeed, adrawrect)
        {
            menuHoverTintValue = 0f;
            spriteTint = Color.White;
            exp = givesExp;
            money = givesMoney;
            nowOurTurn = false;
            turnStage = 0;
            damageAnimationFrame = 0;
            deathAnimationFrame = 0;
            damageFactorAnimationFrame = 0;
            // Taking isDead at construction means an enemy built with 0 HP does not start a death
            // animation on its first Draw.
            cachedDead = isDead();
            enemyImage = BattleSpriteHashtable.GetSprite(imageName);
            whiteSilhouette = StaticUtilities.createWhiteSilhouette(enemyImage);
        }

        public override void doTurnAction()
        {
            // Subclasses read turnStage from 0 in their Update; the turn lasts until they set
            // nowOurTurn back to false.
            nowOurTurn = true;
            turnStage = 0;
        }

        public override bool getTurnFinished()
        {
            return !nowOurTurn;
        }

        public override void doDamageAnimation(int deltaHP)
        {
            // Both counters start at 1 because Update only advances counters that are already
            // above 0.
            damageAnimationFrame = 1;
            damageFactorAnimationFrame = 1;
            // Negated, so a hit of 9 is shown as "-9". The base call then plays the impact sound
            // and subtracts the HP through the clamping currentHP setter.
            lastDamageFactor = (-deltaHP).ToString();
            base.doDamageAnimation(deltaHP);
        }

        public override bool damageAnimationDone()
        {
            return damageAnimationFrame == 0;
        }

        public int getPrizeExp()
        {
            return exp;
        }

        public int getPrizeMoney()
        {
            return money;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // The pulse runs only while the player menu exists and highlights this enemy.
            // Otherwise the tint is white and the phase is reset, so the next highlight starts
            // from full white.
            if (GlobalBattleHandler.machine.playerMenu != null && GlobalBattleHandler.machine.playerMenu.getHighlightedEnemy() == this)
            {
                menuHoverTintValue = (menuHoverTintValue + 0.1f) % 6.28f;
                // The sine is mapped from -1..1 to 0..1 and used as the blend factor between white
                // and grey (100,100,100).
                spriteTint =
                    StaticUtilities.colourInterpolation(Color.White, new Color(100, 100, 100), (float)((0.5 * Math.Sin(menuHoverTintValue)) + 0.5));
            }
            else
            {
                spriteTint = Color.White;
                menuHoverTintValue = 0f;
            }

            if (damageAnimationFrame > 0)
                damageAnimationFrame++;

            // The number rises 3 px per update. At frame 55 it is 165 px above where it started,
            // and the counter then drops to 0.
            if (damageFactorAnimationFrame > 0 && damageFactorAnimationFrame < 55)
                damageFactorAnimationFrame++;
            else if (damageFactorAnimationFrame >= 55)
                damageFactorAnimationFrame = 0;

            // Update stops the death counter at 100. Draw does its own single increment at frame
            // 20 to move past the message stage.
            if (deathAnimationFrame > 0 && deathAnimationFrame < 100)
                deathAnimationFrame++;

            if (deathAnimationFrame >= 10 && deathAnimationFrame < 20)
                deathAnimationRectOffset += 8;
        }

        /// <summary>
        /// Override this to change what is shown after death. Each string becomes one line of the
        /// commentary.
        /// </summary>
        protected virtual List<string> GetDeathMessage()
        {
            List<string> deathMessage = new List<string>();
            deathMessage.Add(getName() + " was defeated!");
            return deathMessage;
        }

        private void drawDamageAmountInternal(SpriteBatch sb, int xOffset, int yOffset, Color colour) {
            // Starts 65 px below the top of the rect and 10 px left of its centre, then moves up 3
            // px for each frame of damageFactorAnimationFrame.
            sb.DrawString(TextWriterSpriteFont.boldDamageFont, lastDamageFactor, new Vector2(getDrawRect().X + (getDrawRect().Width / 2) - 10 + xOffset, getDrawRect().Y + 65 - (damageFactorAnimationFrame * 3) + yOffset), colour);
        }

        private void drawDamageAmount(SpriteBatch sb)
        {
            if (damageFactorAnimationFrame == 0)
                return;
            // Four black copies, offset 3 px diagonally, are drawn first, and the red copy on top
            // gives the number an outline.
            drawDamageAmountInternal(sb, -3, -3, Color.Black);
            drawDamageAmountInternal(sb, 3, -3, Color.Black);
            drawDamageAmountInternal(sb, -3, 3, Color.Black);
            drawDamageAmountInternal(sb, 3, 3, Color.Black);
            drawDamageAmountInternal(sb, 0, 0, new Color(255, 50, 70));
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            
            // Below frame 18 the sprite is drawn only when frame/3 is odd: frames 3-5, 9-11 and
            // 15-17, which gives three blinks. Returning early also delays the death check until
            // the flicker ends.
            if (damageAnimationFrame > 0 && damageAnimationFrame < 18) //the enemy flickers for a while.
            {
                if ((damageAnimationFrame / 3) % 2 == 1)
                {
                    PaintActualSprite(sb);
                }
                base.Draw(gameTime, sb);
                drawDamageAmount(sb);


                return; //we don't want to draw our regular animations over any of this!
            }

            if (cachedDead != isDead()) //we have died since our last update
            {
                cachedDead = isDead();
                if (isDead())
                {
                    deathAnimationFrame = 1;
                }
            }
            
            if (deathAnimationFrame > 0) //the enemy fades away.
            {
                // Frames 1 to 9 draw the normal sprite under a white silhouette whose alpha is 25
                // times the frame, from 25 to 225, so the enemy flashes toward white.
                if (deathAnimationFrame < 10)
                { //initial flashing.
                    PaintActualSprite(sb);
                    sb.Draw(whiteSilhouette, combatantDrawRect, new Color(255, 255, 255, (int)(byte)(25 * deathAnimationFrame)));
                    deathAnimationRectOffset = 0;
                }
                else if (deathAnimationFrame < 20)
                { //gradually dissappear
                    // Frames 10 to 19 shrink the silhouette from the top by
                    // deathAnimationRectOffset, with alpha 255 - 25*(frame-10): 255 at frame 10
                    // and 30 at frame 19. Math.Max keeps the height from going negative.
                    Rectangle smallerRect = new Rectangle(combatantDrawRect.X, combatantDrawRect.Y + deathAnimationRectOffset, combatantDrawRect.Width, Math.Max(0, combatantDrawRect.Height - deathAnimationRectOffset));
                    sb.Draw(whiteSilhouette, smallerRect, new Color(255, 255, 255, (int)(byte)(-25 * (deathAnimationFrame - 10) + 255)));
                }
                else if (deathAnimationFrame == 20)
                {
                    // Moving past 20 here means the death message is posted only once.
                    deathAnimationFrame++;
                    TextWriter death = new TextWriter();
                    GlobalBattleHandler.machine.setTextCommentary(death);
                    
                    List<String> deathMessage = GetDeathMessage();
                    TextWriterLine aline;
                    foreach (String s in deathMessage)
                    {
                        aline = TextWriterLine.simpleLine(s);
                        death.addLine(aline);
                    }
                }
                else
                { //wait until it's dismissed
                    // After frame 20 this waits until the message is dismissed or gone. It then
                    // clears the commentary and both counters, and from that point
                    // damageAnimationDone returns true.
                    if (GlobalBattleHandler.machine.getTextCommentary() == null || GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        GlobalBattleHandler.machine.setTextCommentary(null);
                        this.damageAnimationFrame = 0;
                        this.deathAnimationFrame = 0;
                    }
                }
                drawDamageAmount(sb);

                return; //we don't want to draw our regular animations over any of this!
            }
            else
            {
                // Reaching here without dying means the flicker is past frame 17, so the counter
                // is cleared. This is what lets damageAnimationDone report true after an ordinary
                // hit.
                this.damageAnimationFrame = 0;
                this.deathAnimationFrame = 0;
            }

            // Once the death sequence has finished, a dead enemy draws nothing, not even its sleep
            // Zs.
            if (isDead()) //don't draw any actual text lines or the regular image!
                return;
            PaintActualSprite(sb);
            drawDamageAmount(sb);
            base.Draw(gameTime, sb);
        }

        /// <summary>
        /// Used by the normal draw, the flicker and the death flash. Override it to paint the enemy
        /// differently.
        /// </summary>
        virtual protected void PaintActualSprite(SpriteBatch sb) {
            sb.Draw(enemyImage, combatantDrawRect, spriteTint);
        }

        public virtual bool isFinalBoss()
        {
            return false;
        }

        public virtual bool isMariasFirstFight()
        {
            return false;
        }

        /// <summary>
        /// Stage 0 of an enemy's turn: its text is shown before the attack animation starts.
        /// </summary>
        protected const int PRE_ANIMATION_STAGE = 0;

    }
}
