/*
 * Plays the basic melee hit used as the normal attack for two party members. A punch or slap lands
 * on one enemy with sparks, an expanding coloured impact, a brief glow and a hand sprite, and then
 * damage is dealt. Update runs a stage machine on attackStage: once the stage reaches 1, this
 * class moves it through 4 and back to 0 when the target's damage animation finishes. Draw only
 * draws from stage 2 onward, after Update has set up the sparks and the impact point. The sound,
 * colours, sparks and hand sprite are all chosen from the attack ID.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.misc;
using RPGEngine.audio;

namespace RPGEngine.battle
{
    /// <summary>
    /// Only to be used from within the BattleSpecialAttackList!
    /// </summary>
    public class SpecialPunchAttackBase : BattleSpecialAttack
    {
        /// <summary>
        /// Created at stage 1. Stages 2 to 4 and Draw all use it, so they rely on stage 1 having
        /// run first.
        /// </summary>
        private BattleFireworks sparks;
        /// <summary>
        /// Centre of the target's draw rectangle, fixed at the moment of impact.
        /// </summary>
        private int impactPointX, impactPointY;

        private string spriteID;
        private float rotation;

        public SpecialPunchAttackBase(BattleSpecialAttack.ID attackID)
            : base(attackID, "", 0, 0,
            BattleSpecialAttack.TargetType.ENEMIES, "", "")
        {
            // Any ID other than NORMAL_LIAM_PUNCH gets the slap hand sprite.
            spriteID = (attackID == BattleSpecialAttack.ID.NORMAL_LIAM_PUNCH) ? "punch" : "slapperhand";
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (attackStage == 1)
            {
                //impact
                RumbleHandler.startRumble(9, 1f, 1f);
                if (id == BattleSpecialAttack.ID.NORMAL_MARIA_SLAP)
                {
                    MusicHandler.playSoundEffect("mariaslap");
                }
                else if (id == BattleSpecialAttack.ID.NORMAL_LIAM_PUNCH)
                {
                    MusicHandler.playSoundEffect("liampunch");
                }

                // For example, a rectangle at X 400 with width 120 gives an impact X of 460.
                impactPointX = attackTarget.getDrawRect().X + attackTarget.getDrawRect().Width / 2;
                impactPointY = attackTarget.getDrawRect().Y + attackTarget.getDrawRect().Height / 2;

                sparks = new BattleFireworks(impactPointX, impactPointY,
                    (id == BattleSpecialAttack.ID.NORMAL_LIAM_PUNCH) ?
                        BattleFireworks.FireworksType.LIAM_PUNCH : BattleFireworks.FireworksType.MARIA_SLAP);
                // Stage 1 runs for one update only. The random angle, 0 to 359 degrees converted
                // to radians, turns each hit's impact sprite differently.
                attackStage++;
                rotation = MathHelper.ToRadians(StaticUtilities.getRNG().Next(360));
            }
            else if (attackStage == 2)
            {
                //wait for impact to expand
                sparks.Update(gameTime);
                // Gives the sparks time to spread before any damage appears.
                if (attackFrame > 40)
                {
                    attackStage++;
                }
            }
            else if (attackStage == 3)
            {
                sparks.Update(gameTime);
                // Damage is calculated and the target's damage animation started in a single
                // update. Stage 4 then only waits.
                attackTarget.doDamageAnimation(attackTarget.damageFormula(attackUser.getAttack(true), 30));
                attackStage++;
            }
            else if (attackStage == 4)
            {
                sparks.Update(gameTime);
                if (attackTarget.damageAnimationDone())
                {
                    // Resetting both counters lets this shared instance start cleanly the next
                    // time it is used.
                    attackStage = 0;
                    attackFrame = 0;
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            // Nothing is drawn before stage 2, because sparks is still unset until stage 1 has
            // run.
            if (attackStage > 1)
            {
                sparks.Draw(gameTime, sb);

                // Alpha drops 20 per frame from 255 and is clamped at 0. Frame 10 gives 55, and
                // frame 13 would give -5, which becomes 0.
                byte fade = (byte)Math.Max(0, 255 - attackFrame * 20);

                Color impactColor;
                if (id == BattleSpecialAttack.ID.NORMAL_LIAM_PUNCH)
                {
                    impactColor = new Color((byte)255, 20, 20, (int)fade);
                }
                else
                {
                    impactColor = new Color((byte)60, 70, 255, (int)fade);
                }

                // The impact square grows by 50 pixels per frame. It is rotated about the origin
                // (200, 210) in the texture, placed on the impact point.
                sb.Draw(BattleSpriteHashtable.GetSprite("punchimpact"), new Rectangle(impactPointX, impactPointY, attackFrame * 50, attackFrame * 50)
                    , null, impactColor, rotation, new Vector2(200, 210), SpriteEffects.None, 0);

                // For the first 12 frames, the caller's batch is ended and restarted with additive
                // blending for the glow. It is then reopened as NonPremultiplied for the hand, and
                // left open so the caller's own End still has a batch to close.
                if (attackFrame < 12)
                {
                    sb.End();
                    sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
                    sb.Draw(RPGEngine.overworld.WorldSpriteHashtable.GetSprite("torchflameglow"),
                        new Rectangle(impactPointX, impactPointY, 130, 130), null, Color.White, 0,
                        new Vector2(35, 35), SpriteEffects.None, 0);
                    sb.End();

                    sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                    sb.Draw(BattleSpriteHashtable.GetSprite(spriteID), new Rectangle(impactPointX, impactPointY, 90, 87)
                        , null, Color.White, 0, new Vector2(30, 29), SpriteEffects.None, 0);
                }
            }
        }
    }
}
