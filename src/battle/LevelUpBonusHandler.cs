/*
 * Computes the stat increases a party member gets on reaching a new level. Each ally type has its
 * own private table, written as chains of remainder tests on the new level, and getBonusForAlly
 * picks the table by ally type. In each chain the first matching test wins, so a level that meets
 * two tests gets the earlier value.
 */
namespace RPGEngine.battle
{
    public static class LevelUpBonusHandler
    {
        private static LevelUpBonuses getPlayerBonus(int newLevel)
        {
            // LevelUpBonuses is filled field by field without a constructor. C# only lets it be
            // returned once every field has been assigned, so a new field on that type must be set
            // in each of these methods.
            LevelUpBonuses bonus;

            // For example, level 8 gives HP 5 (8 % 4 is 0), PP 3 (8 % 3 is 2), attack 2, defence 1
            // and speed 1. Level 16 meets both 16 % 4 == 0 and 16 % 5 == 1, and it gets HP 5
            // because the first test is checked first.
            if (newLevel % 4 == 0)
            {
                bonus.HP = 5;
            }
            else if (newLevel % 5 == 1)
            {
                bonus.HP = 2;
            }
            else
            {
                bonus.HP = 3;
            }

            // Levels divisible by 5 give no PP at all, so level 20 gets HP 5 but PP 0.
            if (newLevel % 5 == 0)
            {
                bonus.PP = 0;
            }
            else if (newLevel % 3 == 2)
            {
                bonus.PP = 3;
            }
            else
            {
                bonus.PP = 1;
            }

            if (newLevel % 4 == 1)
            {
                bonus.attack = 3;
            }
            else if (newLevel % 2 == 0)
            {
                bonus.attack = 2;
            }
            else
            {
                bonus.attack = 1;
            }

            if (newLevel % 2 == 1)
            {
                bonus.defence = 2;
            }
            else
            {
                bonus.defence = 1;
            }

            if (newLevel % 3 == 0)
            {
                bonus.speed = 2;
            }
            else
            {
                bonus.speed = 1;
            }

            return bonus;
        }

        private static LevelUpBonuses getLiamBonus(int newLevel)
        {
            LevelUpBonuses bonus;

            if (newLevel % 2 == 0)
            {
                bonus.HP = 3;
            }
            else
            {
                bonus.HP = 2;
            }

            if (newLevel % 4 == 0)
            {
                bonus.PP = 3;
            }
            else if (newLevel % 4 == 1)
            {
                bonus.PP = 1;
            }
            else
            {
                bonus.PP = 2;
            }

            if (newLevel % 5 == 4)
            {
                bonus.attack = 3;
            }
            else if (newLevel % 3 == 0)
            {
                bonus.attack = 1;
            }
            else
            {
                bonus.attack = 2;
            }

            if (newLevel % 3 == 1)
            {
                bonus.defence = 2;
            }
            else
            {
                bonus.defence = 1;
            }

            // Speed is checked against 5 before 3. Level 16 gets 5 (16 % 5 is 1) even though 16 %
            // 3 is also 1. Level 13 gets 4, level 4 gets 2, and level 5 falls through to 3.
            if (newLevel % 5 == 1)
            {
                bonus.speed = 5;
            }
            else if (newLevel % 5 == 3)
            {
                bonus.speed = 4;
            }
            else if (newLevel % 3 == 1)
            {
                bonus.speed = 2;
            }
            else
            {
                bonus.speed = 3;
            }

            return bonus;
        }

        private static LevelUpBonuses getJoshBonus(int newLevel)
        {
            LevelUpBonuses bonus;

            // Level 8 meets both 8 % 5 == 3 and 8 % 3 == 2 and takes the first, HP 6. Level 2 gets
            // 4 and level 3 gets 2.
            if (newLevel % 5 == 3)
            {
                bonus.HP = 6;
            }
            else if (newLevel % 3 == 2)
            {
                bonus.HP = 4;
            }
            else
            {
                bonus.HP = 2;
            }

            if (newLevel % 5 == 1)
            {
                bonus.PP = 5;
            }
            else if (newLevel % 3 == 1)
            {
                bonus.PP = 3;
            }
            else
            {
                bonus.PP = 2;
            }

            if (newLevel % 4 == 1 )
            {
                bonus.attack = 3;
            }
            else if (newLevel % 2 == 0)
            {
                bonus.attack = 2;
            }
            else
            {
                bonus.attack = 1;
            }

            // Defence repeats every 4 levels: levels 1, 5 and 9 give 4, levels 3, 7 and 11 give 3,
            // and even levels give 2.
            if (newLevel % 4 == 1)
            {
                bonus.defence = 4;
            }
            else if (newLevel % 4 == 3)
            {
                bonus.defence = 3;
            }
            else
            {
                bonus.defence = 2;
            }

            if (newLevel % 3 == 0)
            {
                bonus.speed = 2;
            }
            else
            {
                bonus.speed = 1;
            }

            return bonus;
        }

        private static LevelUpBonuses getMariaBonus(int newLevel)
        {
            LevelUpBonuses bonus;

            // Level 20 gives HP 7 (20 % 6 is 2) rather than 5, because the period-6 test comes
            // before the multiple-of-5 test. Level 10 gives 5.
            if (newLevel % 6 == 2)
            {
                bonus.HP = 7;
            }
            else if (newLevel % 5 == 0)
            {
                bonus.HP = 5;
            }
            else
            {
                bonus.HP = 3;
            }

            if (newLevel % 3 == 0)
            {
                bonus.PP = 5;
            }
            else if (newLevel % 3 == 2)
            {
                bonus.PP = 3;
            }
            else
            {
                bonus.PP = 2;
            }

            // Only levels 3, 9, 15 and so on get attack 3. Other multiples of 3, such as 6, fall
            // to the last branch and get 1.
            if (newLevel % 6 == 3 )
            {
                bonus.attack = 3;
            }
            else if (newLevel % 3 == 2)
            {
                bonus.attack = 2;
            }
            else
            {
                bonus.attack = 1;
            }

            if (newLevel % 4 == 3)
            {
                bonus.defence = 3;
            }
            else
            {
                bonus.defence = 1;
            }

            if (newLevel % 3 == 2)
            {
                bonus.speed = 1;
            }
            else
            {
                bonus.speed = 2;
            }

            return bonus;
        }

        /// <summary>
        /// The default branch gives Maria's table to every ally type except the three named cases.
        /// A new ally type therefore needs its own case if it should not share that table.
        /// </summary>
        public static LevelUpBonuses getBonusForAlly(BattleAlly.AllyType ally, int newLevel)
        {
            switch (ally)
            {
                case BattleAlly.AllyType.PLAYER:
                    return getPlayerBonus(newLevel);
                case BattleAlly.AllyType.LIAM_BATDEMON:
                    return getLiamBonus(newLevel);
                case BattleAlly.AllyType.JOSH_DRAGON:
                    return getJoshBonus(newLevel);
                default:
                    return getMariaBonus(newLevel);
            }
        }
    }
}
