/*
 * Runs a sleepy enemy that picks its target and move together in doTurnAction. The move range is
 * narrowed by the target's status and by the enemy's own HP. The chosen move is yawn (sleep),
 * snore, body-fall, or rest (heal), and each one posts commentary. Update reuses the stored
 * target, applies the move after the text is dismissed, and ends the turn when the damage
 * animation or the sleep infliction is done.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyLazySusan : BattleEnemy {
        BattleAlly target;
        int attackType;

        public EnemyLazySusan(int X, int Y) : base("Lazy Susan", 1000, 1000, 43, 45, 41, 2500, 1100, "lazysusan", new Rectangle(X, Y, 145, 313)) {
            attackType = 0;
         }

        public override void doTurnAction() {
            base.doTurnAction();
            TextWriter writer = new TextWriter();
            // The target is fixed here so that the status check below and the move in Update apply
            // to the same ally.
            target = GlobalBattleHandler.getRandomAlly();

			// Next(min,max) excludes max, so the default range is 0 to 3. Yawn (0) is dropped when
			// checkDragonsLove holds or the target already has a status.
			int minVal = 0, maxVal = 4;
			if (GlobalBattleHandler.machine.checkDragonsLove() || target.getCurrentStatus() != BattleCombatant.StatusEffect.NONE) {
				minVal = 1;
			}
			// Above half HP, rest (3) is excluded. Below one eighth, only fall (2) and rest (3)
			// remain. With maxHP 1000, HP 600 gives moves 0 to 2 and HP 100 gives moves 2 to 3. If
			// yawn is also dropped at HP 600, the range becomes Next(1,3), which is snore or fall.
			if (currentHP > maxHP/2) {
				maxVal = 3;
			} else if (currentHP < maxHP/8) {
				minVal = 2;
			}
			attackType = StaticUtilities.getRNG().Next(minVal, maxVal);

            switch (attackType) {
                case 0:
                    writer.addLine(TextWriterLine.simpleLine(name + " yawned!"));
                    writer.addLine(TextWriterLine.simpleLine("This made you drowsy!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 1:
                    writer.addLine(TextWriterLine.simpleLine(name + " snored!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 2:
                    writer.addLine(TextWriterLine.simpleLine(name + " fell on top of you!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 3:
                    writer.addLine(TextWriterLine.simpleLine(name + " rested!"));
                    writer.addLine(TextWriterLine.simpleLine(name + " recovered 120HP!"));
					// Rest adds a flat 120 to currentHP during doTurnAction, before the text is
					// shown.
					currentHP += 120;
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
            }
        }

        public override int getChanceOfSleep() {
            return 100;
        }

        public override void Update(GameTime gameTime) {
			if (nowOurTurn) {
				switch (attackType) {
					case 0:
						if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							turnStage++;
							// Sleep is inflicted on the stored target with 80 passed to the
							// inflictor, and stage 1 waits for the inflictor to finish.
							AllyStatInflictor.startInfliction(target, BattleCombatant.StatusEffect.SLEEP, 80);
						} else if (turnStage == 1 && AllyStatInflictor.isDone()) {
							nowOurTurn = false;
						}
						break;
					case 1:
					case 2:
						if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
							turnStage++;
							// Snore and fall share one path and differ only in power: 40 for snore
							// and 55 for fall.
							int damage = target.damageFormula(getAttack(true), attackType == 1 ? 40 : 55);
							target.doDamageAnimation(damage);
							GlobalBattleHandler.machine.setTextCommentary(null);
						} else if (turnStage == 1 && target.damageAnimationDone()) {
							nowOurTurn = false;
						}
						break;
					case 3:
						// Rest already healed in doTurnAction, so its turn ends as soon as the
						// text is dismissed.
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
            msgs.Add(name + " was knocked out!");
            return msgs;
        }
    }
}
