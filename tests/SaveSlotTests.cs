using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using RPGEngine.battle;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.save;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class SaveSlotTests : IDisposable
    {
        readonly GameFixture fixture;

        public SaveSlotTests(GameFixture fixture)
        {
            this.fixture = fixture;
            // The storage device is chosen once per process, at the first save use; the slots
            // may already hold files from other tests.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "rpgengine-tests-" + Guid.NewGuid()));
            Guide.IsTrialMode = false;
        }

        public void Dispose()
        {
            Guide.IsTrialMode = true;
        }

        [Fact]
        public void AGameSavedFromTheGameMenuIsLoadedFromTheTitleWithItsPartyMoneyAndMap()
        {
            Play("Ann", 123, MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS, 10, 13);
            SaveToTheFourthSlotFromTheGameMenu();
            Assert.Equal(Game1.GameState.GAMEMENU, Game1.currentState);
            Assert.True(SaveGameHandler.saveFileExists(3));

            Play("Bob", 5, MapID.BEGINNING_MAP, 10, 5);
            OpenLoadFileFromTheTitle();
            fixture.Press(Buttons.DPadUp);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.A);

            Assert.Equal(Game1.GameState.OVERWORLD, Game1.currentState);
            Assert.Equal(1, GlobalBattleHandler.getAllyLength());
            Assert.Equal("Ann", GlobalBattleHandler.getAlly(0).getName());
            Assert.Equal("Ann", StaticGameVariables.variables.playerName);
            Assert.Equal(123, StaticGameVariables.variables.money);
            Assert.Equal(MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS, GlobalWorldMapHandler.getMap().getMapID());
            Assert.Equal(new Point(10, 13), GlobalWorldMapHandler.getPlayerObject().getObjectTileDimensions().Location);
        }

        [Fact]
        public void DeletingAsksTwiceWhileASlotIsFreeKeepsTheFileOnNoAndTheEmptiedSlotOffersANewGame()
        {
            Play("Ann", 123, MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS, 10, 13);
            SaveToTheFourthSlotFromTheGameMenu();
            // With a slot free the delete asks a second, harsher time.
            SaveGameHandler.deleteFile(2);
            OpenLoadFileFromTheTitle();
            fixture.Press(Buttons.DPadUp);
            fixture.Press(Buttons.A);
            // Delete, Yes, then No at the harsher prompt: the file only looks deleted.
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.A);
            Assert.True(SaveGameHandler.saveFileExists(3));

            // "Just kidding!", back to Delete, then Yes twice.
            fixture.Press(Buttons.A, 3);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            Assert.False(SaveGameHandler.saveFileExists(3));

            // The emptied slot asks to start a new game; Yes.
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadUp);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.A);
            Assert.True(fixture.RunUntil(() => Game1.currentState == Game1.GameState.OVERWORLD));
            Assert.Equal(MapID.CHILD_CARE_INSIDE, GlobalWorldMapHandler.getMap().getMapID());
            Assert.Equal(0, StaticGameVariables.variables.money);
        }

        static void Play(string name, int money, MapID map, int x, int y)
        {
            StaticGameVariables.variables = new GameVariables();
            StaticGameVariables.variables.playerName = name;
            StaticGameVariables.addMoney(money);
            GlobalBattleHandler.resetAllyList();
            GlobalBattleHandler.addAlly(new BattleAlly(name, 30, 40, 10, 10, 10, 3, 0, BattleAlly.AllyType.PLAYER, 5, 5));
            // A map left without a player (a new game's opening) must not be cached on leaving it.
            if (GlobalWorldMapHandler.getPlayerObject() == null && GlobalWorldMapHandler.getMap() != null)
                GlobalWorldMapHandler.getMap().setMustRegenerate();
            MapGenerator.loadSavedGameMap(map, x, y);
            GlobalWorldMapHandler.setMovementLocked(false);
            Game1.currentState = Game1.GameState.OVERWORLD;
        }

        void SaveToTheFourthSlotFromTheGameMenu()
        {
            fixture.Press(Buttons.Start);
            Assert.Equal(Game1.GameState.GAMEMENU, Game1.currentState);
            fixture.Frames(30);
            fixture.Press(Buttons.DPadDown, 3);
            fixture.Press(Buttons.A);
            WaitForTheSlots();
            // Up to the fourth slot, A, then Yes whether it is empty or overwritten.
            fixture.Press(Buttons.DPadUp);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.A);
            fixture.Frames(2);
            // "Continue playing".
            fixture.Press(Buttons.A);
        }

        void OpenLoadFileFromTheTitle()
        {
            Game1.softReset();
            fixture.RunUntil(() => false, 0, 400);
            fixture.Press(Buttons.Start);
            fixture.Frames(61);
            fixture.Press(Buttons.A);
            WaitForTheSlots();
        }

        void WaitForTheSlots()
        {
            Assert.Equal(Game1.GameState.LOADINGSAVE, Game1.currentState);
            // The screen sets the result back to pending on its first frame, so one left from an
            // earlier visit is not read as this one's.
            fixture.Frames(1);
            Assert.True(fixture.RunUntil(() => SaveGameHandler.loadResult == SaveGameHandler.LoadFileResult.SUCCESS));
            fixture.Frames(2);
        }
    }
}
