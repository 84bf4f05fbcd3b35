/*
 * Runs the Orb Channeler enemy. doTurnAction chooses the target ally first and then draws an orb,
 * so the target's current status can decide which orbs are allowed. Update waits for the orb text
 * to be dismissed. Orbs 0 and 1 then start a sleep or poison infliction on that target; orbs 2 to
 * 5 deal damage to it. The chosen target and orb carry over from doTurnAction into Update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

using RPGEngine.misc;

namespace RPGEngine.battle {
    /// <summary>
    /// Foe with six orbs: 0 and 1 try sleep or poison, 2 to 5 deal damage.
    /// </summary>
    public class EnemyOrbChanneler : BattleEnemy {

        /// <summary>
        /// Chosen in doTurnAction and used again in Update, so the orb lands on the ally whose
        /// status was checked.
        /// </summary>
        private BattleAlly target;

        /// <summary>
        /// Keeps the previous orb between turns, which the next draw depends on.
        /// </summary>
        private int attackType;

        public EnemyOrbChanneler(int X, int Y) : base("Orb Channeler", 160, 160, 30, 37, 50, 671, 190, "orbchanneler",
            new Rectangle(X, Y, 353, 280)) {
            // Starting at 2 lets the very first turn draw a status orb, because that draw requires
            // attackType to be greater than 1.
            attackType = 2;
        }

        public override void doTurnAction() {
            base.doTurnAction();
            target = GlobalBattleHandler.getRandomAlly();
            // A status orb is possible only if the target has no status and last turn was not
            // a status orb; otherwise the draw is limited to 2 to 5.
            if(target.getCurrentStatus() == StatusEffect.NONE && attackType > 1) {
                attackType = StaticUtilities.getRNG().Next(6);
            }else {
                // Next(2, 6) returns 2, 3, 4 or 5, the damage orbs only.
                attackType = StaticUtilities.getRNG().Next(2, 6);
            }
            if(attackType == 0) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" used the Orb of Sloth!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 1) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" used the Orb of Impurity!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 2) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" used the Orb of Pain!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 3) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" used the Orb of Hostility!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 4) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" used the Orb of Disaster!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }else if(attackType == 5) {
                TextWriter tw = new TextWriter();
                tw.addLine(TextWriterLine.simpleLine(name+" used the Orb of Unforgiveness!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<String> GetDeathMessage() {
            List<String> tw = new List<String>();
            tw.Add(name + " became immobile!");
            return tw;
        }

        public override void Update(GameTime gameTime) {
            // The base update runs before this enemy's own turn logic.
            base.Update(gameTime);
            if(nowOurTurn) {
                if(attackType < 2) {
                    // start the asleep/poisoned process
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        // The stage moves on before the infliction starts, so later frames only
                        // poll AllyStatInflictor.
                        turnStage = 1;
                        // Orb 0 tries sleep and orb 1 tries poison, both with a chance of 70.
                        AllyStatInflictor.startInfliction(target, (attackType==0) ? StatusEffect.SLEEP : StatusEffect.POISON, 70);
                    }else if(turnStage == 1) {
                        if(AllyStatInflictor.isDone()) {
                            nowOurTurn = false;
                        }
                    }
                }else {
                    // just attack them for damage for the lulz
                    if(turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage = 1;
                        int damage;
                        if(attackType == 4) {
                            // The Orb of Disaster ignores the attack stat and deals an eighth of
                            // the target's maximum HP, using integer division. For example, a
                            // maximum of 200 gives 25 damage.
                            damage = target.maxHP/8;
                        }else {
                            damage = target.damageFormula(getAttack(true), ((attackType%1==0)?40:50));
                        }
                        target.doDamageAnimation(damage);
                        // The commentary is cleared once the damage starts, since stage 1 only
                        // watches the animation.
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }else if(turnStage == 1) {
                        if(target.damageAnimationDone()) {
                            nowOurTurn = false;
                        }
                    }
                }
            }
        }
    }
}
