/*
 * Saves and loads four save slots through a shared save device, storing a SaveGameData as XML.
 * loadSaveFiles first prompts for a storage device if none is valid, then reads every slot into a
 * cache. loadResult moves from PENDING to SUCCESS, ERROR or CANCELED_DIALOG, so callers poll it
 * before calling getDataForFile. Saving records the current map, the player's tile and the allies;
 * doLoadGameData applies a cached slot to the running game. Update forwards frame time to the save
 * device.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using EasyStorage;
using RPGEngine.battle;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using System.IO;

namespace RPGEngine.save
{
    public static class SaveGameHandler
    {
        public enum LoadFileResult
        {
            PENDING,
            CANCELED_DIALOG,
            ERROR,
            SUCCESS
        };

        /// <summary>
        /// Serialize and Deserialize share gameData, so a load replaces the object the next save
        /// would reuse.
        /// </summary>
        static XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
        static readonly SharedSaveDevice saveDevice = new SharedSaveDevice("Bonded Realities");

        static SaveGameData gameData = null;
        static SaveGameData[] saveFiles = new SaveGameData[4];
        
        public static void setSaveFilesToNull()
        {
            for (int i = 0; i < saveFiles.Length; i++)
            {
                saveFiles[i] = null;
            }
        }
        
        public static LoadFileResult loadResult = LoadFileResult.PENDING;

        /**
         * Obtains the filename for the input file # idx.
         * 
         * Requires: 0 <= index < 4
         */
        private static string getFilenameForIndex(int index)
        {
            // Index 0 becomes "file1.BRsav" and index 3 becomes "file4.BRsav".
            return "file" + (index+1) + ".BRsav";
        }

        static void SerializeGameData(Stream byteStream)
        {
            if (gameData == null)
                gameData = new SaveGameData();
            gameData.pointerToStaticVariables = StaticGameVariables.variables;
            MapID currentMap = GlobalWorldMapHandler.getMap().getMapID();
            // Saving on the HAXOR_BATTLE map records HAXOR_TO_HOLE at tile (6, 4) instead of the
            // player's real position.
            if (currentMap == MapID.HAXOR_BATTLE)
            {
                gameData.pointerToStaticVariables.savedMap = MapID.HAXOR_TO_HOLE;
                gameData.pointerToStaticVariables.savedMapX = 6;
                gameData.pointerToStaticVariables.savedMapY = 4;
            }
            else
            {
                gameData.pointerToStaticVariables.savedMap = currentMap;
                gameData.pointerToStaticVariables.savedMapX =
                    GlobalWorldMapHandler.getPlayerObject().getObjectTileDimensions().X;
                gameData.pointerToStaticVariables.savedMapY =
                    GlobalWorldMapHandler.getPlayerObject().getObjectTileDimensions().Y;
            }

            // There are always four slots, with unused ones set to null. This assumes no more than
            // four allies.
            gameData.alliesData = new BattleAlly[4];
            int i = 0;
            for (i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
                gameData.alliesData[i] = GlobalBattleHandler.getAlly(i);
            for (; i < 4; i++)
                gameData.alliesData[i] = null;

            // Ticks are in 100-nanosecond units of local time.
            gameData.pointerToStaticVariables.saveTime = DateTime.Now.Ticks;

            serializer.Serialize(byteStream, gameData);
        }

        static void DeserializeGameData(Stream byteStream)
        {
            try
            {
                gameData = serializer.Deserialize(byteStream) as SaveGameData;
            }
            catch (Exception e)
            {
                // XmlSerializer wraps read errors in an InvalidOperationException, so the
                // underlying cause is rethrown and writeInData turns it into ERROR.
                throw e.InnerException;
            }
        }

        public static void doLoadGameData(SaveGameData data)
        {
            // populate the party's members
            for (int i = 0; i < data.alliesData.Length; i++)
            {
                // Null slots are skipped, so allies are added in slot order with no gaps.
                if (data.alliesData[i]!=null)
                    GlobalBattleHandler.addAlly(data.alliesData[i]);
            }

            // load the game's variables
            StaticGameVariables.variables = data.pointerToStaticVariables;

            // load the game map (and the character position)
            MapGenerator.loadSavedGameMap(data.pointerToStaticVariables.savedMap,
                data.pointerToStaticVariables.savedMapX, data.pointerToStaticVariables.savedMapY);
        }

        #region IO Functions
        /**
         * Goes through all files in the saveFiles data set, opening each one and writing the
         * data to the parsable data structure.
         * 
         * @require each array element has already been initialized.
         */
        static private void writeInData()
        {
            try
            {
                for (int i = 0; i < 4; i++)
                {
                    string filename = getFilenameForIndex(i);
                    // A false result from Load leaves that slot empty. Otherwise the slot keeps
                    // the new object that DeserializeGameData just created, so no two slots share
                    // one.
                    if (!saveDevice.Load(filename, DeserializeGameData))
                    {
                        saveFiles[i] = null;
                    }
                    else
                        saveFiles[i] = gameData;
                }
                loadResult = LoadFileResult.SUCCESS;
            }
            catch (Exception)
            {
                // An exception stops the loop, and any slots not yet read keep their earlier
                // contents.
                loadResult = LoadFileResult.ERROR;
            }
        }

        static private void cancelDialogLoad()
        {
            loadResult= LoadFileResult.CANCELED_DIALOG;
        }

        public static void saveGame(int fileIndex)
        {
            saveDevice.Save(getFilenameForIndex(fileIndex), SerializeGameData);
        }

        public static void deleteFile(int fileIndex)
        {
            saveDevice.Delete(getFilenameForIndex(fileIndex));
            // The cached entry is cleared as well, so getDataForFile returns null without a
            // reload.
            saveFiles[fileIndex] = null;
        }

        public static bool saveFileExists(int fileIndex)
        {
            return saveDevice.FileExists(getFilenameForIndex(fileIndex));
        }

        public static void loadSaveFiles()
        {
            loadResult = LoadFileResult.PENDING;

            // With no valid device, the read runs later from the selection event, and loadResult
            // stays PENDING until the player picks a device or cancels. Otherwise the read runs
            // right away.
            if (!saveDevice.HasValidStorageDevice)
            {
                saveDevice.DeviceSelected += (s,e) => { writeInData(); };
                saveDevice.DeviceSelectorCanceled += (s, e) => { cancelDialogLoad(); };
                saveDevice.PromptForDevice();
            } else
                writeInData();
        }

        public static bool saveDeviceIsValid()
        {
            return saveDevice.HasValidStorageDevice;
        }

        public static SaveGameData getDataForFile(int fileIndex)
        {
            return saveFiles[fileIndex];
        }
        #endregion

        public static void Update(GameTime gameTime)
        {
            saveDevice.Update(gameTime);
        }
    }
}
