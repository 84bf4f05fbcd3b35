/*
 * Defines a battle enemy whose only move is a symphony of nine power-15 hits, each on a newly
 * drawn random ally. doTurnAction posts the text and resets the counters. Update waits for the
 * text to be dismissed and plays the "vuvuzelas" sound effect. It then alternates between a hit
 * stage and a 31-frame wait until attackStage reaches 8.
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
    public class EnemyVuvuzilla : BattleEnemy
    {
        /// <summary>
        /// Redrawn for every hit of the symphony.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// Index of the current hit, from 0 to 8.
        /// </summary>
        private int attackStage;
        /// <summary>
        /// Counts frames in the pause after each hit.
        /// </summary>
        private int attackFrame;

        public EnemyVuvuzilla(int X, int Y) : base("Vuvuzilla", 42, 42, 14, 24, 33, 80, 50,
        "vuvuzilla", new Rectangle(X, Y, 325, 268))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " played a symphony!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
               
                // Reset so a new symphony starts from its first hit.
                attackStage = 0;
                attackFrame = 0;
            
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " ran away crying!");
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
                            attackStage = 0;
                            turnStage++;
                            GlobalBattleHandler.machine.setTextCommentary(null);
                            // The sound starts once, on the dismissal frame, not on each hit.
                            MusicHandler.playSoundEffect("vuvuzelas");
                        }
                    }
                    else if (turnStage == 1)
                    {
                        target = GlobalBattleHandler.getRandomAlly();
                        // Advanced before the null check, so with no ally the hit is skipped but
                        // the wait and the count still run.
                        turnStage++;
                        if (target != null)
                        {
                            // Power 15 per hit.
                            int damage = target.damageFormula(getAttack(true), 15);

                            target.doDamageAnimation(damage);
                        }

                    }
                    else
                    {
                        if (turnStage == 2)
                        {
                            attackFrame++;
                            // Each pause lasts 31 frames, because the counter must exceed 30.
                            if (attackFrame > 30)
                            {
                                attackFrame = 0;
                                // Example: attackStage runs from 0 through 8 with one hit at each
                                // value, so there are 9 hits; the turn ends after the ninth wait.
                                if (attackStage == 8)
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
                
            }

            
            base.Update(gameTime);
        }


    }
}
