/*
 * An enemy that picks one of three moves at random each turn: two damaging hits on a random ally,
 * or a flat cut to a random ally's defence. doTurnAction picks the move and posts its text, and it
 * applies the defence cut at once. Update then waits for the text to be dismissed before a hit
 * lands, and ends the turn when the target's damage animation is done.
 */
using System;
using Microsoft.Xna.Framework;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class EnemyCelestialTeapot : BattleEnemy
    {
        /// <summary>
        /// The ally hit by the current damaging move, chosen in Update at stage 0.
        /// </summary>
        BattleAlly target;
        int attackType;

        /// <summary>
        /// Fixed stats: 50 of 50 HP, attack 8, defence 17 and speed 40. Defeating it gives 180 exp
        /// and 200 money. The draw rect is 314 by 265 at the given position.
        /// </summary>
        public EnemyCelestialTeapot(int X, int Y)
            : base("Space Teapot", 50, 50, 8, 17, 40, 180, 200,
            "celestialteapot", new Microsoft.Xna.Framework.Rectangle(X, Y, 314, 265))
        {
            attackType = 0;
        }

        public override void doTurnAction()
        {
            base.doTurnAction();
            // Next(3) gives 0, 1 or 2 with equal chance, so each move can repeat on later turns.
            attackType = StaticUtilities.getRNG().Next(3);
            if (attackType == 0)
            {
                TextWriter messageWindow1 = new TextWriter();
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " scalded you!"));
                GlobalBattleHandler.machine.setTextCommentary(messageWindow1);
            }
            else if (attackType == 1)
            {
                TextWriter messageWindow1 = new TextWriter();
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " blew hot steam in your eyes!"));
                GlobalBattleHandler.machine.setTextCommentary(messageWindow1);
            }
            else if (attackType == 2)
            {
                TextWriter messageWindow1 = new TextWriter();
                messageWindow1.addLine(TextWriterLine.simpleLine(name + " let off a relaxing aroma of herbal tea."));
                BattleAlly victim = GlobalBattleHandler.getRandomAlly();
                // Takes a flat 2 off the defence modifier. The value reported is the real change
                // after clamping. With defence 10 the floor is -4.5, which truncates to -4, so a
                // modifier already at -3 only moves to -4 and the message says 1.
                int changed = victim.changeDefenceModifier(-2, 0f);
                messageWindow1.addLine(TextWriterLine.simpleLine(victim.getName() + "'s Defence stat fell by " + Math.Abs(changed) + "."));
                GlobalBattleHandler.machine.setTextCommentary(messageWindow1);
            }
        }

        /// <summary>
        /// Slightly more likely to fall asleep than the base value of 65.
        /// </summary>
        public override int getChanceOfSleep()
        {
            return 70;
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
                        // Power is 35 for the scald and 30 for the steam. The commentary is
                        // cleared so the hit plays without text on screen.
                        int dmg = target.damageFormula(getAttack(true), attackType == 0 ? 35 : 30);
                        target.doDamageAnimation(dmg);
                        GlobalBattleHandler.machine.setTextCommentary(null);
                    }
                    else if (turnStage == 1 && target.damageAnimationDone())
                    {
                        this.nowOurTurn = false;
                    }
                }
                else if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                {
                    this.nowOurTurn = false;
                }
            }
            // Runs after the turn logic so sleep Zs, hover tint and hit counters still update on
            // every call.
            base.Update(gameTime);
        }
    }
}
