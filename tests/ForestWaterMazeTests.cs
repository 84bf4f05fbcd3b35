/*
 * Walks every tile of both forest water maze maps. Each tile is queried, which is what opens the
 * maze's chests, and then walked on; an exit is followed and the player must land on a tile that
 * is not blocked. In the end the exits must reach exactly the two cities and the two maze maps,
 * and all four chests must count as open.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RPGEngine.battle;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class ForestWaterMazeTests
    {
        /// <summary>
        /// The fixture is taken only so the shared game exists; this test calls the map handlers
        /// directly and runs no frames.
        /// </summary>
        public ForestWaterMazeTests(GameFixture fixture)
        {
        }

        [Fact]
        public void EveryExitOfBothMazeMapsLeadsToAnOpenTileAndTheFourChestsAreThere()
        {
            StaticGameVariables.variables = new GameVariables();
            GlobalBattleHandler.resetAllyList();
            GlobalBattleHandler.addAlly(new BattleAlly("Ann", 30, 40, 10, 10, 10, 1, 0, BattleAlly.AllyType.PLAYER, 5, 5));
            GlobalWorldMapHandler.smokeBallOn = true;
            var targets = new HashSet<MapID>();

            foreach (MapID id in new[] { MapID.FOREST_WATER_MAZE_OVER, MapID.FOREST_WATER_MAZE_UNDER })
            {
                MapGenerator.loadSavedGameMap(id, 37, 4);
                WorldMap maze = GlobalWorldMapHandler.getMap();
                Point size = maze.getMapTileDimensions();
                for (int x = 0; x < size.X; x++)
                    for (int y = 0; y < size.Y; y++)
                    {
                        maze.doQueryOnTile(x, y, CharacterMovement.Direction.UP);
                        // A query may lock movement, so the lock is cleared before walking to tell
                        // an exit apart.
                        GlobalWorldMapHandler.setMovementLocked(false);
                        maze.onWalkOnTile(x, y, CharacterMovement.Direction.DOWN);
                        // Walking onto an exit locks movement while the transition starts; any
                        // other tile leaves it unlocked and the scan moves on.
                        if (!GlobalWorldMapHandler.getMovementLocked())
                            continue;
                        // An exit: the transition runs, then the player must stand on a tile it can walk on.
                        for (int frame = 0; frame < 100 && GlobalWorldMapHandler.getMovementLocked(); frame++)
                            GlobalWorldMapHandler.Update(new GameTime());
                        MapID target = GlobalWorldMapHandler.getMap().getMapID();
                        Rectangle at = GlobalWorldMapHandler.getPlayerObject().getObjectTileDimensions();
                        // Collision is read from a freshly allocated copy of the target map.
                        Assert.NotEqual(WorldMapCollision.Type.BLOCKED, MapGenerator.getAllocatedNewMapForID(target).getCollisionOnTile(at.X, at.Y));
                        targets.Add(target);
                        // Reloads the maze so the scan carries on across the same map rather than
                        // the one the exit led to.
                        MapGenerator.loadSavedGameMap(id, 37, 4);
                        maze = GlobalWorldMapHandler.getMap();
                    }
            }

            Assert.Equal(new HashSet<MapID> { MapID.NERO_CITY, MapID.ZOMBIE_CITY, MapID.FOREST_WATER_MAZE_OVER, MapID.FOREST_WATER_MAZE_UNDER }, targets);
            foreach (TreasureChestID chest in new[] { TreasureChestID.FOREST_WATER_SLIPSTREAMER, TreasureChestID.FOREST_WATER_ROGANJOSH, TreasureChestID.FOREST_WATER_BRATWURST, TreasureChestID.FOREST_WATER_MAGICMEATPIE })
                Assert.True(StaticGameVariables.variables.treasureChests.getTreasureChestOpen(chest), chest.ToString());
            // Turned off again so the tests that follow on the shared game do not inherit it.
            GlobalWorldMapHandler.smokeBallOn = false;
        }
    }
}
