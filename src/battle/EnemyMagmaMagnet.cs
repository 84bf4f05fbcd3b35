/*
 * Defines a battle enemy whose single fire attack lands on a random body part, each with its own
 * power. The attack may also miss, or backfire onto a living Gangland Lizard. doTurnAction picks
 * the target and the body part up front and stores both in fields. Update waits for the text to be
 * dismissed and ends the turn at once on a miss. Otherwise it applies damage to the stored target
 * and waits for that target's animation.
 */
using System.Collections.Generic;
using RPGEngine.battle;
using Microsoft.Xna.Framework;
using RPGEngine.misc;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPGEngine.overworld;
using RPGEngine.audio;

namespace RPGEngine.battle
{
    public class EnemyMagmaMagnet : BattleEnemy
    {
        /// <summary>
        /// Declared as BattleCombatant rather than BattleAlly so the backfire case can point it at
        /// an enemy.
        /// </summary>
        private BattleCombatant target;
        /// <summary>
        /// Power passed to damageFormula. A value of 0 marks a miss and makes Update skip damage.
        /// </summary>
        private int attackPower;

        public EnemyMagmaMagnet(int X, int Y) : base("Magma Magnet", 30, 30, 11, 14, 14, 48, 25,
        "magmamagnet", new Rectangle(X, Y, 172, 158))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            // Chosen before the roll, because the roll is adjusted according to who was hit.
            target = GlobalBattleHandler.getRandomAlly();
            // Next(7) gives 0 to 6: leg 20, arm 30, body 40, face 55, nether regions 85, 5 is a
            // miss, and 6 is a backfire or a miss.
            int random = StaticUtilities.getRNG().Next(7);
            if (((BattleAlly)target).getAllyType() == BattleAlly.AllyType.MARIA_HEALER)
            {
                // maria will not be grilled
                if (random == 4)
                {
                    // Example: a healer target with roll 4 becomes roll 0, so the hit lands on the
                    // leg for power 20 instead of 85.
                    random = 0;
                }
            }
            TextWriter textWriter = new TextWriter();
            textWriter.addLine(TextWriterLine.simpleLine(name+" shot fire at you!"));
            switch (random)
            {
                case 0:
                textWriter.addLine(TextWriterLine.simpleLine("It hit your leg!"));
                attackPower = 20;
                break;
                case 1:
                textWriter.addLine(TextWriterLine.simpleLine("It hit your arm!"));
                attackPower = 30;
                break;
                case 2:
                textWriter.addLine(TextWriterLine.simpleLine("It hit your body!"));
                attackPower = 40;
                break;
                case 3:
                textWriter.addLine(TextWriterLine.simpleLine("Ouch! It hit your face!"));
                attackPower = 55;
                break;
                case 4:
                textWriter.addLine(TextWriterLine.simpleLine("Ouch! It hit your nether regions!"));
                attackPower = 85;
                break;
                case 5:
                textWriter.addLine(TextWriterLine.simpleLine("It missed."));
                attackPower = 0;
                break;
                case 6:
                // Roll 6 backfires only if a living Gangland Lizard is among the enemies;
                // otherwise it reads as a miss.
                BattleEnemy battleEnemy = getDoesHaveGanglandLizard();
                if (battleEnemy == null)
                {
                    textWriter.addLine(TextWriterLine.simpleLine("It missed."));
                    attackPower = 0;
                }
                else
                {
                    textWriter.addLine(TextWriterLine.simpleLine("It backfired and set Gangland Lizard's tail on fire..."));
                    // Redirects the damage to the lizard; the ally chosen earlier is not hit.
                    target = battleEnemy;
                    attackPower = 30;
                }
                break;

            }
            
            GlobalBattleHandler.machine.setTextCommentary(textWriter);
        }

        /// <summary>
        /// Returns the first enemy in machine.enemies whose name equals "Gangland Lizard" and is
        /// not dead, or null if there is none. The == on strings compares values, case-sensitively.
        /// </summary>
        private BattleEnemy getDoesHaveGanglandLizard()
        {
            List<BattleEnemy> battleEnemies = GlobalBattleHandler.machine.enemies;
            foreach (BattleEnemy battleEnemy in battleEnemies)
            {
                if (battleEnemy.getName() == "Gangland Lizard")
                {
                    if (!battleEnemy.isDead())
                    {
                        return battleEnemy;
                    }
                }
            }
            return null;

        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " cooled down.");
            return strings;
        }
        public override void Update(GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (turnStage == PRE_ANIMATION_STAGE) // text stage
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        // The commentary is cleared before the miss check, so it is cleared on
                        // both paths.
                        GlobalBattleHandler.machine.setTextCommentary(null);
                        if (attackPower == 0)
                        {
                            // A miss ends the turn on the dismissal frame; the return also skips
                            // base.Update for that one frame.
                            nowOurTurn = false;
                            return;
                        }
                        turnStage++;
                        // After a backfire, target is the lizard rather than an ally.
                        int damage = target.damageFormula(getAttack(true), attackPower);

                        target.doDamageAnimation(damage);
                        
                    }
                }
                else if (turnStage == 1)
                {
                    if (target.damageAnimationDone())
                    {
                        // Ends the turn once the target's damage animation is done.
                        nowOurTurn = false;
                    }

                }
            }

            
            base.Update(gameTime);
        }


    }
}
