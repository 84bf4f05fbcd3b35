/*
 * Runs the Forest Reaper enemy. It either stares, which does nothing, or swings its scythe, which
 * starts a one-hit KO infliction on a random ally. The scythe is forced when three or more allies
 * are counted, and is only one of the choices when two or fewer remain. Update waits for the
 * commentary to be dismissed, then ends the turn or waits until AllyStatInflictor finishes.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyForestReaper : BattleEnemy {
        
        private int attackType; // 0 for taunt and 1 for kill

        public EnemyForestReaper(int X, int Y) : base("Forest Reaper", 150, 150, 24, 34, 20, 1600, 280, "forestreaper",
            new Rectangle(X, Y, 280, 310)) {
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // With three or more allies the reaper always swings. With two or fewer it may also
            // stare.
            if(GlobalBattleHandler.getAllyLength(false) <= 2) {
                // Next(3) % 2 turns 0, 1 and 2 into 0, 1 and 0. This gives a stare two times in
                // three and a swing one time in three.
                attackType = StaticUtilities.getRNG().Next(3) % 2;
            }else {
                attackType = 1;
            }
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" stared at you."));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" swung his scythe!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " turned to black dust!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) { // attack of opportunity!
                if(attackType == 0) {
                    // just wait
                    if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        nowOurTurn = false;
                    }
                }else if(attackType == 1) {
                    // take someone's heart hostage
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        // turnStage moves on before the infliction starts, so the infliction is
                        // started only once per turn.
                        turnStage = 1;
                        // The infliction goes to a random ally drawn at this moment and is passed
                        // the value 50.
                        AllyStatInflictor.startInfliction(GlobalBattleHandler.getRandomAlly(),
                            StatusEffect.ONE_HIT_KO, 50);
                    }else if (turnStage == 1) {
                        // wait until inflicting is done
                        if(AllyStatInflictor.isDone()) {
                            nowOurTurn = false;
                        }
                    }
                }
            }
            // The base update runs after this enemy's own turn logic.
            base.Update(gameTime);
        }
    }
}
