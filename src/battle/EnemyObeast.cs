/*
 * Runs an enemy whose move choice depends on its previous move and its HP. A glowing fist (move 3)
 * always forces a one-hit-KO punch (move 100) on the next turn. Gas and the punch limit the next
 * roll to the two basic attacks, and high HP or a recent heal keeps the enemy away from its
 * healing moves. doTurnAction picks and announces the move, Update plays it as a small stage
 * machine driven by turnStage, and PaintActualSprite overlays a pulsing glow while fistGlow is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.misc;
using RPGEngine.items;

namespace RPGEngine.battle {
    public class EnemyObeast : BattleEnemy {
        BattleAlly target;
        /// <summary>
        /// Move code: 0 body slam, 1 head clonk, 2 poison gas, 3 fist glow, 4 eat to heal, 5 steal
        /// a heal item, 100 charged punch. It also holds the previous turn's move when the next one
        /// is picked.
        /// </summary>
        int attackType;
	    /// <summary>
	    /// Set by move 3 and cleared when the punch lands. Update advances fistGlowFrame and the
	    /// sprite painter draws the overlay for as long as it is set.
	    /// </summary>
	    bool fistGlow;
        /// <summary>
        /// Frame counter driving the glow's sine pulse. It only advances while fistGlow is set.
        /// </summary>
        int fistGlowFrame;

        public EnemyObeast(int X, int Y) : base("Obeast", 900, 900, 32, 32, 31, 1500, 950, "obeast", new Rectangle(X, Y, 293, 315)) {
            attackType = 0;
            fistGlow = false;
        }

        public override void doTurnAction() {
            base.doTurnAction();
			// After the fist glow the next turn is always the punch, so it cannot be rerolled
			// away.
			if (attackType == 3) {
				attackType = 100;
			} else {
				// After gas or the punch only 0 and 1 can come up. Above three fifths HP, or right
				// after a heal, the roll is 0 to 3 and leaves out both heals. Otherwise all six
				// moves 0 to 5 are possible. With maxHP 900 the cut-off is 900*3/5 = 540, so HP
				// 541 and up gives the four-move roll.
				int availableAttacks = 6;
				if (attackType == 100 || attackType == 2) {
					availableAttacks = 2;
				} else if (currentHP > maxHP * 3/5 || attackType == 4 || attackType == 5) {
					availableAttacks = 4;
				}
                attackType = StaticUtilities.getRNG().Next(availableAttacks);
			}

            TextWriter writer = new TextWriter();
            switch (attackType) {
                case 0:
                    writer.addLine(TextWriterLine.simpleLine(name + " body-slammed you!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 1:
                    writer.addLine(TextWriterLine.simpleLine(name + " clonked your heads together!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 2:
                    writer.addLine(TextWriterLine.simpleLine(name + " blasted toxic gas in your general"));
                    writer.addLine(TextWriterLine.simpleLine("direction!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 3:
                    fistGlow = true;
                    writer.addLine(TextWriterLine.simpleLine(name + " made his fist glow!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 4:
                    // The meal is picked with equal odds, so the expected heal is (40+40+80+120)/4
                    // = 70 HP.
                    int randomNumber = StaticUtilities.getRNG().Next(4);
                    int healValue = 0;
                    switch (randomNumber) {
                        case 0:
                            healValue = 40;
                            writer.addLine(TextWriterLine.simpleLine(name + " ate a lightbulb!"));
                            break;
                        case 1:
                            healValue = 40;
                            writer.addLine(TextWriterLine.simpleLine(name + " ate some cake!"));
                            break;
                        case 2:
                            healValue = 80;
                            writer.addLine(TextWriterLine.simpleLine(name + " ate a puppy!"));
                            break;
                        case 3:
                            healValue = 120;
                            writer.addLine(TextWriterLine.simpleLine(name + " ate some furniture!"));
                            break;
                    }
                    currentHP += healValue;
                    writer.addLine(TextWriterLine.simpleLine(name + " recovered " + healValue + " HP."));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 5:
                    BattleAlly ally = GlobalBattleHandler.getRandomAlly();
                    // The steal takes a random single-target HP heal item from a random ally's
                    // item list and heals by that item's own data value.
                    ItemBase item = ally.getItemList().getRandomItemOfType(ItemBase.ItemAction.HP_HEAL_ONE);
                    if (item == null) {
                        // With nothing to steal, the move turns into a body slam. Setting
                        // attackType to 0 makes Update run the slam, and it also counts as the
                        // previous move for the next roll.
                        attackType = 0;
                        writer.addLine(TextWriterLine.simpleLine(name + " body-slammed you!"));
                        GlobalBattleHandler.machine.setTextCommentary(writer);
                        return;
                    }
                    int amount = item.getItemSpecificData();
                    ally.getItemList().removeItem(item);
                    writer.addLine(TextWriterLine.simpleLine(name + " stole " + item.getName() + " from " + ally.getName() + "!"));
                    writer.addLine(TextWriterLine.simpleLine(name + " recovered " + amount + " HP."));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    currentHP += amount;
                    break;
                case 100:
                    // The punch target is chosen now, so the commentary can name the ally that
                    // Update will hit.
                    target = GlobalBattleHandler.getRandomAlly();
                    writer.addLine(TextWriterLine.simpleLine(name + " punched " + target.getName() + "'s chest!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
            }
        }

        public override int getChanceOfSleep() {
            return 0;
        }

        public override bool isMariasFirstFight() {
            return true;
        }

        public override void Update(GameTime gameTime) {
			if (nowOurTurn) {
				switch (attackType) {
					case 0:
						if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							turnStage++;
							target = GlobalBattleHandler.getRandomAlly();
							int damage = target.damageFormula(getAttack(true), 55);
							target.doDamageAnimation(damage);
							GlobalBattleHandler.machine.setTextCommentary(null);
						} else if (turnStage == 1 && target.damageAnimationDone()) {
							nowOurTurn = false;
						}
						break;
					case 1:
						if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							turnStage++;
							// The clonk hits each valid ally at indices 0 to 3 with power 45. The
							// turn ends when the last ally hit finishes animating.
							for (int i = 0; i < 4; i++) {
								BattleAlly ally = GlobalBattleHandler.getValidAllyForIndex(i, false);
								if (ally != null) {
									target = ally;
									int damage = target.damageFormula(getAttack(true), 45);
									target.doDamageAnimation(damage);
								}
							}
							GlobalBattleHandler.machine.setTextCommentary(null);
						} else if (turnStage == 1 && target.damageAnimationDone()) {
							nowOurTurn = false;
						}
						break;
					case 2:
                        // Gas can poison up to two allies. Stage 0 runs after the text is
                        // dismissed. Stage 1 runs after a first infliction, only if the coin flip
                        // below left turnStage at 1.
                        if ((turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) || (turnStage == 1 && AllyStatInflictor.isDone())) {
                            if (turnStage == 0) {
                                GlobalBattleHandler.machine.setTextCommentary(null);
                            }
                            target = GlobalBattleHandler.getRandomAlly();
                            // If the random pick already has a status, the scan moves on from
                            // index 1 upward until it finds an ally with no status or
                            // getValidAllyForIndex returns null.
                            if (target.getCurrentStatus() != BattleCombatant.StatusEffect.NONE) {
                                int loopCount = 0;
                                while (target != null && target.getCurrentStatus() != BattleCombatant.StatusEffect.NONE) {
                                    loopCount++;
                                    target = GlobalBattleHandler.getValidAllyForIndex(loopCount, false);
                                }
                            }
                            // No ally left to poison: on the first pass the enemy shows a wafting
                            // message and parks in stage 3, and on the second pass the turn simply
                            // ends.
                            if (target == null) {
                                if (turnStage == 0) {
                                    TextWriter writer = new TextWriter();
                                    writer.addLine(TextWriterLine.simpleLine("The gas wafted away."));
                                    GlobalBattleHandler.machine.setTextCommentary(writer);
                                    turnStage = 3;
                                } else {
                                    nowOurTurn = false;
                                }
                            } else {
                                AllyStatInflictor.startInfliction(target, BattleCombatant.StatusEffect.POISON, 100);
                                // From stage 0 this goes to 1 or, on a coin flip, straight to 2,
                                // which means one or two poisonings. From stage 1 both branches
                                // land on 2.
                                turnStage++;
                                if (StaticUtilities.getRNG().Next(2) == 0) {
                                    turnStage = 2;
                                }
                            }
                        } else if (turnStage == 2 && AllyStatInflictor.isDone()) {
                            nowOurTurn = false;
                        } else if (turnStage == 3 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            GlobalBattleHandler.machine.setTextCommentary(null);
                            nowOurTurn = false;
                        }
						break;
					case 3:
					case 4:
					case 5:
						// These moves took effect in doTurnAction, so the turn ends once their
						// text is dismissed.
						if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							nowOurTurn = false;
						}
						break;
					case 100:
						if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							// The glow stops as the punch lands, and the punch inflicts one-hit KO
							// with 100 passed to the inflictor.
							fistGlow = false;
							turnStage++;
							AllyStatInflictor.startInfliction(target, BattleCombatant.StatusEffect.ONE_HIT_KO, 100);
						} else if (turnStage == 1 && AllyStatInflictor.isDone()) {
							nowOurTurn = false;
						}
						break;
				}
			}
			if (fistGlow) {
                fistGlowFrame++;
			}
            base.Update(gameTime);
        }

        protected override List<string> GetDeathMessage() {
            List<string> msgs = new List<string>();
            msgs.Add(name + " disappeared in an explosion of smoke!");
            return msgs;
        }

        protected override void PaintActualSprite(SpriteBatch sb) {
			base.PaintActualSprite(sb);
			if (fistGlow) {
                // Maps the sine into 0 to 1 with a period of about 63 frames. Frame 0 gives 0.5
                // and frame 16 gives about 1.0. This value blends the two glow colours.
                float sinVal = (float) (Math.Sin(fistGlowFrame / 10.0) / 2.0 + 0.5);
				// The batch is ended and reopened with additive blending so the hand overlay
				// brightens the sprite. It is then reopened with NonPremultiplied so later draws
				// in the same batch carry on.
				sb.End();
				sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
				sb.Draw(BattleSpriteHashtable.GetSprite("obeasthand"), combatantDrawRect, StaticUtilities.colourInterpolation(new Color(150, 150, 0), new Color(55, 45, 0), sinVal));
				sb.End();
				sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
			}
        }
    }
}
