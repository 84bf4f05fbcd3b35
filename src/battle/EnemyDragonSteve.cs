/*
 * Runs the dragon enemy's turns. doTurnAction picks one of four moves at random and posts its
 * commentary text. Update then plays that move in stages once the player dismisses the text, and
 * clears nowOurTurn when the move's animation or status infliction has finished. attackType and
 * target carry the choice from doTurnAction into Update. Draw reads attackType as well, so it can
 * paint the fire-breath effect while that move is running.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.misc;

namespace RPGEngine.battle {
    public class EnemyDragonSteve : BattleEnemy {
        /// <summary>
        /// Ally hit by the current move. For the headbutt and tail moves, Update polls its
        /// damageAnimationDone to decide when the turn ends.
        /// </summary>
        BattleAlly target;
        /// <summary>
        /// Move picked in doTurnAction: 0 headbutt, 1 tail whack, 2 fire breath, 3 poison spit. It
        /// selects the branch in Update and decides whether Draw paints the breath.
        /// </summary>
        int attackType;
        /// <summary>
        /// Built once in the constructor and restarted each fire-breath turn through startAttack,
        /// so one instance serves the whole battle.
        /// </summary>
        SpecialBreath fireBreathSpecialAttack;

        public EnemyDragonSteve(int X, int Y) : base("Steve", 380, 380, 15, 23, 35, 400, 420, "dragonsteve", new Rectangle(X, Y, 367, 320)) {
            attackType = 0;
            fireBreathSpecialAttack = new SpecialBreath(BattleSpecialAttack.ID.STEVE_FIRE_BREATH);
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // Next(4) gives 0 to 3 with equal odds.
            attackType = StaticUtilities.getRNG().Next(4);
            // The spit is only kept if no living ally is already poisoned. Otherwise Next(3)
            // rerolls among the three damaging moves, so a spit roll becomes headbutt, tail or
            // breath.
            if (attackType == 3) {
                for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++) {
                    if (!GlobalBattleHandler.getAlly(i).isDead() && GlobalBattleHandler.getAlly(i).getCurrentStatus() == BattleCombatant.StatusEffect.POISON) {
                        attackType = StaticUtilities.getRNG().Next(3);
                        break;
                    }
                }
            }

            TextWriter writer = new TextWriter();
            switch (attackType) {
                case 0:
                    writer.addLine(TextWriterLine.simpleLine(name + " headbutted you!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 1:
                    writer.addLine(TextWriterLine.simpleLine(name + " whacked you with his tail!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 2:
                    writer.addLine(TextWriterLine.simpleLine(name + " breathed fire!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
                case 3:
                    writer.addLine(TextWriterLine.simpleLine(name + " spat on your wounds!"));
                    GlobalBattleHandler.machine.setTextCommentary(writer);
                    break;
            }
        }

        public override int getChanceOfSleep() {
            return 10;
        }

        public override void Update(GameTime gameTime) {
            // Each move has two stages. Stage 0 waits for the commentary to be dismissed and then
            // starts the effect, and stage 1 waits for that effect to finish before handing the
            // turn back.
            if (nowOurTurn) {
                switch (attackType) {
                    case 0:
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // The headbutt hits one random ally with power 45, the strongest of
                            // the plain hits here.
                            int damage = target.damageFormula(getAttack(true), 45);
                            target.doDamageAnimation(damage);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        } else if (turnStage == 1 && target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                        break;
                    case 1:
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            // The tail hits the valid allies at indices 0 and 1, and null slots
                            // are skipped. target ends up as the last ally hit, so that ally's
                            // animation decides when the turn ends.
                            for (int i = 0; i < 2; i++) {
                                BattleAlly ally = GlobalBattleHandler.getValidAllyForIndex(i, false);
                                if (ally != null) {
                                    target = ally;
                                    int damage = target.damageFormula(getAttack(true), 25);
                                    target.doDamageAnimation(damage);
                                }
                            }
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        } else if (turnStage == 1 && target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                        break;
                    case 2:
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            fireBreathSpecialAttack.startAttack(this, target);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        } else if (turnStage == 1) {
                            fireBreathSpecialAttack.Update(gameTime);
                            if (fireBreathSpecialAttack.isAttackDone()) {
                                nowOurTurn = false;
                            }
                        }
                        break;
                    case 3:
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            // Poison is aimed at a random ally with 85 passed to the inflictor.
                            // Stage 1 waits on the shared AllyStatInflictor rather than on an
                            // ally.
                            AllyStatInflictor.startInfliction(GlobalBattleHandler.getRandomAlly(), BattleCombatant.StatusEffect.POISON, 85);
                        } else if (turnStage == 1 && AllyStatInflictor.isDone()) {
                            nowOurTurn = false;
                        }
                        break;
                }
            }
            base.Update(gameTime);
        }

        protected override List<string> GetDeathMessage() {
            List<string> msgs = new List<string>();
            msgs.Add(name + " ran away crying!");
            return msgs;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb) {
            base.Draw(gameTime, sb);
            // The breath effect is drawn only while the fire-breath move is in its running stage,
            // on top of the dragon's own sprite drawn by the base class.
            if (attackType == 2 && turnStage == 1) {
                fireBreathSpecialAttack.Draw(gameTime, sb);
            }
        }
    }
}
