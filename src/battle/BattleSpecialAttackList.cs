/*
 * Keeps the battle move lists for each character: the special moves each party member can learn
 * and the basic attack each one uses. InitSpecialAttacks builds the four special move lists once
 * graphics and ally sprites are loaded. GetGrandListForAlly picks a list by ally type, and
 * GetListForAlly filters that list by level. The normal attacks and the rainbow grenade are static
 * field initializers, created when the class is first used, and they don't wait for
 * InitSpecialAttacks. Any ally type other than PLAYER, LIAM_BATDEMON and JOSH_DRAGON falls through
 * to the third ally's list and attack.
 */
using System;
using System.Collections.Generic;

namespace RPGEngine.battle
{
    /// <summary>
    /// A list of the available Special Moves in the game.
    /// </summary>
    public static class BattleSpecialAttackList
    {
        /// <summary>
        /// Filled only by InitSpecialAttacks. GetGrandListForAlly returns these lists directly, so
        /// every caller shares the same list and attack instances.
        /// </summary>
        private static List<BattleSpecialAttack> playerAttacks, ally1Attacks, ally2Attacks, ally3Attacks;

        /// <summary>
        /// Checked by GetGrandListForAlly, which throws while it is still false.
        /// </summary>
        private static bool isInited = false;

        /// <summary>
        /// Call this after the graphics device has been loaded, after BattleSpriteHashtable.LoadForAllies()
        /// </summary>
        public static void InitSpecialAttacks()
        {
            // A repeat call replaces all four lists with new attack objects, so objects handed out
            // before that call stop being the listed ones.
            isInited = true;

            playerAttacks = new List<BattleSpecialAttack>();
            ally1Attacks = new List<BattleSpecialAttack>();
            ally2Attacks = new List<BattleSpecialAttack>();
            ally3Attacks = new List<BattleSpecialAttack>();
            
            playerAttacks.Add(new SpecialFireStrike());            
            playerAttacks.Add(new SpecialStatUp(BattleSpecialAttack.ID.ATTACK_UP, "Attack Up", 7,
                "Boosts the Attack stat for a team member.", "")
            );
            playerAttacks.Add(new SpecialStatUp(BattleSpecialAttack.ID.DEFENCE_UP, "Defence Up", 8,
                "Boosts the Defence stat for a team member.", "")
            );
            playerAttacks.Add(new SpecialFastFrenzy());

            ally1Attacks.Add(new SpecialHypnosis());
            ally1Attacks.Add(new SpecialSoothingSonic());
            ally1Attacks.Add(new SpecialVampireBat());
            ally1Attacks.Add(new SpecialBreath(BattleSpecialAttack.ID.ICE_BREATH));

            ally2Attacks.Add(new SpecialStatDown(BattleSpecialAttack.ID.INTIMIDATE, "Intimidate", 8,
                "Bullies an enemy while adopting a tough-guy stance.", "Reduces an enemy's Attack stat.")
            );
            ally2Attacks.Add(new SpecialDragonsLove());
            ally2Attacks.Add(new SpecialBrimstoneRain());
            ally2Attacks.Add(new SpecialResilience());

            // The order of Add calls is the order in which the grand list and the level-filtered
            // list present the moves.
            ally3Attacks.Add(new SpecialHPHeal());
            ally3Attacks.Add(new SpecialHPHealAll());
            ally3Attacks.Add(new SpecialCureStatus());            

            ally3Attacks.Add(new SpecialStatDown(BattleSpecialAttack.ID.TRANCE, "Trance", 15,
                "Distracts and charms an enemy.", "Reduces an enemy's Defence stat.")
            );

            ally3Attacks.Add(new SpecialRedistribution());
        }
        
        /// <summary>
        /// One instance per character type, shared by every battle. Attacks keep their own stage
        /// and frame counters, so the same object is reused each time that character attacks.
        /// </summary>
        private static BattleSpecialAttack playerNormalAttack = new SpecialPlayerNormalAttack();            
        private static BattleSpecialAttack ally1NormalAttack = new SpecialPunchAttackBase(BattleSpecialAttack.ID.NORMAL_LIAM_PUNCH);
        private static BattleSpecialAttack ally2NormalAttack = new SpecialBreath(BattleSpecialAttack.ID.NORMAL_JOSH_FIRE);
        private static BattleSpecialAttack ally3NormalAttack = new SpecialPunchAttackBase(BattleSpecialAttack.ID.NORMAL_MARIA_SLAP);

        /// <summary>
        /// Doesn't check isInited, because these attacks exist from static initialization. The
        /// default branch covers every type not named above.
        /// </summary>
        public static BattleSpecialAttack GetNormalAttackForAlly(BattleAlly ally)
        {
            switch (ally.getAllyType())
            {
                case BattleAlly.AllyType.PLAYER:
                    return playerNormalAttack;
                case BattleAlly.AllyType.LIAM_BATDEMON:
                    return ally1NormalAttack;
                case BattleAlly.AllyType.JOSH_DRAGON:
                    return ally2NormalAttack;
                default:
                    return ally3NormalAttack;
            }
        }

        /// <summary>
        /// A public shared instance that is kept out of every ally list.
        /// </summary>
        public static BattleSpecialAttack rainbowGrenadeAttack = new SpecialRainbowGrenade();

        /// <summary>
        /// Picks the unfiltered list by ally type. It throws if InitSpecialAttacks hasn't run,
        /// rather than returning a null list.
        /// </summary>
        public static List<BattleSpecialAttack> GetGrandListForAlly(BattleAlly ally)
        {
            if (!isInited)
            {
                throw new Exception("You didn't call InitSpecialAttacks()!");
            }

            switch (ally.getAllyType())
            {
                case BattleAlly.AllyType.PLAYER:
                    return playerAttacks;
                case BattleAlly.AllyType.LIAM_BATDEMON:
                    return ally1Attacks;
                case BattleAlly.AllyType.JOSH_DRAGON:
                    return ally2Attacks;
                default:
                    return ally3Attacks;
            }
        }

        /// <summary>
        /// Gets a list of unlocked attacks for an ally.
        /// </summary>
        public static List<BattleSpecialAttack> GetListForAlly(BattleAlly ally)
        {
            // A new list is built on each call, so callers may change it without touching the
            // shared grand list.
            List<BattleSpecialAttack> retList = new List<BattleSpecialAttack>();
            List<BattleSpecialAttack> grandList = GetGrandListForAlly(ally);

            foreach (BattleSpecialAttack move in grandList)
            {
                // Keeps moves whose minimumLevel is at most the ally's level, in grand list order.
                // A move with minimumLevel 8 appears at level 8 but not at level 7.
                if (move.minimumLevel <= ally.level)
                {
                    retList.Add(move);
                }
            }

            return retList;
        }
    }
}
