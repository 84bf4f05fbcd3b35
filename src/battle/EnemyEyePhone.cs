/*
 * Defines a battle enemy with three moves: a damaging ringtone, an idle stare and a sleep attempt.
 * doTurnAction rolls the move with Next(3) and posts its text. Update waits for that text to be
 * dismissed and then runs the move's own stages. The turn ends once the damage animation or the
 * status infliction reports done. The sleep move hands its work to the static AllyStatInflictor
 * and polls isDone, so when the turn ends depends on that shared helper finishing.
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
    public class EnemyEyePhone : BattleEnemy
    {
        /// <summary>
        /// Kept across frames so stage 1 polls the animation of the ally that was hit.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// 0 is ringtone, 1 is stare, 2 is hold music; set in doTurnAction and read each frame by
        /// Update.
        /// </summary>
        private int attackType;

        /// <summary>
        /// Passes the name, stats defined by BattleEnemy, a content key, and a 285x160 rectangle at
        /// X, Y.
        /// </summary>
        public EnemyEyePhone(int X, int Y) : base("Eye Phone", 43, 43, 13, 21, 23, 98, 51,
        "eyephone", new Rectangle(X, Y, 285, 160))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            // Next(3) returns 0, 1 or 2, matching the three branches below.
            attackType = StaticUtilities.getRNG().Next(3);
            if (attackType == 0)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " blasted an annoying ringtone!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else if (attackType == 1)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " is staring at you."));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else if (attackType == 2)
            {
                TextWriter textWriter = new TextWriter();
                // The message is split over two commentary lines with separate addLine calls.
                textWriter.addLine(TextWriterLine.simpleLine(name + " put you on hold and played soothing"));
                textWriter.addLine(TextWriterLine.simpleLine("music!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " was disconnected!");
            return strings;
        }
        public override void Update(GameTime gameTime)
        {
            if (nowOurTurn)
            {
                // Ringtone: a single hit on a random ally.
                if (attackType == 0)
                {
                    if (turnStage == PRE_ANIMATION_STAGE) // text stage
                    {
                        if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // Power 45; the target is drawn after the text has been read.
                            int damage = target.damageFormula(getAttack(true), 45);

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
                else if (attackType == 1)
                {
                    // Staring has no effect; the turn ends when its text is dismissed.
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
                else
                {
                    // Hold music tries to put a random ally to sleep instead of dealing damage.
                    if (turnStage == PRE_ANIMATION_STAGE) // text stage
                    {
                        if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            // turnStage is advanced before the infliction starts, so
                            // startInfliction runs only once per turn.
                            turnStage++;
                            // Starts a SLEEP infliction on a random ally, passing 70 as the value.
                            AllyStatInflictor.startInfliction(GlobalBattleHandler.getRandomAlly(),
                                BattleCombatant.StatusEffect.SLEEP, 70);
                            }
                        
                    }
                    else if (turnStage == 1)
                    {
                        // Waits for the inflictor to finish before handing the turn back.
                        if (AllyStatInflictor.isDone())
                        {
                            nowOurTurn = false;
                        }

                    }
                }
            }

            
            base.Update(gameTime);
        }


    }
}
