/*
 * Holds the sword-slash effect and the player's basic sword attack that uses it. A
 * SwordSlashAnimation is a horizontal streak that sweeps left and widens for seven frames, then
 * thins and fades. It plays its rumble and sound on the first Update and learns it is finished
 * only inside Draw. SpecialPlayerNormalAttack creates one slash on the target's centre, waits for
 * it to finish, applies damage with strength 30, and waits for the damage animation before
 * returning to stage 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class SwordSlashAnimation
    {
        private int frame;
        private bool isDone;

        private int startX;
        private int startY;

        private Color tint;

        public SwordSlashAnimation(int centreX, int centreY, Color colour)
        {
            this.frame = 0;
            this.isDone = false;

            this.startX = centreX;
            this.startY = centreY;

            this.tint = colour;
        }

        public void Update(GameTime gameTime)
        {
            if (this.frame == 0)
            {
                RumbleHandler.startRumble(13, 0.7f, 0.4f);
                audio.MusicHandler.playSoundEffect("playersword");
            }

            this.frame++;
        }

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (this.isDone)
                return;

            // The shape is recomputed from frame on every draw. The left edge moves 65 px left and
            // the width grows 60 px per frame, so the right edge creeps 5 px left; at frame 4 the
            // streak spans startX + 10 to startX + 250.
            Rectangle drawRectangle = new Rectangle(startX + 270, startY - 7, 0, 15);
            drawRectangle.X -= this.frame * 65;
            drawRectangle.Width += this.frame * 60;

            // From frame 7 the streak shifts down and loses 4 px of height per frame: height is 3
            // at frame 10 and -1 at frame 11, which marks it done.
            if (this.frame > 6)
            {
                drawRectangle.Y += (this.frame-7)*4;
                drawRectangle.Height -= (this.frame - 7) * 4;
                this.tint.A -= (byte)((this.frame - 7) * 60);
            }

            if (drawRectangle.Height <= 0)
            {
                this.isDone = true;
                return;
            }

            sb.Draw(BattleSpriteHashtable.GetSprite("swordslash"), drawRectangle, tint);
        }

        public bool isSlashDone()
        {
            return this.isDone;
        }
    }

    public class SpecialPlayerNormalAttack : BattleSpecialAttack
    {
        private SwordSlashAnimation animation;

        public SpecialPlayerNormalAttack() : base(ID.NORMAL_PLAYER_SWORD, "", 0, 0, TargetType.ENEMIES, "", "")
        {
            animation = null;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (attackStage == 2)
            {
                this.animation.Draw(gameTime, sb);
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (attackStage == 1)
            {
                animation = new SwordSlashAnimation(
                    this.attackTarget.getDrawRect().X + attackTarget.getDrawRect().Width / 2,
                    this.attackTarget.getDrawRect().Y + attackTarget.getDrawRect().Height / 2,
                    new Color(255, 255, 255));

                attackStage = 2;
                attackFrame = 0;
            }
            else if (attackStage == 2 && animation.isSlashDone())
            {
                attackTarget.doDamageAnimation(attackTarget.damageFormula(attackUser.getAttack(true), 30));
                attackStage = 3;
            }
            else if (attackStage == 3 && attackTarget.damageAnimationDone())
            {
                attackStage = 0;
                animation = null;
            }

            // While a slash exists it is advanced after the stage checks each frame, including
            // during stage 3, where it is no longer drawn.
            if (this.animation != null)
            {
                this.animation.Update(gameTime);
            }
        }
    }
}
