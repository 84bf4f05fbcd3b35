/*
 * Defines a battle enemy that bites or slashes a random ally each turn; its defeat message depends
 * on the current overworld map. doTurnAction rolls 0 or 1 and posts the text. Update waits for the
 * text to be dismissed, applies power-30 damage to a random ally, and ends the turn when the
 * damage animation is done. EnemyMagmaMagnet searches for the name passed to the base here,
 * "Gangland Lizard", when its backfire case picks a target.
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
using RPGEngine.overworld.mapgeneration;

namespace RPGEngine.battle
{
    public class EnemyGangLandLizard : BattleEnemy
    {
        /// <summary>
        /// Stored so stage 1 checks the animation of the ally that was hit.
        /// </summary>
        private BattleAlly target;
        /// <summary>
        /// 0 is the arm cut and 1 is the bite; it only changes the message.
        /// </summary>
        private int attackType;

        /// <summary>
        /// Passes the name, stats defined by BattleEnemy, a content key, and a 223x308 rectangle at
        /// X, Y. The name string must match the exact lookup in EnemyMagmaMagnet.
        /// </summary>
        public EnemyGangLandLizard(int X, int Y) : base("Gangland Lizard", 27, 27, 12, 17, 21, 48, 32,
        "ganglandlizard", new Rectangle(X, Y, 223, 308))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            attackType = StaticUtilities.getRNG().Next(2);
            if (attackType == 0)
            {
                TextWriter textWriter = new TextWriter();
                textWriter.addLine(TextWriterLine.simpleLine(name + " briskly cut your arm!"));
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
            // Reads the current world map ID. In either lava room the lizard falls into the lava;
            // on any other map it runs away crying.
            if (GlobalWorldMapHandler.getMap().getMapID() == MapID.DRAGON_CAVE_FIRST_LAVA_ROOM ||
                GlobalWorldMapHandler.getMap().getMapID() == MapID.DRAGON_CAVE_SECOND_LAVA_ROOM)
            {
                strings.Add(name + " fell into the lava!");
            }
            else
            {
                strings.Add(name + " ran away crying!");
            }
            return strings;
        }
        public override void Update(GameTime gameTime)
        {
            if (nowOurTurn)
            {
                // Both rolls take this path with the same power.
                if (attackType == 0 || attackType == 1)
                {
                    if (turnStage == PRE_ANIMATION_STAGE) // text stage
                    {
                        if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // Power 30 on an ally drawn only after the text has been read.
                            int damage = target.damageFormula(getAttack(true), 30);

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
                else
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }

            
            // Called every frame, on or off this enemy's turn.
            base.Update(gameTime);
        }


    }
}
