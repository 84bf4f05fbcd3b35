/*
 * Holds one walkable overworld map as an ordered stack of WorldMapLayer objects sized to the whole
 * map, together with a camera rectangle, a music choice, a map ID and a weighted table of random
 * enemy parties. Per-tile calls for collision, rock pushing, queries and stepping are passed to
 * the layers in creation order, and off-map coordinates are handled before any layer is asked.
 * Stepping on a tile also counts down shared counters held in GlobalWorldMapHandler. When those
 * counters run out, the map builds a BattleStateMachine with a chosen enemy party and starts
 * CutsceneTransitionToAndFromBattle. That cutscene's scene numbers drive the switch into battle
 * and the fade back out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;
using RPGEngine.battle;
using RPGEngine.overworld.objects;
using RPGEngine.misc;
using RPGEngine.audio;
using RPGEngine.overworld.mapgeneration;
using System;
using RPGEngine.cutscene;
using System.Xml.Serialization;

namespace RPGEngine.overworld
{
    /// <summary>
    /// This class defines a map that the player can walk around on,
    /// along with items that are on the map, collision of this map, and random battle encounters.
    /// </summary>
    public class WorldMap
    {
        //Contants for tiles
        private const int tileWidth = 90;
        /// <summary>
        /// Tiles are 90 by 95 pixels, not square, so every pixel-to-tile conversion here divides X
        /// by the width and Y by this height.
        /// </summary>
        private const int tileHeight = 95;

        /// <summary>
        /// Camera area in map pixels; it starts at 500 by 500 at the origin and is clamped to the
        /// map only when set through setScreenRect.
        /// </summary>
        private Rectangle screenRect;
        /// <summary>
        /// Tile under the camera's top-left corner; it is recomputed only inside setScreenRect.
        /// </summary>
        private Point topLeftTile;
        private Point mapSize;

        /// <summary>
        /// Layer order is creation order. It sets update and draw order, the index used by
        /// getLayerAt, and which layer answers a query first.
        /// </summary>
        private List<WorldMapLayer> mapLayers;
        /// <summary>
        /// Stays null until the first encounter is added, and hasEnemies is set at the same moment,
        /// so the battle code in onWalkOnTile never reads it while it is null.
        /// </summary>
        private List<EnemyPartyList> possibleEnemyParties;
        private bool hasEnemies;
        /// <summary>
        /// Running total of the parties' current chances, used as the range of the weighted roll in
        /// onWalkOnTile.
        /// </summary>
        private int sumOfPartyChances;
        private MapID mapId;
        private MusicSongID music;
        /// <summary>
        /// Set by setMustRegenerate; while it is true, getMapForID builds a new instance instead of
        /// reusing this one.
        /// </summary>
        private bool regen;

        /// <summary>
        /// Makes an instance of WorldMap with the given sizes.
        /// </summary>
        /// <param name="width">Map width in tiles</param>
        /// <param name="height">Map height in tiles</param>
        /// <param name="bgMusic">Music to play on this map</param>
        public WorldMap(int width, int height, MusicSongID bgMusic)
        {
            music = bgMusic;
            screenRect = new Rectangle(0, 0, 500, 500);
            topLeftTile = new Point(0, 0);
            mapLayers = new List<WorldMapLayer>();
            mapSize = new Point(width, height);
            hasEnemies = false;
            sumOfPartyChances = 0;
            possibleEnemyParties = null;
            regen = false;
        }

        /// <summary>
        /// Sets the music song id to use for this map
        /// </summary>
        /// <param name="song">The song to play</param>
        public void setMusic(MusicSongID song)
        {
            music = song;
        }

        /// <summary>
        /// Get the song to use when here.
        /// </summary>
        public MusicSongID getMusic()
        {
            return music;
        }

        /// <summary>
        /// Sets this map as needing regeneration when the next
        /// cutscene is over.
        /// </summary>
        public void setMustRegenerate()
        {
            regen = true;
        }

        /// <summary>
        /// Determines whether this map instance should be regenerated.
        /// </summary>
        /// <returns>True only after calling setMustRegenerate</returns>
        public bool getMustRegenerate()
        {
            return regen;
        }

        public void setMapID(MapID id)
        {
            mapId = id;
        }

        public MapID getMapID()
        {
            return mapId;
        }

        public Rectangle getScreenRect()
        {
            return screenRect;
        }

        public Point getTopLeftTile()
        {
            return topLeftTile;
        }

        public Point getPixelsPerTile()
        {
            return new Point(tileWidth, tileHeight);
        }

        /// <summary>
        /// Get the map size in terms of tiles
        /// </summary>
        public Point getMapTileDimensions()
        {
            return mapSize;
        }

        /// <summary>
        /// Sets the new camera position and fixes it if it exceeds boundaries of the map. 
        /// </summary>
        public void setScreenRect(Rectangle rect)
        {
            screenRect = rect;
            // The right and bottom edges are clamped first and the left and top edges second, so
            // on a map smaller than the camera the origin wins. A 10-tile-wide map is 900 px, so a
            // 1280-wide rectangle at X 100 becomes X -380 and then 0.
            int maxWidth = mapSize.X * tileWidth;
            int maxHeight = mapSize.Y * tileHeight;

            if (screenRect.X + screenRect.Width > maxWidth)
            {
                screenRect.X = maxWidth - screenRect.Width;
            }

            if (screenRect.Y + screenRect.Height > maxHeight)
            {
                screenRect.Y = maxHeight - screenRect.Height;
            }

            if (screenRect.X < 0)
            {
                screenRect.X = 0;
            }

            if (screenRect.Y < 0)
            {
                screenRect.Y = 0;
            }

            // Integer division truncates, so X 200 gives tile 2 (200 / 90), which is the tile
            // partly visible at the left edge.
            topLeftTile.X = screenRect.X / tileWidth;
            topLeftTile.Y = screenRect.Y / tileHeight;
        }

        public Point pixelsToTiles(int pixelsHorizontal, int pixelsVertical)
        {
            // Rounds up so a partial tile counts as a whole one: 1280 by 720 pixels gives 15 by 8
            // tiles (14.2 and 7.6 rounded up).
            int horizTiles = (int)Math.Ceiling(pixelsHorizontal * 1.0f / tileWidth);
            int vertTiles = (int)Math.Ceiling(pixelsVertical * 1.0f / tileHeight);
            return new Point(horizTiles, vertTiles);
        }

        public WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Anything outside the map reports BLOCKED, so callers such as the spawn-position
            // check never choose an off-map tile.
            if (X < 0 || Y < 0 || X >= mapSize.X || Y >= mapSize.Y)
            {
                return WorldMapCollision.Type.BLOCKED;
            }

            WorldMapCollision.Type type = WorldMapCollision.Type.UNDEFINED;

            // The layer result with the greatest enum value wins, so the declaration order of
            // WorldMapCollision.Type decides which layer's collision takes precedence.
            foreach (WorldMapLayer layer in mapLayers)
            {
                WorldMapCollision.Type temp = layer.getCollisionOnTile(X, Y);
                if (temp > type)
                {
                    type = temp;
                }
            }

            //if no layer set any type, then block
            if (type == 0)
            {
                // A result whose underlying value is zero means no layer supplied a stronger type,
                // and the tile is treated as blocked.
                type = WorldMapCollision.Type.BLOCKED;
            }

            return type;
        }

        public WorldMapLayer createLayerForThisMap()
        {
            // The new layer is sized to the whole map and appended, so its index equals the layer
            // count before the call.
            WorldMapLayer layer = new WorldMapLayer(this, mapSize.X, mapSize.Y);
            mapLayers.Add(layer);
            return layer;
        }

        public WorldMapLayer getLayerAt(int i)
        {
            // There is no bounds check, so an index past the layer count throws
            // ArgumentOutOfRangeException from the list.
            return mapLayers[i];
        }

        public int getLayerCount()
        {
            return mapLayers.Count;
        }

        public void Update(GameTime gameTime)
        {
            foreach (WorldMapLayer layer in mapLayers) {
                layer.Update(gameTime);
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            // Layers draw in list order into the same SpriteBatch, so later-created layers are
            // drawn after earlier ones.
            foreach (WorldMapLayer layer in mapLayers)
            {
                layer.Draw(gameTime, sb);
            }
        }

        public void pushRockOnTile(int X, int Y, CharacterMovement.Direction pushDir)
        {
            // Off-map pushes are ignored without notice. Otherwise every layer receives the push,
            // not only the first layer that holds something on the tile.
            if (X < 0 || Y < 0 || X >= mapSize.X || Y >= mapSize.Y)
            {
                return;
            }

            foreach (WorldMapLayer layer in mapLayers)
            {
                layer.pushRockOnTile(X, Y, pushDir);
            }
        }

        public bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            if (X < 0 || Y < 0 || X >= mapSize.X || Y >= mapSize.Y)
            {
                return false;
            }

            // Stops at the first layer that handles the query, so later layers are not asked.
            foreach (WorldMapLayer layer in mapLayers)
            {
                if (layer.doQueryOnTile(X, Y, queryFrom))
                {
                    return true;
                }
            }

            return false;
        }

        public void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDir)
        {
            // Unlike the other tile calls, stepping off the map is treated as an error and throws.
            if (X < 0 || Y < 0 || X >= mapSize.X || Y >= mapSize.Y)
            {
                throw new Exception("Should not be able to walk off the map!");
            }

            // Layers react to the step before the encounter check below runs.
            foreach (WorldMapLayer layer in mapLayers)
            {
                layer.onWalkOnTile(X, Y, walkDir);
            }

            // then check to see if a random battle should start.
            if (hasEnemies && !GlobalWorldMapHandler.smokeBallOn && !GlobalWorldMapHandler.getMovementLocked())
            {
                // The counter is shared through GlobalWorldMapHandler, so steps on any map with
                // enemies count toward the next battle. The smoke ball and locked movement both
                // pause it.
                GlobalWorldMapHandler.tilesToWalkBeforeEnemy -= 1;
                if (GlobalWorldMapHandler.tilesToWalkBeforeEnemy <= 0)
                {
                    // Both counters must run out. While ticksBeforeEnemy is not yet zero, the walk
                    // counter is rerolled to 5–13 tiles instead of a battle starting, because
                    // Next's upper bound is exclusive.
                    if (GlobalWorldMapHandler.ticksBeforeEnemy == 0)
                    {
                        GlobalBattleHandler.machine = new BattleStateMachine(true);
                        // Weighted pick: roll 1..sum, then subtract each list's chance until the
                        // roll reaches zero or below. With chances 3 and 2 (sum 5), a roll of 4
                        // leaves 1 after the first list and -1 after the second, so the second
                        // list is used.
                        int chance = StaticUtilities.getRNG().Next(sumOfPartyChances) + 1;
                        
                        // The first list is the default in case the loop falls through without a
                        // match.
                        EnemyPartyList listToUse = possibleEnemyParties[0];

                        foreach (EnemyPartyList list in possibleEnemyParties)
                        {
                            chance -= list.getChanceOfAppearing();
                            if (chance <= 0)
                            {
                                listToUse = list;
                                break;
                            }
                        }

                        // Each pick lowers the chosen list's chance and the total by one, which
                        // makes repeats less likely. When the total reaches zero, every list is
                        // reset and the total is rebuilt from their reset chances.
                        listToUse.decrementChance();
                        sumOfPartyChances--;
                        if (sumOfPartyChances == 0)
                        {
                            foreach (EnemyPartyList list in possibleEnemyParties)
                            {
                                list.resetChance();
                                sumOfPartyChances += list.getChanceOfAppearing();
                            }
                        }

                        // Every entry of the chosen party becomes a new BattleEnemy at its sprite
                        // position inside the fresh state machine created above.
                        foreach (BattleEnemyDictionaryLookup enemyLookup in listToUse)
                        {
                            BattleEnemy enemy = BattleEnemyDictionary.createNewEnemy(enemyLookup.id, enemyLookup.spriteX, enemyLookup.spriteY);

                            GlobalBattleHandler.machine.enemies.Add(enemy);
                        }

                        //transition the screen to battle!
                        GlobalCutsceneHandler.startTopLevelCutscene(new CutsceneTransitionToAndFromBattle());
                        // After a battle is queued, ticksBeforeEnemy becomes 350–549 and the walk
                        // counter is regenerated before the method returns.
                        GlobalWorldMapHandler.ticksBeforeEnemy = StaticUtilities.getRNG().Next(350, 550);
                        GlobalWorldMapHandler.tilesToWalkBeforeEnemy = GlobalWorldMapHandler.genTilesToWalkBeforeEnemy();
                        return;
                    }
                    else
                    {
                        GlobalWorldMapHandler.tilesToWalkBeforeEnemy = StaticUtilities.getRNG().Next(5, 14);
                    }
                }
            }
        }

        public void addPossibleBattleEncounter(EnemyPartyList list)
        {
            // The list is created on first use, so a map with no encounters keeps it null and
            // hasEnemies false.
            if (possibleEnemyParties == null)
            {
                possibleEnemyParties = new List<EnemyPartyList>();
            }
            possibleEnemyParties.Add(list);
            hasEnemies = true;
            // Adding the same list twice counts its chance twice in the total.
            sumOfPartyChances += list.getChanceOfAppearing();
        }
    }

    /// <summary>
    /// Drives the battle transition by scene number. Scene 0 plays the battle transition, 1
    /// switches the game state to BATTLE, 3 removes the transition and starts a screen transition
    /// with argument 30, and 4 removes the fade and ends the cutscene. Scene 2 and any other number
    /// do nothing here.
    /// </summary>
    public class CutsceneTransitionToAndFromBattle : CutsceneCutscene
    {
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0:
                    addToScene(new CutsceneBattleTransition());
                    break;
                case 1:
                    Game1.currentState = Game1.GameState.BATTLE;
                    break;
                case 3:
                    GlobalWorldMapHandler.removeBattleTransition();
                    //start fading.
                    addToScene(new CutsceneScreenTransition(30, false, false));
                    break;
                case 4:
                    GlobalWorldMapHandler.removeScreenFade();
                    setCutsceneDone();
                    break;
            }
        }
    }
}
