/*
 * Defines a battle enemy whose turn is one hit on a random ally. doTurnAction rolls one of two
 * attacks and posts its message to the shared battle commentary. Update runs every frame; on this
 * enemy's turn it waits for that text to be dismissed, deals the damage, and then waits for the
 * ally's damage animation before setting nowOurTurn to false. Update reads the commentary at the
 * text stage, so doTurnAction must have set it first.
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
    public class EnemyBulldust : BattleEnemy
    {
        /// <summary>
        /// Kept between frames so the later stage can poll the same ally's damage animation.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// Either 0 or 1, set by doTurnAction; it chooses both the message and the attack power
        /// used in Update.
        /// </summary>
        private int attackType;

        /// <summary>
        /// Passes the display name, numeric stats whose meaning BattleEnemy defines, a content key,
        /// and a 298x240 rectangle placed at X, Y.
        /// </summary>
        public EnemyBulldust(int X, int Y) : base("Bulldust", 42, 42, 14, 20, 23, 99, 48,
        "bulldust", new Rectangle(X, Y, 298, 240))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            // Next(2) returns only 0 or 1, so exactly one of the two branches below runs.
            attackType = StaticUtilities.getRNG().Next(2);
            if (attackType == 0)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " charged at you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else if (attackType == 1)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " blew pebbles and debris at you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " dissipated!");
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
                            // Attack 0 (charge) uses power 45 and attack 1 (pebbles) uses 35. The
                            // target is drawn only now, after the text has been read.
                            int damage = target.damageFormula(getAttack(true), (attackType == 0 ? 45 : 35));

                            target.doDamageAnimation(damage);
                            // Clears the shared commentary slot once its text has been dismissed.
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                    }
                    else if (turnStage == 1)
                    {
                        if (target.damageAnimationDone())
                        {
                            // Hands the turn back only after the hit has finished animating.
                            nowOurTurn = false;
                        }

                    }
                
            }

            
            // Runs on every frame, whether or not it is this enemy's turn.
            base.Update(gameTime);
        }


    }
}
