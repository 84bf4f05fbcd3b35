/*
 * An enemy with six moves: two single hits, a self-heal kept only at 25 HP or less, a sword-slash
 * hit on an ally, a 1-point hit on itself, and a four-hit matrix throw. doTurnAction rerolls until
 * the drawn move differs from the last one, posts the move's text and applies the heal at once.
 * Update then steps the chosen move through turnStage. Each stage waits for dismissed text, a
 * finished ally animation or a frame count, and the last stage clears nowOurTurn.
 */
using Microsoft.Xna.Framework;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    // The actual monster appears to be 271 x 280.
    public class EnemyPolarBear : BattleEnemy
    {
        /// <summary>
        /// For moves 0, 1 and 3 this is picked in Update. For move 5 it is picked in doTurnAction
        /// and reused for all four hits.
        /// </summary>
        BattleAlly target;
        int attackType;
        /// <summary>
        /// Number of matrix hits already done in move 5, from 0 to 3.
        /// </summary>
        int attackStage;
        /// <summary>
        /// Counts updates of the pause after each matrix hit.
        /// </summary>
        int attackFrame;

        /// <summary>
        /// Fixed stats: 55 of 55 HP, attack 7, defence 13 and speed 16. Defeating it gives 240 exp
        /// and 300 money.
        /// </summary>
        public EnemyPolarBear(int X, int Y) : base("Polar Bear", 55,55,7,13,16,240,300, "polarbear", new Microsoft.Xna.Framework.Rectangle(X,Y, 271, 280))
        {
            attackType = 0;
            attackStage = 0;
            attackFrame = 0;
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            // force a change of move type.
            int newAttackType = StaticUtilities.getRNG().Next(6);
            // attackType starts at 0, so the first turn never uses move 0.
            while (attackType == newAttackType)
            {
                newAttackType = StaticUtilities.getRNG().Next(6);
            }
            attackType = newAttackType;
            // Above 25 HP the heal is replaced by move 0 or 1, chosen evenly. That replacement is
            // not compared with the previous move.
            if (attackType == 2 && currentHP > 25)
            {
                attackType = StaticUtilities.getRNG().Next(2);
            }
            if (attackType == 0)
            {
                TextWriter messageWindow1 = new TextWriter();
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " Gauss-reduced you!"));
                GlobalBattleHandler.machine.setTextCommentary(messageWindow1);
            }
            else if (attackType == 1)
            {
                TextWriter messageWindow1 = new TextWriter();
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " rotated a vector towards you and pierced"));
                messageWindow1.addLine(TextWriterLine.simpleLine("you with it!"));
                GlobalBattleHandler.machine.setTextCommentary(messageWindow1);
            }
            else if (attackType == 2)
            {
                TextWriter messageWindow1 = new TextWriter();
                // The heal only happens at 25 HP or less, so the +10 goes through the clamping
                // setter and stays below the maximum of 55.
                currentHP += 10;
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " used the power of Science!"));
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " recovered 10HP."));
                GlobalBattleHandler.machine.setTextCommentary(messageWindow1);
            }
            else if (attackType == 3)
            {
                TextWriter messageWindow1 = new TextWriter();
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " used multi-variable calculus and"));
                messageWindow1.addLine(TextWriterLine.simpleLine("derived your attack!"));
                GlobalBattleHandler.machine.setTextCommentary(messageWindow1);
            }
            else if (attackType == 4)
            {
                TextWriter messageWindow1 = new TextWriter();
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " confused sine for cosine..."));
                GlobalBattleHandler.machine.setTextCommentary(messageWindow1);
            }
            else if (attackType == 5)
            {
                // Picked here because the repeated hits in Update all use the same target.
                target = GlobalBattleHandler.getRandomAlly();
                TextWriter messageWindow1 = new TextWriter();
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " threw a 2x2 matrix at you!"));
                GlobalBattleHandler.machine.setTextCommentary(messageWindow1);
            }
        }

        public override void Update(GameTime gameTime)
        {
            if (this.nowOurTurn)
            {
                if (attackType == 0 || attackType == 1)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;
                        target = GlobalBattleHandler.getRandomAlly();
                        // Power is 30 for move 0 and 35 for move 1.
                        int dmg = target.damageFormula(getAttack(true), attackType == 0 ? 30 : 35);
                        target.doDamageAnimation(dmg);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        this.nowOurTurn = false;
                    }
                }
                else if (attackType == 2)
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        this.nowOurTurn = false;
                    }
                }
                else if (attackType == 3)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;
                        target = GlobalBattleHandler.getRandomAlly();
                        // The damage waits for the slash to finish at stage 1; stage 2 then waits
                        // for the damage animation.
                        target.startSwordSlash();
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.swordSlashDone())
                    {
                        turnStage++;
                        int dmg = target.damageFormula(getAttack(true), 35);
                        target.doDamageAnimation(dmg);
                    }
                    else if (turnStage == 2 && target.damageAnimationDone())
                    {
                        this.nowOurTurn = false;
                    }
                }
                else if (attackType == 4)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;
                        // The bear hits itself. Its own doDamageAnimation shows "-1", plays the
                        // impact sound and takes 1 HP, and the turn ends when its own flicker is
                        // done.
                        doDamageAnimation(1);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && this.damageAnimationDone())
                    {
                        this.nowOurTurn = false;
                    }
                }
                else if (attackType == 5)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        // Resets the hit count so this turn's throw starts from the first hit.
                        attackStage = 0;
                        turnStage++;
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1)
                    {
                        // Power 10 is weak. With unmodified attack 7 against defence 13, sqrt(14)
                        // truncates to 3, and 15*3*7*10 = 3150 divided by 255*13 = 3315 gives 0,
                        // which damageFormula raises to its minimum of 1.
                        int dmg = target.damageFormula(getAttack(true), 10);
                        target.doDamageAnimation(dmg);
                        turnStage++;
                    }
                    else if (turnStage == 2)
                    {
                        // After each hit there is a 26-update pause, as attackFrame must go past
                        // 25. The next hit does not wait for the target's damage animation.
                        attackFrame++;
                        if (attackFrame > 25)
                        {
                            attackFrame = 0;
                            // attackStage runs from 0 to 3, so the target takes four hits before
                            // the turn ends.
                            if (attackStage == 3)
                                this.nowOurTurn = false;
                            else
                            {
                                attackStage++;
                                turnStage--; //redraw effect
                            }
                        }
                    }
                }
            }
            // The base runs last so hover tint, sleep Zs and hit counters update even during the
            // bear's turn.
            base.Update(gameTime);
        }
    }
}
