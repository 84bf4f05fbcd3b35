/*
 * Drives a final-boss enemy that chooses an attack in doTurnAction and then plays it out frame by
 * frame in Update. doTurnAction sets attackType and the matching commentary text. For each type,
 * Update waits until that commentary is dismissed, then steps turnStage through the attack and
 * clears nowOurTurn when it ends. The first turn is always the Attack Up special (100), and later
 * turns pick 0 to 2 at random with no immediate repeat. Draw layers the stat-up effect over the
 * base sprite while that special runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class EnemyEvilPlayer : BattleEnemy
    {
        /// <summary>
        /// Ally hit by the magic attack, kept so that stage 1 can wait on that ally's damage
        /// animation.
        /// </summary>
        private BattleAlly target;
        private int attackType; // 0 - Stare, 1 - Whirl, 2- Magic
        /// <summary>
        /// Ally index passed to getValidAllyForIndex during the sword spin; it is reset to 0 at the
        /// start of each pass.
        /// </summary>
        private int targetIndex;
        /// <summary>
        /// Frames counted in the pause after each sword-spin hit; it goes back to 0 once it passes
        /// 14.
        /// </summary>
        private int attackFrame;
        private int attackTargetIteration; // For sword spin, travel through the ally indexes twice
        /// <summary>
        /// Built once in the constructor and reused on every Attack Up turn.
        /// </summary>
        private SpecialStatUp attackStatUp;
        /// <summary>
        /// The enemy's name is taken from the player's name in StaticGameVariables, so every
        /// message shows that name.
        /// </summary>
        public EnemyEvilPlayer(int X, int Y) : base(StaticGameVariables.variables.playerName, 2000, 2000, 44, 43, 72, 2500, 1100, "evilplayer", new Rectangle(X, Y, 361, 310))
        {
            // -1 means no turn has been taken yet, which is how doTurnAction knows to force the
            // opening special.
            attackType = -1;
            attackStatUp = new SpecialStatUp(BattleSpecialAttack.ID.EVIL_ATTACK_UP, "Attack Up", 7, null, null);
        }

        public override bool isFinalBoss()
        {
            return true;
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            if (attackType == -1)
                attackType = 100; // 100 looks prettier than 0
            else
            {
                // No repeats allowed, and 100 is for the first turn only
                int temp = StaticUtilities.getRNG().Next(3);
                // Rerolls until the value differs from last turn's; after the opening 100 any of 0
                // to 2 passes at once, and a previous 1 leaves only 0 or 2.
                while (temp == attackType)
                    temp = StaticUtilities.getRNG().Next(3);
                attackType = temp;
            }

            TextWriter tw = new TextWriter();
            switch (attackType)
            {
                case 0:
                    tw.addLine(TextWriterLine.simpleLine(name + " gave you a soul-piercing glare!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                case 1:
                    tw.addLine(TextWriterLine.simpleLine(name + " used a sword-spin attack!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                case 2:
                    tw.addLine(TextWriterLine.simpleLine(name + " raised his sword high!"));
                    // The subtype only picks the wording; Update deals the same damage for all
                    // three.
                    int subtype = StaticUtilities.getRNG().Next(3);
                    switch (subtype)
                    {
                        case 0:
                            tw.addLine(TextWriterLine.simpleLine("The sword shot fire at you!"));
                            break;
                        case 1:
                            tw.addLine(TextWriterLine.simpleLine("The sword shot ice at you!"));
                            break;
                        case 2:
                            tw.addLine(TextWriterLine.simpleLine("The sword shot lightning at you!"));
                            break;
                    }
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                case 100:
                    tw.addLine(TextWriterLine.simpleLine(name + " used Attack Up!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                // Not reached by the values chosen above, which are always 0 to 2 or 100.
                default:
                    break; // Privileges for being awesome
            }
        }

        public override int getChanceOfSleep()
        {
            return 2;
        }

        /// <summary>
        /// Runs every frame; attack logic runs only while nowOurTurn is set, and base.Update runs
        /// after it every time.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (nowOurTurn)
            {
                switch (attackType)
                {
                    case 0: // Evil Stare
                        // Starting only after dismissal keeps the effect from playing while the
                        // announcement is still on screen.
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            // Targets one random ally; stage 1 then waits for
                            // AllyStatInflictor.isDone before ending the turn.
                            AllyStatInflictor.startInfliction(GlobalBattleHandler.getRandomAlly(), BattleCombatant.StatusEffect.ONE_HIT_KO, 100);
                        }
                        else if (turnStage == 1 && AllyStatInflictor.isDone())
                            nowOurTurn = false;
                        break;
                    case 1: // Sword spin
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            attackTargetIteration = 0;
                            targetIndex = 0;
                            turnStage++;
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                        else if (turnStage == 1)
                        {
                            // A null result means the pass ran past the last ally; the first null
                            // restarts from index 0 and the second ends the turn, so each living
                            // ally is hit twice, e.g. six hits for three living allies.
                            BattleAlly hurtTarget = GlobalBattleHandler.getValidAllyForIndex(targetIndex, true);
                            if (hurtTarget == null)
                            {
                                if (attackTargetIteration == 1)
                                    nowOurTurn = false;
                                else
                                {
                                    attackTargetIteration = 1;
                                    targetIndex = 0;
                                }
                            }
                            else if (hurtTarget.isDead())
                                targetIndex++; // Pointless to attack dead targets
                            else
                            {
                                // Each hit uses this enemy's attack with power 20; stage 2 then
                                // pauses before the next index.
                                int hurtAmount = hurtTarget.damageFormula(getAttack(true), 20);
                                hurtTarget.doDamageAnimation(hurtAmount);
                                turnStage++;
                            }
                        }
                        else if (turnStage == 2)
                        {
                            attackFrame++;
                            // Waits 15 frames per hit (attackFrame 1 to 15), then drops turnStage
                            // back to 1 for the next index.
                            if (attackFrame > 14)
                            {
                                attackFrame = 0;
                                targetIndex++; // Go to next target
                                turnStage--;
                            }
                        }
                        break;
                    case 2: // Magic
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // One hit of power 40 on a random ally; the commentary is cleared so
                            // only the damage animation shows.
                            int hurtAmount = target.damageFormula(getAttack(true), 40);
                            target.doDamageAnimation(hurtAmount);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                        else if (turnStage == 1 && target.damageAnimationDone())
                            nowOurTurn = false;
                        break;
                    case 100: // Attack up special
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            // This enemy is both user and target, so the stat rise applies to
                            // itself; stage 1 then updates the effect every frame until
                            // isAttackDone.
                            attackStatUp.startAttack(this, this);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                        else if (turnStage == 1)
                        {
                            attackStatUp.Update(gameTime);
                            if (attackStatUp.isAttackDone())
                                nowOurTurn = false;
                        }
                        break;
                    default:
                        break;
                }
            }
            base.Update(gameTime);
        }

        protected override List<String> GetDeathMessage()
        {
            List<String> list = new List<String>();
            list.Add(name + " fell to the floor!");
            return list;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb)
        {
            base.Draw(gameTime, sb);

            // Drawn after the base sprite so the effect appears on top, and only while the special
            // is in stage 1.
            if (attackType == 100 && turnStage == 1)
                attackStatUp.Draw(gameTime, sb);
        }
    }
}
