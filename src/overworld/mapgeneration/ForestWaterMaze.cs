using Microsoft.Xna.Framework;
using RPGEngine.overworld.objects;
using RPGEngine.battle;

namespace RPGEngine.overworld.mapgeneration
{
    // Builds Alto Forest, the maze west of Nero, behind the locked gate
    public static class ForestWaterMaze
    {
        public static WorldMap generateUnderMaze()
        {
            return generateMaze(false);
        }

        public static WorldMap generateOverMaze()
        {
            return generateMaze(true);
        }

        /// <summary>
        /// Builds the forest in one of two variants, over or under. Both share one layout: a river
        /// runs north to south through columns 26..31 and splits the Zombie City side (west) from
        /// the Nero side (east). Over walks the banks and walls off the river; under wades the
        /// river and walls off the banks. A hollow log on each bank leads from one variant to the
        /// other, so crossing the forest means passing through under.
        /// </summary>
        private static WorldMap generateMaze(bool isOver)
        {
            WorldMap map = new WorldMap(58, 25, audio.MusicSongID.OVERWORLD);

            // Over puts the player on layer 2 and under on layer 3 (see getPlayerLayerForMap).
            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground and water
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shores, log backs, exits
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // trees, chests
            WorldMapLayer layerThree = map.createLayerForThisMap(); // player layer when under
            WorldMapLayer layerFour = map.createLayerForThisMap(); // log fronts, over the player

            Color grassColour = new Color(65, 135, 65);
            Color rockColour = new Color(150, 99, 39);

            // banks and river
            new WorldMapColourPainter(layerZero, new Rectangle(0, 0, 26, 25), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(32, 0, 26, 25), grassColour, WorldMapCollision.Type.OPEN);
            for (int x = 26; x < 32; x++)
            {
                for (int y = 0; y < 25; y++)
                {
                    new WorldMapWaterWithOpenCollision(layerZero, x, y);
                }
            }

            // the river comes out from under a cliff on the top row
            new WorldMapWaterCliff2Shore(layerOne, 26, 0);
            new WorldMapWaterCliff2Shore(layerOne, 28, 0);
            new WorldMapWaterCliff2Shore(layerOne, 30, 0);
            new WorldMapInvisibleWall(layerOne, new Rectangle(26, 0, 6, 1), WorldMapCollision.Type.BLOCKED);

            // rocks in the river make the under maze: gaps at x=26..27, then x=30..31, then x=26..27
            new WorldMapColourPainter(layerOne, new Rectangle(28, 7, 4, 1), rockColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapInvisibleWall(layerOne, new Rectangle(28, 8, 4, 1), WorldMapCollision.Type.BLOCKED);
            new WorldMapWaterCliffEndShore(layerOne, 28, 8, true);
            new WorldMapWaterCliff2Shore(layerOne, 29, 8);
            new WorldMapWaterCliff1Shore(layerOne, 31, 8);

            new WorldMapColourPainter(layerOne, new Rectangle(26, 12, 4, 1), rockColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapInvisibleWall(layerOne, new Rectangle(26, 13, 4, 1), WorldMapCollision.Type.BLOCKED);
            new WorldMapWaterCliff1Shore(layerOne, 26, 13);
            new WorldMapWaterCliff2Shore(layerOne, 27, 13);
            new WorldMapWaterCliffEndShore(layerOne, 29, 13, false);

            new WorldMapColourPainter(layerOne, new Rectangle(28, 17, 4, 1), rockColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapInvisibleWall(layerOne, new Rectangle(28, 18, 4, 1), WorldMapCollision.Type.BLOCKED);
            new WorldMapWaterCliffEndShore(layerOne, 28, 18, true);
            new WorldMapWaterCliff2Shore(layerOne, 29, 18);
            new WorldMapWaterCliff1Shore(layerOne, 31, 18);

            // hollow logs: the player walks inside them along their bottom row (y=4 and y=21)
            new WorldMapHollowLogBack(layerOne, 32, 3);
            new WorldMapHollowLogFront(layerFour, 32, 3);
            new WorldMapHollowLogBack(layerOne, 19, 20);
            new WorldMapHollowLogFront(layerFour, 19, 20);

            // trees around the edges; only a tree's bottom row blocks
            for (int x = 0; x < 13; x++)
            {
                new WorldMapRoundTree(layerTwo, x * 2, 0);
                new WorldMapRoundTree(layerTwo, x * 2, 22);
            }
            for (int x = 16; x < 29; x++)
            {
                new WorldMapRoundTree(layerTwo, x * 2, 0);
                new WorldMapRoundTree(layerTwo, x * 2, 22);
            }
            // the gaps are the exits: x=1, y=21..23 to Zombie City and x=56, y=10..12 to Nero
            for (int y = 1; y < 19; y++)
            {
                new WorldMapRoundTree(layerTwo, 0, y);
            }
            for (int y = 1; y < 22; y++)
            {
                if (y < 8 || y > 10)
                {
                    new WorldMapRoundTree(layerTwo, 56, y);
                }
            }

            // tree walls inside: west side blocks x=16..17 at y=3..16 and x=10..11 at y=11..23,
            // east side blocks x=50..51 at y=3..14 and x=44..45 at y=9..23
            for (int y = 1; y < 15; y++)
            {
                new WorldMapRoundTree(layerTwo, 16, y);
            }
            for (int y = 9; y < 22; y++)
            {
                new WorldMapRoundTree(layerTwo, 10, y);
            }
            for (int y = 1; y < 13; y++)
            {
                new WorldMapRoundTree(layerTwo, 50, y);
            }
            for (int y = 7; y < 22; y++)
            {
                new WorldMapRoundTree(layerTwo, 44, y);
            }

            new WorldMapCampfire(layerOne, 6, 5);

            // bank chests are reachable over, river chests under; none sits next to the other side
            new WorldMapTreasureChest(layerTwo, 3, 3, TreasureChestID.FOREST_WATER_MAGICMEATPIE, "magicmeatpie");
            new WorldMapTreasureChest(layerTwo, 33, 20, TreasureChestID.FOREST_WATER_BRATWURST, "bratwurst");
            new WorldMapTreasureChest(layerTwo, 29, 2, TreasureChestID.FOREST_WATER_ROGANJOSH, "roganjosh");
            new WorldMapTreasureChest(layerTwo, 30, 23, TreasureChestID.FOREST_WATER_SLIPSTREAMER, "slipstreamer");

            if (isOver)
            {
                // the river is below the banks, and the logs can only be entered at their mouths
                new WorldMapInvisibleWall(layerZero, new Rectangle(26, 0, 6, 25), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(32, 3, 6, 2), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(38, 3, 1, 1), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(20, 20, 6, 2), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(19, 20, 1, 1), WorldMapCollision.Type.BLOCKED);

                // log mouths lead under, one tile inside the log
                new WorldMapTransition(layerOne, 38, 4, MapID.FOREST_WATER_MAZE_UNDER, 37, 4, CharacterMovement.Direction.LEFT);
                new WorldMapTransition(layerOne, 19, 21, MapID.FOREST_WATER_MAZE_UNDER, 20, 21, CharacterMovement.Direction.RIGHT);

                for (int i = 0; i < 3; ++i)
                {
                    // Each exit arrives one tile inside the other map's exit, so arriving does not
                    // walk straight back out.
                    new WorldMapTransition(layerOne, 56, 10 + i, MapID.NERO_CITY, 2, 15 + i, CharacterMovement.Direction.RIGHT);
                    new WorldMapTransition(layerOne, 1, 21 + i, MapID.ZOMBIE_CITY, 37, 7 + i, CharacterMovement.Direction.LEFT);
                }
            }
            else
            {
                // the banks are above; only the river and the insides of the logs are walkable
                new WorldMapInvisibleWall(layerZero, new Rectangle(0, 0, 26, 21), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(0, 21, 19, 1), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(0, 22, 26, 3), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(32, 0, 26, 4), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(39, 4, 19, 1), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(32, 5, 26, 20), WorldMapCollision.Type.BLOCKED);

                // log mouths lead back over, one tile outside the log
                new WorldMapTransition(layerOne, 38, 4, MapID.FOREST_WATER_MAZE_OVER, 39, 4, CharacterMovement.Direction.RIGHT);
                new WorldMapTransition(layerOne, 19, 21, MapID.FOREST_WATER_MAZE_OVER, 18, 21, CharacterMovement.Direction.LEFT);
            }

            // forest encounters
            EnemyPartyList enemies = new EnemyPartyList(2);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CRICKET_BAT, 380, 225));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CRICKET_BAT, 690, 225));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(2);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BLECHTURER, 330, 185));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.WINTER_SPRING, 690, 240));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(2);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BUDGIE_SMUGGLER, 280, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CRICKET_BAT, 690, 225));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(2);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.PSYCHOPUS, 300, 250));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.PSYCHOPUS, 680, 250));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(2);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.WINTER_SPRING, 250, 240));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.WINTER_SPRING, 530, 240));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.WINTER_SPRING, 810, 240));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FOREST_REAPER, 500, 160));
            map.addPossibleBattleEncounter(enemies);

            return map;
        }
    }
}
