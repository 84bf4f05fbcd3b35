/*
 * Defines a battle enemy that either strikes a random ally or plays a tune that tries to put one
 * to sleep. doTurnAction rolls 0 to 2, turns the tune into a strike if a living ally is already
 * asleep, and posts the message. Update waits for the text to be dismissed. It then either applies
 * damage and waits for the animation, or starts a SLEEP infliction through AllyStatInflictor and
 * waits for isDone.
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
    public class EnemyFluteSnake : BattleEnemy
    {
        /// <summary>
        /// Kept so stage 1 can poll the animation of the ally that was struck.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// 0 is coil, 1 is flute whack and 2 is the tune. After the reroll below, a 2 only stands
        /// while no living ally is asleep.
        /// </summary>
        private int attackType;

        /// <summary>
        /// Passes the name, stats defined by BattleEnemy, a content key, and a 244x247 rectangle at
        /// X, Y.
        /// </summary>
        public EnemyFluteSnake(int X, int Y) : base("Flute Snake", 30, 30, 12, 18, 25, 55, 32,
        "flutesnake", new Rectangle(X, Y, 244, 247))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            attackType = StaticUtilities.getRNG().Next(3);

            // Only the tune roll is checked, by scanning the allies for a living sleeper.
            if (attackType == 2)
            {
                for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
                {

                    // Dead allies are skipped, so a dead ally with SLEEP status does not force a
                    // reroll.
                    if (!GlobalBattleHandler.getAlly(i).isDead())
                    {
                        if (GlobalBattleHandler.getAlly(i).getCurrentStatus() == BattleCombatant.StatusEffect.SLEEP)
                        {
                            // Example: a roll of 2 while the second ally is alive and asleep gives
                            // a fresh Next(2), so the turn becomes coil (0) or whack (1). The
                            // break stops the scan at the first sleeper.
                            attackType = StaticUtilities.getRNG().Next(2);
                            break;
                        }
                    }
                }
            }

            if (attackType == 0)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " coiled around you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else if (attackType == 1)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " whacked you with the flute!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " played a relaxing tune..."));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " went back into hiding!");
            return strings;
        }
        public override void Update(GameTime gameTime)
        {
            if (nowOurTurn)
            {
                // Coil and whack share this path and the same power; only the message differs.
                if (attackType == 0 || attackType == 1)
                {
                    if (turnStage == PRE_ANIMATION_STAGE) // text stage
                    {
                        if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // Power 30 for both strikes. The target is drawn once the text is
                            // dismissed.
                            int damage = target.damageFormula(getAttack(true), 30);

                            target.doDamageAnimation(damage);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                    }
                    else if (turnStage == 1)
                    {
                        if (target.damageAnimationDone())
                        {
                            nowOurTurn = false;
                        }

                    }
                }
                else
                {
                    if (turnStage == PRE_ANIMATION_STAGE) // text stage
                    {
                        if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            // turnStage is advanced first, so the infliction is started only once.
                            turnStage++;
                            // Passes 50 with SLEEP; EyePhone passes 70 for the same effect.
                            AllyStatInflictor.startInfliction(GlobalBattleHandler.getRandomAlly(),
                                BattleCombatant.StatusEffect.SLEEP, 50);
                            }
                        
                    }
                    else if (turnStage == 1)
                    {
                        // The turn ends only when the shared inflictor reports it has finished.
                        if (AllyStatInflictor.isDone())
                        {
                            nowOurTurn = false;
                        }

                    }
                }
            }

            
            // Called on every frame, whether or not it is this enemy's turn.
            base.Update(gameTime);
        }


    }
}
