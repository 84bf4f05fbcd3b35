/*
 * A battle enemy that splashes ink on either a random ally or another enemy, then applies a random
 * effect; the possible effects depend on which side was hit. doTurnAction picks the target, posts
 * the splash message, and stores the effect in attackType. Update plays that effect as a chain of
 * messages, with each step waiting for the previous one to be dismissed. Damaging effects end the
 * turn once the damage animation finishes; the others end it once their last message is dismissed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    public class EnemyGhostPainter: BattleEnemy
    {
        /// <summary>
        /// Typed as BattleCombatant because it can be an ally or an enemy; it stays the same
        /// through every stage of the turn.
        /// </summary>
        private BattleCombatant target;
        /// <summary>
        /// Set together with target by setRandomTarget, and used only to shift the range of
        /// effects.
        /// </summary>
        private bool targetIsEnemy;
        private int attackType;

        public EnemyGhostPainter(int X,int Y) : base("Ghost Painter",60,60,19,29,35,221,100,"paintergeist",new Rectangle(X,Y,222,240)) {}

        public override void doTurnAction() {
            base.doTurnAction();
            RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
            setRandomTarget();
            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" spilled ink on "+target.getName()+"!"));
            GlobalBattleHandler.machine.setTextCommentary(tw);
            // Next(4) gives 0 to 3, and the shift for an enemy target gives 1 to 4. So only allies
            // can get effect 0 (burn) and only enemies can get effect 4 (heal). Shock, the Attack
            // boost and "no effect" can hit either side.
            attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(4);
            if(targetIsEnemy) {
                attackType++;
            }
        }

        private void setRandomTarget() {
            // A coin flip chooses the side. On 1, a random index into the enemies list is picked,
            // and that enemy is passed through ReviewEnemyTarget before use.
            int val=RPGEngine.misc.StaticUtilities.getRNG().Next(2);
            if(val==0) {
                target=GlobalBattleHandler.getRandomAlly();
                targetIsEnemy=false;
                return;
            } else {
                int enemyVal=RPGEngine.misc.StaticUtilities.getRNG().Next(GlobalBattleHandler.machine.enemies.Count);
                target=GlobalBattleHandler.machine.ReviewEnemyTarget(GlobalBattleHandler.machine.enemies[enemyVal]);
                // If the pick is this enemy itself, the code falls back to a random ally. So the
                // painter never targets itself, and targetIsEnemy matches the side actually
                // chosen.
                if(target==this) {
                    target=GlobalBattleHandler.getRandomAlly();
                    targetIsEnemy=false;
                    return;
                }
                targetIsEnemy=true;
            }
        }

        protected override List<string> GetDeathMessage() {
            List<string> returnVal=new List<string>();
            returnVal.Add(name+" mysteriously disappeared!");
            return returnVal;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) {
                switch(attackType) {
                    case 0:
                        // Damaging effects take three stages: the splash text is dismissed, then
                        // the effect text is dismissed and the hit lands, then the damage
                        // animation finishes.
                        if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("The ink started burning "+target.getName()+"'s skin!"));
                            GlobalBattleHandler.machine.setTextCommentary(tw);
                        } else if(turnStage==1&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            // The burn uses power 45; the shock below uses 55.
                            int damage=target.damageFormula(getAttack(true),45);
                            target.doDamageAnimation(damage);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        } else if(turnStage==2&&target.damageAnimationDone()) {
                            nowOurTurn=false;
                        }
                        break;
                    case 1:
                        if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("The ink became electrified and shocked "+target.getName()+"!"));
                            GlobalBattleHandler.machine.setTextCommentary(tw);
                        } else if(turnStage==1&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            int damage=target.damageFormula(getAttack(true),55);
                            target.doDamageAnimation(damage);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        } else if(turnStage==2&&target.damageAnimationDone()) {
                            nowOurTurn=false;
                        }
                        break;
                    case 2:
                        // Non-damaging effects take two stages. The change is applied and
                        // announced when the splash text is dismissed, and the turn ends when that
                        // announcement is dismissed.
                        if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                            // Raises the target's Attack modifier; the message reports the amount
                            // that is returned.
                            int mod=target.changeAttackModifier(0,0.1f,false);
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(target.getName()+"'s muscles began bulging!"));
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(target.getName()+"'s Attack stat increased by "+mod+"."));
                            GlobalBattleHandler.machine.setTextCommentary(tw);
                        } else if(turnStage==1&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            nowOurTurn=false;
                        }
                        break;
                    case 3:
                        if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("The ink did nothing."));
                            GlobalBattleHandler.machine.setTextCommentary(tw);
                        } else if(turnStage==1&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            nowOurTurn=false;
                        }
                        break;
                    case 4:
                        if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            turnStage++;
                            RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                            // Adds 30 directly to currentHP, matching the 30 reported below; this
                            // case is reached only for enemy targets.
                            target.currentHP+=30;
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("The ink healed "+target.getName()+"'s wounds!"));
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(target.getName()+" recovered 30HP."));
                            GlobalBattleHandler.machine.setTextCommentary(tw);
                        } else if(turnStage==1&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                            nowOurTurn=false;
                        }
                        break;
                }
            }
            base.Update(gameTime);
        }
    }
}
