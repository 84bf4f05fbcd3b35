/*
 * Builds overworld maps and places the party on them. getAllocatedNewMapForID turns a MapID into a
 * fresh WorldMap by calling the matching area generator and stamping the ID on it. getMapForID
 * reuses GlobalWorldMapHandler's cached previous map when that map has the same ID and is not
 * flagged for regeneration. loadSavedGameMap builds a fresh map, moves the saved tile off blocked
 * ground, and hands the result of addPartyToMap to GlobalWorldMapHandler.setMap. addPartyToMap
 * centres a 1280 by 720 camera on the tile, creates the player and follower objects on one layer,
 * and fills follower slots ally1 to ally3, which addSpecialPartyMembers can extend with story
 * followers.
 */
using System;
using RPGEngine.battle;
using RPGEngine.overworld.objects;
using Microsoft.Xna.Framework;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Holds no state of its own; everything it reads or writes lives in GlobalWorldMapHandler,
    /// GlobalBattleHandler and StaticGameVariables.
    /// </summary>
    public static class MapGenerator
    {
        /// <summary>
        /// Gets a reference to the map with the given ID.
        /// A new map instance is generated each time this method is called.
        /// </summary>
        /// <param name="id">The id of the map</param>
        /// <returns>World Map instance</returns>
        public static WorldMap getAllocatedNewMapForID(MapID id)
        {
            // Every MapID needs a case here. An ID without one leaves map null, and the setMapID
            // call below then throws NullReferenceException.
            WorldMap map = null;
            switch (id)
            {
                case MapID.CHILD_CARE_INSIDE:
                    // Generators that take a flag are called with a fixed value per ID. For paired
                    // IDs, only the ID stamped afterwards tells the two resulting maps apart.
                    map = Childcare.generateInsideChildcare(false);
                    break;
                case MapID.CHILD_CARE_OUTSIDE:
                    map = Childcare.generateOutsideChildcare();
                    break;
                case MapID.BEGINNING_MAP:
                    map = BeginningMap.generateBeginningMap();
                    break;
                case MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS:
                    map = BeginningMap.generatePreludeTownOutdoors();
                    break;
                case MapID.FIRST_ADVENTURE_MAP_1:
                    map = FirstAdventure.generateFirstAdventureMap1();
                    break;
                case MapID.FIRST_ADVENTURE_MAP_2:
                    map = FirstAdventure.generateFirstAdventureMap2();
                    break;
                case MapID.FIRST_ADVENTURE_BOSS_AREA:
                    map = FirstAdventure.generatePolarBearBossArea();
                    break;
                case MapID.LIAM_SOLO_STARTING_MAP:
                    map = LiamSolo.generateLiamsStartingMap();
                    break;
                case MapID.LIAM_SOLO_CLIFF_TOP:
                    map = LiamSolo.generateCliffTopMap1();
                    break;
                case MapID.LIAM_SOLO_ROCK_MAZE:
                    map = LiamSolo.generateRockMaze();
                    break;
                case MapID.LIAM_SOLO_HAVEN_BEFORE_BOSS:
                    map = LiamSolo.generateHavenBeforeTeapot();
                    break;
                case MapID.LIAM_SOLO_BOSS_AREA:
                    map = LiamSolo.generateTeapotBossArea();
                    break;
                case MapID.RIVER_CROSSING_BRIDGES_AND_RIVER:
                    map = RiverCrossing.generateRiverAndBridgesEscortMap();
                    break;
                case MapID.RIVER_CROSSING_SOUTH_OF_PISTRELLO:
                    map = RiverCrossing.generateAreaUnderPistrello();
                    break;
                case MapID.PISTRELLO_OUTSIDE:
                    map = Pistrello.generatePistrelloOutside();
                    break;
                case MapID.PISTRELLO_CASTLE_1:
                    map = Pistrello.generateCastleBigroom();
                    break;
                case MapID.PISTRELLO_CASTLE_2:
                    // The two torture-room IDs share one generator and differ only in the flag
                    // passed.
                    map = Pistrello.generateCastleTortureRoom(false);
                    break;
                case MapID.PISTRELLO_CASTLE_2_CUTSCENE:
                    map = Pistrello.generateCastleTortureRoom(true);
                    break;
                case MapID.PISTRELLO_CASTLE_FOREVER_SECRET:
                    map = Pistrello.generateCastleSecretMessageRoom();
                    break;
                case MapID.DRAGON_CAVE_ENTRANCE:
                    map = DragonCave.generateDragonCaveEntrance();
                    break;
                case MapID.DRAGON_CAVE_BOSS_ROOM_UNDER:
                    // The under and over variants of the bridge room come from one generator. The
                    // flag selects the variant, and the ID stamped below keeps them distinct for
                    // caching and layer lookup.
                    map = DragonCave.generateBridgeRoom(false);
                    break;
                case MapID.DRAGON_CAVE_BOSS_ROOM_OVER:
                    map = DragonCave.generateBridgeRoom(true);
                    break;
                case MapID.DRAGON_CAVE_FIRST_LAVA_ROOM:
                    map = DragonCave.generateDragonCaveFirstLavaRoom();
                    break;
                case MapID.DRAGON_CAVE_BLOCK_PUZZLE_1:
                    map = DragonCave.generateBlockPuzzle1();
                    break;
                case MapID.DRAGON_CAVE_BLOCK_PUZZLE_2:
                    map = DragonCave.generateBlockPuzzle2();
                    break;
                case MapID.DRAGON_CAVE_DOWNSTAIRS_ROOM:
                    map = DragonCave.generateFirstDownstairsRoom();
                    break;
                case MapID.DRAGON_CAVE_SECOND_LAVA_ROOM:
                    map = DragonCave.generateDragonCaveSecondLavaRoom();
                    break;
                case MapID.DRAGON_CAVE_CLIFF_CLIMBER:
                    map = DragonCave.generateCliffClimberRoom();
                    break;
                case MapID.DRAGON_CAVE_SECRET_ROOM_LOWER_ENTRANCE:
                    // The two entrances of the secret room are one generator with a flag; the
                    // entrance chosen depends only on that flag.
                    map = DragonCave.generateSecretRoom(false);
                    break;
                case MapID.DRAGON_CAVE_SECRET_ROOM_UPPER_ENTRANCE:
                    map = DragonCave.generateSecretRoom(true);
                    break;
                case MapID.DRAGON_CAVE_CHASM_BRIDGES_ROOM:
                    map = DragonCave.generateCliffBridgesRoom();
                    break;
                case MapID.DRAGON_CAVE_BONES_ROOM:
                    map = DragonCave.generateDragonCaveBonesRoom();
                    break;
                case MapID.DRAGON_CAVE_JOSH_MEETING_ROOM:
                    map = DragonCave.generateJoshMeetingRoom();
                    break;
                case MapID.NERO_CITY:
                    map = NeroCity.generateNeroCityOutdoor();
                    break;
                case MapID.NERO_TO_OLD_MAN:
                    map = OldManRoute.generateAdventureToOldMan();
                    break;
                case MapID.NERO_TO_OLD_MAN_CAVE:
                    map = OldManRoute.generateTinyCave();
                    break;
                case MapID.OLD_MAN_OUTSIDE:
                    map = OldManRoute.generateOldMansHouseOutside();
                    break;
                case MapID.HAUNTED_HOUSE_OUTSIDE:
                    map = OldManRoute.generateGraveyardWithMansion();
                    break;
                case MapID.HAUNTED_HOUSE_FIRST_ROOM:
                    map = HauntedHouseInside.generateFirstRoom();
                    break;
                case MapID.HAUNTED_HOUSE_INN_AND_SHOP:
                    map = HauntedHouseInside.generateInnAndShopRoom();
                    break;
                case MapID.HAUNTED_HOUSE_PAINTING_QUERY:
                    map = HauntedHouseInside.generatePaintingSwitchRoom();
                    break;
                case MapID.HAUNTED_HOUSE_END_PART_1:
                    map = HauntedHouseInside.generateEndPart1();
                    break;
                case MapID.HAUNTED_HOUSE_DON_FOLLOW:
                    map = HauntedHouseInside.generateDonFollowRoom();
                    break;
                case MapID.HAUNTED_HOUSE_DON_CUTSCENE:
                    map = HauntedHouseInside.generateDonCutsceneRoom();
                    break;
                case MapID.HAUNTED_HOUSE_FIRST_PENTAGON:
                    map = HauntedHouseInside.generateFirstPentagonRoom();
                    break;
                case MapID.HAUNTED_HOUSE_FIRST_SWITCH:
                    map = HauntedHouseInside.generateFirstSwitchRoom();
                    break;
                case MapID.HAUNTED_HOUSE_SECOND_SWITCH:
                    map = HauntedHouseInside.generateSecondSwitchRoom();
                    break;
                case MapID.HAUNTED_HOUSE_SECOND_PENTAGON:
                    map = HauntedHouseInside.generateSecondPentagonRoom();
                    break;
                case MapID.HAUNTED_HOUSE_POTPLANT_ROOM:
                    map = HauntedHouseInside.generatePotPlantRoom();
                    break;
                case MapID.HAUNTED_HOUSE_STORAGE_ROOM:
                    map = HauntedHouseInside.generateStorageRoom();
                    break;
                case MapID.HAUNTED_HOUSE_PIANO_ROOM:
                    map = HauntedHouseInside.generatePianoRoom();
                    break;
                case MapID.HAUNTED_HOUSE_PIANO_AFTER_ROOM:
                    map = HauntedHouseInside.generateRoomAfterPiano();
                    break;
                case MapID.HAUNTED_HOUSE_DUAL_PENTAGON:
                    map = HauntedHouseInside.generateDualPentagonRoom();
                    break;
                case MapID.HAUNTED_HOUSE_WRONG_PENTAGON:
                    map = HauntedHouseInside.generatePentagonWrongDoor();
                    break;
                case MapID.HAUNTED_HOUSE_BATHROOM:
                    map = HauntedHouseInside.generateBathroom();
                    break;
                case MapID.HAUNTED_HOUSE_MRMALOO:
                    map = HauntedHouseInside.generateMrMalooRoom();
                    break;
                case MapID.HAUNTED_HOUSE_TROPHY:
                    map = HauntedHouseInside.generateTrophyRoom();
                    break;
                case MapID.HAUNTED_HOUSE_TROPHY_TREASURE:
                    map = HauntedHouseInside.generateTrophyTreasureRoom();
                    break;
                case MapID.HAUNTED_HOUSE_CORPSE:
                    map = HauntedHouseInside.generateCorpseRoom();
                    break;
                case MapID.HAUNTED_HOUSE_THEATRE:
                    map = HauntedHouseInside.generateTheatreRoom();
                    break;
                case MapID.FOREST_WATER_MAZE_UNDER:
                    map = ForestWaterMaze.generateUnderMaze();
                    break;
                case MapID.FOREST_WATER_MAZE_OVER:
                    map = ForestWaterMaze.generateOverMaze();
                    break;
                case MapID.ZOMBIE_CITY:
                    map = ZombieCity.generateCityOutdoor();
                    break;
                case MapID.ZOMBIE_BOSS_FIGHT:
                    map = ZombieCity.generateSpinningJennyFight();
                    break;
                case MapID.ZOMBIE_TO_HAXOR:
                    map = ZombieCity.generateHaxorOutside();
                    break;
                case MapID.HAXOR_FIRST_ROOM:
                    map = HaxorCastle.generateFirstRoom();
                    break;
                case MapID.HAXOR_TWO_STAIRS:
                    map = HaxorCastle.generateTwoStairsMaze();
                    break;
                case MapID.HAXOR_FIGHTING_PAINTINGS:
                    map = HaxorCastle.generateFightingPaintingsRoom();
                    break;
                case MapID.HAXOR_SWITCH_DOOR:
                    map = HaxorCastle.generateSwitchNDoor();
                    break;
                case MapID.HAXOR_SMALL_PAINTING:
                    map = HaxorCastle.generateHaxorsPaintings();
                    break;
                case MapID.HAXOR_TO_HOLE:
                    map = HaxorCastle.generatePathToHole();
                    break;
                case MapID.HAXOR_FALL_CUTSCENE:
                    map = HaxorCastle.generateFallCutsceneRoom();
                    break;
                case MapID.HAXOR_BATTLE:
                    map = HaxorCastle.generateGlassBattleRoom();
                    break;
                case MapID.HAXOR_OLD_MAN_BATTLE:
                    map = HaxorCastle.generateOldManBattleRoom();
                    break;
                case MapID.INN_PRELUDE:
                    // Inns and shops come from one generator class, with a separate method per
                    // town.
                    map = InnShop.generatePreludeInn();
                    break;
                case MapID.INN_PISTRELLO:
                    map = InnShop.generatePistrelloInn();
                    break;
                case MapID.INN_NERO:
                    map = InnShop.generateNeroInn();
                    break;
                case MapID.INN_ENSO:
                    map = InnShop.generateEnsoInn();
                    break;
                case MapID.SHOP_PRELUDE:
                    map = InnShop.generatePreludeShop();
                    break;
                case MapID.SHOP_PISTRELLO:
                    map = InnShop.generatePistrelloShop();
                    break;
                case MapID.SHOP_NERO:
                    map = InnShop.generateNeroShop();
                    break;
                case MapID.SHOP_ENSO:
                    map = InnShop.generateEnsoShop();
                    break;
                case MapID.PRELUDE_HOUSE:
                    map = BeginningMap.generatePreludeTownHouse();
                    break;
                case MapID.PISTRELLO_HOUSE_1:
                    map = Pistrello.generateHouse1();
                    break;
                case MapID.PISTRELLO_HOUSE_2:
                    map = Pistrello.generateHouse2();
                    break;
                case MapID.PISTRELLO_HOUSE_3:
                    map = Pistrello.generateHouse3();
                    break;
                case MapID.NERO_HOUSE_1:
                    map = NeroCity.generateHouse1();
                    break;
                case MapID.NERO_HOUSE_2:
                    map = NeroCity.generateHouse2();
                    break;
                case MapID.NERO_HOUSE_3:
                    map = NeroCity.generateHouse3();
                    break;
                case MapID.NERO_HOUSE_4:
                    map = NeroCity.generateHouse4();
                    break;
                case MapID.NERO_HOUSE_5:
                    map = NeroCity.generateHouse5();
                    break;
                case MapID.NERO_HOUSE_6:
                    map = NeroCity.generateHouse6();
                    break;
                case MapID.TWP_SECRET_CAVE_IN_NERO:
                    map = NeroCity.generateTWPSecret();
                    break;
                case MapID.TWP_SECRET_PLACE_IN_MANS:
                    map = HauntedHouseInside.generateSecretRoom();
                    break;
                case MapID.OLD_MAN_HOUSE:
                    map = OldManRoute.generateOldMansHouse();
                    break;
                case MapID.TRAILER_1:
                    map = TrailerItems.generateTrailerInitialText();
                    break;
                case MapID.DRAGON_ROAD:
                    map = DragonRoad.generateGreatDragonRoad();
                    break;
                case MapID.DRAGON_ROAD_CAVE_ENTRANCE:
                    map = DragonCave.generateDragonRoadEntrance();
                    break;
                case MapID.DRAGON_ROAD_SHRINE:
                    map = DragonRoad.generateHolyShrine();
                    break;
            }

            // The ID is stamped here rather than inside each generator. getMapForID,
            // addSpecialPartyMembers and the childcare check all read it back from the map.
            map.setMapID(id);

            return map;
        }

        /// <summary>
        /// Gets the particular layer that the player should be on
        /// when they first enter a map.
        /// 
        /// This means that the new map should be constructed in the
        /// same way here as it is in the function above
        /// </summary>
        public static int getPlayerLayerForMap(MapID id)
        {
            // The result is an index into the map's layer list in creation order. It must match
            // how the generator above builds that map, or getLayerAt throws or the party lands on
            // a different layer.
            switch (id)
            {
                case MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS:
                case MapID.OLD_MAN_OUTSIDE:
                case MapID.FOREST_WATER_MAZE_UNDER:
                    // These three maps put the party on the fourth layer (index 3).
                    return 3;
                case MapID.HAXOR_FALL_CUTSCENE:
                    // The fall cutscene map places the party on the first layer created.
                    return 0;
                default:
                    // Every other map uses index 2, so its generator must create at least three
                    // layers.
                    return 2;
            }
        }

        public static bool isMapChildcare(MapID id)
        {
            // Used by addPartyToMap to swap in the baby player frames.
            return (id == MapID.CHILD_CARE_INSIDE || id == MapID.CHILD_CARE_OUTSIDE);
        }

        /// <summary>
        /// Special function only used for maps that might have a
        /// special party member to add.
        ///
        /// Sets an additional party member if needed by a particular map
        /// </summary>
        public static void addSpecialPartyMembers(WorldMapLayer layer, MapID mapId, int tileX, int tileY, CharacterMovement.Direction faceDir, int numOfCurrentPartyMembers, ref GlobalWorldMapDetails details, ref int additionalPartyMembers)
        {
            //add check for _don in the haunted house
            if (!StaticGameVariables.variables.bFollowDonAlreadyGone)
            {
                // The haunted-house follower is added only on these two maps, and only while its
                // story flag says it has not left. It takes the slot right after the real party,
                // for example slot 2 for a party of two.
                if (mapId == MapID.HAUNTED_HOUSE_DON_FOLLOW || mapId == MapID.HAUNTED_HOUSE_DON_CUTSCENE)
                {
                    // The sprite starts on the party's tile and faces the same way as the player.
                    DonSpriteHauntedHouse donSprite = new DonSpriteHauntedHouse(layer, tileX, tileY);
                    donSprite.setFaceDirection(faceDir);

                    // The count is passed by ref so that addPartyToMap can include these followers
                    // when it clears unused slots.
                    additionalPartyMembers += 1;
                    setFollowerSlot(ref details, numOfCurrentPartyMembers, donSprite);
                }
            }

            // This takes the next free slot after the real party and any Don sprite added above.
            if (StaticGameVariables.variables.bFollowKingDavid)
            {
                // This follower joins on any map while its flag is set. With a party of two, its
                // slot is 3 if the haunted-house follower was added and 2 if it was not.
                WorldMapAllyObject kingSprite = new WorldMapAllyObject(layer, tileX, tileY, CharacterFramesRef.kingDavidFrames);
                kingSprite.setFaceDirection(faceDir);

                additionalPartyMembers += 1;
                setFollowerSlot(ref details, numOfCurrentPartyMembers + additionalPartyMembers - 1, kingSprite);
            }
        }

        /// <summary>
        /// Puts the sprite in follower slot 1, 2 or 3 (ally1 to ally3); any other slot is ignored.
        /// </summary>
        private static void setFollowerSlot(ref GlobalWorldMapDetails details, int slot, WorldMapAllyObject follower)
        {
            // Slot numbers match party indices, with the player at 0 and no slot of its own. A
            // party of four therefore leaves no room: a special follower computed for slot 4 is
            // not stored.
            switch (slot)
            {
                case 1:
                    details.ally1 = follower;
                    break;
                case 2:
                    details.ally2 = follower;
                    break;
                case 3:
                    details.ally3 = follower;
                    break;
            }
        }

        /// <summary>
        /// Restores a saved position from only a map ID and a tile: the map is built, the position
        /// is corrected, and the result is installed as the current map.
        /// </summary>
        public static void loadSavedGameMap(MapID id, int tileX, int tileY)
        {
            // Always builds a fresh map instead of going through getMapForID's cache.
            WorldMap map = getAllocatedNewMapForID(id);

            // The saved tile may be blocked on the rebuilt map, in which case an open neighbour is
            // used instead.
            Point p = sanityCheckPlayerLocation(map, tileX, tileY);

            // After loading, the party always faces down and is placed on the layer that
            // getPlayerLayerForMap names for this ID.
            GlobalWorldMapDetails details = addPartyToMap(map.getLayerAt(getPlayerLayerForMap(id)), p.X, p.Y, CharacterMovement.Direction.DOWN);
            GlobalWorldMapHandler.setMap(details);
        }

        /// <summary>
        /// Gets the map with the given ID. This map might already be
        /// allocated in memory, in which case the allocated map is
        /// returned instead
        /// </summary>
        /// <param name="id">The ID of the map</param>
        /// <returns>World Map instance</returns>
        public static WorldMap getMapForID(MapID id)
        {
            // The cached map is returned as it stands, keeping its objects' state. A different ID
            // or a pending regeneration produces a newly built map instead.
            WorldMap map = GlobalWorldMapHandler.getCachedPreviousMap();

            if (map != null && !map.getMustRegenerate() && map.getMapID() == id)
            {
                return map;
            }

            return getAllocatedNewMapForID(id);
        }

        /// <summary>
        /// Tries the tile itself, then the tiles below, above, right and left, and takes the first
        /// that is not blocked. Off-map neighbours report BLOCKED, so they are never chosen.
        /// </summary>
        private static Point sanityCheckPlayerLocation(WorldMap map, int tileX, int tileY)
        {
            if (map.getCollisionOnTile(tileX, tileY) != WorldMapCollision.Type.BLOCKED)
            {
                return new Point(tileX, tileY);
            }
            if (map.getCollisionOnTile(tileX, tileY + 1) != WorldMapCollision.Type.BLOCKED)
            {
                return new Point(tileX, tileY + 1);
            }
            if (map.getCollisionOnTile(tileX, tileY - 1) != WorldMapCollision.Type.BLOCKED)
            {
                return new Point(tileX, tileY - 1);
            }
            if (map.getCollisionOnTile(tileX + 1, tileY) != WorldMapCollision.Type.BLOCKED)
            {
                return new Point(tileX + 1, tileY);
            }
            if (map.getCollisionOnTile(tileX - 1, tileY) != WorldMapCollision.Type.BLOCKED)
            {
                return new Point(tileX - 1, tileY);
            }

            // If all five tiles are blocked, the original tile is still returned unchanged.
            return new Point(tileX, tileY);
        }

        /// <summary>
        /// Gets the camera position that is centered on the
        /// tile at (tileX, tileY).
        /// </summary>
        /// <param name="map">The map to generate the position for</param>
        /// <param name="tileX">The X tile position</param>
        /// <param name="tileY">The Y tile position</param>
        public static Rectangle getCameraCenteredOn(WorldMap map, int tileX, int tileY)
        {
            // Tiles are 90 by 95 pixels, so centring on tile (10, 5) gives camX 900 + 45 - 640 =
            // 305 and camY 475 + 47 - 360 = 162, with 95 / 2 truncated to 47.
            Point ptsPerTile = map.getPixelsPerTile();
            int ptsPerTileX = ptsPerTile.X;
            int ptsPerTileY = ptsPerTile.Y;

            //get the top left corner of the camera
            int camX = ptsPerTileX * tileX + ptsPerTileX / 2 - 640;
            // The values 640 and 360 are half of the 1280 by 720 rectangle returned below, so the
            // tile's centre sits in the middle of the screen.
            int camY = ptsPerTileY * tileY + ptsPerTileY / 2 - 360;

            // Only the left and top edges are clamped here. Near the origin, tile (2, 2) gives
            // camX 180 + 45 - 640 = -415, which becomes 0.
            if (camX < 0)
            {
                camX = 0;
            }
            if (camY < 0)
            {
                camY = 0;
            }

            return new Rectangle(camX, camY, 1280, 720);
        }

        /// <summary>
        /// Adds the party to the given map instance. Returns details about
        /// the sprites that were added, the new camera position that the map
        /// uses, and the world map instance is returned in the details object as well.
        ///
        /// This method therefore changes the camera to be set on the
        /// given tile location.
        /// 
        /// Pass in the player direction in which the player will be facing.
        /// (the followers are set to be BEHIND the player, so the player should face the
        /// direction that they want the users to triumphantly walk.)
        /// </summary>
        /// <param name="mapLayer">the layer of the map to add the characters to</param>
        /// <param name="tileX">The tile X location to add the characters to</param>
        /// <param name="tileY">The tile Y location to add the characters to</param>
        /// <param name="faceDir">The direction the player is facing</param>
        /// <returns>Details of this map and the party that has been added</returns>
        public static GlobalWorldMapDetails addPartyToMap(WorldMapLayer mapLayer, int tileX, int tileY, CharacterMovement.Direction faceDir)
        {
            // details.map is taken from the layer itself, so the returned map is always the one
            // this layer belongs to.
            GlobalWorldMapDetails details = new GlobalWorldMapDetails();
            details.map = mapLayer.getWorldMap();

            Rectangle cam = getCameraCenteredOn(mapLayer.getWorldMap(), tileX, tileY);
            // Only the camera's top-left corner is kept; the rectangle's size is not stored in
            // details.
            details.cameraPixelLocation = new Point(cam.X, cam.Y);

            // numOfParty counts the allies held by GlobalBattleHandler. Index 0 becomes the player
            // below, and higher indices become followers.
            int numOfParty = GlobalBattleHandler.getAllyLength(true);

            //add check for _don in the haunted house
            int additionalPartyMembers = 0;
            // Special followers are placed before the real party loop. Their slots come after the
            // real party's, so the loop below never overwrites them.
            addSpecialPartyMembers(mapLayer, details.map.getMapID(), tileX, tileY, faceDir, numOfParty, ref details, ref additionalPartyMembers);

            // Runs from the last ally down to index 0, so followers are created before the player
            // object. All of them start on the same tile, facing faceDir.
            for (int i = numOfParty - 1; i >= 0; i--)
            {
                BattleAlly ally = GlobalBattleHandler.getAlly(i);

                WorldMapCharacterFrames charFrames = null;
                // The ally type selects the sprite frames; a type not listed here leaves
                // charFrames null.
                switch (ally.getAllyType())
                {
                    case BattleAlly.AllyType.PLAYER:
                        // On the two childcare maps, the player uses the baby frames.
                        if (isMapChildcare(details.map.getMapID()))
                        {
                            charFrames = CharacterFramesRef.babyPlayerFrames;
                        }
                        else
                        {
                            charFrames = CharacterFramesRef.playerFrames;
                        }
                        break;
                    case BattleAlly.AllyType.LIAM_BATDEMON:
                        charFrames = CharacterFramesRef.liamFrames;
                        break;
                    case BattleAlly.AllyType.JOSH_DRAGON:
                        charFrames = CharacterFramesRef.joshFrames;
                        break;
                    case BattleAlly.AllyType.MARIA_HEALER:
                        charFrames = CharacterFramesRef.mariaFrames;
                        break;
                }

                // Index 0 becomes the player-controlled object, and every other index i goes to
                // follower slot i.
                if (i == 0)
                {
                    details.playerObject = new WorldMapPlayerObject(mapLayer, tileX, tileY, charFrames);
                    details.playerObject.setFaceDirection(faceDir);
                }
                else
                {
                    WorldMapAllyObject allyObj = new WorldMapAllyObject(mapLayer, tileX, tileY, charFrames);
                    allyObj.setFaceDirection(faceDir);

                    setFollowerSlot(ref details, i, allyObj);
                }
            }

            //kinda hacky, but this fixes the final follower sprite...
            numOfParty += additionalPartyMembers;
            // Slots at or beyond the total party size, counting real and special members, are
            // cleared. A total of 2 keeps ally1 and nulls ally2 and ally3, while a total of 4
            // keeps all three.
            if (numOfParty < 4)
            {
                details.ally3 = null;
                if (numOfParty < 3)
                {
                    details.ally2 = null;
                    if (numOfParty < 2)
                    {
                        // A player alone, with a total of 1, ends up with no followers.
                        details.ally1 = null;
                    }
                }
            }

            return details;
        }
    }
}
