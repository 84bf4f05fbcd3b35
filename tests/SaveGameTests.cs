using System;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using RPGEngine.battle;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.save;
using Xunit;

namespace RPGEngine.Tests
{
    public class SaveGameTests
    {
        [Fact]
        public void ANewGameSavedThroughTheDeviceIsReadBack()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "rpgengine-tests-" + Guid.NewGuid()));
            Guide.IsTrialMode = false;
            Assert.False(GlobalWorldMapHandler.consoleInTrialMode());

            StaticGameVariables.variables = new GameVariables();
            GlobalBattleHandler.resetAllyList();
            GlobalBattleHandler.addAlly(new BattleAlly("Ann", 30, 40, 10, 10, 10, 1, 0, BattleAlly.AllyType.PLAYER, 5, 5));
            StaticGameVariables.addMoney(123);
            MapGenerator.loadSavedGameMap(MapID.BEGINNING_MAP, 15, 6);

            // The device is chosen through the selector the first time the files are listed.
            Thread lister = new Thread(SaveGameHandler.loadSaveFiles);
            lister.Start();
            lister.Join();
            Assert.False(SaveGameHandler.saveDeviceIsValid());
            SaveGameHandler.Update(new GameTime());
            Assert.Equal(SaveGameHandler.LoadFileResult.SUCCESS, SaveGameHandler.loadResult);
            Assert.Null(SaveGameHandler.getDataForFile(2));

            SaveGameHandler.saveGame(2);
            SaveGameHandler.loadSaveFiles();
            SaveGameData data = SaveGameHandler.getDataForFile(2);

            Assert.Equal("Ann", data.alliesData[0].getName());
            Assert.Null(data.alliesData[1]);
            Assert.Equal(123, data.pointerToStaticVariables.money);
            Assert.Equal(MapID.BEGINNING_MAP, data.pointerToStaticVariables.savedMap);
            Assert.Equal(15, data.pointerToStaticVariables.savedMapX);
            Assert.Equal(6, data.pointerToStaticVariables.savedMapY);
        }
    }
}
