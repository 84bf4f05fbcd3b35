/*
 * Drives an enemy with ten random attacks plus a two-turn charge, in which a fist-glow turn (7) is
 * always followed by a stomp turn (100) that starts a one-hit-KO infliction. doTurnAction picks
 * attackType, chooses targets for some attacks, applies the tea's defence drop at once and sets
 * the commentary. Update waits for that commentary to be dismissed, then runs the hits through
 * turnStage, attackStage and attackFrame until it clears nowOurTurn. Random picks reject the
 * current type and the two stored before it, and canUseAttackType also bars poison and fist glow
 * while checkDragonsLove is true. fistGlow is set on the glow turn and cleared when the stomp
 * starts, and it drives a pulsing overlay in PaintActualSprite.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class EnemyGhostPast : BattleEnemy
    {
        private int[] previousTwoAttacks; // Never repeats attacks three times in a row

        /// <summary>
        /// Ally chosen either when the attack is announced (matrix, poison, tornado, stomp) or when
        /// it lands, and read while waiting on its animation.
        /// </summary>
        private BattleAlly target;
        private int attackType; // 0 - Vector, 1 - Matrix, 2 - Poison
        private int attackStage; // Matrix and Tornado hit multiple times, this is the stage of hits
        /// <summary>
        /// Counts frames in the pause between multi-hit strikes and is reset to 0 after each pause.
        /// </summary>
        private int attackFrame;
        /// <summary>
        /// Set to 25 when a tornado is announced and shrunk after every hit, so later hits come
        /// faster.
        /// </summary>
        private int tornadoDelay; // In update
        private bool fistGlow; // To show charging of the punch attack, effect in enemy update
        private int fistGlowFrame; // To make glow effect pulsate
        public EnemyGhostPast(int X, int Y)
            : base("Ghost of Bosses Past", 3000, 3000, 60, 53, 80, 10000, 7000, "ghostofbossespast", new Rectangle(X, Y, 308, 317))
        {
            // Because attackType starts at 0 and the history holds -1, the first random pick can
            // be anything but 0.
            attackType = 0;
            attackStage = 0;
            attackFrame = 0;
            fistGlow = false;

            previousTwoAttacks = new int[2];
            // -1 matches no attack, so empty history slots never block a pick.
            previousTwoAttacks[0] = -1;
            previousTwoAttacks[1] = -1;
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            if (attackType == 7) // If was fist glow, transition to stomp this turn
                attackType = 100;
            else
            {
                // Writing 7 here puts 7 into the history in place of 100, so canUseAttackType
                // rejects 7 for this pick and for the next one too.
                if (attackType == 100)
                    attackType = 7; // Transition from stomp to glow next turn

                // Choose a new attack
                int temp = StaticUtilities.getRNG().Next(10);
                // Next(10) gives 0 to 9; at most three recent types plus 2 and 7 are barred, so at
                // least five values always remain and the loop ends.
                while (!canUseAttackType(temp))
                    temp = StaticUtilities.getRNG().Next(10);
                // The history shifts only on a random pick; a forced stomp turn leaves it as it
                // was.
                previousTwoAttacks[1] = previousTwoAttacks[0];
                previousTwoAttacks[0] = attackType;
                attackType = temp;
            }

            switch (attackType)
            {
                case 0:
                    // 0 - Vector
                    TextWriter tw = new TextWriter();
                    tw.addLine(TextWriterLine.simpleLine(name + " rotated a vector towards you and"));
                    tw.addLine(TextWriterLine.simpleLine("pierced you with it!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                case 1:
                    // 1 - Matrix
                    target = GlobalBattleHandler.getRandomAlly();
                    TextWriter tw2 = new TextWriter();
                    tw2.addLine(TextWriterLine.simpleLine(name + " threw a 2x2 matrix at you!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw2);
                    break;
                case 2:
                    // 2 - Poison
                    target = GlobalBattleHandler.getRandomAlly();
                    if (target.getCurrentStatus() != BattleCombatant.StatusEffect.NONE) // Only targets allies without a status
                    {
                        // The repeated call runs base.doTurnAction again and shifts the history
                        // again; since attackType is now 2, poison cannot be picked a second time.
                        doTurnAction(); // Do it again
                        return;
                    }

                    TextWriter tw3 = new TextWriter();
                    tw3.addLine(TextWriterLine.simpleLine(name + " spat on your wounds!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw3);
                    break;
                case 3:
                    // 3 - Hot steam
                    TextWriter tw4 = new TextWriter();
                    tw4.addLine(TextWriterLine.simpleLine(name + " blew hot steam in your eyes!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw4);
                    break;
                case 4:
                    // 4 - Healing Tea
                    TextWriter tw5 = new TextWriter();
                    tw5.addLine(TextWriterLine.simpleLine(name + " let off a relaxing aroma of herbal tea."));
                    BattleAlly target5 = GlobalBattleHandler.getRandomAlly();
                    // The defence drop happens right away, and Update only waits for the text to
                    // be dismissed; Math.Abs shows the returned change as a positive number.
                    int amount = target5.changeDefenceModifier(0, -0.15f);
                    tw5.addLine(TextWriterLine.simpleLine(target5.getName() + "'s Defence stat fell by " + Math.Abs(amount) + "."));
                    GlobalBattleHandler.machine.setTextCommentary(tw5);
                    break;
                case 5:
                    // 5 - Headbutt
                    TextWriter tw6 = new TextWriter();
                    tw6.addLine(TextWriterLine.simpleLine(name + " headbutted you!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw6);
                    break;
                case 6:
                    // 6 - Tornado
                    TextWriter tw7 = new TextWriter();
                    target = GlobalBattleHandler.getRandomAlly();
                    tw7.addLine(TextWriterLine.simpleLine(name + " whipped up a tornado!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw7);
                    // The first tornado pause lasts 26 frames, because Update waits until
                    // attackFrame exceeds this value.
                    tornadoDelay = 25;
                    break;
                case 7:
                    // 7 - Fist Glow
                    TextWriter tw8 = new TextWriter();
                    // Stays true through the stomp announcement and is only cleared when the stomp
                    // reaches stage 0 in Update.
                    fistGlow = true;
                    tw8.addLine(TextWriterLine.simpleLine(name + " made his fist glow!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw8);
                    break;
                case 8:
                    // 8 - Head clonk
                    TextWriter tw9 = new TextWriter();
                    tw9.addLine(TextWriterLine.simpleLine(name + " clonked your heads together!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw9);
                    break;
                case 9:
                    // 9 - Snore
                    TextWriter tw10 = new TextWriter();
                    tw10.addLine(TextWriterLine.simpleLine(name + " snored!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw10);
                    break;
                case 100:
                    // 100 - Fist Stomp
                    TextWriter tw11 = new TextWriter();
                    // The target is chosen here so that the message can name the ally the stomp
                    // will hit.
                    target = GlobalBattleHandler.getRandomAlly();
                    tw11.addLine(TextWriterLine.simpleLine(name + " punched " + target.getName() + "'s chest!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw11);
                    break;
            }
        }

        /// <summary>
        /// Returns false for the current type, for either stored history value, and for 2 or 7
        /// while checkDragonsLove is true; any other value from 0 to 9 passes.
        /// </summary>
        private bool canUseAttackType(int newAttackType)
        {
            if (newAttackType == attackType || newAttackType == previousTwoAttacks[0] || newAttackType == previousTwoAttacks[1]) // Uses last ones
                return false;

            // Barring 7 here also keeps a stomp from starting, since a stomp only follows a glow
            // turn.
            if (GlobalBattleHandler.machine.checkDragonsLove())
            {
                // Protect
                if (newAttackType == 2 || newAttackType == 7)
                    return false;
            }

            return true; // All others good
        }

        public override int getChanceOfSleep()
        {
            return 0;
        }

        /// <summary>
        /// Runs every frame; each attack branch waits on the commentary, steps turnStage, and
        /// clears nowOurTurn once its last hit, animation or infliction has finished.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (nowOurTurn)
            {
                // 0 - Vector, 5 - Headbutt, 9 - Snore
                if (attackType == 0 || attackType == 5 || attackType == 9)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;
                        target = GlobalBattleHandler.getRandomAlly();
                        // Vector, headbutt and snore act the same way here, each as one hit of
                        // power 50 on a random ally.
                        int hurtAmount = target.damageFormula(getAttack(true), 50);
                        target.doDamageAnimation(hurtAmount);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                        nowOurTurn = false;
                }
                // 1 - Matrix
                else if (attackType == 1)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        attackStage = 0;
                        turnStage++;
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1)
                    {
                        // Each time it enters stage 1, this deals one hit of power 20 to the
                        // target chosen at announcement.
                        int hurtAmount = target.damageFormula(getAttack(true), 20);
                        target.doDamageAnimation(hurtAmount);
                        turnStage++;
                    }
                    else if (turnStage == 2)
                    {
                        attackFrame++;
                        if (attackFrame > 25)
                        {
                            attackFrame = 0;
                            // attackStage runs from 0 to 3, so there are four hits, each followed
                            // by a 26-frame wait while attackFrame counts past 25.
                            if (attackStage == 3)
                                nowOurTurn = false;
                            else
                            {
                                attackStage++;
                                turnStage--;
                            }
                        }
                    }

                }
                // 2 - Poison
                else if (attackType == 2)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;
                        // Uses the ally checked in doTurnAction, which had no status when chosen.
                        AllyStatInflictor.startInfliction(target, BattleCombatant.StatusEffect.POISON, 90);
                    }
                    else if (turnStage == 1 && AllyStatInflictor.isDone())
                        nowOurTurn = false;
                }
                // 3 - Hot steam
                else if (attackType == 3)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;
                        target = GlobalBattleHandler.getRandomAlly();
                        int hurtAmount = target.damageFormula(getAttack(true), 40);
                        target.doDamageAnimation(hurtAmount);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                        nowOurTurn = false;
                }
                // 4 - Healing Tea, Fist Glow
                else if (attackType == 4 || attackType == 7)
                {
                    // No further action is needed: the tea's drop was already applied, and the
                    // glow turn only sets fistGlow.
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        nowOurTurn = false;
                }
                // 6 - Tornado
                else if (attackType == 6)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        attackStage = 0;
                        turnStage++;
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1)
                    {
                        // A new random ally is picked for each hit, and a null result ends the
                        // turn early.
                        target = GlobalBattleHandler.getRandomAlly();
                        if (target == null)
                            nowOurTurn = false;
                        else
                        {
                            int hurtAmount = target.damageFormula(getAttack(true), 10);
                            target.doDamageAnimation(hurtAmount);
                            turnStage++;
                        }
                    }
                    else if (turnStage == 2)
                    {
                        attackFrame++;
                        if (attackFrame > tornadoDelay)
                        {
                            // The pause shrinks as 25, 17, 12, 9, 7, 5, 4, 3, then stays at 3,
                            // since 3*2/3+1 is 3.
                            tornadoDelay = (tornadoDelay * 2) / 3 + 1;
                            attackFrame = 0;
                            // attackStage runs from 0 to 13, so a full tornado deals 14 hits of
                            // power 10.
                            if (attackStage == 13)
                                nowOurTurn = false;
                            else
                            {
                                attackStage++;
                                turnStage--;
                            }
                        }
                    }
                }
                // 100 - Stomp
                else if (attackType == 100)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        // The glow ends as the stomp lands, which stops the overlay and the pulse
                        // counter.
                        fistGlow = false;
                        turnStage++;
                        AllyStatInflictor.startInfliction(target, BattleCombatant.StatusEffect.ONE_HIT_KO, 100);
                    }
                    else if (turnStage == 1 && AllyStatInflictor.isDone())
                        nowOurTurn = false;
                }
                // 8 - Head clonk
                else if (attackType == 8)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;
                        for (int i = 0; i < 4; i++) // Targets every ally alive
                        {
                            BattleAlly cur = GlobalBattleHandler.getValidAllyForIndex(i, false);
                            if (cur != null)
                            {
                                // target ends as the last ally found, and stage 1 waits only on
                                // that ally's damage animation.
                                target = cur;
                                int hurtAmount = target.damageFormula(getAttack(true), 45);
                                target.doDamageAnimation(hurtAmount);
                            }
                        }
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                        nowOurTurn = false;
                }
            }

            // Advances only while glowing and is never reset, so a later glow resumes the pulse
            // where it stopped.
            if (fistGlow)
                fistGlowFrame++;

            base.Update(gameTime);
        }

        protected override void PaintActualSprite(SpriteBatch sb)
        {
            base.PaintActualSprite(sb);
            if (fistGlow)
            {
                // sin/2+0.5 keeps blendMod between 0 and 1, and one full pulse takes about 63
                // frames, since 2π×10 ≈ 63.
                float blendMod = (float)(Math.Sin(fistGlowFrame / 10.0) / 2.0) + 0.5f;
                // The batch has to be ended to change blend state; the hand sprite is drawn
                // additively over the same rectangle as the body.
                sb.End();
                sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
                sb.Draw(BattleSpriteHashtable.GetSprite("ghostofbossespasthand"), combatantDrawRect,
                    StaticUtilities.colourInterpolation(new Color(150, 150, 0), new Color(55, 45, 0), blendMod));
                sb.End();
                // Reopens the batch so that later draws still have an open batch.
                sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            }
        }


    }
}
