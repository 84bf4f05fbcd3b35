/*
 * Defines the ordinary battle enemies as BattleEnemy subclasses, each passing fixed stats, a
 * resource key and a fixed-size source rectangle at the given X, Y to the base constructor. A turn
 * runs in two halves. doTurnAction rolls a move into attackType, applies any instant effect and
 * posts a commentary TextWriter. Update acts only while nowOurTurn is set: it steps through
 * turnStage, waits for the commentary to be dismissed, and then either damages a random ally with
 * damageFormula or simply ends the turn. Damaging moves clear nowOurTurn only when the hit ally's
 * damage animation finishes.
 */
using System;
using System.Collections.Generic;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    /// <summary>
    /// Tapeworm with three moves: a lash that deals damage, a stare that does nothing, and a squeak
    /// that lowers a random ally's attack.
    /// </summary>
    public class EnemyTapeworm : BattleEnemy
    {
        /// <summary>
        /// Holds the ally picked in Update stage 0 so that later frames can poll its damage
        /// animation at stage 1; a local variable would be gone by then.
        /// </summary>
        BattleAlly target;
        /// <summary>
        /// Holds the move rolled in doTurnAction; every Update call in the same turn reads it to
        /// choose which stage sequence to run.
        /// </summary>
        int attackType;

        /// <summary>
        /// X and Y only position the 111 by 180 source rectangle; every stat is fixed for this
        /// enemy.
        /// </summary>
        public EnemyTapeworm(int X, int Y)
            : base(
                /*name*/    "Tapeworm",
                /*HP*/      14,
                /*MP*/      14,
                /*strength*/5,
                /*vitality*/11,
                /*agility*/ 10,
                /*XP*/      21,
                /*credits*/ 12,
                /*resourceKey*/ "tapeworm",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 111, 180)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Next(4) yields 0 to 3, and 3 is folded into 0. The lash (0) therefore comes up half
            // the time, and the stare (1) and the squeak (2) a quarter of the time each.
            attackType = StaticUtilities.getRNG().Next(4);
            if (attackType == 3) attackType = 0;

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " lashed out!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 1)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " stared at your belly."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 2)
            {
                // The squeak picks its target and applies the stat drop right here, so Update only
                // has to wait for the text to be dismissed; the lash picks its target later, in
                // Update.
                target = GlobalBattleHandler.getRandomAlly();
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " made a little squeak!"));
                writer.addLine(TextWriterLine.simpleLine(target.getName() + " thought it was cute."));
                // The return of changeAttackModifier goes through Math.Abs so the message shows a
                // positive size of drop. For example, a return of -2 prints "fell by 2".
                int attackChange = Math.Abs(target.changeAttackModifier(-1, -0.1f, false));
                writer.addLine(TextWriterLine.simpleLine(target.getName() + "'s Attack stat fell by " + attackChange.ToString() + "."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        /// <summary>
        /// Lash: stage 0 waits for the commentary to be dismissed, then rolls the target and damage
        /// at power 28, starts the animation and clears the text; stage 1 ends the turn once that
        /// animation is done. Stare and squeak end the turn as soon as their text is dismissed.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        // Advancing the stage first stops this branch from running again on the
                        // next frame, which would pick a second target and deal damage twice.
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 28);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        // The stage-1 test never reads the commentary, and the stage-0 test checks
                        // turnStage first, so this null is not dereferenced on later frames.
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else if (attackType == 1 || attackType == 2)
                {
                    // The commentary is read without a null check, so doTurnAction must have
                    // posted text for this turn before Update runs.
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            // base.Update runs after the turn logic on every call, whether or not it is this
            // enemy's turn.
            base.Update(gameTime);
        }
    }


    /// <summary>
    /// Hammered Sickle either attacks at power 30 or wastes the turn, and it supplies its own death
    /// line.
    /// </summary>
    public class EnemyHammeredSickle : BattleEnemy
    {
        BattleAlly target;
        int attackType;

        public EnemyHammeredSickle(int X, int Y)
            : base(
                /*name*/    "Hammered Sickle",
                /*HP*/      16,
                /*MP*/      16,
                /*strength*/5,
                /*vitality*/11,
                /*agility*/ 11,
                /*XP*/      23,
                /*credits*/ 15,
                /*resourceKey*/ "hammeredsickle",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 170, 200)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Next(2) gives the attack (0) and the idle nausea turn (1) even odds.
            attackType = StaticUtilities.getRNG().Next(2);

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " attacked!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 1)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " felt nauseated."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        /// <summary>
        /// Builds a new one-line list naming this enemy on every call.
        /// </summary>
        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " became immobile!");
            return list;
        }

        /// <summary>
        /// Uses the same two-stage damage flow as the tapeworm's lash at power 30; attackType 1
        /// only waits for its text to be dismissed.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 30);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else if (attackType == 1)
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }

    /// <summary>
    /// Pitch Fork announces a random song each turn, and the song either hurts a random ally or
    /// does nothing.
    /// </summary>
    public class EnemyPitchFork : BattleEnemy
    {
        BattleAlly target;
        int attackType;

        /// <summary>
        /// These arrays are static and shared by every instance. The note and the mode are rolled
        /// separately, which gives 6 x 2 = 12 possible song names.
        /// </summary>
        static string[] notes = { "A", "B", "C", "D", "E", "F" };
        static string[] halfs = { "Major", "Minor" };

        public EnemyPitchFork(int X, int Y)
            : base(
                /*name*/    "Pitch Fork",
                /*HP*/      16,
                /*MP*/      16,
                /*strength*/5,
                /*vitality*/11,
                /*agility*/ 11,
                /*XP*/      23,
                /*credits*/ 15,
                /*resourceKey*/ "pitchfork",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 101, 225)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            attackType = StaticUtilities.getRNG().Next(2);

            // A single writer carries both lines: the random song line first, then the outcome
            // line for attackType. The writer is posted once, at the end.
            TextWriter writer = new TextWriter();
            // Next(Length) keeps each roll inside its array. For example, Next(6) gives 0 to 5 for
            // notes and Next(2) gives 0 or 1 for halfs.
            int note = StaticUtilities.getRNG().Next(notes.Length);
            int half = StaticUtilities.getRNG().Next(halfs.Length);
            writer.addLine(TextWriterLine.simpleLine(name + " sung in " + notes[note] + "-" + halfs[half] + "!"));

            if (attackType == 0)
            {     
                writer.addLine(TextWriterLine.simpleLine("Ouch! It hurt your ears!"));
            }
            else if (attackType == 1)
            {
                writer.addLine(TextWriterLine.simpleLine("It did nothing."));
            }

            GlobalBattleHandler.machine.setTextCommentary(writer);
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " was silenced!");
            return list;
        }

        /// <summary>
        /// Only the painful song (0) deals damage, at power 30; the "did nothing" song ends the
        /// turn once its text is dismissed.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 30);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else if (attackType == 1)
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }

    /// <summary>
    /// Pet Mushroom either tackles a random ally at power 30 or idles, with even odds.
    /// </summary>
    public class EnemyPetMushroom : BattleEnemy
    {
        BattleAlly target;
        int attackType;

        public EnemyPetMushroom(int X, int Y)
            : base(
                /*name*/    "Pet Mushroom",
                /*HP*/      15,
                /*MP*/      15,
                /*strength*/5,
                /*vitality*/12,
                /*agility*/ 11,
                /*XP*/      22,
                /*credits*/ 17,
                /*resourceKey*/ "petmushroom",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 155, 178)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Next(2): 0 tackles and 1 only shows a message.
            attackType = StaticUtilities.getRNG().Next(2);

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " tackled you!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 1)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " is looking around."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        /// <summary>
        /// Uses the same stage flow as the other single-hit enemies. Stage 1 polls the ally chosen
        /// at stage 0, so target has to stay a field.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 30);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else if (attackType == 1)
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }

    

    /// <summary>
    /// Drop Bear attacks with claws, idles, or raises its own attack and then also attacks.
    /// </summary>
    public class EnemyDropBear : BattleEnemy
    {
        BattleAlly target;
        int attackType;

        public EnemyDropBear(int X, int Y)
            : base(
                /*name*/    "Drop Bear",
                /*HP*/      17,
                /*MP*/      17,
                /*strength*/6,
                /*vitality*/12,
                /*agility*/ 11,
                /*XP*/      29,
                /*credits*/ 25,
                /*resourceKey*/ "dropbear",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 207, 199)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Uses the same fold of 3 into 0 as the tapeworm, so claws come up 50% of the time,
            // rubbing 25% and feral 25%.
            attackType = StaticUtilities.getRNG().Next(4);
            if (attackType == 3) attackType = 0;

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " attacked with his claws!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 1)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " is rubbing his sore backside."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 2)
            {
                // Raises this enemy's own attack modifier before any damage is rolled. Unlike the
                // tapeworm's drop, the returned amount is printed as it is, without Math.Abs.
                int attackChange = this.changeAttackModifier(0, 0.15f, false);
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " became feral!"));
                writer.addLine(TextWriterLine.simpleLine(name + "'s Attack stat increased by " + attackChange + "."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        /// <summary>
        /// Returns a new list each call, holding the single retreat line.
        /// </summary>
        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " limped away.");
            return list;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                // The feral move falls through to the damage stages too, so both 0 and 2 hit at
                // power 40 and three turns in four deal damage. On a feral turn the damage is
                // computed after the modifier change in doTurnAction.
                if (attackType == 0 || attackType == 2)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 40);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else if (attackType == 1)
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }

    /// <summary>
    /// Hungman plays a guessing game. The constructor hides a word as 15 marked letters, and each
    /// turn a random letter decides whether it attacks an ally or takes 1 damage itself.
    /// </summary>
    public class EnemyHungman : BattleEnemy
    {
        /// <summary>
        /// Turns a letter index from 0 to 25 into its character for the turn message.
        /// </summary>
        const string constAlphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// letters[i] is true when the i-th letter of the alphabet counts as part of the word. The
        /// constructor sets exactly 15 of the 26, and no later code changes them.
        /// </summary>
        bool[] letters;
        BattleAlly target;
        int attackType;

        public EnemyHungman(int X, int Y)
            : base(
                /*name*/    "Hungman",
                /*HP*/      17,
                /*MP*/      17,
                /*strength*/5,
                /*vitality*/11,
                /*agility*/ 15,
                /*XP*/      18,
                /*credits*/ 17,
                /*resourceKey*/ "hungman",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 198, 255)
            )
        {
            // Gives the 26 slots one for each letter of constAlphabet, all starting unmarked.
            letters = new bool[26];
            for (int index = 0; index < 26; index++)
            {
                letters[index] = false;
            }
            // Marks 15 distinct letters. When a roll lands on a marked letter, it probes forward,
            // wrapping from Z to A, to the next unmarked slot. For example, with Y and Z taken, a
            // roll of 24 ends on A (0). At most 14 letters are marked when a probe runs, so it
            // always stops.
            for (int number = 0; number < 15; number++)
            {
                int letter = StaticUtilities.getRNG().Next(26);
                if (letters[letter])
                {
                    while (letters[letter])
                        letter = (letter + 1) % 26;
                    letters[letter] = true;
                }
                else
                    letters[letter] = true;
            }
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Each pick is independent of earlier ones, and letters is never updated, so every
            // turn has a 15/26 chance (about 58%) of a hit.
            int attack = StaticUtilities.getRNG().Next(26);

            TextWriter writer = new TextWriter();
            // Substring(attack, 1) takes the one character at that index; for example, 2 gives
            // "C".
            string letter = constAlphabet.Substring(attack, 1);
            writer.addLine(TextWriterLine.simpleLine(name + " picked " + letter + "!"));

            // A hit sets attackType 0 (attack an ally); a miss sets 1 (hurt itself).
            if (letters[attack])
            {
                writer.addLine(TextWriterLine.simpleLine(letter + " was in the word!"));
                attackType = 0;
            }
            else
            {
                writer.addLine(TextWriterLine.simpleLine(letter + " was NOT in the word!"));
                attackType = 1;
            }
            
            GlobalBattleHandler.machine.setTextCommentary(writer);
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " was asphyxiated!");
            return list;
        }

        /// <summary>
        /// A hit runs three stages. Once the guess text is dismissed, it posts an attack line. Once
        /// that line is dismissed, it damages a random ally at power 25. It ends when that
        /// animation finishes. A miss runs two stages that damage the Hungman itself.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        // The stage is advanced before the new text is posted, so the next frame
                        // tests stage 1 against this fresh, undismissed commentary and does not
                        // enter stage 0 again.
                        turnStage++;
                        TextWriter writer = new TextWriter();
                        writer.addLine(TextWriterLine.simpleLine(name + " attacked!"));
                        GlobalBattleHandler.machine.setTextCommentary(writer);
                    }
                    else if (turnStage == 1 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 25);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 2 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else if (attackType == 1)
                {
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        // On a wrong guess the Hungman loses 1 HP through its own damage
                        // animation, and stage 1 then waits on this enemy's animation, not on
                        // target's.
                        turnStage++;

                        //Do damage.
                        doDamageAnimation(1);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && this.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }

    /// <summary>
    /// Fire Ant either burns a random ally at power 30 or only flares up, with even odds.
    /// </summary>
    public class EnemyFireAnt : BattleEnemy
    {
        BattleAlly target;
        int attackType;

        public EnemyFireAnt(int X, int Y)
            : base(
                /*name*/    "Fire Ant",
                /*HP*/      13,
                /*MP*/      13,
                /*strength*/6,
                /*vitality*/13,
                /*agility*/ 11,
                /*XP*/      19,
                /*credits*/ 14,
                /*resourceKey*/ "fireant",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 241, 215)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Only 0 attacks; the else branches here and in Update cover any other value.
            attackType = StaticUtilities.getRNG().Next(2);

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " set you on fire!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " flared up threateningly."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " fizzled out!");
            return list;
        }

        /// <summary>
        /// The non-damaging branch ends the turn as soon as the flare-up text is dismissed.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 30);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }

    /// <summary>
    /// Belligerent Bones is a weak enemy that bites at power 25 or only giggles, with even odds.
    /// </summary>
    public class EnemyBelligerentBones : BattleEnemy
    {
        BattleAlly target;
        int attackType;

        public EnemyBelligerentBones(int X, int Y)
            : base(
                /*name*/    "Belligerent Bones",
                /*HP*/      4,
                /*MP*/      4,
                /*strength*/5,
                /*vitality*/12,
                /*agility*/ 15,
                /*XP*/      6,
                /*credits*/ 8,
                /*resourceKey*/ "belligerentbones",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 169, 195)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Next(2): 0 bites, and anything else only shows the giggle line.
            attackType = StaticUtilities.getRNG().Next(2);

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " bit you!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " is giggling at the way you're dressed."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " disintegrated into dust!");
            return list;
        }

        /// <summary>
        /// The bite uses the same two-stage damage flow as the other single-hit enemies.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 25);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }

    /// <summary>
    /// Sombrero Man throws his hat, dances, or, at low HP, takes a siesta that puts him to sleep
    /// and heals him.
    /// </summary>
    public class EnemySombreroMan : BattleEnemy
    {
        BattleAlly target;
        int attackType;

        public EnemySombreroMan(int X, int Y)
            : base(
                /*name*/    "Sombrero Man",
                /*HP*/      20,
                /*MP*/      20,
                /*strength*/6,
                /*vitality*/13,
                /*agility*/ 14,
                /*XP*/      25,
                /*credits*/ 16,
                /*resourceKey*/ "sombreroman",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 274, 210)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // The siesta (2) is kept only when currentHP is 10 or less; otherwise a second roll,
            // Next(2), turns it into the hat throw or the dance. At 8 HP each move has a 1/3
            // chance. At 15 HP the siesta cannot happen and the other two moves are 1/2 each.
            attackType = StaticUtilities.getRNG().Next(3);
            if (attackType == 2 && this.currentHP > 10)
                attackType = StaticUtilities.getRNG().Next(2);

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " threw his hat at you!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 1)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " is doing a little dance..."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else
            {
                // The siesta sets this foe to SLEEP and adds 20 HP; the currentHP setter caps it at
                // the maximum of 20.
                this.setCurrentStatus(StatusEffect.SLEEP);
                this.currentHP += 20;
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " took a siesta!"));
                writer.addLine(TextWriterLine.simpleLine(name + " recovered 20HP."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " mysteriously disappeared!");
            return list;
        }

        /// <summary>
        /// The else branch covers both the dance and the siesta. Neither does anything in Update
        /// beyond waiting for its text, because the sleep status and the healing were already
        /// applied in doTurnAction.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 30);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }

    /// <summary>
    /// Squiglet, the sturdiest of the ordinary enemies here, either hits at power 30 or idles, with
    /// even odds.
    /// </summary>
    public class EnemySquiglet : BattleEnemy
    {
        BattleAlly target;
        int attackType;

        public EnemySquiglet(int X, int Y)
            : base(
                /*name*/    "Squiglet",
                /*HP*/      26,
                /*MP*/      26,
                /*strength*/8,
                /*vitality*/15,
                /*agility*/ 15,
                /*XP*/      28,
                /*credits*/ 24,
                /*resourceKey*/ "squiglet",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 170, 250)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Next(2): 0 whacks, and any other value only shows the idle line.
            attackType = StaticUtilities.getRNG().Next(2);

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " whacked you with his stick!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " is looking charismatic."));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " ran all the way home!");
            return list;
        }

        /// <summary>
        /// Only attackType 0 reaches the damage stages; the idle turn ends once its text is
        /// dismissed.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                if (attackType == 0)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 30);

                        //Do damage.
                        target.doDamageAnimation(amount);

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
                else
                {
                    if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        nowOurTurn = false;
                    }
                }
            }
            base.Update(gameTime);
        }
    }

    /// <summary>
    /// Fighter Fruit punches on every turn, and the punch type sets the damage power.
    /// </summary>
    public class EnemyFighterFruit : BattleEnemy
    {
        BattleAlly target;
        int attackType;
        /// <summary>
        /// Set in doTurnAction and read at Update stage 0: 20 for the Left Hook, 25 for the
        /// Uppercut and 35 for the Right Cross.
        /// </summary>
        int attackPower;

        public EnemyFighterFruit(int X, int Y)
            : base(
                /*name*/    "Fighter Fruit",
                /*HP*/      27,
                /*MP*/      27,
                /*strength*/7,
                /*vitality*/15,
                /*agility*/ 25,
                /*XP*/      32,
                /*credits*/ 27,
                /*resourceKey*/ "fighterfruit",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 244, 220)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Next(3) gives each punch a 1 in 3 chance. The switch covers all three values, so
            // attackPower is set on every turn before Update reads it.
            attackType = StaticUtilities.getRNG().Next(3);

            TextWriter writer = new TextWriter();
            switch (attackType)
            {
                case 0:
                    writer.addLine(TextWriterLine.simpleLine(name + " punched with a Left Hook!"));
                    attackPower = 20;
                    break;
                case 1:
                    writer.addLine(TextWriterLine.simpleLine(name + " punched with an Uppercut!"));
                    attackPower = 25;
                    break;
                case 2:
                    writer.addLine(TextWriterLine.simpleLine(name + " punched with a Right Cross!"));
                    attackPower = 35;
                    break;
            }
            
            GlobalBattleHandler.machine.setTextCommentary(writer);
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " became applesauce!");
            return list;
        }

        /// <summary>
        /// Has no attackType branch because every move is a punch; the only difference between
        /// moves is attackPower. For example, a Right Cross calls damageFormula with 35.
        /// </summary>
        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            if (nowOurTurn)
            {
                //Animation
                if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                {
                    turnStage++;

                    //Determine target.
                    target = GlobalBattleHandler.getRandomAlly();

                    //Determine damage.
                    int amount = target.damageFormula(getAttack(true), attackPower);

                    //Do damage.
                    target.doDamageAnimation(amount);

                    GlobalBattleHandler.machine.setTextCommentary(null);
                }
                else if (turnStage == 1 && target.damageAnimationDone())
                {
                    nowOurTurn = false;
                }
            }
            base.Update(gameTime);
        }
    }
}
