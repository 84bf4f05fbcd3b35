/*
 * Defines a battle enemy whose every turn is one hit on a random ally. doTurnAction rolls one of
 * two messages with Next(2) and posts it to the battle commentary. Update waits for the message to
 * be dismissed, applies the damage, and waits for the ally's damage animation before ending the
 * turn. The two rolls differ only in wording: both use power 27.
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
    public class EnemyFireball : BattleEnemy
    {
        /// <summary>
        /// Stored so the animation check in stage 1 looks at the same ally.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// 0 is tackle and 1 is heat blast; it only chooses the message.
        /// </summary>
        private int attackType;

        /// <summary>
        /// Passes the name, stats interpreted by BattleEnemy, a content key, and a 180x203
        /// rectangle at X, Y.
        /// </summary>
        public EnemyFireball(int X, int Y) : base("Fireball", 24, 24, 11, 15, 23, 46, 22,
        "fireball", new Rectangle(X, Y, 180, 203))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            attackType = StaticUtilities.getRNG().Next(2);
            if (attackType == 0)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " tackled you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else if (attackType == 1)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " blasted searing heat towards you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " disappeared!");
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
                            // Same power of 27 whichever message was shown.
                            int damage = target.damageFormula(getAttack(true), 27);

                            target.doDamageAnimation(damage);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                    }
                    else if (turnStage == 1)
                    {
                        if (target.damageAnimationDone())
                        {
                            // Ends the turn once the hit's animation is done.
                            nowOurTurn = false;
                        }

                    }
                
            }

            
            // Called on every frame, whether or not it is this enemy's turn.
            base.Update(gameTime);
        }


    }
}
