/*
 * Holds the game's saveable progress: money, the saved map and position, cached player data,
 * treasure chest state, key items and many one-time story flags. It also has a static holder
 * through which the rest of the code reads and changes money. The class is marked Serializable.
 * Key items stay private and are reached through getKeyItems or through the saveGameSerItems
 * string array, which converts them to and from strings. StaticGameVariables.variables must be
 * assigned before any of its helpers run, because each helper dereferences it.
 */
using System;
using RPGEngine.battle;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;

namespace RPGEngine
{
    [Serializable]
    public class GameVariables
    {
        /// <summary>
        /// Will be used to determine if a save file is compatible with the game version.
        /// </summary>
        public int saveDataVersion;

        public int money;
        public MapID savedMap;
        public int savedMapX, savedMapY;
        public BattleAlly cachedPlayerData;
        public int cachedPlayerMoney;
        public TreasureChestBitfield treasureChests;

        private items.PlayerItemList keyItems;

        public byte currentInnJoke;

        public bool bPreludeTownStoppedByTwat;
        public bool bRockThrownAtPlayersHead;
        public bool bFollowKingDavid;
        public bool bFollowDonAlreadyGone;
        public bool bPistrelloHintFromKing;
        public bool bPistrelloSmokeBall;
        public bool bDragonCaveGotJosh;
        public bool bNeroGotBitterTonic;
        public bool bDefeatedPolarBear, bDefeatedCelestialTeapot, bDefeatedDragonSteve, bDefeatedObeast, bDefeatedSpinningJenny, bDefeatedGhostOfBossesPast;
        public bool bHauntedHouseOpen;
        public bool bHauntedHousePaintingSwitch;
        public bool bHauntedHouse3SwitchPuzzle;
        public bool bHauntedHouse5SwitchPuzzle;
        public bool bHauntedHouseMrMalooSolved;
        public bool bHauntedHouseRoyalPotion;
        public bool bPistrelloPentagonPotion;
        public bool[] bPentagonDoors;

        public bool bAltoGotKey;
        public bool bAltoOpenedGate;

        public bool bHaxorBattledPaintings;
        public bool bHaxorPressedSwitch;

        public string playerName;
        public long saveTime;

        public bool bTunicOfGods;

        public int hyperButtonFreeCodeIndex;

        public bool bDragonStatueGone;

        public string[] unused;

        /// <summary>
        /// Sets money to zero and creates fresh chest, door and key item containers, so a new game
        /// starts with nothing collected. saveDataVersion is stamped as 2 for data created by this
        /// constructor.
        /// </summary>
        public GameVariables()
        {
            money = 0;
            treasureChests = new TreasureChestBitfield();

            // Six door flags, indexes 0 to 5. The pentagon rock cutscene sets index 5.
            bPentagonDoors = new bool[6];            
            keyItems = new items.PlayerItemList();

            unused = new string[10];

            //the current data version
            saveDataVersion = 2;
        }

        public items.PlayerItemList getKeyItems()
        {
            return keyItems;
        }

        /// <summary>
        /// String form of the key items. The getter returns keyItems.Serialize(), and the setter
        /// passes an array to keyItems.Deserialize, so the private list can still be carried
        /// through a string-based save.
        /// </summary>
        public string[] saveGameSerItems
        {
            get
            {
                return keyItems.Serialize();
            }

            set
            {
                keyItems.Deserialize(value);
            }
        }
    }

    /// <summary>
    /// Holds a static GameVariables object, for better convenience.
    /// </summary>
    public static class StaticGameVariables
    {
        public static GameVariables variables;

        /// <summary>
        /// The comparison is inclusive, so with money 100, canAfford(100) is true.
        /// </summary>
        public static bool canAfford(int amount)
        {
            return variables.money >= amount;
        }

        /// <summary>
        /// Negative amounts spend money. The result is clamped to the range 0 to 10,000,000. For
        /// example, money 50 plus -80 gives -30, which becomes 0. Money 9,999,990 plus 100 becomes
        /// 10,000,000.
        /// </summary>
        public static void addMoney(int amount)
        {
            variables.money += amount;
            if (variables.money < 0)
            {
                variables.money = 0;
            }
            else if (variables.money > 10000000)
            {
                variables.money = 10000000;
            }
        }

        public static int getMoney()
        {
            return variables.money;
        }

    }
}
