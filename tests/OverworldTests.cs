/*
 * Drives the overworld through the shared game fixture with pad presses and single frames, and
 * checks where the player, followers and objects end up and when movement is locked. Each test
 * starts from Load, which resets the variables and party and places the player on a map. Dispose
 * ends any leftover scene, and the Player, Map and Locked properties read the global handler.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RPGEngine.battle;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.overworld.objects;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class OverworldTests : IDisposable
    {
        readonly GameFixture fixture;

        public OverworldTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Looked up on each read, not stored, so after a door or a load these give whatever player
        /// and map are current.
        /// </summary>
        static WorldMapPlayerObject Player
        {
            get { return GlobalWorldMapHandler.getPlayerObject(); }
        }

        static WorldMap Map
        {
            get { return GlobalWorldMapHandler.getMap(); }
        }

        static bool Locked
        {
            get { return GlobalWorldMapHandler.getMovementLocked(); }
        }

        /// <summary>
        /// A fresh game with a party of the given size standing at (x, y), nothing playing over it.
        /// </summary>
        void Load(MapID id, int x, int y, int partySize = 1)
        {
            // Fresh variables and an emptied ally list keep one test's money, flags, items and
            // party out of the next.
            StaticGameVariables.variables = new GameVariables();
            GlobalBattleHandler.resetAllyList();
            BattleAlly.AllyType[] types = { BattleAlly.AllyType.PLAYER, BattleAlly.AllyType.LIAM_BATDEMON, BattleAlly.AllyType.JOSH_DRAGON, BattleAlly.AllyType.MARIA_HEALER };
            // partySize may be 0 to 4, the length of types. The allies share the same stats and
            // differ only in type and in name, Ally0 to Ally3.
            for (int i = 0; i < partySize; i++)
                GlobalBattleHandler.addAlly(new BattleAlly("Ally" + i, 30, 40, 10, 10, 10, 1, 0, types[i], 5, 5));
            fixture.EndLeftoverScenes();
            MapGenerator.loadSavedGameMap(id, x, y);
            Game1.currentState = Game1.GameState.OVERWORLD;
            // The frames end any run the pad was on before.
            fixture.Frames(2);
        }

        public void Dispose()
        {
            fixture.EndLeftoverScenes();
        }

        /// <summary>
        /// One press of the d-pad, then the frames until the player stands still; returns them.
        /// </summary>
        int Step(Buttons direction)
        {
            fixture.Press(direction);
            // frames starts at 2 and gains one for each single frame waited while the player is
            // still moving, so a step that moves for 10 more frames after Press returns reports
            // 12. Only comparisons between such counts are used.
            int frames = 2;
            for (; Player.getIsMoving(); frames++)
                fixture.Frames(1);
            return frames;
        }

        static Rectangle At(int x, int y)
        {
            return new Rectangle(x, y, 1, 1);
        }

        [Fact]
        public void TheDPadWalksOneTileAPressAndNeitherTheMapEdgeNorTheBedLetsThePlayerThrough()
        {
            // The house's east column is the map's last; the bed covers (10,2) and (10,3).
            Load(MapID.PRELUDE_HOUSE, 9, 4);

            Step(Buttons.DPadRight);
            Assert.Equal(At(10, 4), Player.getObjectTileDimensions());
            // Neither press moves the player: there is no map east of column 10, and the bed is
            // north of (10,4). The up press still turns the player to face up.
            Step(Buttons.DPadRight);
            Step(Buttons.DPadUp);

            Assert.Equal(At(10, 4), Player.getObjectTileDimensions());
            Assert.Equal(CharacterMovement.Direction.UP, Player.getMovementDirection());
        }

        [Fact]
        public void HoldingBRunsAStepInLessThanHalfTheFramesOfAWalk()
        {
            Load(MapID.BEGINNING_MAP, 10, 7);

            int walk = Step(Buttons.DPadRight);
            // The hold lasts past this Step, so the second step is a run, and the two steps
            // together end on (12,7).
            fixture.Pad.Hold(Buttons.B);
            int run = Step(Buttons.DPadRight);

            Assert.Equal(At(12, 7), Player.getObjectTileDimensions());
            // For example, a walk of 20 frames needs a run of 9 frames or fewer.
            Assert.True(run * 2 < walk, "run " + run + ", walk " + walk);
        }

        [Fact]
        public void RunningFollowersStepIntoTheTilesTheOneAheadLeft()
        {
            Load(MapID.BEGINNING_MAP, 10, 7, 4);
            fixture.Pad.Hold(Buttons.B);

            // The player goes from (10,7) to (11,7), (11,8) and (11,9). Each follower ends on the
            // tile the one ahead of it held a step earlier, so allies 0, 1 and 2 hold the player's
            // last three tiles, newest first.
            Step(Buttons.DPadRight);
            Step(Buttons.DPadDown);
            Step(Buttons.DPadDown);

            // Checked as the player stops: the followers run as fast and stand still too.
            Assert.Equal(At(11, 9), Player.getObjectTileDimensions());
            Assert.Equal(At(11, 8), GlobalWorldMapHandler.getAlly(0).getObjectTileDimensions());
            Assert.Equal(At(11, 7), GlobalWorldMapHandler.getAlly(1).getObjectTileDimensions());
            Assert.Equal(At(10, 7), GlobalWorldMapHandler.getAlly(2).getObjectTileDimensions());
        }

        [Fact]
        public void WalkingOntoTheHouseDoorTakesThePartyOutToTheDoorstepAndFreesItThere()
        {
            Load(MapID.PRELUDE_HOUSE, 6, 6, 2);

            Step(Buttons.DPadDown);
            Assert.True(Locked);
            Assert.True(fixture.RunUntil(() => !Locked, 0, 200));

            Assert.Equal(MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS, Map.getMapID());
            Assert.Equal(At(13, 10), Player.getObjectTileDimensions());
            // On arrival the follower shares the player's doorstep tile instead of trailing a tile
            // behind.
            Assert.Equal(At(13, 10), GlobalWorldMapHandler.getAlly(0).getObjectTileDimensions());
            Assert.Equal(CharacterMovement.Direction.DOWN, Player.getMovementDirection());
            Step(Buttons.DPadDown);
            Assert.Equal(At(13, 11), Player.getObjectTileDimensions());
        }

        [Fact]
        public void GoingBackInFindsTheHouseAsItWasLeftWithoutTheOldPartyInTheDoorway()
        {
            Load(MapID.PRELUDE_HOUSE, 6, 6);
            // Kept so the test can check that the house object is used again on the return, not
            // rebuilt.
            WorldMap house = Map;
            Step(Buttons.DPadDown);
            Assert.True(fixture.RunUntil(() => !Locked, 0, 200));

            Step(Buttons.DPadUp);
            Assert.True(fixture.RunUntil(() => !Locked, 0, 200));

            Assert.Same(house, Map);
            Assert.Equal(At(6, 6), Player.getObjectTileDimensions());
            // (6,7) is the doorway tile the player left the house from, and the player's old
            // object must not still block it.
            Assert.NotEqual(WorldMapCollision.Type.BLOCKED, house.getCollisionOnTile(6, 7));
        }

        [Fact]
        public void APushedRockSlidesOneTileAndStopsAgainstTheRockBeyondIt()
        {
            // In the tiny cave the pushable rock sits at (7,3), with a fixed rock at (7,5).
            Load(MapID.NERO_TO_OLD_MAN_CAVE, 7, 2);

            Step(Buttons.DPadDown);
            // The push leaves the player on (7,2) while the rock slides from (7,3) to (7,4), so
            // the wait is for the rock's old tile to clear.
            Assert.True(fixture.RunUntil(() => Map.getCollisionOnTile(7, 3) != WorldMapCollision.Type.BLOCKED, 0, 60));
            Assert.Equal(At(7, 2), Player.getObjectTileDimensions());
            Step(Buttons.DPadDown);
            Assert.Equal(At(7, 3), Player.getObjectTileDimensions());

            // The rock at (7,4) now has the fixed rock at (7,5) behind it, so this push moves
            // neither the rock nor the player, and (7,4) stays blocked.
            Step(Buttons.DPadDown);
            fixture.Frames(40);

            Assert.Equal(At(7, 3), Player.getObjectTileDimensions());
            Assert.Equal(WorldMapCollision.Type.BLOCKED, Map.getCollisionOnTile(7, 4));
        }

        [Fact]
        public void AWrongSwitchStartsTheHauntedHouseSwitchOrderOver()
        {
            // The first switch room wants (9,5), (14,6), (11,10) in that order.
            Load(MapID.HAUNTED_HOUSE_FIRST_SWITCH, 9, 6);
            // Holding B makes every later Step a run, which shortens the route.
            fixture.Pad.Hold(Buttons.B);
            // Up lands on (9,5), the correct first switch. Four downs, two rights and a down then
            // reach (11,10), the third switch out of turn, which starts the order over.
            Step(Buttons.DPadUp);
            foreach (Buttons b in new[] { Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadRight, Buttons.DPadRight, Buttons.DPadDown })
                Step(b);
            Assert.Equal(At(11, 10), Player.getObjectTileDimensions());

            // The second and third switches now come too early, so nothing opens.
            foreach (Buttons b in new[] { Buttons.DPadUp, Buttons.DPadRight, Buttons.DPadRight, Buttons.DPadRight, Buttons.DPadUp, Buttons.DPadUp, Buttons.DPadUp })
                Step(b);
            Assert.Equal(At(14, 6), Player.getObjectTileDimensions());
            // Four downs and three lefts lead from (14,6) back to (11,10) without touching another
            // switch, so the third switch is pressed again with the order still unmet.
            foreach (Buttons b in new[] { Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadLeft, Buttons.DPadLeft })
                Step(b);

            Assert.Equal(At(11, 10), Player.getObjectTileDimensions());
            Assert.False(Locked);
            fixture.Frames(60);
            Assert.False(StaticGameVariables.variables.bHauntedHouse3SwitchPuzzle);
        }

        [Fact]
        public void SwitchesInOrderOpenTheDoorAndSteppingOnAPressedOneAgainKeepsTheCount()
        {
            Load(MapID.HAUNTED_HOUSE_FIRST_SWITCH, 9, 6);
            WorldMap room = Map;
            Assert.Equal(WorldMapCollision.Type.BLOCKED, room.getCollisionOnTile(9, 1));

            // onWalkOnTile presses switches without walking. Stepping on the first switch twice
            // must still count as a single press.
            room.onWalkOnTile(9, 5, CharacterMovement.Direction.UP);
            room.onWalkOnTile(9, 5, CharacterMovement.Direction.UP);
            room.onWalkOnTile(14, 6, CharacterMovement.Direction.RIGHT);
            Assert.False(Locked);
            room.onWalkOnTile(11, 10, CharacterMovement.Direction.DOWN);

            Assert.True(Locked);
            // The opening runs as a scene with movement locked, so the flag and the door are read
            // only after it ends.
            Assert.True(fixture.RunUntil(() => !Locked, 0, 300));
            Assert.True(StaticGameVariables.variables.bHauntedHouse3SwitchPuzzle);
            Assert.NotEqual(WorldMapCollision.Type.BLOCKED, room.getCollisionOnTile(9, 1));
        }

        [Fact]
        public void TalkingToSomeoneShowsTheirWordsAndHoldsThePlayerUntilTheLastPageIsPutAway()
        {
            // The backpacker at (4,4) has three pages to say.
            Load(MapID.PRELUDE_HOUSE, 4, 5);
            // The backpacker at (4,4) blocks the step, so the player only turns up to face them.
            Step(Buttons.DPadUp);
            Assert.Equal(At(4, 5), Player.getObjectTileDimensions());

            fixture.Press(Buttons.A);
            Assert.Equal("Adventurer", TextOverlay.currentSpeaker);
            Assert.True(fixture.RunUntil(() => TextOverlay.getCurrentWriter().getIsDone(), Buttons.A, 600));
            // Done is not the same as put away: the box stays up and movement stays locked, so
            // this down press neither moves nor frees the player.
            Step(Buttons.DPadDown);
            Assert.True(Locked);
            Assert.Equal(At(4, 5), Player.getObjectTileDimensions());

            Assert.True(fixture.RunUntil(() => TextOverlay.getCurrentWriter() == null, Buttons.A, 100));
            Assert.False(Locked);
            Step(Buttons.DPadDown);
            Assert.Equal(At(4, 6), Player.getObjectTileDimensions());
        }

        [Fact]
        public void ASignReadsAgainOnceItsTextIsPutAway()
        {
            // The meadow's sign stands at (9,5).
            Load(MapID.BEGINNING_MAP, 9, 6);
            Step(Buttons.DPadUp);
            fixture.Press(Buttons.A);
            Assert.Equal(TextOverlay.Background.SIGN, TextOverlay.currentBg);
            Assert.True(fixture.RunUntil(() => TextOverlay.getCurrentWriter() == null, Buttons.A, 600));
            Assert.False(Locked);

            // A second A on the same sign must open it again from the start: movement locked, the
            // sign background, and a writer not yet done after 10 frames.
            fixture.Press(Buttons.A);
            fixture.Frames(10);

            Assert.True(Locked);
            Assert.Equal(TextOverlay.Background.SIGN, TextOverlay.currentBg);
            Assert.False(TextOverlay.getCurrentWriter().getIsDone());
        }

        [Fact]
        public void AChestGivesItsItemOnceAndStaysOpen()
        {
            // The house's chest at (10,5) holds a tiny potion.
            Load(MapID.PRELUDE_HOUSE, 10, 6);
            var bag = GlobalBattleHandler.getAlly(0).getItemList();
            int items = bag.getItemCount();
            Step(Buttons.DPadUp);

            fixture.Press(Buttons.A);
            Assert.True(Locked);
            Assert.True(StaticGameVariables.variables.treasureChests.getTreasureChestOpen(TreasureChestID.PRELUDE_HOUSE_TINYPOTION));
            Assert.Equal(items + 1, bag.getItemCount());
            Assert.True(bag.hasItem("tinypotion"));
            Assert.True(fixture.RunUntil(() => TextOverlay.getCurrentWriter() == null, Buttons.A, 300));

            // Reading the opened chest again must not lock movement, show text or add an item.
            fixture.Press(Buttons.A);
            fixture.Frames(4);
            Assert.False(Locked);
            Assert.Null(TextOverlay.getCurrentWriter());
            Assert.Equal(items + 1, bag.getItemCount());
        }

        [Fact]
        public void TheChestStaysClosedWhileEveryBagIsFullAndGoesToTheFirstAllyWithRoom()
        {
            Load(MapID.PRELUDE_HOUSE, 10, 6, 2);
            var first = GlobalBattleHandler.getAlly(0).getItemList();
            var second = GlobalBattleHandler.getAlly(1).getItemList();
            while (!first.isFull())
                first.addItem("biscuit");
            while (!second.isFull())
                second.addItem("biscuit");

            // The chest tile is queried directly. The query returns true even though the chest
            // stays shut, and a message box opens.
            Assert.True(Map.doQueryOnTile(10, 5, CharacterMovement.Direction.DOWN));
            Assert.False(StaticGameVariables.variables.treasureChests.getTreasureChestOpen(TreasureChestID.PRELUDE_HOUSE_TINYPOTION));
            Assert.NotNull(TextOverlay.getCurrentWriter());

            // Freeing one place in the second bag lets the chest open, and the item goes to that
            // ally rather than the first, whose bag is still full.
            second.removeItem("biscuit");
            Assert.True(Map.doQueryOnTile(10, 5, CharacterMovement.Direction.DOWN));
            Assert.True(StaticGameVariables.variables.treasureChests.getTreasureChestOpen(TreasureChestID.PRELUDE_HOUSE_TINYPOTION));
            Assert.True(second.hasItem("tinypotion"));
            Assert.False(first.hasItem("tinypotion"));
        }

        [Fact]
        public void ARandomBattleStartsWhenTheStepsRunOutButNotUnderTheSmokeBall()
        {
            // The first pentagon room of the haunted house has random battles.
            Load(MapID.HAUNTED_HOUSE_FIRST_PENTAGON, 5, 5);
            StaticGameVariables.variables.getKeyItems().addItem("smokeball");
            // With one tile and no ticks left, the next counted step should start a battle.
            GlobalWorldMapHandler.tilesToWalkBeforeEnemy = 1;
            GlobalWorldMapHandler.ticksBeforeEnemy = 0;

            fixture.Press(Buttons.RightShoulder);
            Assert.True(GlobalWorldMapHandler.smokeBallOn);
            Step(Buttons.DPadRight);
            fixture.Frames(30);
            Assert.Equal(Game1.GameState.OVERWORLD, Game1.currentState);
            // Under the smoke ball the step neither starts a battle nor counts down the steps,
            // which remain at 1.
            Assert.Equal(1, GlobalWorldMapHandler.tilesToWalkBeforeEnemy);

            fixture.Press(Buttons.RightShoulder);
            Assert.False(GlobalWorldMapHandler.smokeBallOn);
            Step(Buttons.DPadRight);
            Assert.True(fixture.RunUntil(() => Game1.currentState == Game1.GameState.BATTLE, 0, 300));
            Assert.NotEmpty(GlobalBattleHandler.machine.enemies);

            // Back from the battle, the transition fades in and the map is free again.
            Game1.currentState = Game1.GameState.OVERWORLD;
            Assert.True(fixture.RunUntil(() => !Locked, 0, 200));
        }

        [Fact]
        public void StepsRunningOutBeforeTheTickTimerOnlyRefillTheStepCounter()
        {
            Load(MapID.HAUNTED_HOUSE_FIRST_PENTAGON, 5, 5);
            GlobalWorldMapHandler.tilesToWalkBeforeEnemy = 1;
            GlobalWorldMapHandler.ticksBeforeEnemy = 3;

            // A step is reported straight to the map. With ticks still at 3, the run-out steps
            // only refill to between 5 and 13, and no battle starts.
            Map.onWalkOnTile(5, 5, CharacterMovement.Direction.DOWN);
            Assert.False(Locked);
            Assert.InRange(GlobalWorldMapHandler.tilesToWalkBeforeEnemy, 5, 13);

            // Five frames take the tick timer from 3 to 0, where it stays rather than going below.
            fixture.Frames(5);
            Assert.Equal(0, GlobalWorldMapHandler.ticksBeforeEnemy);
            GlobalWorldMapHandler.tilesToWalkBeforeEnemy = 1;
            Map.onWalkOnTile(5, 5, CharacterMovement.Direction.DOWN);
            // Now both counters are out, so the battle starts and locks movement, and the tick
            // timer restarts between 350 and 549.
            Assert.True(Locked);
            Assert.InRange(GlobalWorldMapHandler.ticksBeforeEnemy, 350, 549);
        }
    }
}
