/*
 * Drives a final-boss enemy that speaks a scripted taunt on its 2nd to 7th turns and also picks
 * one of four actions every turn: a sleep spell over the allies, a damage spell, a physical hit,
 * or a 200 HP heal on the combatant at enemies[0]. doTurnAction counts turns and puts the taunt
 * lines, plus the attack rise on turn 6, into the same TextWriter as the action's text. It then
 * narrows the random action range by the party's sleep status, by whether this is the first turn
 * and by that combatant's HP. Update waits for the commentary to be dismissed and then runs the
 * chosen action through turnStage until it clears nowOurTurn.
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
    public class EnemyOldMan : BattleEnemy
    {
        /// <summary>
        /// Counts calls to doTurnAction, starting at 1 on the first call.
        /// </summary>
        private int turnCount;
        
        /// <summary>
        /// Ally hit by the pain or physical attack, kept so that stage 1 can wait on its animation.
        /// </summary>
        private BattleAlly target;
        private int attackType; // 0 - Before, 1 - Opening, 2 - Pain, 3 - Majin, 4 - Heal
        private int targetIndex; // Used for spells in opening
        public EnemyOldMan(int X, int Y)
            : base("Old Man", 1300, 1300, 41, 41, 61, 2500, 1100, "oldman", new Rectangle(X, Y, 173, 305))
        {
            // doTurnAction replaces this value before any Update uses it, so the starting 0 only
            // matters as the previous type for the first reroll check.
            attackType = 0;
            turnCount = 0;
        }

        public override bool isFinalBoss()
        {
            return true;
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            TextWriter tw = new TextWriter();

            // Incremented before the switch, so the first turn has no taunt, turns 2 to 7 each
            // have one, and later turns have none.
            turnCount++;
            switch (turnCount)
            {
                case 2:
                    // Before
                    tw.addLine(TextWriterLine.simpleLine(name + ": \"Before I forget; thank you for helping my coup."));
                    tw.addLine(TextWriterLine.simpleLine("But since you are now a nuisance to me, your lives"));
                    tw.addLine(TextWriterLine.simpleLine("are no longer warranted.\""));
                    break;
                case 3:
                    // Before
                    tw.addLine(TextWriterLine.simpleLine(name + ": \"No use fighting what is now certain."));
                    tw.addLine(TextWriterLine.simpleLine("Save your energy for something useful, like dying.\""));
                    tw.addLine(TextWriterLine.simpleLine(""));
                    break;
                case 4:
                    // Before
                    tw.addLine(TextWriterLine.simpleLine(name + ": \"Your strength is admirable. Pity I"));
                    tw.addLine(TextWriterLine.simpleLine("can't say the same for your intelligence...\""));
                    tw.addLine(TextWriterLine.simpleLine(""));
                    break;
                case 5:
                    // Before
                    tw.addLine(TextWriterLine.simpleLine(name + ": \"You're all looking tired..."));
                    tw.addLine(TextWriterLine.simpleLine("Want me to tuck you into bed?\""));
                    tw.addLine(TextWriterLine.simpleLine(""));
                    break;
                case 6:
                    // Before
                    tw.addLine(TextWriterLine.simpleLine(name + ": \"You're a real pain in my side, and it's"));
                    tw.addLine(TextWriterLine.simpleLine("not because of my arthritis!!!!\""));
                    // Raises this enemy's own attack, and the returned amount is shown in the
                    // text.
                    int amount = changeAttackModifier(0, 0.15f, false);
                    tw.addLine(TextWriterLine.simpleLine(name + "'s Attack stat increased by " + amount + "."));
                    break;
                case 7:
                    // Before
                    tw.addLine(TextWriterLine.simpleLine(name + ": \"This is all your fault. Everything is. Your"));
                    tw.addLine(TextWriterLine.simpleLine("whole lives were just mistakes. Your parents never loved"));
                    tw.addLine(TextWriterLine.simpleLine("you and you will die alone, undiscovered for weeks.\""));
                    break;
                default:
                    break;
            }

            bool allyOK = false; // Wouldn't do Sleep against a bunch of sleepers
            // Checks ally indices 0 to 2 and stops at the first null; finding any sleeping ally
            // sets allyOK.
            for (int i = 0; i < 3; i++)
            {
                BattleAlly cur = GlobalBattleHandler.getValidAllyForIndex(i, false);
                if (cur == null)
                    break;
                if (cur.getCurrentStatus() == BattleCombatant.StatusEffect.SLEEP)
                {
                    allyOK = true;
                    break;
                }
            }

            // Random.Next excludes the upper bound, so the widest range is actions 1 to 4.
            int minIndex = 1, maxIndex = 5;
            if (allyOK || turnCount == 1)
                minIndex = 2; // Can't open if ally is sleep and wake him, or if this is your first turn

            // The combatant at enemies[0] is the one the heal spell restores and the one whose
            // state gates it.
            BattleCombatant witch = GlobalBattleHandler.machine.enemies[0];
            // Heal is allowed only when currentHP is at most maxHP minus 800; with maxHP 2000,
            // 1200 HP allows it and 1201 does not.
            if (witch.isDead() || witch.currentHP > witch.maxHP-800 || attackType == 4)
                maxIndex = 4; // Can't heal if fellow enemy is dead or nearly full, also not twice in a row

            // On turn 1 with that combatant near full, Next(2, 4) gives 2 or 3; every possible
            // range holds at least two values, so the reroll against last turn's type always finds
            // one.
            int temp = StaticUtilities.getRNG().Next(minIndex, maxIndex);
            while (temp == attackType)
                temp = StaticUtilities.getRNG().Next(minIndex, maxIndex);
            attackType = temp;
            
            switch (attackType)
            {
                case 1:
                    tw.addLine(TextWriterLine.simpleLine(name + " slowly waved his hand and cast"));
                    tw.addLine(TextWriterLine.simpleLine("a spell around the room!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                case 2:
                    tw.addLine(TextWriterLine.simpleLine(name + " used magic to give you excruciating"));
                    tw.addLine(TextWriterLine.simpleLine("pain!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                case 3:
                    // Majin Scream
                    if (StaticUtilities.getRNG().Next(2) == 0)
                    {
                        // Only the wording differs; Update deals the same damage either way.
                        tw.addLine(TextWriterLine.simpleLine(name + " whacked you with his walking"));
                        tw.addLine(TextWriterLine.simpleLine("stick!"));
                    }
                    else
                        tw.addLine(TextWriterLine.simpleLine(name + " threw a slipper at you!"));
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                case 4: // Heal spell
                    tw.addLine(TextWriterLine.simpleLine(name + " cast a healing spell!"));
                    tw.addLine(TextWriterLine.simpleLine(witch.getName() + " recovered 200HP!"));
                    // Applied at once, and Update only waits for dismissal; given the 800 HP gate,
                    // the added 200 leaves it at least 600 below maxHP.
                    witch.currentHP += 200;
                    GlobalBattleHandler.machine.setTextCommentary(tw);
                    break;
                default:
                    break; // Privileges for being awesome
            }
        }

        public override int getChanceOfSleep()
        {
            return 0;
        }

        public override void Update(GameTime gameTime)
        {
            if (nowOurTurn)
            {
                // Case 0 shares the opening sleep logic.
                switch (attackType)
                {
                    case 0: // Before
                    case 1: // Opening
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            targetIndex = 0;
                        }
                        else if (turnStage == 1)
                        {
                            // Choose valid victim
                            BattleAlly player = GlobalBattleHandler.getValidAllyForIndex(targetIndex, false);
                            // A null result means every ally index has been handled, so the
                            // commentary is cleared and the turn ends.
                            if (player == null)
                            {
                                GlobalBattleHandler.machine.setTextCommentary(null);
                                nowOurTurn = false;
                            }
                            else
                            {
                                // Stage 2 waits for this infliction to finish before the next
                                // index is tried.
                                AllyStatInflictor.startInfliction(player, BattleCombatant.StatusEffect.SLEEP, 100);
                                turnStage++;
                            }
                        }
                        else if (turnStage == 2)
                        {
                            // Go Live!
                            if (AllyStatInflictor.isDone())
                            {
                                // Goes back to stage 1 with the next index, so the sleep is
                                // applied to one ally at a time.
                                turnStage = 1;
                                targetIndex++;
                            }
                        }
                        break;

                    case 2: // Pain
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // One hit of power 45 on a random ally.
                            int hurtAmount = target.damageFormula(getAttack(true), 45);
                            target.doDamageAnimation(hurtAmount);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                        else if (turnStage == 1 && target.damageAnimationDone())
                            nowOurTurn = false;
                        break;
                    case 3: // Majin
                        if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            turnStage++;
                            target = GlobalBattleHandler.getRandomAlly();
                            // One hit of power 35 on a random ally; the two wordings share this
                            // damage.
                            int hurtAmount = target.damageFormula(getAttack(true), 35);
                            target.doDamageAnimation(hurtAmount);
                            GlobalBattleHandler.machine.setTextCommentary(null);
                        }
                        else if (turnStage == 1 && target.damageAnimationDone())
                            nowOurTurn = false;
                        break;
                    case 4: // Heal spell
                        // The HP was already added in doTurnAction, so this only waits for the
                        // text to be dismissed before ending the turn.
                        if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                        {
                            GlobalBattleHandler.machine.setTextCommentary(null);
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
            list.Add(name + " was defeated!");
            return list;
        }
    }
}
