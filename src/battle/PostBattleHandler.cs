/*
 * Runs the screens shown after a won battle, one step per Update call. First comes the victory
 * message, then the experience and money total, then experience, level-ups and newly learned
 * attacks for each ally in turn. The constructor totals the prizes from the battle machine's
 * enemies. Update walks a State machine that shows each message through the machine's text
 * commentary and waits for it before moving on, while Draw shows each ally's remaining experience.
 * A final boss win skips everything after the victory message, and callers poll isDone to know
 * when to leave.
 */
using System;
using System.Collections.Generic;
using RPGEngine.audio;
using RPGEngine.misc;
using RPGEngine.shop;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    public class PostBattleHandler
    {
        /// <summary>
        /// Battles won within this many seconds get the full 10% experience bonus. The bonus then
        /// falls linearly to nothing over the next 20 seconds.
        /// </summary>
        private const double bonusTimeLimit = 15.0;

        /// <summary>
        /// Total of all enemies' prize experience. Every eligible ally receives this full amount,
        /// not a share of it.
        /// </summary>
        private uint experienceGotten;
        private int moneyGotten;

        private enum State
        {
            YOU_WON_TEXTBOX,
            EXP_TEXTBOX,
            ADD_EXP,
            CHECK_LEVEL_UP,
            LEVEL_UP,
            CHECK_NEW_ATTACK,
            DONE,
            FINAL_BOSS_DONE
        }
        private State currentState;

        /// <summary>
        /// True while a message posted by this handler is on screen. Each text state uses it to run
        /// its setup branch once and then only wait. It is reset before the state changes, so the
        /// next state sets up its own message.
        /// </summary>
        private bool pauseMachine;
        private TextWriter commentary;

        /// <summary>
        /// Index of the ally being processed, passed to GlobalBattleHandler.getValidAllyForIndex.
        /// It only moves forward, and a null ally at this index ends the whole sequence.
        /// </summary>
        private int currentAlly;
        private int youWonTextboxDelay;

        private bool isFinalBoss;

        /// <summary>
        /// Must be created while GlobalBattleHandler.machine still holds the battle's enemies,
        /// because the prizes and the final-boss flag are read from it here. The flag comes from
        /// the first enemy only.
        /// </summary>
        public PostBattleHandler()
        {
            experienceGotten = 0;
            moneyGotten = 0;
            foreach (BattleEnemy en in GlobalBattleHandler.machine.enemies)
            {
                experienceGotten += (uint)en.getPrizeExp();
                moneyGotten += en.getPrizeMoney();
            }

            currentState = State.YOU_WON_TEXTBOX;

            pauseMachine = false;
            currentAlly = 0;

            youWonTextboxDelay = 0;

            isFinalBoss = GlobalBattleHandler.machine.enemies[0].isFinalBoss();
        }

        public bool isDone()
        {
            return (currentState == State.DONE || currentState == State.FINAL_BOSS_DONE);
        }

        /// <summary>
        /// Adds a speed bonus to experienceGotten in place, so it must run once, before the amount
        /// is shown or given out. Integer division truncates: within 15 seconds, 57 experience gets
        /// +5 (57 / 10) for a total of 62.
        /// </summary>
        private void calculateBonusExp()
        {
            TimeSpan battleLength = new TimeSpan(DateTime.Now.Ticks - GlobalBattleHandler.machine.getBattleStartTimestamp());
            if (battleLength.TotalSeconds <= bonusTimeLimit)
            {
                experienceGotten += (experienceGotten / 10);
            }
            else if (battleLength.TotalSeconds <= bonusTimeLimit + 20.0)
            {
                double timeSinceBonusTimeLimit = battleLength.TotalSeconds - bonusTimeLimit;
                // The percentage drops from 0.1 at 15 seconds to 0 at 35 seconds. For a 25-second
                // battle it is 0.05, so 200 experience becomes 210. Past 35 seconds no branch runs
                // and nothing is added.
                double percentBonus = ((timeSinceBonusTimeLimit * (-0.1) / 20.0) + 0.1);

                experienceGotten += (uint)(experienceGotten * percentBonus);
            }
        }

        /// <summary>
        /// Advances the sequence by at most one step per call. The order is YOU_WON_TEXTBOX, then
        /// EXP_TEXTBOX, then ADD_EXP and CHECK_LEVEL_UP for each ally. LEVEL_UP and
        /// CHECK_NEW_ATTACK loop back to CHECK_LEVEL_UP, so an ally who gains several levels gets a
        /// message for each one.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            switch (currentState)
            {
                case State.YOU_WON_TEXTBOX:
                    if (!pauseMachine)
                    {
                        // A final boss win stops the battle music instead of starting the victory
                        // music.
                        if (isFinalBoss)
                        {
                            MusicHandler.stopBattleMusic();
                        }
                        else
                        {
                            MusicHandler.startVictoryMusic();
                        }

                        commentary = new TextWriter();
                        // The player does not dismiss this message. Instead the state waits for
                        // the text to finish and then for a fixed delay.
                        commentary.setPlayerControl(false);

                        commentary.addLine(TextWriterLine.simpleLine(" ** You win the battle!! **"));
                        GlobalBattleHandler.machine.setTextCommentary(commentary);

                        calculateBonusExp();

                        pauseMachine = true;
                    }
                    else if (pauseMachine && commentary.getIsDone())
                    {
                        // Counts Update calls after the text finishes, and clears the message once
                        // the count reaches 55.
                        youWonTextboxDelay++;
                        if (youWonTextboxDelay >= 55)
                        {
                            pauseMachine = false;
                            GlobalBattleHandler.machine.setTextCommentary(null);
                            commentary = null;
                            youWonTextboxDelay = 0;

                            // After a final boss the sequence ends here, with no experience, money
                            // or level-ups.
                            currentState = (isFinalBoss) ? State.FINAL_BOSS_DONE : State.EXP_TEXTBOX;
                        }
                    }
                    break;

                case State.EXP_TEXTBOX:
                    if (!pauseMachine)
                    {
                        commentary = new TextWriter();

                        commentary.addLine(TextWriterLine.simpleLine("You got " + experienceGotten + " experience points"));
                        commentary.addLine(TextWriterLine.simpleLine("and £ " + moneyGotten + " ."));
                        GlobalBattleHandler.machine.setTextCommentary(commentary);

                        pauseMachine = true;
                    }
                    else if (pauseMachine && commentary.getIsDismissed())
                    {
                        pauseMachine = false;
                        GlobalBattleHandler.machine.setTextCommentary(null);

                        currentState = State.ADD_EXP;
                        // Money is added once, when the experience message is dismissed.
                        StaticGameVariables.addMoney(moneyGotten);
                    }
                    break;

                case State.ADD_EXP:
                    BattleAlly currentAllydat = GlobalBattleHandler.getValidAllyForIndex(currentAlly, false);
                    // A null ally means every party member has been processed, so the battle music
                    // is stopped and the handler reports done.
                    if (currentAllydat == null)
                    {
                        MusicHandler.stopBattleMusic();
                        currentState = State.DONE;
                        break;
                    }

                    // Allies already at the maximum level get no experience and are skipped.
                    if (currentAllydat.level == BattleAlly.getMaxLevel())
                    {
                        currentAlly++;
                        break;
                    }

                    currentAllydat.expPoints += experienceGotten;
                    currentState = State.CHECK_LEVEL_UP;
                    break;

                case State.CHECK_LEVEL_UP:
                    BattleAlly currentAllydata = GlobalBattleHandler.getValidAllyForIndex(currentAlly, false);
                    // Compares total experience with the threshold for the next level. If it falls
                    // short, this ally is finished and ADD_EXP moves to the next one. Otherwise
                    // LEVEL_UP runs and control comes back here, so a large prize can raise
                    // several levels in a row.
                    if (currentAllydata.expPoints < currentAllydata.getExpNeededForLevel(currentAllydata.level + 1))
                    {
                        currentAlly++;
                        currentState = State.ADD_EXP;
                        break;
                    }

                    currentState = State.LEVEL_UP;
                    break;

                case State.LEVEL_UP:
                    if (!pauseMachine)
                    {
                        BattleAlly dat = GlobalBattleHandler.getValidAllyForIndex(currentAlly, false);
                        dat.level += 1;
                        dat.setLevelUpFireworks();

                        // The bonus table is looked up with the level just reached, after the
                        // increment.
                        LevelUpBonuses bonus = LevelUpBonusHandler.getBonusForAlly(dat.getAllyType(), dat.level);

                        dat.maxHP += bonus.HP;
                        // Current HP rises by more than the max HP gain: an HP bonus of 3 adds (15
                        // / 2) + 1 = 8 current HP.
                        dat.currentHP += ((bonus.HP * 5)/2 + 1);
                        dat.maxPP += bonus.PP;
                        dat.currentPP += bonus.PP;
                        dat.setAttack(dat.getAttack(false) + bonus.attack);
                        dat.setDefence(dat.getDefence(false) + bonus.defence);
                        dat.setSpeed(dat.getSpeed() + bonus.speed);
                        

                        commentary = new TextWriter();
                        commentary.addLine(TextWriterLine.simpleLine(dat.getName() + " grew to level " + dat.level + "!"));
                        commentary.addLine(TextWriterLine.simpleLine("HP +" + bonus.HP + "  PP +" + bonus.PP));
                        commentary.addLine(TextWriterLine.simpleLine("Atk +" + bonus.attack + "  Def +" + bonus.defence + "  Speed +" + bonus.speed));
                        GlobalBattleHandler.machine.setTextCommentary(commentary);

                        pauseMachine = true;
                    }
                    else if (pauseMachine && commentary.getIsDismissed())
                    {
                        pauseMachine = false;
                        GlobalBattleHandler.machine.setTextCommentary(null);

                        currentState = State.CHECK_NEW_ATTACK;
                    }
                    break;

                case State.CHECK_NEW_ATTACK:
                    if (!pauseMachine)
                    {
                        BattleAlly dat = GlobalBattleHandler.getValidAllyForIndex(currentAlly, false);

                        BattleSpecialAttack attack = null;

                        List<BattleSpecialAttack> list = BattleSpecialAttackList.GetGrandListForAlly(dat);
                        foreach (BattleSpecialAttack att in list)
                        {
                            // Only the first attack in the list whose minimum level equals the new
                            // level is announced. If none matches, the state goes straight back to
                            // CHECK_LEVEL_UP with no message.
                            if (att.minimumLevel == dat.level)
                            {
                                attack = att;
                                break;
                            }
                        }

                        if (attack == null)
                        {
                            currentState = State.CHECK_LEVEL_UP;
                            break;
                        }

                        commentary = new TextWriter();
                        commentary.addLine(TextWriterLine.simpleLine(dat.getName() + " learned " + attack.name + "!"));
                        commentary.addLine(TextWriterLine.simpleLine("- " + attack.descriptionLine1));
                        commentary.addLine(TextWriterLine.simpleLine("   " + attack.descriptionLine2));
                        GlobalBattleHandler.machine.setTextCommentary(commentary);

                        pauseMachine = true;
                    }
                    else if (pauseMachine && commentary.getIsDismissed())
                    {
                        pauseMachine = false;
                        GlobalBattleHandler.machine.setTextCommentary(null);

                        currentState = State.CHECK_LEVEL_UP;
                    }
                    break;
            }
        }

        /// <summary>
        /// Shared by all instances and created only once, sized from the first ally's draw width on
        /// the first Draw call.
        /// </summary>
        private static Texture2D bgBox;

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (bgBox == null)
            {
                bgBox = GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, GlobalBattleHandler.getAlly(0).getDrawRect().Width, 90);
            }

            // Nothing is drawn during the victory message or after a final boss.
            if (currentState != State.YOU_WON_TEXTBOX && currentState != State.FINAL_BOSS_DONE)
            {
                ShopMenuHandler.DrawMoneyBox(sb, 0, 900, 240);

                for (int i = 0; i < GlobalBattleHandler.getAllyLength(false); i++)
                {
                    BattleAlly dat = GlobalBattleHandler.getValidAllyForIndex(i, false);
                    if (dat.level != BattleAlly.getMaxLevel())
                    {
                        sb.Draw(bgBox,
                                new Rectangle(dat.getDrawRect().X, 380, bgBox.Width, bgBox.Height),
                                Color.White);

                        sb.DrawString(TextWriterSpriteFont.font,
                                        "To lvl " + (dat.level + 1) + ":",
                                        new Vector2(dat.getDrawRect().X + 10, 380),
                                        Color.White);

                        int expNeeded = dat.getExpNeededForNextLevel();
                        // A negative value is shown as 0.
                        if (expNeeded < 0) { expNeeded = 0; }

                        sb.DrawString(TextWriterSpriteFont.font,
                                        expNeeded.ToString(),
                                        new Vector2(dat.getDrawRect().X+10, 380+35),
                                        Color.White);
                    }
                }
            }
        }
    }
}
