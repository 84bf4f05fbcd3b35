/*
 * Maps each EnemyID to a new instance of its enemy class at a given position, so callers can build
 * battle lineups from plain IDs. The enum lists the IDs, and createNewEnemy switches on them.
 * Every ID now in the enum has a case. Any value that reaches the end of the switch raises an
 * exception instead of returning null.
 */
using System;

namespace RPGEngine.battle
{
    public static class BattleEnemyDictionary
    {
        /// <summary>
        /// Enum members are numbered by position from zero: TAPEWORM is 0, HAMMERED_SICKLE is 1,
        /// and so on. Inserting or reordering members changes the integer value of every later ID,
        /// so anything that stores or casts these IDs as numbers would then get a different enemy.
        /// </summary>
        public enum EnemyID
        {
            TAPEWORM,
            HAMMERED_SICKLE,
            PET_MUSHROOM,
            PITCH_FORK,
            DROP_BEAR,
            HUNGMAN,
            FIRE_ANT,
            SOMBRERO_MAN,
            BELLIGERENT_BONES,
            XXX_BOSS_TEST,
            XXX_BOSS_TEST_2,
            SQUIGLET,
            FIGHTER_FRUIT,
            REDBLACK_TREE,
            CURIOUS_RAT,
            GANGLAND_LIZARD,
            FIREBALL,
            FLUTE_SNAKE,
            MAGMA_MAGNET,
            SEMAPHORUS_REX,
            WOODCHUCK,
            EYE_PHONE,
            TRIMOTICON,
            VUVUZILLA,
            BULLDUST,
            BALLOON_GHOST,
            CYMBAL_SIMIAN,
            RAVING_RAVEN,
            TRICKMASTER,
            GHOST_PAINTER,
            GHOST_DUSTER,
            PALETTE_SWAPPED_FIREBALL,
            CRICKET_BAT,
            BLECHTURER,
            FOREST_REAPER,
            WINTER_SPRING,
            BUDGIE_SMUGGLER,
            PSYCHOPUS,
            MAJOR_MINER,
            VAMPIRE_ROO,
            PENGEEK,
            ORB_CHANNELER,
            FEDORA_SPIDER,
        }

        /// <summary>
        /// Builds a fresh enemy object on each call, so two calls with the same id give two
        /// independent enemies. X and Y go unchanged to the enemy's constructor. A new member added
        /// to EnemyID needs a matching case here, or creating that enemy throws.
        /// </summary>
        public static BattleEnemy createNewEnemy(EnemyID id, int X, int Y)
        {
            switch (id)
            {
                case EnemyID.TAPEWORM:
                    return new EnemyTapeworm(X, Y);
                case EnemyID.HAMMERED_SICKLE:
                    return new EnemyHammeredSickle(X, Y);
                case EnemyID.PET_MUSHROOM:
                    return new EnemyPetMushroom(X, Y);
                case EnemyID.PITCH_FORK:
                    return new EnemyPitchFork(X, Y);
                case EnemyID.DROP_BEAR:
                    return new EnemyDropBear(X, Y);
                case EnemyID.HUNGMAN:
                    return new EnemyHungman(X, Y);
                case EnemyID.FIRE_ANT:
                    return new EnemyFireAnt(X, Y);
                case EnemyID.BELLIGERENT_BONES:
                    return new EnemyBelligerentBones(X, Y);
                case EnemyID.SOMBRERO_MAN:
                    return new EnemySombreroMan(X, Y);
                // The two XXX_BOSS_TEST ids produce EnemyObeast and EnemyOldMan. These id names do
                // not match the class names, so check the case here rather than going by the name.
                case EnemyID.XXX_BOSS_TEST:
                    return new EnemyObeast(X, Y);
                case EnemyID.XXX_BOSS_TEST_2:
                    return new EnemyOldMan(X, Y);
                case EnemyID.SQUIGLET:
                    return new EnemySquiglet(X, Y);
                case EnemyID.FIGHTER_FRUIT:
                    return new EnemyFighterFruit(X, Y);
                case EnemyID.REDBLACK_TREE:
                    return new EnemyRedBlackTree(X, Y);
                case EnemyID.CURIOUS_RAT:
                    return new EnemyCuriousRat(X, Y);
                case EnemyID.GANGLAND_LIZARD:
                    return new EnemyGangLandLizard(X, Y);
                case EnemyID.FIREBALL:
                    return new EnemyFireball(X, Y);
                case EnemyID.FLUTE_SNAKE:
                    return new EnemyFluteSnake(X, Y);
                case EnemyID.MAGMA_MAGNET:
                    return new EnemyMagmaMagnet(X, Y);
                case EnemyID.SEMAPHORUS_REX:
                    return new EnemySemaphorusRex(X, Y);
                case EnemyID.WOODCHUCK:
                    return new EnemyWoodchuck(X, Y);
                case EnemyID.EYE_PHONE:
                    return new EnemyEyePhone(X, Y);
                case EnemyID.TRIMOTICON:
                    return new EnemyTrimoticon(X, Y);
                case EnemyID.VUVUZILLA:
                    return new EnemyVuvuzilla(X, Y);
                case EnemyID.BULLDUST:
                    return new EnemyBulldust(X, Y);
                case EnemyID.BALLOON_GHOST:
                    return new EnemyBalloonGhost(X, Y);
                case EnemyID.CYMBAL_SIMIAN:
                    return new EnemyCymbalSimian(X, Y);
                case EnemyID.RAVING_RAVEN:
                    return new EnemyRavingRaven(X, Y);
                case EnemyID.TRICKMASTER:
                    return new EnemyTrickmaster(X, Y);
                case EnemyID.GHOST_PAINTER:
                    return new EnemyGhostPainter(X, Y);
                case EnemyID.GHOST_DUSTER:
                    return new EnemyGhostDuster(X, Y);
                case EnemyID.PALETTE_SWAPPED_FIREBALL:
                    return new EnemyPaletteSwappedFireball(X, Y);
                case EnemyID.CRICKET_BAT:
                    return new EnemyCricketBat(X, Y);
                case EnemyID.BLECHTURER:
                    return new EnemyBlechturer(X, Y);
                case EnemyID.FOREST_REAPER:
                    return new EnemyForestReaper(X, Y);
                case EnemyID.WINTER_SPRING:
                    return new EnemyWinterSpring(X, Y);
                case EnemyID.BUDGIE_SMUGGLER:
                    return new EnemyBudgieSmuggler(X, Y);
                case EnemyID.PSYCHOPUS:
                    return new EnemyPsychopus(X, Y);
                case EnemyID.MAJOR_MINER:
                    return new EnemyMajorMiner(X, Y);
                case EnemyID.VAMPIRE_ROO:
                    return new EnemyVampireRoo(X, Y);
                case EnemyID.PENGEEK:
                    return new EnemyPengeek(X, Y);
                case EnemyID.ORB_CHANNELER:
                    return new EnemyOrbChanneler(X, Y);
                case EnemyID.FEDORA_SPIDER:
                    return new EnemyFedoraSpider(X, Y);
            }

            // Reached only for a value with no case above, such as an integer cast to EnemyID
            // outside the declared range. A plain Exception is thrown, so callers cannot catch it
            // by a more specific type.
            throw new Exception("Using an undefined ID");
        }
    }
}
