/*
 * Runs the final boss as a scripted fight. attackType counts the turns taken, and for each of the
 * first four turns doTurnAction adds a line of dialogue before the slash. The fourth turn also
 * switches resilience off. Every turn, Update then slashes each valid ally once the text is
 * dismissed, and ends the turn when the last ally hit finishes its damage animation.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyHaxor : BattleEnemy {
        /// <summary>
        /// Turn counter rather than a random pick. It is read to choose the dialogue and then
        /// incremented at the end of doTurnAction.
        /// </summary>
        int attackType;
        /// <summary>
        /// Last ally hit by the slash. Update polls its damage animation to end the turn.
        /// </summary>
        BattleAlly target;

        public EnemyHaxor(int X, int Y) : base("Haxor", 1400, 1400, 47, 45, 41, 0, 0, "haxor", new Rectangle(X, Y, 272, 317)) {
            attackType = 0;
            // Resilience is on from the start and stays on until the fourth turn's dialogue clears
            // it.
            setResilience(true);
        }

        public override bool isFinalBoss() {
            return true;
        }

        public override void doTurnAction() {
            base.doTurnAction();
            TextWriter writer = new TextWriter();
            // Values 4 and up match no case, so from the fifth turn on only the slash line is
            // shown.
            switch (attackType) {
                case 0:
                    writer.addLine(TextWriterLine.simpleLine(name + ": \"You finally arrived, " + StaticGameVariables.variables.playerName + "."));
                    writer.addLine(TextWriterLine.simpleLine("I was getting anxious...\""));
                    // The blank line separates the dialogue from the attack line that follows.
                    writer.addLine(TextWriterLine.simpleLine(""));
                    break;
                case 1:
                    writer.addLine(TextWriterLine.simpleLine(name + ": \"" + StaticGameVariables.variables.playerName + "..."));
                    writer.addLine(TextWriterLine.simpleLine("You and him, the old man...\""));
                    writer.addLine(TextWriterLine.simpleLine(""));
                    break;
                case 2:
                    writer.addLine(TextWriterLine.simpleLine(name + ": \"" + StaticGameVariables.variables.playerName + ", stop..."));
                    writer.addLine(TextWriterLine.simpleLine("You can't win, they mustn't win...\""));
                    writer.addLine(TextWriterLine.simpleLine(""));
                    break;
                case 3:
                    // On the fourth turn (attackType 3) resilience is turned off before this
                    // turn's slash lands.
                    setResilience(false);
                    writer.addLine(TextWriterLine.simpleLine(name + ": \"" + StaticGameVariables.variables.playerName + ","));
                    writer.addLine(TextWriterLine.simpleLine("I.... I'm sorry....\""));
                    writer.addLine(TextWriterLine.simpleLine(""));
                    break;
            }
            writer.addLine(TextWriterLine.simpleLine(name + " swiftly slashed you!"));
            GlobalBattleHandler.machine.setTextCommentary(writer);
            attackType++;
        }

        public override int getChanceOfSleep() {
            return 0;
        }

        public override void Update(GameTime gameTime) {
            if (nowOurTurn) {
                if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                    turnStage++;
                    // Hits each valid ally at indices 0 to 3. Each one gets its own random power
                    // from Next(35,65), which is 35 to 64.
                    for (int i = 0; i < 4; i++) {
                        BattleAlly ally = GlobalBattleHandler.getValidAllyForIndex(i, false);
                        if (ally != null) {
                            target = ally;
                            int damage = target.damageFormula(getAttack(true), StaticUtilities.getRNG().Next(35,65));
                            target.doDamageAnimation(damage);
                        }
                    }
                    GlobalBattleHandler.machine.setTextCommentary(null);
                } else if (turnStage == 1 && target.damageAnimationDone()) {
                    nowOurTurn = false;
                }
            }
            base.Update(gameTime);
        }

        protected override List<string> GetDeathMessage() {
            List<string> msgs = new List<string>();
            msgs.Add(name + " started to disappear!");
            return msgs;
        }
    }
}
