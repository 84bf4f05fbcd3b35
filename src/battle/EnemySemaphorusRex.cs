/*
 * Defines a battle enemy whose every turn is one hit on a random ally. doTurnAction rolls one of
 * two messages and posts it to the battle commentary. Update waits for the message to be
 * dismissed, applies damage, and waits for the ally's damage animation before ending the turn.
 * Both rolls use power 40, so the roll only changes the wording.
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
    public class EnemySemaphorusRex : BattleEnemy
    {
        /// <summary>
        /// Stored so stage 1 checks the animation of the ally that was hit.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// 0 is projectile and 1 is bite; it is not read by Update.
        /// </summary>
        private int attackType;

        /// <summary>
        /// Passes the name, stats defined by BattleEnemy, a content key, and a 283x305 rectangle at
        /// X, Y.
        /// </summary>
        public EnemySemaphorusRex(int X, int Y) : base("Semaphorus Rex", 45, 45, 13, 22, 21, 101, 48,
        "semaphorusrex", new Rectangle(X, Y, 283, 305))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            // Next(2) returns only 0 or 1, so one of the two branches always runs.
            attackType = StaticUtilities.getRNG().Next(2);
            if (attackType == 0)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " directed a projectile towards you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else if (attackType == 1)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " bit you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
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
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // Power 40 for either message. The ally is drawn after the text has
                            // been read.
                            int damage = target.damageFormula(getAttack(true), 40);

                            target.doDamageAnimation(damage);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                    }
                    else if (turnStage == 1)
                    {
                        if (target.damageAnimationDone())
                        {
                            // Ends the turn only after the damage animation finishes.
                            nowOurTurn = false;
                        }

                    }
                
            }

            
            // Called on every frame, whether or not this enemy is acting.
            base.Update(gameTime);
        }


    }
}
