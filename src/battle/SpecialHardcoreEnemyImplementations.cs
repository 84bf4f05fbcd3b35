/*
 * Defines two hard portrait enemies that share one turn flow. doTurnAction rolls one of three
 * moves and posts commentary. Update runs base.Update first and then, while nowOurTurn is set,
 * drives a two-stage turn: moves 0 and 1 hit one random ally at power 50, and move 2 hits each
 * valid ally by index, up to four, at a lower power. The turn ends when the damage animation of
 * the last ally hit finishes.
 */
using System.Collections.Generic;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    /// <summary>
    /// The first portrait has three moves: two single-target hits and a screech that hits the whole
    /// group at power 35.
    /// </summary>
    public class EnemyPainting1 : BattleEnemy
    {
        BattleAlly target;
        int attackType;
        
        public EnemyPainting1(int X, int Y)
            : base(
                /*name*/        "Awakened Portrait",
                /*HP*/          300,
                /*MP*/          300,
                /*strength*/    32,
                /*vitality*/    36,
                /*agility*/     62,
                /*XP*/          1100,
                /*credits*/     300,
                /*resourceKey*/ "fightpainting1",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 283, 295)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Next(3) gives each move a 1 in 3 chance; both 0 and 1 lead to the same single-target
            // damage in Update.
            attackType = StaticUtilities.getRNG().Next(3);

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " poked you in the eye!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 1)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " slapped you!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 2)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " let off an ear-piercing screech!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " was destroyed!");
            return list;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            // Unlike the ordinary enemies, base.Update runs before the turn logic on every call.
            base.Update(gameTime);
            if (nowOurTurn)
            {
                if (attackType == 0 || attackType == 1)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 50);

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
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine targets.
                        for (int index = 0; index < 4; index++)
                        {
                            // Walks indices 0 to 3 and stops at the first one for which
                            // getValidAllyForIndex returns null. For example, if indices 0 and 1
                            // return allies and index 2 returns null, two allies are hit and index
                            // 3 is never asked.
                            BattleAlly allyTarget = GlobalBattleHandler.getValidAllyForIndex(index, false);
                            if (allyTarget == null) break;
                            // target ends up as the last ally hit, so stage 1 waits only for that
                            // ally's animation. Animations started earlier in the loop are not
                            // polled.
                            target = allyTarget;

                            //Determine damage.
                            int amount = target.damageFormula(getAttack(true), 35);

                            //Do damage.
                            target.doDamageAnimation(amount);
                        }

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same as the first portrait, but with 20 more HP and MP, 1 more strength, more XP and
    /// credits, a 235-pixel-wide source rectangle and a stronger group move.
    /// </summary>
    public class EnemyPainting2 : BattleEnemy
    {
        BattleAlly target;
        int attackType;

        public EnemyPainting2(int X, int Y)
            : base(
                /*name*/        "Awakened Portrait",
                /*HP*/          320,
                /*MP*/          320,
                /*strength*/    33,
                /*vitality*/    36,
                /*agility*/     62,
                /*XP*/          1200,
                /*credits*/     310,
                /*resourceKey*/ "fightpainting2",
                /*resourceSource*/ new Microsoft.Xna.Framework.Rectangle(X, Y, 235, 295)
            )
        {
        }

        public override void doTurnAction()
        {
            base.doTurnAction();

            // Next(3): scratch (0) and bite (1) hit one ally at power 50, and the ninja move (2)
            // hits the group.
            attackType = StaticUtilities.getRNG().Next(3);

            if (attackType == 0)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " scratched your shins!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 1)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " bit you!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
            else if (attackType == 2)
            {
                TextWriter writer = new TextWriter();
                writer.addLine(TextWriterLine.simpleLine(name + " used amazing ninja skills!"));
                GlobalBattleHandler.machine.setTextCommentary(writer);
            }
        }

        protected override List<string> GetDeathMessage()
        {
            List<string> list = new List<string>();
            list.Add(name + " was destroyed!");
            return list;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            base.Update(gameTime);
            if (nowOurTurn)
            {
                if (attackType == 0 || attackType == 1)
                {
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine target.
                        target = GlobalBattleHandler.getRandomAlly();

                        //Determine damage.
                        int amount = target.damageFormula(getAttack(true), 50);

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
                    //Animation
                    if (turnStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                    {
                        turnStage++;

                        //Determine targets.
                        for (int index = 0; index < 4; index++)
                        {
                            // Uses the same stop-at-first-null walk as the first portrait but at
                            // power 40; target again ends as the last ally hit, and stage 1 polls
                            // that ally.
                            BattleAlly allyTarget = GlobalBattleHandler.getValidAllyForIndex(index, false);
                            if (allyTarget == null) break;
                            target = allyTarget;

                            //Determine damage.
                            int amount = target.damageFormula(getAttack(true), 40);

                            //Do damage.
                            target.doDamageAnimation(amount);
                        }

                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        nowOurTurn = false;
                    }
                }
            }   
        }
    }
}
