/*
 * Defines a battle enemy whose turn is a volley of 2 to 5 leaves. Each leaf is a separate power-10
 * hit on one ally, chosen in doTurnAction. Update steps through its stages: it waits for the
 * opening text and rolls the leaf count. It then fires a leaf and waits 26 frames, repeating until
 * the count is reached. Finally it posts a summary line and ends the turn once that line is
 * dismissed.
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
    public class EnemyRedBlackTree : BattleEnemy
    {
        private BattleAlly target;
        /// <summary>
        /// One-based count of leaves fired so far in this volley.
        /// </summary>
        private int numOfLeaves;
        /// <summary>
        /// Number of leaves in this volley, 2 to 5.
        /// </summary>
        private int totalNumOfLeaves;
        /// <summary>
        /// Frame counter for the pause after each leaf; it goes back to 0 whenever it passes 25.
        /// </summary>
        private int attackFrame;

        public EnemyRedBlackTree(int X, int Y) : base("Red-Black Tree", 26, 26, 7, 15, 17, 32, 25,
        "redblacktree", new Rectangle(X, Y, 219, 228))
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            TextWriter textWriter = new TextWriter();
            textWriter.addLine(TextWriterLine.simpleLine(name + " shot some leaves at you!"));
            GlobalBattleHandler.machine.setTextCommentary(textWriter);

            // The same ally takes every leaf of the volley.
            target = GlobalBattleHandler.getRandomAlly();

        }

        protected override List<string> GetDeathMessage()
        {
            List<string> strings = new List<string>();
            strings.Add(name + " became immobile!");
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
                        // Next(2, 6) returns 2 to 5, and a 5 is rerolled once. So 5 comes up with
                        // chance 1/4 × 1/4 = 1/16, and each of 2, 3 and 4 with 1/4 + 1/16 = 5/16.
                        totalNumOfLeaves = StaticUtilities.getRNG().Next(2, 6);
                        if (totalNumOfLeaves == 5)
                        {
                            totalNumOfLeaves = StaticUtilities.getRNG().Next(2, 6);
                        }

                        numOfLeaves = 1;
                        turnStage++;
                        GlobalBattleHandler.machine.setTextCommentary(null);

                    }
                }
                else if (turnStage == 1)
                {
                    // One leaf is power 10 on the stored target. The stage advances at once,
                    // without waiting on the animation.
                    int damage = target.damageFormula(getAttack(true), 10);

                    target.doDamageAnimation(damage);
                    turnStage++;
                }
                else if (turnStage == 2)
                {
                    attackFrame++;
                    if (attackFrame > 25)
                    {
                        attackFrame = 0;
                        // Example with 3 leaves: hit 1, wait, hit 2, wait, hit 3, wait. This
                        // branch then fires with numOfLeaves equal to 3.
                        if (numOfLeaves == totalNumOfLeaves)
                        {
                            turnStage = 3;
                            TextWriter textWriter = new TextWriter();
                            // The summary uses the rolled total, which equals the number of hits
                            // dealt.
                            textWriter.addLine(TextWriterLine.simpleLine(totalNumOfLeaves + " leaves hit you!"));
                            GlobalBattleHandler.machine.setTextCommentary(textWriter);
                        }
                        else
                        {
                            numOfLeaves++;
                            // Goes back to stage 1 to fire the next leaf.
                            turnStage--;
                        }
                    }
                }
                else if (turnStage == 3)
                {
                    // Closing stage: ends the turn once the summary line is dismissed.
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        GlobalBattleHandler.machine.setTextCommentary(null);
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }


    }

}
