/*
 * Plays a biting special move. Two sets of teeth close on an enemy, the user glows green, and then
 * the enemy takes damage while the user regains part of it as HP. Update moves attackStage from 1
 * to 5 and back to 0. Draw uses the enemy centre stored by stage 1: it shows the teeth in stage 2
 * and a green impact burst in stage 4. The user is cast to BattleAlly for the glow, so this move
 * expects an ally as its user.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.misc;
using RPGEngine.audio;

namespace RPGEngine.battle
{
    public class SpecialVampireBat : BattleSpecialAttack
    {
        private int enemyCentreX, enemyCentreY;

        public SpecialVampireBat()
            : base(BattleSpecialAttack.ID.VAMPIRE_BAT, "Vampire Bat", 12, 8,
                BattleSpecialAttack.TargetType.ENEMIES,
                "Bites into an enemy and sucks on their nutrients.",
                "Damages the target and restores your HP.")
        {
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
            // Stores the target's centre once and restarts the frame count so the teeth animation
            // starts from its opening position.
            if (attackStage == 1)
            {
                enemyCentreX = attackTarget.getDrawRect().X + attackTarget.getDrawRect().Width / 2;
                enemyCentreY = attackTarget.getDrawRect().Y + attackTarget.getDrawRect().Height / 2;
                attackStage++;
                attackFrame = 0;
            }
            else if (attackStage == 2 && attackFrame > 8)
            {
                attackStage++;
                attackFrame = 1;  //so animation is faster due to being delayed 8 frames
            }
            else if (attackStage == 3)
            {
                //bite sound
                RumbleHandler.startRumble(9, 1f, 1f);
                MusicHandler.playSoundEffect("vampirebat");
                ((BattleAlly)attackUser).startHealGlow(new Color((byte)30, (byte)255, (byte)40));
                attackStage++;
            }
            else if (attackStage == 4 && attackFrame > 50)
            {
                ((BattleAlly)attackUser).stopHealGlow();
                // The healing is based on the damage actually removed, capped at the target's
                // remaining HP, so overkill doesn't heal. For example, damage 90 against a target
                // with 30 HP heals 30 / 3 + 1 = 11. Damage 0 still heals 1. No upper cap on the
                // user's HP is applied here.
                int damage = attackTarget.damageFormula(attackUser.getAttack(true), 65);
                int trueDamageDone = damage;
                if (trueDamageDone > attackTarget.currentHP)
                {
                    trueDamageDone = attackTarget.currentHP;
                }
                attackTarget.doDamageAnimation(damage);
                attackUser.currentHP += (trueDamageDone / 3) + 1;
                attackStage++;
            }
            else if (attackStage == 5)
            {
                // Stage 5 waits for the target's damage animation. Only attackStage is reset, so
                // attackFrame is left as it was.
                if (attackTarget.damageAnimationDone())
                {
                    attackStage = 0;
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (attackStage == 2)
            {
                //top teeth
                sb.Draw(BattleSpriteHashtable.GetSprite("teethtop"), new Rectangle(enemyCentreX - 70, enemyCentreY - 160 + attackFrame * 20, 140, 65), Color.White);
                sb.Draw(BattleSpriteHashtable.GetSprite("teethbottom"), new Rectangle(enemyCentreX - 50, enemyCentreY + 160 - attackFrame * 20, 100, 50), Color.White);

            }
            else if (attackStage == 4)
            {
                // Same fade as the punch impact: alpha falls 20 per frame from 255 and is clamped
                // at 0, while the burst grows 50 pixels per frame.
                byte fade = (byte)Math.Max(0, 255 - attackFrame * 20);
                sb.Draw(BattleSpriteHashtable.GetSprite("punchimpact"), new Rectangle(enemyCentreX, enemyCentreY, attackFrame * 50, attackFrame * 50)
                    , null, new Color((byte)30, (byte)255, (byte)50, fade), 0, new Vector2(200, 210), SpriteEffects.None, 0);
            }
        }
    }
}
