/*
 * Defines a battle enemy whose every turn is one hit on a random ally. doTurnAction rolls one of
 * two attacks and posts its message. Update waits for the message to be dismissed, applies damage
 * whose power depends on that roll, and waits for the ally's damage animation before ending the
 * turn. Update reads the commentary at the text stage, so doTurnAction must have set it first.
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
    public class EnemyWoodchuck : BattleEnemy
    {
        /// <summary>
        /// Stored so stage 1 polls the animation of the ally that was hit.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// 0 is the face sit and 1 is the thrown lumber; it also sets the attack power.
        /// </summary>
        private int attackType;

        /// <summary>
        /// Passes the name, stats defined by BattleEnemy, a content key, and a 190x223 rectangle at
        /// X, Y.
        /// </summary>
        public EnemyWoodchuck(int X, int Y) : base("Woodchuck", 39, 39, 13, 20, 28, 91, 45,
        "woodchuck", new Rectangle(X, Y, 190, 223))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            // Next(2) returns only 0 or 1, so one branch always runs.
            attackType = StaticUtilities.getRNG().Next(2);
            if (attackType == 0)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " sat on your face!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else if (attackType == 1)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " threw lumber at you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " retreated!");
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

                            // Roll 0 uses power 30 and roll 1 uses 40. The ally is drawn after the
                            // text has been read.
                            int damage = target.damageFormula(getAttack(true), (attackType == 0 ? 30 : 40));

                            target.doDamageAnimation(damage);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                    }
                    else if (turnStage == 1)
                    {
                        if (target.damageAnimationDone())
                        {
                            // Ends the turn once the hit has finished animating.
                            nowOurTurn = false;
                        }

                    }

                
            }

            
            // Called every frame, whether or not it is this enemy's turn.
            base.Update(gameTime);
        }


    }
}
