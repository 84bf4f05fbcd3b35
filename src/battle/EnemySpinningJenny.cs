/*
 * Runs an enemy that picks one of four moves each turn, aimed at a random ally chosen in
 * doTurnAction. Update plays the tornado as a loop between turnStage 1 and 2. Each pass strikes a
 * fresh random ally and then waits a shrinking number of frames, and attackStage counts the
 * passes. The kick and swing hit the stored target once, and the defence drop is applied up front,
 * so its turn ends when the text is dismissed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RPGEngine.misc;
using RPGEngine.battle;

namespace RPGEngine.battle {
    public class EnemySpinningJenny : BattleEnemy {
        BattleAlly target;
        int attackType;
        /// <summary>
        /// Frames to wait between tornado strikes. It starts at 25 each tornado turn and shrinks
        /// after every strike.
        /// </summary>
        int tornadoDelay;
        /// <summary>
        /// attackStage counts tornado strikes so far, and attackFrame counts frames spent in the
        /// current wait.
        /// </summary>
        int attackStage, attackFrame;

        public EnemySpinningJenny(int X, int Y) : base("Spinning Jenny", 1400, 1400, 46, 45, 59, 2500, 1100, "spinningjenny", new Rectangle(X, Y, 203, 315)) {
            attackType = 0;
        }

        public override void doTurnAction() {
            base.doTurnAction();
			// After the defence drop (3) the next roll is 0 to 2, so two drops never come in a
			// row. The first turn starts from 0 and can roll any of the four.
			if (attackType > 2) {
				attackType = StaticUtilities.getRNG().Next(3);
			} else {
				attackType = StaticUtilities.getRNG().Next(4);
			}
            TextWriter writer = new TextWriter();
			target = GlobalBattleHandler.getRandomAlly();
            switch (attackType) {
                case 0:
                    writer.addLine(TextWriterLine.simpleLine(name + " whipped up a tornado!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
					tornadoDelay = 25;
                    break;
                case 1:
                    // The face line is always used for the healer ally type. For others a coin
                    // flip picks the line. Both lines do the same damage.
                    if (target.getAllyType() == BattleAlly.AllyType.MARIA_HEALER || StaticUtilities.getRNG().Next(2) == 0) {
						writer.addLine(TextWriterLine.simpleLine(name + " kicked you in the face!"));
					} else {
						writer.addLine(TextWriterLine.simpleLine(name + " kicked you in the nuts!"));
					}
					GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 2:
                    writer.addLine(TextWriterLine.simpleLine(name + " came out swinging!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 3:
					writer.addLine(TextWriterLine.simpleLine(name + " caught " + target.getName() + " off-guard!"));
					// The returned change is negative for a drop, so Math.Abs gives the positive
					// number shown to the player.
					int amount = target.changeDefenceModifier(0, -0.15f);
					writer.addLine(TextWriterLine.simpleLine(target.getName() + "'s Defence stat fell by " + Math.Abs(amount) + "."));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
            }
        }

        public override int getChanceOfSleep() {
            return 0;
        }

        public override void Update(GameTime gameTime) {
			if (nowOurTurn) {
				switch (attackType) {
					case 0:
						if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							//Manual set avoids issue when skipping in quick succession
                            attackStage = 0;
							turnStage++;
							GlobalBattleHandler.machine.setTextCommentary(null);
						} else if (turnStage == 1) {
                            // Each tornado strike picks a new random ally with power 10. If there
                            // is no ally to hit, the turn ends at once.
                            target = GlobalBattleHandler.getRandomAlly();
                            if (target == null) {
                                nowOurTurn = false;
                            } else {
								int damage = target.damageFormula(getAttack(true), 10);
								target.doDamageAnimation(damage);
								turnStage++;
							}
						} else if (turnStage == 2) {
							attackFrame++;
							// After each wait the delay becomes delay*2/3+1: 25, 17, 12, 9, 7, 5,
							// 4, 3, and then it stays at 3. A wait lasts delay+1 frames.
							if (attackFrame > tornadoDelay) {
								tornadoDelay = ((tornadoDelay * 2)/3) + 1;
								attackFrame = 0;
								// A strike lands at each attackStage from 0 to 13, so the tornado
								// hits 14 times before the turn ends.
								if (attackStage == 13) {
									nowOurTurn = false;
								} else {
									attackStage++;
									turnStage--;
								}
							}
						}
						break;
					case 1:
						if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							turnStage++;
							// The kick uses the target chosen in doTurnAction with power 50, and
							// the swing below uses power 40.
							int damage = target.damageFormula(getAttack(true), 50);
							target.doDamageAnimation(damage);
							GlobalBattleHandler.machine.setTextCommentary(null);
						} else if (turnStage == 1 && target.damageAnimationDone()) {
							nowOurTurn = false;
						}
						break;
					case 2:
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							turnStage++;
							int damage = target.damageFormula(getAttack(true), 40);
							target.doDamageAnimation(damage);
							GlobalBattleHandler.machine.setTextCommentary(null);
						} else if (turnStage == 1 && target.damageAnimationDone()) {
							nowOurTurn = false;
						}
						break;
					case 3:
						// The defence drop was applied in doTurnAction, so only the text dismissal
						// remains.
						if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							nowOurTurn = false;
						}
						break;
				}
			}
            base.Update(gameTime);
        }

        protected override List<string> GetDeathMessage() {
            List<string> msgs = new List<string>();
            msgs.Add(name + " spun away crying!");
            return msgs;
        }
    }
}
