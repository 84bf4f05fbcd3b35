/*
 * Runs the Cricket Bat enemy. doTurnAction picks one of three moves and shows its text. Update
 * waits for that text to be dismissed and then plays the move. Move 0 is a single 50 percent hit.
 * Move 1 is a sequence of three 30 percent hits, each on a newly drawn random ally, with a pause
 * of frames between hits. Move 2 does nothing and ends the turn. The multi-hit move keeps its own
 * counters, attackStage and attackFrame, alongside the base turnStage.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyCricketBat : BattleEnemy {

        /// <summary>
        /// Ally struck by the current hit. For the three-hit move it is redrawn on every hit.
        /// </summary>
        private BattleAlly target;

        /// <summary>
        /// 0 is the single hit, 1 is the three-hit sequence, and 2 is a move that does nothing.
        /// </summary>
        private int attackType;
        /// <summary>
        /// Counts Update calls during the pause after each hit of move 1. It is reset to 0 each
        /// time a pause ends.
        /// </summary>
        private int attackFrame;
        /// <summary>
        /// Index of the current hit in move 1, from 0 to 2, so that three hits land in total.
        /// </summary>
        private int attackStage;

        public EnemyCricketBat(int X, int Y) : base("Cricket Bat", 90, 90, 25, 34, 46, 394, 130, "cricketbat",
            new Rectangle(X, Y, 188, 240)) {
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // Each of the three moves has an equal one in three chance.
            attackType = StaticUtilities.getRNG().Next(3);
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" hit you for a four!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" did a hat-trick!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 2) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" bowled a dead ball."));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " was bowled.");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) { // attack of opportunity!
                if(attackType == 0) {
                    // just attack them for 50% damage
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        target = GlobalBattleHandler.getRandomAlly();
                        int damage = target.damageFormula(getAttack(true), 50);
                        target.doDamageAnimation(damage);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }else if(turnStage == 1) {
                        if(target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                    }
                }else if(attackType == 1) {
                    // attack three different times, for 30% damage per hit
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        // The hit counter is reset when the sequence starts, so a previous turn's
                        // count does not carry over.
                        attackStage = 0;
                        turnStage = 1;
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }else if(turnStage == 1) {
                        // A random ally is drawn for each hit, so the same ally can be struck more
                        // than once in one sequence.
                        target = GlobalBattleHandler.getRandomAlly();
                        if(target == null) {
                            // If no ally is available, the sequence stops early and the turn ends.
                            nowOurTurn = false;
                        }else {
                            int damage = target.damageFormula(getAttack(true), 30);
                            target.doDamageAnimation(damage);
                            // Stage 2 is the pause; stage 1 is reached again only after the pause
                            // ends.
                            turnStage = 2;
                        }
                    }else if(turnStage == 2) {
                        attackFrame++;
                        // The pause ends once attackFrame reaches 26. For example, after hit 0 the
                        // counter climbs from 0 to 26 over 26 Update calls, then resets and goes
                        // back to stage 1 for hit 1.
                        if(attackFrame > 25) {
                            attackFrame = 0;
                            // When attackStage is 2, the third hit has just finished its pause, so
                            // the turn ends.
                            if(attackStage == 2) {
                                nowOurTurn = false;
                            }else {
                                attackStage++;
                                turnStage = 1;
                            }
                        }
                    }
                }else if(attackType == 2) {
                    // The dead-ball move has no effect, so the turn ends once its text is
                    // dismissed.
                    if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        nowOurTurn = false;
                    }
                }
            }
            // The base update runs after this enemy's own turn logic.
            base.Update(gameTime);
        }

    }
}
