/*
 * A battle enemy with five tricks: turning an ally's HP into PP, a plain attack, putting an ally
 * to sleep, a hit equal to an ally's PP, and a card duel whose loser takes the hit. doTurnAction
 * picks a trick, limiting the choice after certain tricks, and posts its message. Update carries
 * the trick out in stages, each waiting for the commentary to be dismissed or for an animation or
 * status infliction to finish. Tricks 0, 3 and 4 reuse the target chosen in doTurnAction, and the
 * duel can switch the target to the Trickmaster itself.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    public class EnemyTrickmaster: BattleEnemy
    {
        /// <summary>
        /// Ranks are indexes into cardVals, from 0 for Two up to 12 for Ace. They are compared
        /// directly, so Ace ranks highest.
        /// </summary>
        private int ourCardVal;
        private int targetCardVal;
        /// <summary>
        /// Carries the duel result from stage 0 to stage 1: true when someone takes damage, false
        /// on a tie.
        /// </summary>
        private bool cardAttack;

        private static string[] cardVals={"Two","Three","Four","Five","Six","Seven","Eight","Nine","Ten","Jack","Queen","King","Ace"};
        private static string[] cardSuits={"Hearts","Clubs","Diamonds","Spades"};

        /// <summary>
        /// Usually an ally, but the duel sets it to this enemy when the ally wins. It is cast to
        /// BattleAlly only in tricks 0 and 3, where doTurnAction has just set it from
        /// getRandomAlly.
        /// </summary>
        private BattleCombatant target;
        private int attackType;

        /// <summary>
        /// One constructor argument is rolled from 15 to 105 for each instance, and the body then
        /// sets currentHP to maxHP.
        /// </summary>
        public EnemyTrickmaster(int X,int Y) : base("Trickmaster",999,RPGEngine.misc.StaticUtilities.getRNG().Next(15,106),17,28,42,210,1,"trickmaster",new Rectangle(X,Y,340,205)) {
            currentHP=maxHP;
            // 0 does not count as above 1, so the first doTurnAction rolls from all five tricks.
            attackType=0;
        }

        public override void doTurnAction() {
            base.doTurnAction();
            // After trick 2, 3 or 4, the next roll is 0, 1 or 2, with 2 remapped to 4. So sleep
            // (2) and the PP hit (3) never directly follow tricks 2, 3 or 4, while the duel can
            // repeat.
            if(attackType>1) {
                attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(3);
                if(attackType==2) {
                    attackType=4;
                }
            } else {
                attackType=RPGEngine.misc.StaticUtilities.getRNG().Next(5);
            }

            if(attackType==0) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                // The target is fixed now, so the message names the same ally whose HP Update then
                // converts.
                target=GlobalBattleHandler.getRandomAlly();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" turned some of "+target.getName()+"'s HP into"));
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("PP!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } else if(attackType==1) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" teleported behind you for a surprise attack!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } else if(attackType==2) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" used mind tricks to make you sleepy!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } else if(attackType==3) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                target=GlobalBattleHandler.getRandomAlly();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" looked at "+target.getName()+"'s PP,"));
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("then attacked!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            } else if(attackType==4) {
                RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                target=GlobalBattleHandler.getRandomAlly();
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" dealt a card to both himself and"));
                tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(target.getName()+"!"));
                GlobalBattleHandler.machine.setTextCommentary(tw);
            }
        }

        protected override List<string> GetDeathMessage() {
            List<string> returnVal=new List<string>();
            returnVal.Add(name+" mysteriously disappeared!");
            return returnVal;
        }

        public override void Update(GameTime gameTime) {
            if(nowOurTurn) {
                if(attackType==0) {
                    if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage++;
                        // Next(5,15) gives 5 to 14, capped at the target's current HP; with 8 HP,
                        // a roll of 12 becomes 8. The amount is added to PP and shown as damage.
                        int ppToSteal=RPGEngine.misc.StaticUtilities.getRNG().Next(5,15);
                        if(ppToSteal>target.currentHP) {
                            ppToSteal=target.currentHP;
                        }
                        ((BattleAlly)target).currentPP+=ppToSteal;
                        target.doDamageAnimation(ppToSteal);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    } else if(turnStage==1&&target.damageAnimationDone()) {
                        nowOurTurn=false;
                    }
                } else if(attackType==1) {
                    if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage++;
                        target=GlobalBattleHandler.getRandomAlly();
                        // The surprise attack picks its ally here and uses power 40.
                        int damage=target.damageFormula(getAttack(true),40);
                        target.doDamageAnimation(damage);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    } else if(turnStage==1&&target.damageAnimationDone()) {
                        nowOurTurn=false;
                    }
                } else if(attackType==2) {
                    if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage++;
                        // Sleep is inflicted on a newly chosen random ally, with 65 passed to the
                        // inflictor; stage 1 waits for AllyStatInflictor.isDone.
                        AllyStatInflictor.startInfliction(GlobalBattleHandler.getRandomAlly(),BattleCombatant.StatusEffect.SLEEP,65);
                    } else if(turnStage==1&&AllyStatInflictor.isDone()) {
                        nowOurTurn=false;
                    }
                } else if(attackType==3) {
                    if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage++;
                        // The damage equals the target's PP at the moment this stage runs, not
                        // when the trick was announced.
                        target.doDamageAnimation(((BattleAlly)target).currentPP);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    } else if(turnStage==1&&target.damageAnimationDone()) {
                        nowOurTurn=false;
                    }
                } else if(attackType==4) {
                    if(turnStage==0&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        turnStage++;
                        RPGEngine.misc.TextWriter tw=new RPGEngine.misc.TextWriter();
                        // The ally's rank is 0 to 12 and its suit is 0 to 3.
                        targetCardVal=RPGEngine.misc.StaticUtilities.getRNG().Next(cardVals.Length);
                        int targetCardSuit=RPGEngine.misc.StaticUtilities.getRNG().Next(cardSuits.Length);
                        tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(target.getName()+" got "+cardVals[targetCardVal]+" of "+cardSuits[targetCardSuit]+"."));
                        // The Trickmaster's rank is drawn from six below the ally's rank, but not
                        // below 0, up to Ace. Example: an ally Queen (10) gives 4 to 12, which is
                        // Six to Ace.
                        ourCardVal=RPGEngine.misc.StaticUtilities.getRNG().Next(Math.Max(targetCardVal-6,0),cardVals.Length);
                        int ourCardSuit=RPGEngine.misc.StaticUtilities.getRNG().Next(cardSuits.Length);
                        // An identical card is avoided by moving to the next suit, wrapping from
                        // Spades back to Hearts.
                        if(targetCardVal==ourCardVal&&targetCardSuit==ourCardSuit) {
                            ourCardSuit=(ourCardSuit+1)%cardSuits.Length;
                        }
                        tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(name+" got "+cardVals[ourCardVal]+" of "+cardSuits[ourCardSuit]+"."));
                        if(targetCardVal==ourCardVal) {
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine("Stand-off."));
                            cardAttack=false;
                        } else if(targetCardVal>ourCardVal) {
                            string line="";
                            // Rank 12 is Ace, so this note appears whenever either card is an Ace.
                            if(targetCardVal==12||ourCardVal==12) {
                                line+="Aces high. ";
                            }
                            line+=target.getName()+"'s card is higher.";
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(line));
                            cardAttack=true;
                            // When the ally wins, the Trickmaster becomes the target, so the stage
                            // 1 damage hits itself.
                            target=this;
                        } else {
                            string line="";
                            if(targetCardVal==12||ourCardVal==12) {
                                line+="Aces high. ";
                            }
                            line+=name+"'s card is higher.";
                            tw.addLine(RPGEngine.misc.TextWriterLine.simpleLine(line));
                            cardAttack=true;
                        }
                        GlobalBattleHandler.machine.setTextCommentary(tw);
                    } else if(turnStage==1&&GlobalBattleHandler.machine.getTextCommentary().getIsDismissed()) {
                        GlobalBattleHandler.machine.setTextCommentary(null);
                        if(cardAttack) {
                            turnStage=2;
                            // The duel hit uses power 50 whichever side lost.
                            int damage=target.damageFormula(getAttack(true),50);
                            target.doDamageAnimation(damage);
                        } else {
                            turnStage=3;
                        }
                    } else if(turnStage==3||(turnStage==2&&target.damageAnimationDone())) {
                        nowOurTurn=false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }
}
