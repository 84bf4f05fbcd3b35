/*
 * Plays Fast Frenzy: one sword slash is launched at each living enemy in list order, one every six
 * frames, and once all slashes have finished an AttackAllHandler damages the enemies. currentEnemy
 * walks the battle machine's enemy list, skipping dead entries. slashes holds every
 * SwordSlashAnimation created, so they can be updated and drawn together during stages 2 and 3.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RPGEngine.battle
{
    public class SpecialFastFrenzy : BattleSpecialAttack
    {
        private List<SwordSlashAnimation> slashes;
        private int currentEnemy;

        private AttackAllHandler attackall;

        public SpecialFastFrenzy() : base(ID.FAST_FRENZY, "Fast Frenzy", 14, 10, TargetType.NONE_NEEDED,
            "Strikes all enemies at blinding speed.", "")
        {
            
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (attackStage == 2 || attackStage == 3)
            {
                foreach (SwordSlashAnimation slash in this.slashes)
                {
                    slash.Draw(gameTime, sb);
                }
            }
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (attackStage == 1)
            {
                attackStage = 2;
                attackFrame = 0;
                currentEnemy = 0;
                slashes = new List<SwordSlashAnimation>();

                // Precondition: at least one enemy must be alive, since this search stops only on
                // a living enemy.
                while (GlobalBattleHandler.machine.enemies[currentEnemy].isDead())
                {
                    currentEnemy++;
                }
            }
            else if (attackStage == 2)
            {
                // A slash is added on each attackFrame value divisible by 6, aimed at the centre
                // of the current enemy's draw rectangle.
                if (attackFrame % 6 == 0)
                {
                    BattleEnemy curEnemy = GlobalBattleHandler.machine.enemies[currentEnemy];
                    slashes.Add(new SwordSlashAnimation(
                        curEnemy.getDrawRect().X + curEnemy.getDrawRect().Width / 2,
                        curEnemy.getDrawRect().Y + curEnemy.getDrawRect().Height / 2, new Color(230, 230, 255)));

                    currentEnemy++;
                    while (currentEnemy < GlobalBattleHandler.machine.enemies.Count &&
                        GlobalBattleHandler.machine.enemies[currentEnemy].isDead())
                    {
                        currentEnemy++;
                    }

                    // Once past the last living enemy, the return skips updating the slashes for
                    // this frame, and stage 3 lets them all play out.
                    if (currentEnemy >= GlobalBattleHandler.machine.enemies.Count)
                    {
                        this.currentEnemy = 0;
                        this.attackStage = 3;
                        return;
                    }

                }

                foreach (SwordSlashAnimation sword in this.slashes)
                {
                    sword.Update(gameTime);
                }
            }
            else if (attackStage == 3)
            {
                bool done = true;
                // done is read before each slash is updated, so the stage moves on one frame after
                // the last slash reports finished; a slash records its completion only in its own
                // Draw.
                foreach (SwordSlashAnimation sword in this.slashes)
                {
                    if (!sword.isSlashDone())
                    {
                        done = false;
                    }

                     sword.Update(gameTime);
                }

                if (done)
                {
                    attackall = new AttackAllHandler(attackUser.getAttack(true), 60);
                    attackStage = 4;
                }
            }
            else if (attackStage == 4)
            {
                attackall.Update(gameTime);
                if (attackall.isDone())
                {
                    attackStage = 5;
                }
            }
            else if (attackStage == 5)
            {
                // Resets the enemy cursor and frame counter and returns to stage 0.
                this.currentEnemy = 0;
                this.attackStage = 0;
                this.attackFrame = 0;
            }
        }
    }
}
