/*
 * Defines a battle enemy with two moves. The triple tackle hits three times and draws a new ally
 * for each hit; the outburst hits one random ally once. doTurnAction rolls the move and posts its
 * text. Update waits for the text to be dismissed and then runs the move's stages. The turn ends
 * after the last tackle's wait, or once the outburst's damage animation is done.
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
    public class EnemyTrimoticon : BattleEnemy
    {
        /// <summary>
        /// For the triple tackle this is redrawn on every hit; for the outburst it is the single
        /// ally polled in stage 1.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// 0 is the triple tackle and 1 is the outburst.
        /// </summary>
        private int attackType;
        /// <summary>
        /// Counts tackles within the triple tackle, from 0 to 2.
        /// </summary>
        private int attackStage;
        /// <summary>
        /// Frame counter for the gap after each tackle.
        /// </summary>
        private int attackFrame;

        public EnemyTrimoticon(int X, int Y) : base("Trimoticon", 33, 33, 16, 30, 33, 97, 48,
        "trimoticon", new Rectangle(X, Y, 280, 204))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            attackType = StaticUtilities.getRNG().Next(2);
            if (attackType == 0)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " did a triplicate tackle!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
                // Reset here and again on dismissal, so each triple tackle starts from the first
                // hit.
                attackStage = 0;
                attackFrame = 0;

            }
            else if (attackType == 1)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " had an emotional outburst!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " mysteriously disappeared!");
            return strings;
        }
        public override void Update(GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    if (turnStage == PRE_ANIMATION_STAGE) // text stage
                    {
                        if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            attackStage = 0;
                            turnStage++;
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                    }
                    else if (turnStage == 1)
                    {
                        // A new random ally is drawn for every tackle, so the three hits can land
                        // on different allies.
                        target = GlobalBattleHandler.getRandomAlly();
                        if (target == null)
                        {
                            // If no ally is returned, the turn ends without damage.
                            nowOurTurn = false;
                        }
                        else
                        {
                            // Power 25 per tackle.
                            int damage = target.damageFormula(getAttack(true), 25);

                            target.doDamageAnimation(damage);

                            turnStage++;
                        }
                    }
                    else if (turnStage == 2)
                    {
                        attackFrame++;
                        // Each tackle is followed by 26 frames (the counter must exceed 25) before
                        // the next one.
                        if (attackFrame > 25)
                        {
                            attackFrame = 0;
                            // Example: tackles run at attackStage 0, 1 and 2. After the third wait
                            // attackStage is 2 and the turn ends, giving three hits.
                            if (attackStage == 2)
                            {
                                nowOurTurn = false;
                            }
                            else
                            {
                                attackStage++;
                                turnStage--;
                            }
                        }
                    }
                }
                else
                {
                    if (turnStage == PRE_ANIMATION_STAGE) // text stage
                    {
                        if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // Outburst: a single hit with power 40.
                            int damage = target.damageFormula(getAttack(true), 40);

                            target.doDamageAnimation(damage);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                    }
                    else if (turnStage == 1)
                    {
                        if (target.damageAnimationDone())
                        {
                            // Ends the turn once the outburst's hit has finished animating.
                            nowOurTurn = false;
                        }

                    }
                }
            }

            
            base.Update(gameTime);
        }


    }
}
