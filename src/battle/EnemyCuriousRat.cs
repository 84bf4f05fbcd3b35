/*
 * Defines a battle enemy with two damaging moves and one idle move. doTurnAction rolls 0 to 2 and
 * posts the matching message to the battle commentary. Update is called every frame; once the
 * message is dismissed, it either hits a random ally or, for the idle roll, just ends the turn. A
 * hit ends the turn only after the ally's damage animation reports done.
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
    public class EnemyCuriousRat : BattleEnemy
    {
        /// <summary>
        /// Remembered across frames so stage 1 can check the same ally's animation.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// 0 is bite, 1 is bone throw and 2 is sniffing; set in doTurnAction and read by Update.
        /// </summary>
        private int attackType;

        /// <summary>
        /// Passes the name, stats that BattleEnemy interprets, a content key, and a 147x235
        /// rectangle at X, Y.
        /// </summary>
        public EnemyCuriousRat(int X, int Y) : base("Curious Rat", 27, 27, 11, 16, 19, 45, 25,
        "curiousrat", new Rectangle(X, Y, 147, 235))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            // Next(3) gives 0, 1 or 2; a 2 falls through to the final else.
            attackType = StaticUtilities.getRNG().Next(3);
            if (attackType == 0)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " bit you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else if (attackType == 1)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " picked up a bone and threw it at you!"));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
            else
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " is sniffing its surroundings."));
                GlobalBattleHandler.machine.setTextCommentary(textWriter);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " limped away.");
            return strings;
        }
        public override void Update(GameTime gameTime)
        {
            if (nowOurTurn)
            {
                // Bite and bone throw share one path and one power; only their messages differ.
                if (attackType == 0 || attackType == 1)
                {
                    if (turnStage == PRE_ANIMATION_STAGE) // text stage
                    {
                        if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // Power 30 for both damaging moves. The ally is chosen only after the
                            // text is dismissed.
                            int damage = target.damageFormula(getAttack(true), 30);

                            target.doDamageAnimation(damage);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                    }
                    else if (turnStage == 1)
                    {
                        if (target.damageAnimationDone())
                        {
                            // Ends the turn only after the damage animation reports done.
                            nowOurTurn = false;
                        }

                    }
                }
                else
                {
                    // Sniffing deals no damage and picks no target; the turn ends as soon as its
                    // text is dismissed.
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }

            
            // Called every frame, whether or not this enemy is acting.
            base.Update(gameTime);
        }


    }
}
