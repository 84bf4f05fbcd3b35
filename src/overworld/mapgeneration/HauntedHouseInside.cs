using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.audio;
using RPGEngine.battle;
using RPGEngine.overworld.objects;
using RPGEngine.cutscene;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.misc;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Every member is static, and each generate method allocates and returns a new WorldMap on
    /// every call, so a room is rebuilt from scratch each time it is requested. Only the static
    /// fields, the objects they reference and the StaticGameVariables flags read while a map is
    /// being built carry anything from one call to the next.
    /// </summary>
    public static class HauntedHouseInside
    {
        /// <summary>
        /// Default floor colour used by the first eight generators, from the first room through the
        /// first switch room. Each later generator declares its own local floorColour, which hides
        /// this field for the rest of that method. Changing this value therefore recolours only the
        /// rooms whose method has no local of that name.
        /// </summary>
        private static Color floorColour = new Color(127, 141, 216);

        /// <summary>
        /// First room inside the house, a 10 by 14 map whose floor Rectangle(2, 2, 7, 10) covers
        /// columns 2 to 8 and rows 2 to 11 (XNA rectangles are x, y, width, height). The only ways
        /// out are the exit tile (5, 12), just below the floor, and the doorway at (5, 1) in the
        /// top wall row, and each of them carries a WorldMapTransition. No encounter lists are
        /// added to this map.
        /// </summary>
        public static WorldMap generateFirstRoom()
        {
            WorldMap haunt_house_1 = new WorldMap(10, 14, MusicSongID.DUNGEON); //Just a standard height

            //Create ttheir map layers
            WorldMapLayer haunt_house_1_notSolid = haunt_house_1.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_1_objs = haunt_house_1.createLayerForThisMap(); //LAYER1
            // Every generator except the theatre creates exactly these three layers in this order,
            // so index 2 is the surface layer. The two cutscene trigger classes at the end of this
            // file add the party with getLayerAt(2), and so they depend on this creation order.
            WorldMapLayer haunt_house_1_surface = haunt_house_1.createLayerForThisMap(); //LAYER2


            //FLOOR================================
            new WorldMapColourPainter(haunt_house_1_notSolid, new Rectangle(2, 2, 7, 10), floorColour, WorldMapCollision.Type.OPEN); //floors
            // This tile is painted as a one-tile rectangle of its own because row 12 lies outside
            // the main floor's rows 2 to 11. The light exit and the exit transition are both
            // placed on this same tile (5, 12), so moving any one of the three means moving all of
            // them.
            new WorldMapColourPainter(haunt_house_1_notSolid, new Rectangle(5, 12, 1, 1), floorColour, WorldMapCollision.Type.OPEN); //exit floor
            //=====================================

            //EXITS======================
            new WorldMapLightExit(haunt_house_1_objs, 5, 12, CharacterMovement.Direction.DOWN);
            //===========================

            //WALLS=================================
            new WorldMapHauntedHouseFrontWall(haunt_house_1_objs, new Rectangle(2, 1, 3, 1), true, false);
            // The door piece shares (5, 1) with the transition to the inn and shop room. It passes
            // a literal true rather than a progress flag, unlike the puzzle doors in the switch
            // and painting rooms, whose state is read from StaticGameVariables.
            new WorldMapHauntedHouseFrontWallDoor(haunt_house_1_objs, 5, 1, true);
            new WorldMapHauntedHouseFrontWall(haunt_house_1_objs, new Rectangle(6, 1, 3, 1), false, true);
            //======================================

            //RUG=========================
            new WorldMapHauntedHouseRug(haunt_house_1_objs, new Rectangle(4, 3, 3, 8));
            //============================

            //LAMPS============================
            new WorldMapHauntedHouseLamp(haunt_house_1_surface, 3, 1, false);
            new WorldMapHauntedHouseLamp(haunt_house_1_surface, 7, 1, false);
            //================================

            //POTPLANTS================================
            new WorldMapHauntedHousePotPlant(haunt_house_1_surface, 3, 9);
            new WorldMapHauntedHousePotPlant(haunt_house_1_surface, 7, 9);
            //====================================

            //TRANSITIONS===================================
            //Exit
            new WorldMapTransition(haunt_house_1_objs, 5, 12, MapID.HAUNTED_HOUSE_OUTSIDE, 15, 6, CharacterMovement.Direction.DOWN);

            //Inn and shop room
            new WorldMapTransition(haunt_house_1_objs, 5, 1, MapID.HAUNTED_HOUSE_INN_AND_SHOP, 7, 8, CharacterMovement.Direction.UP);
            //============================================

            return haunt_house_1;
        }

        /// <summary>
        /// Inn and shop room, 18 by 11. Rectangle(2, 3, 4, 4) gives a shop area at columns 2 to 5
        /// and rows 3 to 6, and Rectangle(6, 3, 10, 6) gives the main hall at columns 6 to 15 and
        /// rows 3 to 8. The single exit tile (7, 9) sits under the hall. The back wall here is two
        /// rows tall, rows 1 and 2, so its doorway needs two tiles filled.
        /// </summary>
        public static WorldMap generateInnAndShopRoom()
        {
            WorldMap haunt_house_2 = new WorldMap(18, 11, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_2_notSolid = haunt_house_2.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_2_objs = haunt_house_2.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_2_surface = haunt_house_2.createLayerForThisMap(); //LAYER2

            //Walls==========================
            //haunt_house_2--------------------

            new WorldMapHauntedHouseFrontWall(haunt_house_2_objs, new Rectangle(2, 1, 7, 2), true, false);
            new WorldMapHauntedHouseFrontWall(haunt_house_2_objs, new Rectangle(10, 1, 6, 2), false, true);

            // Because the wall is two rows tall, the gap at column 9 has two tiles. This BLOCKED
            // painter fills the upper one, (9, 1), on the object layer with a darker colour, and
            // the door piece and the transition take the lower one, (9, 2).
            new WorldMapColourPainter(haunt_house_2_objs, new Rectangle(9, 1, 1, 1), new Color(62, 63, 111), WorldMapCollision.Type.BLOCKED);

            //Hide walls
            new WorldMapHauntedHouseFrontWallDoor(haunt_house_2_objs, 9, 2, true);

            //Painting buyer 3
            new WorldMapTransition(haunt_house_2_objs, 9, 2, MapID.HAUNTED_HOUSE_PAINTING_QUERY, 3, 9, CharacterMovement.Direction.UP);

            //Add the roof signs-
            new WorldMapRoofSign(haunt_house_2_objs, 12, 1, true);
            // One roof sign sits over each wall piece, at columns 12 and 4 of row 1, with the
            // boolean argument flipped between them.
            new WorldMapRoofSign(haunt_house_2_objs, 4, 1, false);
            //===============================

            //Standard Floor================
            //haunt_house_2------------------

            new WorldMapColourPainter(haunt_house_2_notSolid, new Rectangle(2, 3, 4, 4), floorColour, WorldMapCollision.Type.OPEN);
            // The two floor rectangles meet at the column 5/6 boundary on rows 3 to 6. Rows 7 and
            // 8 are painted only for the hall at columns 6 to 15, so no OPEN painter covers
            // columns 2 to 5 below row 6.
            new WorldMapColourPainter(haunt_house_2_notSolid, new Rectangle(6, 3, 10, 6), floorColour, WorldMapCollision.Type.OPEN);

            //Leave room
            new WorldMapColourPainter(haunt_house_2_notSolid, new Rectangle(7, 9, 1, 1), floorColour, WorldMapCollision.Type.OPEN);
            //=============================

            //BEDS=================================
            new WorldMapSleepableBed(haunt_house_2_surface, 12, 3);
            // Four beds at (12, 3), (14, 3), (12, 6) and (14, 6), two columns two tiles apart on
            // rows 3 and 6, all inside the hall rectangle.
            new WorldMapSleepableBed(haunt_house_2_surface, 14, 3);
            new WorldMapSleepableBed(haunt_house_2_surface, 12, 6);
            new WorldMapSleepableBed(haunt_house_2_surface, 14, 6);
            //======================================

            //Counter
            new WorldMapCounterTopEnd(haunt_house_2_surface, 7, 2, true);
            // The counter runs down column 7, from the top end at row 2 through row 3 to the
            // corner at row 4, and the horizontal piece then starts at (2, 4). Together they trace
            // an L along column 7 and row 4 around the shop floor.
            new WorldMapCounterVertical(haunt_house_2_surface, 7, 3, 1, true);
            new WorldMapCounterBottomCorner(haunt_house_2_surface, 7, 4, true);

            new WorldMapCounterHorizontal(haunt_house_2_surface, 2, 4, 5);

            // The mat shares tile (5, 4) with the shopkeeper query built below, and the sign with
            // null text sits directly above it at (5, 3). Moving the shopkeeper means moving the
            // mat and sign with it.
            new WorldMapCounterMat(haunt_house_2_surface, 5, 4, false);

            //Shopkeeper sign
            new WorldMapSign(haunt_house_2_surface, 5, 3, null);

            //Shopkeeper
            new WorldMapShopKeeperQuery(haunt_house_2_objs, 5, 4, ghostInitialText, ghostItems, true);

            //Pot plant
            new WorldMapHauntedHousePotPlant(haunt_house_2_surface, 10, 3);

            //Exit
            new WorldMapTransition(haunt_house_2_objs, 7, 9, MapID.HAUNTED_HOUSE_FIRST_ROOM, 5, 2, CharacterMovement.Direction.DOWN);

            return haunt_house_2;
        }

        /// <summary>
        /// These are the two lines the shopkeeper query at (5, 4) receives as its opening text. A
        /// static field initialiser runs before the field is first read, so declaring these arrays
        /// below the method that uses them is harmless.
        /// </summary>
        private static string[] ghostInitialText = new string[] { "LEAVE CORRECT CHANGE ON THE COUNTER.", "WE ARE WATCHING YOU." };

        /// <summary>
        /// Twelve item key strings, in this order, handed to the same shopkeeper query as its
        /// stock. Arrays are reference types and this one is static, so every inn room built
        /// receives the same array object. The key "poffertjes" is also the one given to the
        /// treasure chest in the room after the piano.
        /// </summary>
        private static string[] ghostItems = new string[] { "bratwurst", "largepotion", "hamburger", "chickenparmigiana", "poffertjes", "ginsengherb", 
                                "applepie", "magicmeatpie", "magiccurry", "roganjosh", "blessedmedal", "ghostgauntlets" };

        /// <summary>
        /// Painting switch room, 20 by 12, with an L of floor. A lower corridor, Rectangle(2, 8,
        /// 12, 2), runs across columns 2 to 13 on rows 8 and 9, and a right-hand column,
        /// Rectangle(14, 3, 4, 7), covers columns 14 to 17 on rows 3 to 9 and rises to the doorway
        /// at (15, 2). Every object is assigned to wallObject, and this matters where that variable
        /// is read back by the painting with the switch. The room has a single encounter list.
        /// </summary>
        public static WorldMap generatePaintingSwitchRoom()
        {
            WorldMap haunt_house_3 = new WorldMap(20, 12, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_3_notSolid = haunt_house_3.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_3_objs = haunt_house_3.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_3_surface = haunt_house_3.createLayerForThisMap(); //LAYER2

            //Walls==========================
            //haunt_house_3--------------------

            WorldMapObject wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_3_objs, new Rectangle(2, 7, 12, 1), true, true);

            // Column 14 and columns 16 to 17 of row 2 are walled, which leaves (15, 2) for the
            // door whose starting state comes from the painting switch flag.
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_3_objs, new Rectangle(14, 2, 1, 1), true, false);
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_3_objs, new Rectangle(16, 2, 2, 1), false, true);

            wallObject = new WorldMapColourPainter(haunt_house_3_notSolid, new Rectangle(14, 3, 4, 7), floorColour, WorldMapCollision.Type.OPEN);
            // Rows 8 and 9 here meet the right-hand column's rows 3 to 9 along the column 13/14
            // boundary. That is the only place where the two floor rectangles touch, so it is the
            // link between the corridor and the doorway column.
            wallObject = new WorldMapColourPainter(haunt_house_3_notSolid, new Rectangle(2, 8, 12, 2), floorColour, WorldMapCollision.Type.OPEN);

            //Leave room
            wallObject = new WorldMapColourPainter(haunt_house_3_notSolid, new Rectangle(3, 10, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Add rugs
            wallObject = new WorldMapHauntedHouseRug(haunt_house_3_objs, new Rectangle(15, 4, 2, 5));
            //==========================

            //Add paintings with actual switches
            wallObject = new WorldMapHauntedHousePainting(haunt_house_3_objs, 5, 7, 1);
            // The door's starting state is read from bHauntedHousePaintingSwitch once, when this
            // method runs. A map built before the flag changes keeps the value it read.
            wallObject = new WorldMapHauntedHouseFrontWallDoor(haunt_house_3_objs, 15, 2, 
                StaticGameVariables.variables.bHauntedHousePaintingSwitch);
            // The painting receives wallObject while it still holds the door just created, and
            // that is how the painting switch gets its reference to the door. Inserting any other
            // wallObject assignment between the two statements would hand the painting the wrong
            // object. The Point(520, 0) is passed through as given.
            wallObject = new WorldMapHauntedHousePaintingWithSwitch(haunt_house_3_objs, 8, 7, wallObject, new Point(520, 0));
            // From here on wallObject is overwritten, so within this method the door is held only
            // by the painting it was passed to.
            wallObject = new WorldMapHauntedHousePainting(haunt_house_3_objs, 11, 7, 3);

            //Some lamps
            wallObject = new WorldMapHauntedHouseLamp(haunt_house_3_surface, 10, 7, true);

            //Exit
            wallObject = new WorldMapTransition(haunt_house_3_objs, 3, 10, MapID.HAUNTED_HOUSE_INN_AND_SHOP, 9, 3, CharacterMovement.Direction.DOWN);

            // This transition shares (15, 2) with the door and lands at (3, 12) in the first
            // end-part room, one row above that room's exit (3, 13). That exit's transition comes
            // back to the map registered as HAUNTED_HOUSE_PAINTING_QUERY at (15, 3).
            wallObject = new WorldMapTransition(haunt_house_3_objs, 15, 2, MapID.HAUNTED_HOUSE_END_PART_1, 3, 12, CharacterMovement.Direction.UP);

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            // Two BALLOON_GHOST entries. Each BattleEnemyDictionaryLookup takes an enemy id and
            // two numbers, and the two-member lists in this file mostly use first numbers near 380
            // and 680.
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 380, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 680, 210));
            // This is the only encounter list for this map. Each of the other generators that add
            // encounters registers between three and seven lists.
            haunt_house_3.addPossibleBattleEncounter(enemies);

            return haunt_house_3;
        }

        /// <summary>
        /// First end-part room, 17 by 15, laid out as one winding corridor. Row 2 runs across
        /// columns 2 to 14 and drops down columns 13 and 14 on rows 3 and 4. The corridor then runs
        /// back along rows 5 and 6 and splits into two side columns, at columns 2 to 3 and 13 to
        /// 14, on rows 7 to 10. The two sides rejoin along rows 11 and 12 above the exit at (3,
        /// 13), and interior walls on rows 4 and 10 separate the runs.
        /// </summary>
        public static WorldMap generateEndPart1()
        {
            WorldMap haunt_house_end1 = new WorldMap(17, 15, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_end1_notSolid = haunt_house_end1.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_end1_objs = haunt_house_end1.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_end1_surface = haunt_house_end1.createLayerForThisMap(); //LAYER2

            //Walls
            new WorldMapHauntedHouseFrontWall(haunt_house_end1_objs, new Rectangle(2, 1, 1, 1), true, false);
            // The top wall pieces at column 2 and at columns 4 to 14 leave (3, 1) for the door and
            // for the transition up to the Don follow room.
            new WorldMapHauntedHouseFrontWall(haunt_house_end1_objs, new Rectangle(4, 1, 11, 1), false, true);

            new WorldMapColourPainter(haunt_house_end1_notSolid, new Rectangle(2, 2, 13, 1), floorColour, WorldMapCollision.Type.OPEN);
            // Rectangle(13, 3, 2, 2) is the drop from the top run to rows 5 and 6. The row-4 wall
            // added next stops at column 12, so columns 13 and 14 of that row stay floor for this
            // drop.
            new WorldMapColourPainter(haunt_house_end1_notSolid, new Rectangle(13, 3, 2, 2), floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapHauntedHouseFrontWall(haunt_house_end1_objs, new Rectangle(2, 4, 11, 1), true, true);

            new WorldMapColourPainter(haunt_house_end1_notSolid, new Rectangle(2, 5, 13, 2), floorColour, WorldMapCollision.Type.OPEN);

            // Rectangle(4, 10, 9, 1) covers columns 4 to 12 of row 10. It sits between the two
            // side columns painted on rows 7 to 10, at columns 2 to 3 and at 13 to 14, and
            // directly above the bottom run.
            new WorldMapHauntedHouseFrontWall(haunt_house_end1_objs, new Rectangle(4, 10, 9, 1), true, true);

            new WorldMapColourPainter(haunt_house_end1_notSolid, new Rectangle(13, 7, 2, 4), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_end1_notSolid, new Rectangle(2, 7, 2, 4), floorColour, WorldMapCollision.Type.OPEN);
            // The bottom run covers columns 2 to 14 on rows 11 and 12 and reaches the exit tile
            // (3, 13) below its column 3.
            new WorldMapColourPainter(haunt_house_end1_notSolid, new Rectangle(2, 11, 13, 2), floorColour, WorldMapCollision.Type.OPEN);

            //Leave
            new WorldMapColourPainter(haunt_house_end1_notSolid, new Rectangle(3, 13, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Hide front wall
            new WorldMapHauntedHouseFrontWallDoor(haunt_house_end1_objs, 3, 1, true);

            //Lamps
            new WorldMapHauntedHouseLamp(haunt_house_end1_surface, 7, 10, true);
            // The pot plant at (14, 2) stands at the right end of the top run, where the corridor
            // turns down into the drop at columns 13 and 14.
            new WorldMapHauntedHousePotPlant(haunt_house_end1_surface, 14, 2);
            new WorldMapHauntedHouseLamp(haunt_house_end1_surface, 4, 1, false);

            //Teh Paintings
            new WorldMapHauntedHousePainting(haunt_house_end1_objs, 7, 1, 2);
            new WorldMapHauntedHousePainting(haunt_house_end1_objs, 10, 1, 4);

            //Floor stain
            new WorldMapCaveFloorStain(haunt_house_end1_objs, 3, 5, 0, new Color(0, 0, 0, 100));

            //Transitions
            new WorldMapTransition(haunt_house_end1_objs, 3, 13, MapID.HAUNTED_HOUSE_PAINTING_QUERY, 15, 3, CharacterMovement.Direction.DOWN);
            // This transition sends the party to (3, 10) in the Don follow room, one row above
            // that room's exit (3, 11). That exit returns the party here to (3, 2), one row below
            // this doorway.
            new WorldMapTransition(haunt_house_end1_objs, 3, 1, MapID.HAUNTED_HOUSE_DON_FOLLOW, 3, 10, CharacterMovement.Direction.UP);


            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 530, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            // This list and the next two are identical, entry for entry, to the lists of the Don
            // follow room and the first pentagon room. Each generator builds its own copies, so
            // editing one room's encounters leaves the other rooms unchanged.
            haunt_house_end1.addPossibleBattleEncounter(enemies);

            // A new EnemyPartyList is created before each group of Add calls. The previous object
            // has already been passed to addPossibleBattleEncounter, so adding to it again would
            // add to that same object instead of starting a separate list.
            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 530, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            haunt_house_end1.addPossibleBattleEncounter(enemies);

            // Two CYMBAL_SIMIAN entries. In these rooms this enemy mostly takes 200 as its second
            // number, while the ghost entries take 210.
            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 380, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 680, 200));
            haunt_house_end1.addPossibleBattleEncounter(enemies);

            return haunt_house_end1;
        }

        /// <summary>
        /// Don follow room, 20 by 13. The floor climbs from the exit (3, 11) through columns 2 to 4
        /// on rows 7 to 10, rises up columns 5 and 6, and runs along a top corridor on rows 2 and
        /// 3. It then comes down columns 16 and 17 and back west through columns 12 to 15 to a
        /// second exit at (12, 11). That second exit gets no WorldMapTransition; the
        /// HauntedHouseTransition1a object covers it instead and starts the Don cutscene.
        /// </summary>
        public static WorldMap generateDonFollowRoom()
        {
            WorldMap haunt_house_donfollow = new WorldMap(20, 13, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_donfollow_notSolid = haunt_house_donfollow.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_donfollow_objs = haunt_house_donfollow.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_donfollow_surface = haunt_house_donfollow.createLayerForThisMap(); //LAYER2

            //Floors======================
            new WorldMapColourPainter(haunt_house_donfollow_notSolid, new Rectangle(2, 7, 3, 4), floorColour, WorldMapCollision.Type.OPEN);
            // Rectangle(5, 2, 2, 7) spans columns 5 and 6 over rows 2 to 8. It touches the left
            // block (columns 2 to 4, rows 7 to 10) on rows 7 and 8, and that contact is the link
            // between them.
            new WorldMapColourPainter(haunt_house_donfollow_notSolid, new Rectangle(5, 2, 2, 7), floorColour, WorldMapCollision.Type.OPEN);

            // This wall covers row 6 over columns 2 to 4, just above the left block's floor, which
            // starts on row 7. The lamp at (3, 6) is placed within it.
            new WorldMapHauntedHouseFrontWall(haunt_house_donfollow_objs, new Rectangle(2, 6, 3, 1), true, true);

            new WorldMapColourPainter(haunt_house_donfollow_notSolid, new Rectangle(7, 2, 9, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_donfollow_notSolid, new Rectangle(16, 2, 2, 6), floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapColourPainter(haunt_house_donfollow_notSolid, new Rectangle(12, 6, 4, 2), floorColour, WorldMapCollision.Type.OPEN);
            // Columns 12 and 13 on rows 8 to 10 lead down from the pocket on rows 6 and 7 to the
            // second exit tile (12, 11).
            new WorldMapColourPainter(haunt_house_donfollow_notSolid, new Rectangle(12, 8, 2, 3), floorColour, WorldMapCollision.Type.OPEN);

            //Leave room
            new WorldMapColourPainter(haunt_house_donfollow_notSolid, new Rectangle(3, 11, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Second leave room
            new WorldMapColourPainter(haunt_house_donfollow_notSolid, new Rectangle(12, 11, 1, 1), floorColour, WorldMapCollision.Type.OPEN);
            //============================

            //Walls=======================
            new WorldMapHauntedHouseFrontWall(haunt_house_donfollow_objs, new Rectangle(5, 1, 13, 1), true, true);
            // Wall row 5 over columns 12 to 15 sits directly above the pocket on rows 6 and 7,
            // where the two pot plants stand at (12, 6) and (15, 6).
            new WorldMapHauntedHouseFrontWall(haunt_house_donfollow_objs, new Rectangle(12, 5, 4, 1), true, true);
            //============================

            //Decorations==========================
            new WorldMapHauntedHouseLamp(haunt_house_donfollow_surface, 3, 6, false);
            new WorldMapHauntedHousePotPlant(haunt_house_donfollow_surface, 10, 3);

            //The painting
            WorldMapObject obj = new WorldMapHauntedHousePainting(haunt_house_donfollow_objs, 12, 1, 1);

            new WorldMapHauntedHousePotPlant(haunt_house_donfollow_surface, 12, 6);
            new WorldMapHauntedHousePotPlant(haunt_house_donfollow_surface, 15, 6);
            //===============================

            //Transitions=========================
            new WorldMapTransition(haunt_house_donfollow_objs, 3, 11, MapID.HAUNTED_HOUSE_END_PART_1, 3, 2, CharacterMovement.Direction.DOWN);
            // obj is reassigned here and never read afterwards. HauntedHouseTransition1a sets its
            // own tile, (12, 11), in its constructor rather than taking coordinates, so if the
            // second exit floor tile above moves, that constructor's Rectangle must move with it.
            obj = new HauntedHouseTransition1a(haunt_house_donfollow_objs);
            //====================================

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 530, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            haunt_house_donfollow.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 530, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            haunt_house_donfollow.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 380, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 680, 200));
            haunt_house_donfollow.addPossibleBattleEncounter(enemies);


            return haunt_house_donfollow;
        }

        /// <summary>
        /// Don cutscene room, 15 by 14. Its top half matches the first room: walls split around a
        /// doorway at (5, 1), the same 7 by 10 floor and a rug. A lower wall on row 9 has its own
        /// doorway at (11, 9), reached from the extra floor Rectangle(9, 10, 4, 2) at columns 9 to
        /// 12 on rows 10 and 11, and leads on to the first pentagon room. HauntedHouseTransition1a
        /// places the party at (5, 2) here before the Don meet cutscene runs. No encounter lists
        /// are added.
        /// </summary>
        public static WorldMap generateDonCutsceneRoom()
        {
            WorldMap haunt_house_donCut = new WorldMap(15, 14, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_donCut_notSolid = haunt_house_donCut.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_donCut_objs = haunt_house_donCut.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_donCut_surface = haunt_house_donCut.createLayerForThisMap(); //LAYER2

            //Walls
            new WorldMapHauntedHouseFrontWall(haunt_house_donCut_objs, new Rectangle(2, 1, 3, 1), true, false);
            new WorldMapHauntedHouseFrontWallDoor(haunt_house_donCut_objs, 5, 1, true);
            new WorldMapHauntedHouseFrontWall(haunt_house_donCut_objs, new Rectangle(6, 1, 3, 1), false, true);

            new WorldMapColourPainter(haunt_house_donCut_notSolid, new Rectangle(2, 2, 7, 10), floorColour, WorldMapCollision.Type.OPEN);
            // This extension meets the main floor, columns 2 to 8, along the column 8/9 boundary
            // on rows 10 and 11. It is the only floor leading under the lower doorway at (11, 9).
            new WorldMapColourPainter(haunt_house_donCut_notSolid, new Rectangle(9, 10, 4, 2), floorColour, WorldMapCollision.Type.OPEN);

            // The row-9 pieces at columns 9 to 10 and at column 12 leave (11, 9) for the door and
            // the pentagon transition. The wall crack at (10, 9) lies on the left piece.
            new WorldMapHauntedHouseFrontWall(haunt_house_donCut_objs, new Rectangle(9, 9, 2, 1), true, false);
            new WorldMapHauntedHouseFrontWallDoor(haunt_house_donCut_objs, 11, 9, true);
            new WorldMapHauntedHouseFrontWall(haunt_house_donCut_objs, new Rectangle(12, 9, 1, 1), false, true);

            //Rugs
            new WorldMapHauntedHouseRug(haunt_house_donCut_objs, new Rectangle(4, 3, 3, 7));

            //Painting and wall cracks
            new WorldMapHauntedHousePainting(haunt_house_donCut_objs, 7, 1, 3);
            new WorldMapHauntedHouseWallCrack(haunt_house_donCut_objs, 10, 9);

            //Lamp in the corner
            new WorldMapHauntedHouseLamp(haunt_house_donCut_surface, 3, 1, false);

            //Transitions
            new WorldMapTransition(haunt_house_donCut_objs, 5, 1, MapID.HAUNTED_HOUSE_DON_FOLLOW, 12, 10, CharacterMovement.Direction.UP); //Exit
            // This transition lands at (9, 13) in the first pentagon room, one row above its exit
            // (9, 14). That exit returns the party here to (11, 10), just below this doorway.
            new WorldMapTransition(haunt_house_donCut_objs, 11, 9, MapID.HAUNTED_HOUSE_FIRST_PENTAGON, 9, 13, CharacterMovement.Direction.UP); //First pentagon

            return haunt_house_donCut;
        }

        /// <summary>
        /// First pentagon room, 19 by 16, a ring of floor around an unpainted middle. From the exit
        /// (9, 14) the floor rises up columns 8 to 10 on rows 12 and 13 to a wide band on rows 10
        /// and 11. Side columns at 2 to 3 and 15 to 16 climb rows 7 to 9 to two half-bands on rows
        /// 5 and 6. A central column at 8 to 10 covers rows 2 to 6 and reaches the pentagon door at
        /// (9, 1).
        /// </summary>
        public static WorldMap generateFirstPentagonRoom()
        {
            WorldMap haunt_house_pent1 = new WorldMap(19, 16, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_pent1_notSolid = haunt_house_pent1.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_pent1_objs = haunt_house_pent1.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_pent1_surface = haunt_house_pent1.createLayerForThisMap(); //LAYER2

            //Walls
            new WorldMapHauntedHouseFrontWall(haunt_house_pent1_objs, new Rectangle(8, 1, 1, 1), true, false);
            // Walls at column 8 and column 10 of row 1 flank the pentagon door at (9, 1).
            new WorldMapHauntedHouseFrontWall(haunt_house_pent1_objs, new Rectangle(10, 1, 1, 1), false, true);

            new WorldMapHauntedHouseFrontWall(haunt_house_pent1_objs, new Rectangle(2, 4, 6, 1), true, true);
            // The row-4 walls over columns 2 to 7 and 11 to 16 sit above the two half-bands.
            // Columns 8 to 10 stay open because the central column passes through that row.
            new WorldMapHauntedHouseFrontWall(haunt_house_pent1_objs, new Rectangle(11, 4, 6, 1), true, true);

            //Floor
            new WorldMapColourPainter(haunt_house_pent1_notSolid, new Rectangle(8, 2, 3, 5), floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapColourPainter(haunt_house_pent1_notSolid, new Rectangle(2, 5, 6, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_pent1_notSolid, new Rectangle(11, 5, 6, 2), floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapColourPainter(haunt_house_pent1_notSolid, new Rectangle(2, 7, 2, 3), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_pent1_notSolid, new Rectangle(15, 7, 2, 3), floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapColourPainter(haunt_house_pent1_notSolid, new Rectangle(2, 10, 15, 2), floorColour, WorldMapCollision.Type.OPEN);
            // Columns 8 to 10 on rows 12 and 13 join the wide band to the exit tile (9, 14).
            new WorldMapColourPainter(haunt_house_pent1_notSolid, new Rectangle(8, 12, 3, 2), floorColour, WorldMapCollision.Type.OPEN);

            //Leave room
            new WorldMapColourPainter(haunt_house_pent1_notSolid, new Rectangle(9, 14, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            // The row-9 wall over columns 4 to 14 fills the space between the side columns,
            // directly above the wide band on row 10. The painting at (11, 9) hangs in it.
            new WorldMapHauntedHouseFrontWall(haunt_house_pent1_objs, new Rectangle(4, 9, 11, 1), true, true);

            //Furniture
            new WorldMapGrandfatherClock(haunt_house_pent1_surface, 8, 8);
            new WorldMapCastleDrawers(haunt_house_pent1_surface, 12, 10);

            new WorldMapHauntedHousePotPlant(haunt_house_pent1_surface, 3, 8);

            new WorldMapHauntedHouseLamp(haunt_house_pent1_surface, 6, 4, false);
            new WorldMapHauntedHouseLamp(haunt_house_pent1_surface, 12, 4, true);

            //Paintings
            new WorldMapHauntedHousePainting(haunt_house_pent1_objs, 11, 9, 2);

            //Pentagon door
            new WorldMapPentagonDoor(haunt_house_pent1_surface, 9, 1, 0); //Top left

            //Transitions
            new WorldMapTransition(haunt_house_pent1_objs, 9, 14, MapID.HAUNTED_HOUSE_DON_CUTSCENE, 11, 10, CharacterMovement.Direction.DOWN); //Exit
            // This transition sits on the pentagon door's tile and lands at (2, 10) in the first
            // switch room, one row above that room's exit (2, 11), which returns the party here to
            // (9, 2). The pentagon doors in this file pass 0 here, 1 in the second pentagon room,
            // 2 and 3 in the dual pentagon room, and 4 in the corpse room.
            new WorldMapTransition(haunt_house_pent1_objs, 9, 1, MapID.HAUNTED_HOUSE_FIRST_SWITCH, 2, 10, CharacterMovement.Direction.UP); //Switch room

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 530, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            haunt_house_pent1.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 530, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            haunt_house_pent1.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 380, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 680, 200));
            haunt_house_pent1.addPossibleBattleEncounter(enemies);

            return haunt_house_pent1;
        }

        /// <summary>
        /// First switch room, 18 by 13. Its floor is a band on rows 5 and 6, reached from the exit
        /// (2, 11) up columns 2 and 3. A loop runs down columns 14 and 15, along rows 9 and 10 and
        /// back up columns 8 and 9 to the band, and a column at 8 to 10 on rows 2 to 4 rises from
        /// the band to the door at (9, 1). That door's state comes from bHauntedHouse3SwitchPuzzle,
        /// and the three-switch puzzle receives both the door and the switch HUD. No encounter
        /// lists are added.
        /// </summary>
        public static WorldMap generateFirstSwitchRoom()
        {
            WorldMap haunt_house_switch1 = new WorldMap(18, 13, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_switch1_notSolid = haunt_house_switch1.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_switch1_objs = haunt_house_switch1.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_switch1_surface = haunt_house_switch1.createLayerForThisMap(); //LAYER2

            //Walls and floor
            WorldMapObject wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch1_objs, new Rectangle(8, 1, 1, 1), true, false);
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch1_objs, new Rectangle(10, 1, 1, 1), false, true);

            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch1_objs, new Rectangle(2, 4, 6, 1), true, true);
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch1_objs, new Rectangle(11, 4, 5, 1), true, true);
            // The row-8 wall over columns 10 to 13 sits above the bottom run on rows 9 and 10,
            // beside the short link at columns 8 and 9 on rows 7 and 8.
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch1_objs, new Rectangle(10, 8, 4, 1), true, true);

            wallObject = new WorldMapColourPainter(haunt_house_switch1_notSolid, new Rectangle(2, 5, 2, 6), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch1_notSolid, new Rectangle(4, 5, 12, 2), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch1_notSolid, new Rectangle(14, 7, 2, 4), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch1_notSolid, new Rectangle(8, 9, 6, 2), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch1_notSolid, new Rectangle(8, 7, 2, 2), floorColour, WorldMapCollision.Type.OPEN);
            // Columns 8 to 10 on rows 2 to 4 fill the gap between the two row-4 wall pieces, at
            // columns 2 to 7 and 11 to 15, and lead up to the door at (9, 1).
            wallObject = new WorldMapColourPainter(haunt_house_switch1_notSolid, new Rectangle(8, 2, 3, 3), floorColour, WorldMapCollision.Type.OPEN);

            // The door is kept in its own variable because wallObject keeps being reused. The
            // puzzle constructor below takes wallObject as its second argument and this door as
            // its third; at that moment wallObject must still hold the SwitchHUD assigned just
            // before, so nothing else may be assigned to it between the HUD and the puzzle. The
            // three Points (9, 5), (14, 6) and (11, 10) all fall inside floor painted above, on
            // the band at rows 5 and 6 and on the bottom run at rows 9 and 10.
            WorldMapObject doorObject = new WorldMapHauntedHouseFrontWallDoor(haunt_house_switch1_objs, 9, 1,
                StaticGameVariables.variables.bHauntedHouse3SwitchPuzzle);
            // The exit tile (2, 11) lies directly under the column 2 to 3 strip, whose floor ends
            // at row 10.
            wallObject = new WorldMapColourPainter(haunt_house_switch1_notSolid, new Rectangle(2, 11, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //The HUD
            wallObject = new SwitchHUD(haunt_house_switch1_surface);

            //Add switches to floor
            wallObject = new WorldMapGhost3SwitchPuzzle(haunt_house_switch1_objs, wallObject, doorObject, 
                new Point(9, 5), new Point(14, 6), new Point(11, 10));

            //Add an extra lamp
            wallObject = new WorldMapHauntedHouseLamp(haunt_house_switch1_surface, 13, 4, false);

            //And add a little explaination sign
            CutsceneText text1 = new CutsceneText(TextOverlay.Background.SIGN, null);
            // The sign's text is built line by line. A simple line is one plain string. A complex
            // line is a TextWriterLine holding several ColourText pieces, each with its own
            // colour, added in reading order.
            text1.addSimpleLine("See those switches on the floor?");

            TextWriterLine twl = new TextWriterLine();
            twl.Add(new ColourText(Color.White, "Simply press them in the "));
            // Only "correct order" is coloured Tomato. The pieces around it carry the spaces and
            // the comma themselves, so each piece's exact text decides how the line reads.
            twl.Add(new ColourText(Color.Tomato, "correct order"));
            twl.Add(new ColourText(Color.White, ", and you'll be"));
            text1.addComplexLine(twl);

            text1.addSimpleLine("through in no time.");
            text1.addSimpleLine("Of course, it's a bit harder if you don't know the correct");
            text1.addSimpleLine("order to press them in, but don't ask me,");
            text1.addSimpleLine("I'm just a sign...");          
            // The sign stands at (5, 5), on the band at rows 5 and 6, near the left end where the
            // strip from the exit joins it.
            wallObject = new WorldMapSign(haunt_house_switch1_surface, 5, 5, text1);

            //Exit
            wallObject = new WorldMapTransition(haunt_house_switch1_objs, 2, 11, MapID.HAUNTED_HOUSE_FIRST_PENTAGON, 9, 2, CharacterMovement.Direction.DOWN);

            //Transition to other switch room
            wallObject = new WorldMapTransition(haunt_house_switch1_objs, 9, 1, MapID.HAUNTED_HOUSE_SECOND_SWITCH, 15, 25, CharacterMovement.Direction.UP);

            return haunt_house_switch1;
        }

        /// <summary>
        /// Second switch room, 33 by 28, the largest map here, with its own lighter floor colour.
        /// Its corridors are built from many abutting floor and wall rectangles grouped by the
        /// section comments. The exit at (15, 26) lies under the bottom band on rows 24 and 25, and
        /// the door at (17, 1) in the top wall has its state taken from bHauntedHouse5SwitchPuzzle
        /// and leads on to the second pentagon room. Six encounter lists are added, one of them
        /// holding a single TRICKMASTER.
        /// </summary>
        public static WorldMap generateSecondSwitchRoom()
        {
            WorldMap haunt_house_switch2 = new WorldMap(33, 28, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_switch2_notSolid = haunt_house_switch2.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_switch2_objs = haunt_house_switch2.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_switch2_surface = haunt_house_switch2.createLayerForThisMap(); //LAYER2

            // Declared without a value and first assigned by the wall below. Every object is
            // assigned to it, but it is read back only once, as the HUD passed to the puzzle.
            WorldMapObject wallObject;

            // Local colour that hides the static floorColour for the rest of this method.
            Color floorColour = new Color(190, 185, 200);

            //=========
            //Top bits
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(2, 1, 15, 1), true, false);
            // The row-1 pieces cover columns 2 to 16 and 18 to 30, leaving (17, 1) for the puzzle
            // door and the transition up.
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(18, 1, 13, 1), false, true);

            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(2, 2, 16, 2), floorColour, WorldMapCollision.Type.OPEN);
            // Together with the previous painter, this covers rows 2 and 3 across columns 2 to 30,
            // the full width under the top wall.
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(18, 2, 13, 2), floorColour, WorldMapCollision.Type.OPEN);

            //=========
            //Left bits
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(2, 4, 2, 10), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(4, 6, 8, 1), true, true);

            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(4, 11, 12, 1), true, true);
            // The walls on rows 11 and 15 each sit directly above a floor band. Row 11, at columns
            // 4 to 15, is above the band on rows 12 and 13. Row 15, at columns 12 to 23, is above
            // the band on rows 16 and 17.
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(12, 15, 12, 1), true, true);

            //========
            //Centre
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(16, 5, 9, 1), true, true);
            // The centre walls run along rows 5 and 10. Rectangle(16, 5, 9, 1) covers columns 16
            // to 24 above the floor on row 6. Rectangle(20, 10, 9, 1) covers columns 20 to 28
            // above the band on rows 11 and 12, and the royal potion painting at (25, 10) hangs in
            // it.
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(20, 10, 9, 1), true, true);

            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(12, 4, 2, 5), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(4, 7, 8, 2), floorColour, WorldMapCollision.Type.OPEN);

            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(16, 6, 3, 8), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(19, 6, 6, 2), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(4, 12, 12, 2), floorColour, WorldMapCollision.Type.OPEN);
            // This extends the columns 12 to 13 strip, which covers rows 4 to 8, by one row, and
            // reaches one column further left on that row 9.
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(11, 9, 3, 1), floorColour, WorldMapCollision.Type.OPEN);

            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(10, 14, 2, 4), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(12, 16, 12, 2), floorColour, WorldMapCollision.Type.OPEN);
            // Rows 18 and 19 over columns 10 to 17 lie below the band on rows 16 and 17. On the
            // left they are joined by the column 10 to 11 strip that starts at row 14.
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(10, 18, 8, 2), floorColour, WorldMapCollision.Type.OPEN);

            //=========
            //Right bits 
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(29, 4, 2, 9), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(20, 11, 9, 2), floorColour, WorldMapCollision.Type.OPEN);

            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(29, 13, 2, 7), floorColour, WorldMapCollision.Type.OPEN);
            // The row-19 wall over columns 22 to 28 sits above the floor on rows 20 and 21 at
            // columns 22 to 27 and beside the right column at 28 to 30.
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(22, 19, 7, 1), true, true);

            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(24, 23, 4, 1), true, true);

            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(28, 20, 3, 6), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(22, 20, 6, 2), floorColour, WorldMapCollision.Type.OPEN);
            // Columns 22 and 23 on rows 22 and 23 lead down to the bottom band segment on rows 24
            // and 25, at columns 19 to 27.
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(22, 22, 2, 2), floorColour, WorldMapCollision.Type.OPEN);

            //=========
            //Bottom bits
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(9, 23, 13, 1), true, true);

            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(19, 24, 9, 2), floorColour, WorldMapCollision.Type.OPEN);

            // Columns 7 to 18 on rows 24 and 25 complete the bottom band and put the exit tile
            // (15, 26) directly under its column 15.
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(7, 24, 12, 2), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_switch2_objs, new Rectangle(4, 20, 5, 1), true, true);

            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(7, 21, 2, 3), floorColour, WorldMapCollision.Type.OPEN);
            // Rows 21 and 22 at columns 2 to 6 meet the column 7 to 8 strip on rows 21 to 23.
            // Through the strip painted under the Transitions heading, at columns 2 and 3 on rows
            // 14 to 20, they also join the left column coming down from the top.
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(2, 21, 5, 2), floorColour, WorldMapCollision.Type.OPEN);

            //============
            //Transitions
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(2, 14, 2, 7), floorColour, WorldMapCollision.Type.OPEN);

            //Exit
            wallObject = new WorldMapColourPainter(haunt_house_switch2_notSolid, new Rectangle(15, 26, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //==============
            //Decorations
            wallObject = new WorldMapCastleDrawers(haunt_house_switch2_surface, 13, 16);

            wallObject = new WorldMapHauntedHouseLamp(haunt_house_switch2_surface, 12, 23, false);

            wallObject = new WorldMapHauntedHouseLamp(haunt_house_switch2_surface, 25, 19, false);

            wallObject = new WorldMapHauntedHousePotPlant(haunt_house_switch2_surface, 8, 21);

            wallObject = new WorldMapHauntedHouseLamp(haunt_house_switch2_surface, 21, 15, false);

            wallObject = new WorldMapHauntedHouseLamp(haunt_house_switch2_surface, 10, 1, true);
            wallObject = new WorldMapHauntedHousePotPlant(haunt_house_switch2_surface, 17, 19);
            wallObject = new WorldMapHauntedHouseLamp(haunt_house_switch2_surface, 11, 11, false);
            wallObject = new WorldMapHauntedHouseLamp(haunt_house_switch2_surface, 23, 1, false);

            wallObject = new WorldMapHauntedHouseLamp(haunt_house_switch2_surface, 21, 10, false);

            wallObject = new WorldMapHauntedHousePainting(haunt_house_switch2_objs, 18, 23, 1);
            // This is the only WorldMapHauntedHousePaintingWithRoyalPotion in this file. It hangs
            // at (25, 10), in the row-10 wall over columns 20 to 28.
            wallObject = new WorldMapHauntedHousePaintingWithRoyalPotion(haunt_house_switch2_objs, 25, 10);

            wallObject = new WorldMapHauntedHousePainting(haunt_house_switch2_objs, 7, 6, 3);
            wallObject = new WorldMapHauntedHousePainting(haunt_house_switch2_objs, 16, 15, 1);
            wallObject = new WorldMapHauntedHousePainting(haunt_house_switch2_objs, 21, 5, 2);
            wallObject = new WorldMapHauntedHousePainting(haunt_house_switch2_objs, 5, 20, 2);

            wallObject = new WorldMapHauntedHouseWallCrack(haunt_house_switch2_objs, 12, 15);
            // The crack at (29, 1) lies in the right piece of the top wall, columns 18 to 30. The
            // other crack, at (12, 15), is at the left end of the row-15 wall.
            wallObject = new WorldMapHauntedHouseWallCrack(haunt_house_switch2_objs, 29, 1);

            // The door's state is read from bHauntedHouse5SwitchPuzzle when the map is built, and
            // the door is kept in its own variable because wallObject is overwritten. The
            // five-switch puzzle below receives wallObject while it holds the SwitchHUD created
            // just before it, so the HUD and puzzle statements must stay adjacent. Unlike the
            // three-switch puzzle, this one is passed no switch positions.
            WorldMapObject door = new WorldMapHauntedHouseFrontWallDoor(haunt_house_switch2_objs, 17, 1,
                StaticGameVariables.variables.bHauntedHouse5SwitchPuzzle);

            //The HUD
            wallObject = new SwitchHUD(haunt_house_switch2_surface);

            //Add switches to floor
            wallObject = new WorldMapGhost5SwitchPuzzle(haunt_house_switch2_objs, wallObject, door);

            //Exit
            wallObject = new WorldMapTransition(haunt_house_switch2_objs, 15, 26, MapID.HAUNTED_HOUSE_FIRST_SWITCH, 9, 2, CharacterMovement.Direction.DOWN);

            //Transition to second pentagon room
            wallObject = new WorldMapTransition(haunt_house_switch2_objs, 17, 1, MapID.HAUNTED_HOUSE_SECOND_PENTAGON, 6, 13, CharacterMovement.Direction.UP);


            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            // In the three-member lists here, the first numbers are 280, 530 and 770 or 780.
            // RAVING_RAVEN, which first appears in this room, takes 220 as its second number.
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 530, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 780, 210));
            haunt_house_switch2.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 280, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 530, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 770, 220));
            haunt_house_switch2.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 250, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 710, 220));
            haunt_house_switch2.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            // A list may hold a single enemy. This TRICKMASTER-only list is one of the six
            // registered for this map.
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 400, 220));
            haunt_house_switch2.addPossibleBattleEncounter(enemies);


            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 380, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 680, 210));
            haunt_house_switch2.addPossibleBattleEncounter(enemies);


            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 380, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 690, 210));
            haunt_house_switch2.addPossibleBattleEncounter(enemies);

            return haunt_house_switch2;
        }

        /// <summary>
        /// Second pentagon room, 25 by 16, in the same lighter floor colour as the second switch
        /// room. From the exit (6, 14) a large block covers columns 2 to 11 on rows 7 to 13. A
        /// corridor runs right along rows 7 and 8, down columns 15 and 16 and along rows 11 and 12
        /// to the treasure chest at (22, 11). Columns 19 and 20 rise from that band to a top strip
        /// on rows 2 and 3 below the pentagon door at (14, 1).
        /// </summary>
        public static WorldMap generateSecondPentagonRoom()
        {
            WorldMap haunt_house_pent2 = new WorldMap(25, 16, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_pent2_notSolid = haunt_house_pent2.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_pent2_objs = haunt_house_pent2.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_pent2_surface = haunt_house_pent2.createLayerForThisMap(); //LAYER2

            Color floorColour = new Color(190, 185, 200);

            //==========
            //Left head
            new WorldMapHauntedHouseFrontWall(haunt_house_pent2_objs, new Rectangle(2, 6, 15, 1), true, true);

            new WorldMapColourPainter(haunt_house_pent2_notSolid, new Rectangle(2, 7, 10, 7), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_pent2_notSolid, new Rectangle(12, 7, 5, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_pent2_notSolid, new Rectangle(15, 9, 2, 4), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_pent2_notSolid, new Rectangle(17, 11, 6, 2), floorColour, WorldMapCollision.Type.OPEN);

            //Those bits before the next section
            new WorldMapHauntedHouseFrontWall(haunt_house_pent2_objs, new Rectangle(17, 10, 2, 1), true, true);
            // The row-10 walls over columns 17 to 18 and 21 to 22 leave columns 19 and 20 open,
            // where the upward corridor meets the band on rows 11 and 12.
            new WorldMapHauntedHouseFrontWall(haunt_house_pent2_objs, new Rectangle(21, 10, 2, 1), true, true);

            //==========
            //Right head
            new WorldMapColourPainter(haunt_house_pent2_notSolid, new Rectangle(19, 4, 2, 7), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_pent2_notSolid, new Rectangle(13, 2, 8, 2), floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapHauntedHouseFrontWall(haunt_house_pent2_objs, new Rectangle(13, 1, 1, 1), true, false);
            // The row-1 pieces at column 13 and at columns 15 to 20 leave (14, 1) for the pentagon
            // door and for the transition to the pot plant room.
            new WorldMapHauntedHouseFrontWall(haunt_house_pent2_objs, new Rectangle(15, 1, 6, 1), false, true);

            //Leave
            new WorldMapColourPainter(haunt_house_pent2_notSolid, new Rectangle(6, 14, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Decorator
            new WorldMapHauntedHouseRug(haunt_house_pent2_objs, new Rectangle(5, 8, 3, 5));

            new WorldMapHauntedHousePotPlant(haunt_house_pent2_surface, 3, 9);
            new WorldMapHauntedHousePotPlant(haunt_house_pent2_surface, 9, 9);

            new WorldMapHauntedHouseLamp(haunt_house_pent2_surface, 14, 6, true);

            //Cracks behind
            new WorldMapHauntedHouseWallCrack(haunt_house_pent2_objs, 18, 1);
            // The two cracks at (18, 1) and (19, 1) lie in the right top wall piece, and a third
            // crack is placed lower down at (18, 10), in the row-10 wall.
            new WorldMapHauntedHouseWallCrack(haunt_house_pent2_objs, 19, 1);

            //Floor stain
            new WorldMapCaveFloorStain(haunt_house_pent2_objs, 18, 2, 3, new Color(0, 0, 0, 100));

            //Bookcase
            new WorldMapPushableBookcase(haunt_house_pent2_surface, 2, 6);

            //Paint
            new WorldMapHauntedHousePainting(haunt_house_pent2_objs, 8, 6, 4);

            //Crack
            new WorldMapHauntedHouseWallCrack(haunt_house_pent2_objs, 18, 10);

            //Pentagon door
            new WorldMapPentagonDoor(haunt_house_pent2_surface, 14, 1, 1); //Top right

            //Treasure chest
            new WorldMapTreasureChest(haunt_house_pent2_surface, 22, 11, TreasureChestID.HAUNTED_HOUSE_MOONCAKE, "mooncake");

            //Transitions
            new WorldMapTransition(haunt_house_pent2_objs, 6, 14, MapID.HAUNTED_HOUSE_SECOND_SWITCH, 17, 2, CharacterMovement.Direction.DOWN); //Back
            // This transition lands at (3, 9) in the pot plant room, one row above its exit (3,
            // 10). That exit returns the party here to (14, 2), just below the pentagon door.
            new WorldMapTransition(haunt_house_pent2_objs, 14, 1, MapID.HAUNTED_HOUSE_POTPLANT_ROOM, 3, 9, CharacterMovement.Direction.UP); //Next area

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            // These four lists match the pot plant room's four lists entry for entry, as separate
            // copies.
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 530, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            haunt_house_pent2.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 280, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 550, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 780, 210));
            haunt_house_pent2.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 530, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            haunt_house_pent2.addPossibleBattleEncounter(enemies);


            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 380, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 690, 210));
            haunt_house_pent2.addPossibleBattleEncounter(enemies);

            return haunt_house_pent2;
        }

        /// <summary>
        /// Pot plant room, 14 by 12, with a dark green floor over columns 2 to 11 and rows 2 to 9.
        /// Two staggered columns of pot plants run down the middle. The stairs up at (10, 3) lead
        /// to the storage room, and the exit (3, 10) returns to the second pentagon room.
        /// </summary>
        public static WorldMap generatePotPlantRoom()
        {
            WorldMap haunt_house_potplant = new WorldMap(14, 12, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_potplant_notSolid = haunt_house_potplant.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_potplant_objs = haunt_house_potplant.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_potplant_surface = haunt_house_potplant.createLayerForThisMap(); //LAYER2

            Color floorColour = new Color(19, 80, 47);

            //==========
            //Room
            new WorldMapHauntedHouseFrontWall(haunt_house_potplant_objs, new Rectangle(2, 1, 10, 1), true, true);

            new WorldMapColourPainter(haunt_house_potplant_notSolid, new Rectangle(2, 2, 10, 8), floorColour, WorldMapCollision.Type.OPEN);

            //Leave room
            new WorldMapColourPainter(haunt_house_potplant_notSolid, new Rectangle(3, 10, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Decoration
            for (int loop = 0; loop < 6; ++loop)
            {
                // With loop running from 0 to 5, column 5 gets plants on rows 4 to 9 and column 8
                // on rows 2 to 7. Column 5 therefore leaves rows 2 and 3 free and column 8 leaves
                // rows 8 and 9 free, so the free rows sit at opposite ends of the two columns of
                // the floor's rows 2 to 9.
                new WorldMapHauntedHousePotPlant(haunt_house_potplant_surface, 5, 4 + loop);
                new WorldMapHauntedHousePotPlant(haunt_house_potplant_surface, 8, 2 + loop);
            }
            new WorldMapHauntedHouseLamp(haunt_house_potplant_surface, 10, 1, false);

            new WorldMapHauntedHouseWindow(haunt_house_potplant_objs, 4, 1);

            new WorldMapHauntedHousePotPlant(haunt_house_potplant_surface, 2, 2);

            //Stairs up
            new WorldMapStairsUp(haunt_house_potplant_objs, 10, 3);

            //Transitions
            new WorldMapTransition(haunt_house_potplant_objs, 3, 10, MapID.HAUNTED_HOUSE_SECOND_PENTAGON, 14, 2, CharacterMovement.Direction.DOWN); //Back
            // The transition and the stairs share (10, 3). The storage room's stairs down and its
            // back transition share (3, 3) and send the party to (10, 3) here. In this pair, then,
            // the arrival tile is the other map's transition tile rather than a tile next to it.
            new WorldMapTransition(haunt_house_potplant_objs, 10, 3, MapID.HAUNTED_HOUSE_STORAGE_ROOM, 3, 3, CharacterMovement.Direction.DOWN); //Next area

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 530, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            haunt_house_potplant.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 280, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 550, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 780, 210));
            haunt_house_potplant.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 530, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 770, 210));
            haunt_house_potplant.addPossibleBattleEncounter(enemies);


            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 380, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 690, 210));
            haunt_house_potplant.addPossibleBattleEncounter(enemies);

            return haunt_house_potplant;
        }

        /// <summary>
        /// Storage room, 10 by 7, with open floor at columns 2 to 7 and rows 2 to 5 under a
        /// blocked, darker strip on row 1. The stairs down at (3, 3) go back to the pot plant room,
        /// and a one-tile floor at (8, 3) on the right edge leads to the piano room. No encounter
        /// lists are added.
        /// </summary>
        public static WorldMap generateStorageRoom()
        {
            WorldMap haunt_house_storage = new WorldMap(10, 7, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_storage_notSolid = haunt_house_storage.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_storage_objs = haunt_house_storage.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_storage_surface = haunt_house_storage.createLayerForThisMap(); //LAYER2

            Color floorColour = new Color(140, 85, 31);

            //Area
            new WorldMapColourPainter(haunt_house_storage_notSolid, new Rectangle(2, 2, 6, 4), floorColour, WorldMapCollision.Type.OPEN);
            // The row above the floor is painted BLOCKED in a darker brown instead of using a
            // front wall object. The wrong-pentagon room and the secret room use the same pair of
            // colours for their top rows.
            new WorldMapColourPainter(haunt_house_storage_notSolid, new Rectangle(2, 1, 6, 1), new Color(92, 64, 37), WorldMapCollision.Type.BLOCKED);

            //Goofy floor thingo
            new WorldMapTimberFloor(haunt_house_storage_objs, 2, 2);
            // Timber floor pieces go at columns 2 and 5 on rows 2 and 4, a 2 by 2 grid placed over
            // the floor on the object layer.
            new WorldMapTimberFloor(haunt_house_storage_objs, 5, 2);
            new WorldMapTimberFloor(haunt_house_storage_objs, 2, 4);
            new WorldMapTimberFloor(haunt_house_storage_objs, 5, 4);

            //Stairs down
            new WorldMapStairsDown(haunt_house_storage_objs, 3, 3);

            //Transitions
            new WorldMapTransition(haunt_house_storage_objs, 3, 3, MapID.HAUNTED_HOUSE_POTPLANT_ROOM, 10, 3, CharacterMovement.Direction.DOWN); //Back
            // This transition lands facing RIGHT at (2, 2) in the piano room, one step right of
            // that room's back transition at (1, 2). That transition returns the party here facing
            // LEFT at (7, 3), one step left of this one at (8, 3).
            new WorldMapTransition(haunt_house_storage_objs, 8, 3, MapID.HAUNTED_HOUSE_PIANO_ROOM, 2, 2, CharacterMovement.Direction.RIGHT); //Next area

            // Column 8 lies outside the main floor's columns 2 to 7, so the exit tile needs its
            // own painter. Here it is added after the transitions, the reverse of the order used
            // in the other rooms.
            new WorldMapColourPainter(haunt_house_storage_notSolid, new Rectangle(8, 3, 1, 1), floorColour, WorldMapCollision.Type.OPEN); //Exit floor
            //Add cardboard boxes to hide
            new WorldMapCardboardBox(haunt_house_storage_surface, 2, 2);
            new WorldMapCardboardBox(haunt_house_storage_surface, 5, 5);
            // The boxes at (2, 2), (5, 5) and (6, 5) go on the surface layer. The first shares its
            // tile with a timber floor piece on the object layer.
            new WorldMapCardboardBox(haunt_house_storage_surface, 6, 5);

            return haunt_house_storage;
        }

        /// <summary>
        /// Piano room, 15 by 11, in a pale green floor that the rooms after it reuse. The party
        /// enters at (2, 2) from a two-tile strip at columns 1 and 2 of row 2, which joins the main
        /// floor at columns 3 to 12 and rows 2 to 8. The exit (8, 9) leads to the room after the
        /// piano. From this room on, several generators put their front walls on the non-solid
        /// layer instead of the object layer.
        /// </summary>
        public static WorldMap generatePianoRoom()
        {
            WorldMap haunt_house_piano = new WorldMap(15, 11, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_piano_notSolid = haunt_house_piano.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_piano_objs = haunt_house_piano.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_piano_surface = haunt_house_piano.createLayerForThisMap(); //LAYER2

            Color floorColour = new Color(139, 177, 134);

            //ROOM HERE
            new WorldMapHauntedHouseFrontWall(haunt_house_piano_notSolid, new Rectangle(1, 1, 12, 1), false, true);
            new WorldMapColourPainter(haunt_house_piano_notSolid, new Rectangle(1, 2, 2, 1), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_piano_notSolid, new Rectangle(3, 2, 10, 7), floorColour, WorldMapCollision.Type.OPEN);
            // The exit tile (8, 9) sits just below the floor's last row, 8. The transition on it
            // lands at (14, 2) in the next room, one row below that room's door at (14, 1).
            new WorldMapColourPainter(haunt_house_piano_notSolid, new Rectangle(8, 9, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Bookcase and Window
            new WorldMapPushableBookcase(haunt_house_piano_surface, 11, 1); 
            // The window at (7, 1) and the bookcase at (11, 1) both sit in the top wall row, which
            // spans columns 1 to 12.
            new WorldMapHauntedHouseWindow(haunt_house_piano_objs, 7, 1);

            //Piano
            new WorldMapPiano(haunt_house_piano_surface, 4, 4);
            new WorldMapHauntedHouseRug(haunt_house_piano_objs, new Rectangle(7, 3, 3, 5));
            new WorldMapArmchair(haunt_house_piano_surface, 11, 5);
            // The drawers stand at (12, 5), on the right edge of the floor beside the armchair at
            // (11, 5).
            new WorldMapCastleDrawers(haunt_house_piano_surface, 12, 5);

            //Transitions
            new WorldMapTransition(haunt_house_piano_objs, 1, 2, MapID.HAUNTED_HOUSE_STORAGE_ROOM, 7, 3, CharacterMovement.Direction.LEFT); //Back
            new WorldMapTransition(haunt_house_piano_objs, 8, 9, MapID.HAUNTED_HOUSE_PIANO_AFTER_ROOM, 14, 2, CharacterMovement.Direction.DOWN); //Next area

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            // First of seven lists that the room after the piano and the dual pentagon room repeat
            // exactly, each room building its own copies. GHOST_PAINTER first appears in this
            // room.
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 280, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 550, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 770, 210));
            haunt_house_piano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 300, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 700, 210));
            haunt_house_piano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 300, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 550, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 800, 200));
            haunt_house_piano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 350, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 650, 210));
            haunt_house_piano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 240, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 480, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 810, 220));
            haunt_house_piano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 250, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 540, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 790, 210));
            haunt_house_piano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 350, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 600, 220));
            haunt_house_piano.addPossibleBattleEncounter(enemies);

            return haunt_house_piano;
        }

        /// <summary>
        /// Room after the piano, 22 by 22. From the door at (14, 1), floor runs down columns 13 to
        /// 15 to a band on rows 4 and 5 spanning columns 2 to 19. A right column at 18 to 19 and a
        /// centre column at 9 to 10 lead down to a second band on rows 10 and 11, and side columns
        /// at 3 to 4 and 18 to 19 continue to the bottom band on rows 17 and 18. A funnel below
        /// that band leads to the exit (11, 20), and the centre column also runs below row 11 down
        /// to the chest at (9, 14).
        /// </summary>
        public static WorldMap generateRoomAfterPiano()
        {
            WorldMap haunt_house_afterpiano = new WorldMap(22, 22, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_afterpiano_notSolid = haunt_house_afterpiano.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_afterpiano_objs = haunt_house_afterpiano.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_afterpiano_surface = haunt_house_afterpiano.createLayerForThisMap(); //LAYER2

            Color floorColour = new Color(139, 177, 134);

            //Sort out the walls~
            new WorldMapHauntedHouseFrontWall(haunt_house_afterpiano_notSolid, new Rectangle(2, 3, 11, 1), true, true);
            // The row-1 pieces at columns 13 and 15 leave (14, 1) for the door piece and for the
            // transition back to the piano room.
            new WorldMapHauntedHouseFrontWall(haunt_house_afterpiano_notSolid, new Rectangle(13, 1, 1, 1), true, false);
            new WorldMapHauntedHouseFrontWall(haunt_house_afterpiano_notSolid, new Rectangle(15, 1, 1, 1), false, true);
            // The row-3 walls over columns 2 to 12 and 16 to 19 stand above the band on rows 4 and
            // 5, while columns 13 to 15 continue up to the door.
            new WorldMapHauntedHouseFrontWall(haunt_house_afterpiano_notSolid, new Rectangle(16, 3, 4, 1), true, true);

            // The row-9 wall over columns 3 to 8 stands above the left part of the band on rows 10
            // and 11, and the crack at (4, 9) is placed on it.
            new WorldMapHauntedHouseFrontWall(haunt_house_afterpiano_notSolid, new Rectangle(3, 9, 6, 1), true, true);

            //And the floor
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(2, 4, 11, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(13, 2, 3, 4), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(16, 4, 4, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(18, 6, 2, 4), floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(9, 6, 2, 4), floorColour, WorldMapCollision.Type.OPEN);

            // The row-9 wall over columns 11 to 17 leaves columns 9 and 10 open, so the centre
            // column passes from rows 6 to 9 into row 10 and beyond.
            new WorldMapHauntedHouseFrontWall(haunt_house_afterpiano_notSolid, new Rectangle(11, 9, 7, 1), true, true);

            // The row-16 wall over columns 5 to 17 stands above the bottom band. The painting at
            // (9, 16) and the lamp at (15, 16) sit on it.
            new WorldMapHauntedHouseFrontWall(haunt_house_afterpiano_notSolid, new Rectangle(5, 16, 13, 1), true, true);
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(9, 10, 2, 5), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(3, 10, 6, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(11, 10, 9, 2), floorColour, WorldMapCollision.Type.OPEN);
            
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(3, 12, 2, 7), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(18, 12, 2, 7), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(5, 17, 13, 2), floorColour, WorldMapCollision.Type.OPEN);

            //Exit
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(10, 19, 3, 1), floorColour, WorldMapCollision.Type.OPEN);
            // The exit funnel is row 19 at columns 10 to 12, under the bottom band, then the
            // single tile (11, 20), where the transition to the dual pentagon room is placed.
            new WorldMapColourPainter(haunt_house_afterpiano_notSolid, new Rectangle(11, 20, 1, 1), floorColour, WorldMapCollision.Type.OPEN);


            //Place lamps/potplants etc.
            new WorldMapHauntedHousePotPlant(haunt_house_afterpiano_surface, 2, 4);
            new WorldMapHauntedHousePotPlant(haunt_house_afterpiano_surface, 9, 13);

            new WorldMapHauntedHouseLamp(haunt_house_afterpiano_surface, 8, 3, false);
            new WorldMapHauntedHouseLamp(haunt_house_afterpiano_surface, 14, 9, false);

            //The Paintings
            new WorldMapHauntedHousePainting(haunt_house_afterpiano_objs, 9, 16, 1);

            new WorldMapHauntedHouseLamp(haunt_house_afterpiano_surface, 15, 16, true);

            //Cracking
            new WorldMapHauntedHouseWallCrack(haunt_house_afterpiano_objs, 4, 9);

            //Door
            new WorldMapHauntedHouseFrontWallDoor(haunt_house_afterpiano_objs, 14, 1, true);

            //Transitions
            //Standard treasure to get to dual pentagon room
            new WorldMapTreasureChest(haunt_house_afterpiano_surface, 9, 14, TreasureChestID.HAUNTED_HOUSE_POFFERTJES, "poffertjes");

            new WorldMapTransition(haunt_house_afterpiano_objs, 14, 1, MapID.HAUNTED_HOUSE_PIANO_ROOM, 8, 8, CharacterMovement.Direction.UP); //Back to piano room
            // This transition lands at (3, 2) in the dual pentagon room, below its door at (3, 1).
            // That door's transition returns the party to (11, 19), one row above this exit tile.
            new WorldMapTransition(haunt_house_afterpiano_objs, 11, 20, MapID.HAUNTED_HOUSE_DUAL_PENTAGON, 3, 2, CharacterMovement.Direction.DOWN); //Next area

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 280, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 550, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 770, 210));
            haunt_house_afterpiano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 300, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 700, 210));
            haunt_house_afterpiano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 300, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 550, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 800, 200));
            haunt_house_afterpiano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 350, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 650, 210));
            haunt_house_afterpiano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 240, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 480, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 810, 220));
            haunt_house_afterpiano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 250, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 540, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 790, 210));
            haunt_house_afterpiano.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 350, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 600, 220));
            haunt_house_afterpiano.addPossibleBattleEncounter(enemies);

            return haunt_house_afterpiano;
        }

        /// <summary>
        /// Dual pentagon room, 23 by 7. The party arrives at (3, 2) below a plain door at (3, 1),
        /// and a band on rows 4 and 5 runs east to two alcoves on rows 2 and 3. The alcoves, at
        /// columns 14 to 16 and 18 to 20, each sit under a pentagon door. The door at (15, 1) leads
        /// to the small wrong-pentagon map and back, and the one at (19, 1) leads on to the
        /// bathroom.
        /// </summary>
        public static WorldMap generateDualPentagonRoom()
        {
            WorldMap haunt_house_dualpentagon = new WorldMap(23, 7, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_dualpentagon_notSolid = haunt_house_dualpentagon.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_dualpentagon_objs = haunt_house_dualpentagon.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_dualpentagon_surface = haunt_house_dualpentagon.createLayerForThisMap(); //LAYER2

            Color floorColour = new Color(139, 177, 134);

            //room
            new WorldMapHauntedHouseFrontWall(haunt_house_dualpentagon_notSolid, new Rectangle(2, 1, 1, 1), true, false);
            new WorldMapHauntedHouseFrontWall(haunt_house_dualpentagon_notSolid, new Rectangle(4, 1, 1, 1), false, true);

            // The row-3 wall over columns 5 to 13 stands above the band, and the lamp at (9, 3) is
            // placed in it.
            new WorldMapHauntedHouseFrontWall(haunt_house_dualpentagon_notSolid, new Rectangle(5, 3, 9, 1), true, true);

            new WorldMapHauntedHouseFrontWall(haunt_house_dualpentagon_notSolid, new Rectangle(14, 1, 1, 1), true, false);
            new WorldMapHauntedHouseFrontWall(haunt_house_dualpentagon_notSolid, new Rectangle(16, 1, 1, 1), false, true);
            // A single wall tile at (17, 3) stands between the two alcoves, which are painted at
            // columns 14 to 16 and 18 to 20; column 17 of rows 1 and 2 gets no painter. The lamp
            // at (17, 3) is placed on this tile.
            new WorldMapHauntedHouseFrontWall(haunt_house_dualpentagon_notSolid, new Rectangle(17, 3, 1, 1), true, true);

            new WorldMapHauntedHouseFrontWall(haunt_house_dualpentagon_notSolid, new Rectangle(18, 1, 1, 1), true, false);
            new WorldMapHauntedHouseFrontWall(haunt_house_dualpentagon_notSolid, new Rectangle(20, 1, 1, 1), false, true);

            new WorldMapColourPainter(haunt_house_dualpentagon_notSolid, new Rectangle(2, 2, 3, 4), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_dualpentagon_notSolid, new Rectangle(5, 4, 9, 2), floorColour, WorldMapCollision.Type.OPEN);


            new WorldMapColourPainter(haunt_house_dualpentagon_notSolid, new Rectangle(14, 4, 7, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_dualpentagon_notSolid, new Rectangle(14, 2, 3, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_dualpentagon_notSolid, new Rectangle(18, 2, 3, 2), floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapHauntedHouseLamp(haunt_house_dualpentagon_surface, 17, 3, false);
            new WorldMapHauntedHouseLamp(haunt_house_dualpentagon_surface, 9, 3, false);

            new WorldMapHauntedHouseFrontWallDoor(haunt_house_dualpentagon_objs, 3, 1, true);

            // Pentagon doors 2 and 3 sit in the gaps that the single-tile wall pieces leave at
            // columns 15 and 19 of row 1.
            new WorldMapPentagonDoor(haunt_house_dualpentagon_surface, 15, 1, 2); //Second from left
            new WorldMapPentagonDoor(haunt_house_dualpentagon_surface, 19, 1, 3); //Right

            new WorldMapTransition(haunt_house_dualpentagon_objs, 3, 1, MapID.HAUNTED_HOUSE_PIANO_AFTER_ROOM, 11, 19, CharacterMovement.Direction.UP); //Back to piano area
            // This transition lands at (3, 3) in the wrong-pentagon room, one row above its exit
            // (3, 4). That exit sends the party back here to (15, 2).
            new WorldMapTransition(haunt_house_dualpentagon_objs, 15, 1, MapID.HAUNTED_HOUSE_WRONG_PENTAGON, 3, 3, CharacterMovement.Direction.UP); //Wrong pentagon
            // This transition lands at (3, 7) in the bathroom, one row above its exit (3, 8),
            // which returns the party here to (19, 2).
            new WorldMapTransition(haunt_house_dualpentagon_objs, 19, 1, MapID.HAUNTED_HOUSE_BATHROOM, 3, 7, CharacterMovement.Direction.UP); //Right pentagon

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 280, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 550, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 770, 210));
            haunt_house_dualpentagon.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 300, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 700, 210));
            haunt_house_dualpentagon.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 300, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 550, 200));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CYMBAL_SIMIAN, 800, 200));
            haunt_house_dualpentagon.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 350, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 650, 210));
            haunt_house_dualpentagon.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 240, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 480, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 810, 220));
            haunt_house_dualpentagon.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 250, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 540, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 790, 210));
            haunt_house_dualpentagon.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 350, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 600, 220));
            haunt_house_dualpentagon.addPossibleBattleEncounter(enemies);

            return haunt_house_dualpentagon;
        }

        /// <summary>
        /// Wrong-pentagon room, 6 by 6: a blocked top row, a 3 by 2 floor at columns 2 to 4 on rows
        /// 2 and 3, a sign, and one exit tile (3, 4) back to the dual pentagon room. No encounter
        /// lists are added.
        /// </summary>
        public static WorldMap generatePentagonWrongDoor()
        {
            WorldMap haunt_house_wrongPentagon = new WorldMap(6, 6, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_wrongPentagon_notSolid = haunt_house_wrongPentagon.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_wrongPentagon_objs = haunt_house_wrongPentagon.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_wrongPentagon_surface = haunt_house_wrongPentagon.createLayerForThisMap(); //LAYER2

            Color floorColour = new Color(140, 85, 31);

            //the floor bits
            new WorldMapColourPainter(haunt_house_wrongPentagon_notSolid, new Rectangle(2, 1, 3, 1), new Color(92, 64, 37), WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(haunt_house_wrongPentagon_notSolid, new Rectangle(2, 2, 3, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapTimberFloor(haunt_house_wrongPentagon_objs, 2, 2);

            //Exit lol
            new WorldMapColourPainter(haunt_house_wrongPentagon_notSolid, new Rectangle(3, 4, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Add a funny sign
            CutsceneText signOverlay = new CutsceneText(TextOverlay.Background.SIGN, null);
            signOverlay.addSimpleLine("You chose... poorly...");

            // The sign stands at (4, 2), inside the floor and diagonally up and to the right of
            // the arrival tile (3, 3). Its whole text is the single line added just above.
            new WorldMapSign(haunt_house_wrongPentagon_surface, 4, 2, signOverlay);
            new WorldMapTransition(haunt_house_wrongPentagon_objs, 3, 4, MapID.HAUNTED_HOUSE_DUAL_PENTAGON, 15, 2, CharacterMovement.Direction.DOWN);

            return haunt_house_wrongPentagon;
        }

        /// <summary>
        /// Bathroom, 16 by 10. Its floors use WorldMapNeroPurpleFloor rectangles instead of colour
        /// painters, so this method passes no collision type for them. A left block covers rows 4
        /// to 6 over columns 2 to 10 and exits downward through row 7 to (3, 8). A right block
        /// covers columns 11 to 13 on rows 2 to 6 and rises to the door at (12, 1). The two blocks
        /// meet along the column 10/11 boundary on rows 4 to 6.
        /// </summary>
        public static WorldMap generateBathroom()
        {
            WorldMap haunt_house_bath = new WorldMap(16, 10, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_bath_notSolid = haunt_house_bath.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_bath_objs = haunt_house_bath.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_bath_surface = haunt_house_bath.createLayerForThisMap(); //LAYER2

            // As in the other rooms, wall only collects each new object and is never read back.
            WorldMapObject wall;

            //Floor
            wall = new WorldMapHauntedHouseFrontWall(haunt_house_bath_notSolid, new Rectangle(2, 3, 9, 1), true, true); //Wall
            // The wall on row 3, over columns 2 to 10, stands above this floor on rows 4 to 6. The
            // bath at (2, 3), the sink at (7, 3), the towel rack at (9, 3) and the crack at (10,
            // 3) are all placed in that wall row.
            wall = new WorldMapNeroPurpleFloor(haunt_house_bath_notSolid, new Rectangle(2, 4, 9, 3)); //BathFloor

            //Some props
            wall = new WorldMapHauntedHouseBath(haunt_house_bath_surface, 2, 3);
            wall = new WorldMapHauntedHouseSink(haunt_house_bath_objs, 7, 3);
            wall = new WorldMapHauntedHouseBathmat(haunt_house_bath_objs, 2, 5);
            wall = new WorldMapHauntedHouseTowelRack(haunt_house_bath_objs, 9, 3);

            //Leave the bath
            wall = new WorldMapNeroPurpleFloor(haunt_house_bath_notSolid, new Rectangle(2, 7, 3, 1));
            // Row 7 at columns 2 to 4, then the single tile (3, 8), form the way out, and the
            // transition back to the dual pentagon room sits on (3, 8).
            wall = new WorldMapNeroPurpleFloor(haunt_house_bath_notSolid, new Rectangle(3, 8, 1, 1));

            //Walls
            wall = new WorldMapHauntedHouseFrontWall(haunt_house_bath_notSolid, new Rectangle(11, 1, 1, 1), true, false);
            // The row-1 pieces at columns 11 and 13 leave (12, 1) for the door piece and for the
            // transition onward.
            wall = new WorldMapHauntedHouseFrontWall(haunt_house_bath_notSolid, new Rectangle(13, 1, 1, 1), false, true);

            //Floor
            wall = new WorldMapNeroPurpleFloor(haunt_house_bath_notSolid, new Rectangle(11, 2, 3, 5));

            //Wall cracking
            wall = new WorldMapHauntedHouseWallCrack(haunt_house_bath_objs, 10, 3);

            //Hide the main door
            wall = new WorldMapHauntedHouseFrontWallDoor(haunt_house_bath_objs, 12, 1, true);

            //Transitions
            new WorldMapTransition(haunt_house_bath_objs, 3, 8, MapID.HAUNTED_HOUSE_DUAL_PENTAGON, 19, 2, CharacterMovement.Direction.DOWN); //Back
            // This transition lands at (9, 5) in the MRMALOO room, one row above its exit (9, 6),
            // which returns the party here to (12, 2).
            new WorldMapTransition(haunt_house_bath_objs, 12, 1, MapID.HAUNTED_HOUSE_MRMALOO, 9, 5, CharacterMovement.Direction.UP); //Next area

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            // These four lists repeat exactly in the trophy room. GHOST_DUSTER appears first in
            // this room and is used only in these two rooms.
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 550, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_DUSTER, 770, 210));
            haunt_house_bath.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 300, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 700, 210));
            haunt_house_bath.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 300, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_DUSTER, 550, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 800, 210));
            haunt_house_bath.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_DUSTER, 320, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 550, 210));
            haunt_house_bath.addPossibleBattleEncounter(enemies);

            return haunt_house_bath;
        }

        /// <summary>
        /// Switch room, 21 by 9, with a single floor band on rows 3 to 5 across columns 2 to 18 and
        /// a painting at (9, 2) above the arrival column. Five wrong switches each get a colour and
        /// the shared SwitchHUD. One right switch at (13, 3) gets the door at (17, 2), whose state
        /// comes from bHauntedHouseMrMalooSolved. The door leads on to the trophy room, and the
        /// exit (9, 6) goes back to the bathroom.
        /// </summary>
        public static WorldMap generateMrMalooRoom()
        {
            WorldMap haunt_house_malooRoom = new WorldMap(21, 9, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_malooRoom_notSolid = haunt_house_malooRoom.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_malooRoom_objs = haunt_house_malooRoom.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_malooRoom_surface = haunt_house_malooRoom.createLayerForThisMap(); //LAYER2

            WorldMapObject wallObject;

            Color floorColour = new Color(139, 177, 134);

            //Left bit
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_malooRoom_notSolid, new Rectangle(2, 2, 13, 1), true, false);
            wallObject = new WorldMapColourPainter(haunt_house_malooRoom_notSolid, new Rectangle(2, 3, 13, 3), floorColour, WorldMapCollision.Type.OPEN);

            //Right room
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_malooRoom_notSolid, new Rectangle(15, 2, 2, 1), false, false);
            // This floor at columns 15 to 18 continues the band from columns 2 to 14 on the same
            // rows 3 to 5.
            wallObject = new WorldMapColourPainter(haunt_house_malooRoom_notSolid, new Rectangle(15, 3, 4, 3), floorColour, WorldMapCollision.Type.OPEN);

            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_malooRoom_notSolid, new Rectangle(18, 2, 1, 1), false, true);

            //The door that blocks you
            WorldMapObject doorObject = new WorldMapHauntedHouseFrontWallDoor(haunt_house_malooRoom_objs, 17, 2,
                StaticGameVariables.variables.bHauntedHouseMrMalooSolved);
            //Switch board
            SwitchHUD switchHUD = new SwitchHUD(haunt_house_malooRoom_surface);

            //And the 6 switches
            wallObject = new WorldMapMrMalooWrongSwitch(haunt_house_malooRoom_objs, 3, 3, Color.Red, switchHUD);
            // The wrong switches at columns 3, 5, 7, 11 and 15 of row 3 each get a distinct colour
            // and the same switchHUD reference. No switch stands at column 9, under the painting
            // at (9, 2).
            wallObject = new WorldMapMrMalooWrongSwitch(haunt_house_malooRoom_objs, 5, 3, Color.Green, switchHUD);
            wallObject = new WorldMapMrMalooWrongSwitch(haunt_house_malooRoom_objs, 7, 3, Color.Gray, switchHUD);

            wallObject = new WorldMapMrMalooWrongSwitch(haunt_house_malooRoom_objs, 11, 3, Color.Violet, switchHUD);
            // The right switch is the only one of the six given doorObject instead of the HUD, so
            // it alone holds a reference to the door at (17, 2).
            wallObject = new WorldMapMrMalooRightSwitch(haunt_house_malooRoom_objs, 13, 3, doorObject);
            wallObject = new WorldMapMrMalooWrongSwitch(haunt_house_malooRoom_objs, 15, 3, Color.OrangeRed, switchHUD);

            //And the painting
            wallObject = new WorldMapMalooPainting(haunt_house_malooRoom_objs, 9, 2);

            //Standard floor to leave
            wallObject = new WorldMapColourPainter(haunt_house_malooRoom_notSolid, new Rectangle(9, 6, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Some decorations
            wallObject = new WorldMapHauntedHousePotPlant(haunt_house_malooRoom_surface, 2, 3);
            wallObject = new WorldMapHauntedHousePotPlant(haunt_house_malooRoom_surface, 18, 3);
            wallObject = new WorldMapHauntedHouseLamp(haunt_house_malooRoom_surface, 5, 2, false);
            wallObject = new WorldMapHauntedHouseLamp(haunt_house_malooRoom_surface, 13, 2, false);

            //Transitions
            wallObject = new WorldMapTransition(haunt_house_malooRoom_objs, 9, 6, MapID.HAUNTED_HOUSE_BATHROOM, 12, 2, CharacterMovement.Direction.DOWN); //Back
            // This transition lands at (6, 13) in the trophy room, one row above its exit (6, 14).
            // That exit returns the party here to (17, 3), one row below the door.
            wallObject = new WorldMapTransition(haunt_house_malooRoom_objs, 17, 2, MapID.HAUNTED_HOUSE_TROPHY, 6, 13, CharacterMovement.Direction.UP); //Next area

            return haunt_house_malooRoom;
        }

        /// <summary>
        /// Trophy room, 12 by 16. A top strip on rows 2 to 4 over columns 2 to 9 leads up to a door
        /// at (6, 1) for the corpse room. It also leads right into a short side passage at columns
        /// 10 and 11 of row 4, whose end (11, 4) leads to the trophy treasure room. A long hall at
        /// columns 4 to 8, rows 5 to 13, runs down to the exit (6, 14).
        /// </summary>
        public static WorldMap generateTrophyRoom()
        {
            WorldMap haunt_house_trophy = new WorldMap(12, 16, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_trophy_notSolid = haunt_house_trophy.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_trophy_objs = haunt_house_trophy.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_trophy_surface = haunt_house_trophy.createLayerForThisMap(); //LAYER2

            WorldMapObject wallObject;

            Color floorColour = new Color(139, 177, 134);

            //Top wall bit
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_trophy_objs, new Rectangle(2, 1, 4, 1), true, false);
            // The trophy case goes on the surface layer at (2, 1), the first tile of the left wall
            // piece, which covers columns 2 to 5.
            wallObject = new WorldMapTrophyCase(haunt_house_trophy_surface, 2, 1); //Trophies

            wallObject = new WorldMapColourPainter(haunt_house_trophy_notSolid, new Rectangle(2, 2, 8, 3), floorColour, WorldMapCollision.Type.OPEN);

            // The door at (6, 1) sits between the left piece (columns 2 to 5) and the right piece
            // (columns 7 to 9) and passes a literal true. The transition to the corpse room is
            // placed on the same tile.
            wallObject = new WorldMapHauntedHouseFrontWallDoor(haunt_house_trophy_objs, 6, 1, true);
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_trophy_objs, new Rectangle(7, 1, 3, 1), false, true);

            //Decorations
            wallObject = new WorldMapHauntedHousePotPlant(haunt_house_trophy_surface, 9, 2);

            // A two-column wall on row 3, over columns 10 and 11, caps the side passage painted on
            // row 4 below it.
            wallObject = new WorldMapHauntedHouseFrontWall(haunt_house_trophy_objs, new Rectangle(10, 3, 2, 1), true, false);
            wallObject = new WorldMapColourPainter(haunt_house_trophy_notSolid, new Rectangle(10, 4, 2, 1), floorColour, WorldMapCollision.Type.OPEN);

            wallObject = new WorldMapColourPainter(haunt_house_trophy_notSolid, new Rectangle(4, 5, 5, 7), floorColour, WorldMapCollision.Type.OPEN);
            // The two painters cover rows 5 to 11 and rows 12 to 13 of the same columns 4 to 8,
            // nine rows of hall in all. The rug covers columns 5 to 7 on rows 5 to 12.
            wallObject = new WorldMapColourPainter(haunt_house_trophy_notSolid, new Rectangle(4, 12, 5, 2), floorColour, WorldMapCollision.Type.OPEN);
            wallObject = new WorldMapHauntedHouseRug(haunt_house_trophy_objs, new Rectangle(5, 5, 3, 8));

            //Leave
            wallObject = new WorldMapColourPainter(haunt_house_trophy_notSolid, new Rectangle(6, 14, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Transitions
            new WorldMapTransition(haunt_house_trophy_objs, 6, 14, MapID.HAUNTED_HOUSE_MRMALOO, 17, 3, CharacterMovement.Direction.DOWN); //Back
            // This transition lands facing RIGHT at (3, 6) in the treasure room, one step right of
            // its exit (2, 6). That exit returns the party here facing LEFT at (10, 4), one step
            // left of this tile (11, 4).
            new WorldMapTransition(haunt_house_trophy_objs, 11, 4, MapID.HAUNTED_HOUSE_TROPHY_TREASURE, 3, 6, CharacterMovement.Direction.RIGHT); //Special treasure right
            // This transition lands at (3, 8) in the corpse room, one row above its exit (3, 9),
            // which returns the party here to (6, 2), just below the door.
            new WorldMapTransition(haunt_house_trophy_objs, 6, 1, MapID.HAUNTED_HOUSE_CORPSE, 3, 8, CharacterMovement.Direction.UP); //Next area

            //Battle===
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_PAINTER, 280, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.RAVING_RAVEN, 550, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_DUSTER, 770, 210));
            haunt_house_trophy.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 300, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 700, 210));
            haunt_house_trophy.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 300, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_DUSTER, 550, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BALLOON_GHOST, 800, 210));
            haunt_house_trophy.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GHOST_DUSTER, 320, 210));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TRICKMASTER, 550, 210));
            haunt_house_trophy.addPossibleBattleEncounter(enemies);

            return haunt_house_trophy;
        }

        /// <summary>
        /// Trophy treasure room, 14 by 9. A main floor at columns 4 to 12, rows 2 to 6, holds the
        /// chest at (8, 3) between two rugs. A two-tile entry at columns 2 and 3 of row 6 is capped
        /// by a wall on row 5. The only transition is the way back, at (2, 6), and no encounter
        /// lists are added.
        /// </summary>
        public static WorldMap generateTrophyTreasureRoom()
        {
            WorldMap haunt_house_trophyTreasure = new WorldMap(14, 9, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_trophyTreasure_notSolid = haunt_house_trophyTreasure.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_trophyTreasure_objs = haunt_house_trophyTreasure.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_trophyTreasure_surface = haunt_house_trophyTreasure.createLayerForThisMap(); //LAYER2

            WorldMapObject mapObject;

            Color floorColour = new Color(139, 177, 134);

            //Floor
            mapObject = new WorldMapHauntedHouseFrontWall(haunt_house_trophyTreasure_objs, new Rectangle(4, 1, 9, 1), true, true);
            mapObject = new WorldMapColourPainter(haunt_house_trophyTreasure_notSolid, new Rectangle(4, 2, 9, 5), floorColour, WorldMapCollision.Type.OPEN);

            //Add big red mats and light
            mapObject = new WorldMapHauntedHouseRug(haunt_house_trophyTreasure_objs, new Rectangle(5, 3, 2, 3));
            mapObject = new WorldMapHauntedHouseRug(haunt_house_trophyTreasure_objs, new Rectangle(10, 3, 2, 3));
            // The lamp stands at (8, 1) in the top wall row, directly above the chest's column 8,
            // with the rugs at columns 5 to 6 and 10 to 11 on either side.
            mapObject = new WorldMapHauntedHouseLamp(haunt_house_trophyTreasure_surface, 8, 1, true);

            //Treasure chest block thing
            mapObject = new WorldMapHauntedHouseFrontWall(haunt_house_trophyTreasure_objs, new Rectangle(2, 5, 2, 1), false, true);
            // This entry strip at columns 2 and 3 joins the main floor on row 6 at the column 3/4
            // boundary.
            mapObject = new WorldMapColourPainter(haunt_house_trophyTreasure_notSolid, new Rectangle(2, 6, 2, 1), floorColour, WorldMapCollision.Type.OPEN);

            //And the treasure chest
            new WorldMapTreasureChest(haunt_house_trophyTreasure_surface, 8, 3, TreasureChestID.HAUNTED_HOUSE_HEAVYSWORD, "heavysword");

            //Transitions
            new WorldMapTransition(haunt_house_trophyTreasure_objs, 2, 6, MapID.HAUNTED_HOUSE_TROPHY, 10, 4, CharacterMovement.Direction.LEFT); //Back

            return haunt_house_trophyTreasure;
        }

        /// <summary>
        /// Corpse room, 27 by 11. One long hall on rows 5 to 8 spans columns 2 to 21 under a top
        /// wall on row 4. A small enclosed block at columns 22 to 24, rows 3 to 8, has a top row 2
        /// that leaves (23, 2) for the pentagon door. The exit (3, 9) returns to the trophy room.
        /// The pentagon door's tile has no WorldMapTransition; HauntedHouseTransition2a covers it
        /// instead and starts the boss cutscene in the theatre.
        /// </summary>
        public static WorldMap generateCorpseRoom()
        {
            WorldMap haunt_house_corpse = new WorldMap(27, 11, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_corpse_notSolid = haunt_house_corpse.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_corpse_objs = haunt_house_corpse.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_corpse_surface = haunt_house_corpse.createLayerForThisMap(); //LAYER2

            WorldMapObject walls;

            Color floorColour = new Color(139, 177, 134);

            //First bunch
            walls = new WorldMapHauntedHouseFrontWall(haunt_house_corpse_objs, new Rectangle(2, 4, 14, 1), true, false);

            walls = new WorldMapColourPainter(haunt_house_corpse_notSolid, new Rectangle(2, 5, 2, 4), floorColour, WorldMapCollision.Type.OPEN);
            // The painters at columns 2 to 3 and 4 to 15, over the same rows 5 to 8, join into one
            // floor, and the exit tile (3, 9) sits under the first.
            walls = new WorldMapColourPainter(haunt_house_corpse_notSolid, new Rectangle(4, 5, 12, 4), floorColour, WorldMapCollision.Type.OPEN);
            walls = new WorldMapColourPainter(haunt_house_corpse_notSolid, new Rectangle(3, 9, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //The second bunch
            walls = new WorldMapHauntedHouseFrontWall(haunt_house_corpse_objs, new Rectangle(16, 4, 6, 1), false, true);
            walls = new WorldMapColourPainter(haunt_house_corpse_notSolid, new Rectangle(16, 5, 6, 4), floorColour, WorldMapCollision.Type.OPEN);

            //The third bunch (a house)
            walls = new WorldMapHauntedHouseFrontWall(haunt_house_corpse_objs, new Rectangle(22, 2, 1, 1), true, false);
            walls = new WorldMapHauntedHouseFrontWall(haunt_house_corpse_objs, new Rectangle(24, 2, 1, 1), false, true);
            walls = new WorldMapColourPainter(haunt_house_corpse_notSolid, new Rectangle(22, 3, 3, 6), floorColour, WorldMapCollision.Type.OPEN);

            //Carpet and decorations
            walls = new WorldMapHauntedHouseRug(haunt_house_corpse_objs, new Rectangle(5, 6, 17, 2));
            // The grandfather clock goes at (4, 3), one row above the hall's top wall on row 4.
            walls = new WorldMapGrandfatherClock(haunt_house_corpse_surface, 4, 3);
            walls = new WorldMapHauntedHousePotPlant(haunt_house_corpse_surface, 8, 5);
            walls = new WorldMapHauntedHousePotPlant(haunt_house_corpse_surface, 12, 5);
            walls = new WorldMapHauntedHousePotPlant(haunt_house_corpse_surface, 16, 5);
            walls = new WorldMapHauntedHouseLamp(haunt_house_corpse_surface, 10, 4, false);
            walls = new WorldMapHauntedHouseLamp(haunt_house_corpse_surface, 14, 4, false);
            walls = new WorldMapHauntedHousePotPlant(haunt_house_corpse_surface, 2, 6);

            //And, the corpse itself
            walls = new DonCarcassHauntedHouse(haunt_house_corpse_surface, 19, 6);

            //And, pentagon doorway
            walls = new WorldMapPentagonDoor(haunt_house_corpse_surface, 23, 2, 4); //in house

            // This transition lands at (6, 2) in the trophy room, below its door at (6, 1). The
            // next object is not a WorldMapTransition: it claims (23, 2) through the Rectangle
            // fixed in its constructor, the same tile as the pentagon door, so moving either one
            // means editing both.
            walls = new WorldMapTransition(haunt_house_corpse_objs, 3, 9, MapID.HAUNTED_HOUSE_TROPHY, 6, 2, CharacterMovement.Direction.DOWN); //Back

            //Into the theatre
            walls = new HauntedHouseTransition2a(haunt_house_corpse_objs);

            return haunt_house_corpse;
        }

        /// <summary>
        /// Theatre, 14 by 17, the only room here with four layers. A stage on rows 3 and 4 has
        /// curtains at (2, 1) on three layers and an edge and stairs on row 5. An audience floor at
        /// columns 2 to 11, rows 5 to 14, is filled with seats around a central aisle leading to
        /// the exit (7, 15). HauntedHouseTransition2a places the party at (7, 14) before the boss
        /// cutscene runs, and a transition on the stage at (2, 3) leads to
        /// TWP_SECRET_PLACE_IN_MANS.
        /// </summary>
        public static WorldMap generateTheatreRoom()
        {
            WorldMap haunt_house_theatre = new WorldMap(14, 17, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_theatre_notSolid = haunt_house_theatre.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_theatre_objs = haunt_house_theatre.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_theatre_objs2 = haunt_house_theatre.createLayerForThisMap(); //LAYER2
            // With four layers, index 2 is objs2 rather than the surface layer.
            // HauntedHouseTransition2a and the boss cutscene's Maria sprite both use
            // getLayerAt(2), so on this map the party and the sprite share the side curtains'
            // layer, while the overhead curtains and the seats are on index 3.
            WorldMapLayer haunt_house_theatre_surface = haunt_house_theatre.createLayerForThisMap(); //LAYER3

            WorldMapObject theatreObjects;

            Color floorColour = new Color(61, 48, 66);
            //Stage
            //Curtains etc.
            theatreObjects = new WorldMapGhostStageCurtainsOverhead(haunt_house_theatre_surface, 2, 1);
            theatreObjects = new WorldMapGhostStageCurtainsSide(haunt_house_theatre_objs2, 2, 1);
            // The curtain set is three objects at the same origin (2, 1) on three layers: the back
            // on index 1, the sides on index 2 and the overhead on index 3. Each part therefore
            // keeps a fixed layer relative to the party, which is added on index 2.
            theatreObjects = new WorldMapGhostStageCurtainsBack(haunt_house_theatre_objs, 2, 1);

            //And floor
            new WorldMapColourPainter(haunt_house_theatre_notSolid, new Rectangle(2, 3, 10, 2), new Color(201, 158, 89), WorldMapCollision.Type.OPEN);
            // The timber floor pieces here go on the non-solid layer, at columns 2, 5 and 8 of row
            // 3, while the storage and secret rooms put theirs on the object layer.
            new WorldMapTimberFloor(haunt_house_theatre_notSolid, 2, 3);
            new WorldMapTimberFloor(haunt_house_theatre_notSolid, 5, 3);
            new WorldMapTimberFloor(haunt_house_theatre_notSolid, 8, 3);

            //Stage edge
            new WorldMapGhostStageEdge(haunt_house_theatre_objs, 2, 5);

            //Stairs up to the stage
            new WorldMapGhostStageStairs(haunt_house_theatre_objs, 7, 5);

            // The audience floor is two rectangles of five rows each, rows 5 to 9 and rows 10 to
            // 14, both over columns 2 to 11. Row 5 also holds the stage edge and stairs on the
            // object layer.
            new WorldMapColourPainter(haunt_house_theatre_notSolid, new Rectangle(2, 5, 10, 5), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_theatre_notSolid, new Rectangle(2, 10, 10, 5), floorColour, WorldMapCollision.Type.OPEN);

            //Leave
            new WorldMapColourPainter(haunt_house_theatre_notSolid, new Rectangle(7, 15, 1, 1), floorColour, WorldMapCollision.Type.OPEN);

            //Some seating
            for (int x = 0; x < 4; ++x)
            {
                // There are two blocks of seats. With x from 0 to 3 and y from 0 to 6, they cover
                // columns 2 to 5 and 8 to 11 on rows 6 to 12, 28 seats per block and 56 in all.
                // Columns 6 and 7 get none, leaving an aisle from the stairs at (7, 5) down to the
                // exit (7, 15), and rows 5, 13 and 14 stay clear too.
                for (int y = 0; y < 7; ++y)
                {
                    new WorldMapGhostStageSeat(haunt_house_theatre_surface, 2 + x, 6 + y);
                    new WorldMapGhostStageSeat(haunt_house_theatre_surface, 8 + x, 6 + y);
                }
            }
            //Some potplants
            new WorldMapHauntedHousePotPlant(haunt_house_theatre_surface, 2, 14);
            // The pot plants at (2, 14) and (11, 14) stand at the two ends of the last audience
            // row, below the seats.
            new WorldMapHauntedHousePotPlant(haunt_house_theatre_surface, 11, 14);

            //Exits
            new WorldMapTransition(haunt_house_theatre_objs, 7, 15, MapID.HAUNTED_HOUSE_CORPSE, 23, 3, CharacterMovement.Direction.DOWN); //Back
            // This transition sits at the stage's left end, (2, 3), on the same tile as the first
            // timber floor piece, and lands facing LEFT at (11, 5). The secret room's own exit at
            // (12, 5) sends the party back here facing RIGHT at (3, 3).
            new WorldMapTransition(haunt_house_theatre_objs, 2, 3, MapID.TWP_SECRET_PLACE_IN_MANS, 11, 5, CharacterMovement.Direction.LEFT); //Secret place!

            return haunt_house_theatre;
        }

        /// <summary>
        /// Secret room, 13 by 7: a timber floor over columns 2 to 10 and rows 2 to 5 under a
        /// blocked top row, and a two-tile strip at columns 11 and 12 of row 5 leading to the exit
        /// at (12, 5), which returns to the theatre stage. A WorldMapHauntedHouseSecretDon and a
        /// treasure chest stand one above the other at (6, 3) and (6, 4). No encounter lists are
        /// added.
        /// </summary>
        public static WorldMap generateSecretRoom()
        {
            WorldMap haunt_house_secret = new WorldMap(13, 7, MusicSongID.DUNGEON);
            WorldMapLayer haunt_house_secret_notSolid = haunt_house_secret.createLayerForThisMap(); //LAYER0
            WorldMapLayer haunt_house_secret_objs = haunt_house_secret.createLayerForThisMap(); //LAYER1
            WorldMapLayer haunt_house_secret_surface = haunt_house_secret.createLayerForThisMap(); //LAYER2

            Color floorColour = new Color(140, 85, 31);

            //The only floors in this one
            new WorldMapColourPainter(haunt_house_secret_notSolid, new Rectangle(2, 2, 9, 4), floorColour, WorldMapCollision.Type.OPEN);
            // Row 5 at columns 11 and 12 extends the floor's last row to the right edge, where the
            // exit transition sits on (12, 5).
            new WorldMapColourPainter(haunt_house_secret_notSolid, new Rectangle(11, 5, 2, 1), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(haunt_house_secret_notSolid, new Rectangle(2, 1, 9, 1), new Color(92, 64, 37), WorldMapCollision.Type.BLOCKED);

            // Six timber floor pieces go at columns 2, 5 and 8 on rows 2 and 4, a 3 by 2 grid over
            // the floor on the object layer.
            new WorldMapTimberFloor(haunt_house_secret_objs, 2, 2);
            new WorldMapTimberFloor(haunt_house_secret_objs, 5, 2);
            new WorldMapTimberFloor(haunt_house_secret_objs, 8, 2);

            new WorldMapTimberFloor(haunt_house_secret_objs, 2, 4);
            new WorldMapTimberFloor(haunt_house_secret_objs, 5, 4);
            new WorldMapTimberFloor(haunt_house_secret_objs, 8, 4);

            //And the SECRET! (and treasure chest)
            new WorldMapHauntedHouseSecretDon(haunt_house_secret_surface, 6, 3);
            // The chest passes a TreasureChestID and an item key string in the same form as the
            // other chests in this file.
            new WorldMapTreasureChest(haunt_house_secret_surface, 6, 4, TreasureChestID.OTHO_SECRET_TWP6502, "dilbertmadethese");

            //Exit
            new WorldMapTransition(haunt_house_secret_objs, 12, 5, MapID.HAUNTED_HOUSE_THEATRE, 3, 3, CharacterMovement.Direction.RIGHT); //Back

            return haunt_house_secret;
        }

        /// <summary>
        /// Cutscene for the Don cutscene room, started by HauntedHouseTransition1a. Each case of
        /// the switch below handles one scene number: it queues that scene's steps with addToScene
        /// or changes characters directly through GlobalWorldMapHandler, and setCutsceneDone ends
        /// the sequence. Ally slots 0, 1 and 2 are read by index, and slot 2 is taken off the map
        /// and cleared partway through.
        /// </summary>
        public class HauntedHouseDonMeetCutscene : CutsceneCutscene
        {
            /// <summary>
            /// Scene numbers 0 to 32 are handled; any other number matches no case and adds
            /// nothing. The locals text and twl are declared in one case and reused in later ones.
            /// C# allows this because a switch's sections share one scope, and each later case
            /// assigns them before use.
            /// </summary>
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    // Scenes 0 to 3 share one guard. Once bFollowDonAlreadyGone is set, the
                    // cutscene ends at scene 0; otherwise each of these scenes adds a
                    // CutsceneCharacterAutoPlayer step with no character and DOWN.
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        if (StaticGameVariables.variables.bFollowDonAlreadyGone)
                        {
                            setCutsceneDone();
                        }
                        else
                        {
                            addToScene(new CutsceneCharacterAutoPlayer(null, CharacterMovement.Direction.DOWN));
                        }
                        break;
                    case 4:
                        // The flag is set here, before any dialogue, so any later use of the
                        // trigger tile meets the guard above and ends the cutscene at scene 0.
                        StaticGameVariables.variables.bFollowDonAlreadyGone = true;
                        addToScene(new CutsceneTimeDelay(700));
                        break;
                    case 5:
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(750));
                        break;
                    case 6:
                        CutsceneText text = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                        // The player's chosen name comes from
                        // StaticGameVariables.variables.playerName. The two empty strings that
                        // follow add blank simple lines inside the same box.
                        text.addSimpleLine("...Um, " + StaticGameVariables.variables.playerName + "...");

                        text.addSimpleLine("");
                        text.addSimpleLine("");
                        text.addSimpleLine("We didn't have anyone else join us, did we?");
                        text.addSimpleLine("No ghosts or anything?");

                        addToScene(text);
                        break;
                    case 7:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(600));
                        break;
                    case 8:
                        // Speed is raised to 10 for the player and allies 0 and 1 during their
                        // moves to (5, 5), (4, 5) and (6, 5), a row of three facing UP, while the
                        // camera moves by (0, 115) with 55. The player's move passes true and the
                        // allies' moves pass false.
                        GlobalWorldMapHandler.getPlayerObject().setMoveSpeed(10);
                        GlobalWorldMapHandler.getAlly(0).setMoveSpeed(10);
                        GlobalWorldMapHandler.getAlly(1).setMoveSpeed(10);
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getPlayerObject(), new Point(5, 5), true, CharacterMovement.Direction.UP));
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getAlly(0), new Point(4, 5), false, CharacterMovement.Direction.UP));
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getAlly(1), new Point(6, 5), false, CharacterMovement.Direction.UP));

                        addToScene(new CutsceneCameraMove(new Point(0, 115), 55));
                        break;
                    case 9:
                        // The delay is queued first, but the three speeds are set back to 5 at
                        // once when scene 9 begins, not after the 350 delay ends.
                        addToScene(new CutsceneTimeDelay(350));
                        GlobalWorldMapHandler.getPlayerObject().setMoveSpeed(5);
                        GlobalWorldMapHandler.getAlly(0).setMoveSpeed(5);
                        GlobalWorldMapHandler.getAlly(1).setMoveSpeed(5);
                        break;
                    case 10:
                        // text was declared in scene 6's case and is reassigned here. The speaker
                        // label "???" is used until scene 12, where the following lines carry the
                        // label Don.
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "???");
                        text.addSimpleLine("I'm sorry, I didn't mean to scare you.");
                        text.addSimpleLine("I just wanted to know what you were doing here.");
                        addToScene(text);
                        break;
                    case 11:
                        text = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                        text.addSimpleLine("Who are you?");
                        addToScene(text);
                        break;
                    case 12:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Don");
                        text.addSimpleLine("My name is Don. I was a junior member of a gang,");
                        text.addSimpleLine("and was ordered to come here to find anything");
                        text.addSimpleLine("valuable to take.");
                        text.addSimpleLine("But I got lost in this huge place, in almost total");

                        // twl is declared here and reused in scenes 14 and 15 for lines containing
                        // a Tomato-coloured word. Each time, a new TextWriterLine is created
                        // before pieces are added, so a line already passed to addComplexLine is
                        // not changed.
                        TextWriterLine twl = new TextWriterLine();
                        twl.Add(new ColourText(Color.White, "darkness, and then I met... "));
                        twl.Add(new ColourText(Color.Tomato, "him"));
                        twl.Add(new ColourText(Color.White, "..."));
                        text.addComplexLine(twl);

                        addToScene(text);
                        break;
                    case 13:
                        text = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                        text.addSimpleLine("Who's \"him\"?");
                        addToScene(text);
                        break;
                    case 14:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Don");
                        text.addSimpleLine("He's huge, he hates strangers and his manners are");
                        text.addSimpleLine("awful.");
                        text.addSimpleLine("");
                        text.addSimpleLine("He struck my chest and stopped my heart. I only");
                        text.addSimpleLine("faintly heard a bit of his name while I was dying:");

                        twl = new TextWriterLine();
                        twl.Add(new ColourText(Color.Tomato, "O-something"));
                        twl.Add(new ColourText(Color.White, "..."));
                        text.addComplexLine(twl);

                        text.addSimpleLine("Nobody came to look for me, so my body was just");
                        text.addSimpleLine("left to rot...");

                        addToScene(text);
                        break;
                    case 15:
                        text = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                        text.addSimpleLine("But, we're here to rescue a friend, what if");

                        twl = new TextWriterLine();
                        twl.Add(new ColourText(Color.Tomato, "O-something"));
                        twl.Add(new ColourText(Color.White, " got her too!?"));
                        text.addComplexLine(twl);

                        addToScene(text);
                        break;
                    case 16:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Don");
                        text.addSimpleLine("Wow... saving a friend, that's so brave...");
                        addToScene(text);
                        break;
                    case 17:
                        // Ally slot 2 turns UP for this aside and turns back DOWN in scene 18.
                        GlobalWorldMapHandler.getAlly(2).setFaceDirection(CharacterMovement.Direction.UP);
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Don");
                        text.addSimpleLine("(Nobody would ever do that for me...)");
                        addToScene(text);
                        break;
                    case 18:
                        GlobalWorldMapHandler.getAlly(2).setFaceDirection(CharacterMovement.Direction.DOWN);
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Don");
                        text.addSimpleLine("But, please, you must go. It's far too dangerous");
                        text.addSimpleLine("up ahead. For your own sake, please leave before");
                        text.addSimpleLine("something terrible happens...");
                        addToScene(text);
                        break;
                    case 19:
                        // The camera moves by (0, 20) with 50 while ally 2 steps one tile UP.
                        addToScene(new CutsceneCameraMove(new Point(0, 20), 50));
                        addToScene(new CutsceneCharacterMove(GlobalWorldMapHandler.getAlly(2), CharacterMovement.Direction.UP, 1));
                        break;
                    case 20:
                        addToScene(new CutsceneTimeDelay(350));
                        break;
                    case 21:
                        // Scenes 21 to 25 work as a sequence. Ally 2 shows the DOTDOTDOT bubble
                        // for 700, then faces LEFT, RIGHT, LEFT and RIGHT with 265 between turns.
                        // Scenes 22 and 24 share one case, as do 23 and 25, so the second pair
                        // repeats the first.
                        GlobalWorldMapHandler.getAlly(2).setOverheadBubble(WorldMapCharacterObject.OverheadBubble.DOTDOTDOT);
                        addToScene(new CutsceneTimeDelay(700));
                        break;
                    case 22:
                    case 24:
                        GlobalWorldMapHandler.getAlly(2).setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        GlobalWorldMapHandler.getAlly(2).setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(265));
                        break;
                    case 23:
                    case 25:
                        GlobalWorldMapHandler.getAlly(2).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        addToScene(new CutsceneTimeDelay(265));
                        break;
                    case 26:
                        // Ally 2's speed becomes 13 for this two-tile move DOWN and stays so for
                        // the five-tile move RIGHT in scene 28. It is never reset, and the slot is
                        // cleared in scene 29.
                        GlobalWorldMapHandler.getAlly(2).setMoveSpeed(13);
                        addToScene(new CutsceneCharacterMove(GlobalWorldMapHandler.getAlly(2), CharacterMovement.Direction.DOWN, 2));
                        break;
                    case 27:
                        // The SWEAT bubble shows on the player for 280 and is cleared at the start
                        // of scene 28.
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.SWEAT);
                        addToScene(new CutsceneTimeDelay(280));
                        break;
                    case 28:
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);

                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        addToScene(new CutsceneCharacterMove(GlobalWorldMapHandler.getAlly(2), CharacterMovement.Direction.RIGHT, 5));

                        // The special sprite is set when scene 28 begins, at the same moment the
                        // move RIGHT is queued.
                        GlobalWorldMapHandler.getAlly(2).setSpecialSprite(1);
                        break;
                    case 29:
                        // Removing ally 2 from the map must come before clearing its slot with
                        // setAlly(2, null), because removeObjectFromMap is reached through
                        // getAlly(2). No later scene reads getAlly(2).
                        GlobalWorldMapHandler.getAlly(2).removeObjectFromMap();
                        GlobalWorldMapHandler.setAlly(2, null);
                        addToScene(new CutsceneCameraMove(new Point(0, 210), 65));
                        break;
                    case 30:
                        CutsceneText infoText = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        TextWriterLine infoParty = new TextWriterLine();

                        infoParty.Add(new ColourText(Color.White, "Don hastily shoved a "));
                        infoParty.Add(new ColourText(Color.Tomato, "Pentagon Key"));
                        infoParty.Add(new ColourText(Color.White, " in your hands before"));

                        infoText.addComplexLine(infoParty);
                        infoText.addSimpleLine("disappearing...");

                        addToScene(infoText);

                        // The key item "pentagonkey" is added when scene 30 begins, at the same
                        // moment the message is queued, not after the message is read.
                        StaticGameVariables.variables.getKeyItems().addItem("pentagonkey");
                        break;
                    case 31:
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getPlayerObject(), new Point(5, 6), true, CharacterMovement.Direction.DOWN));
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getAlly(0), new Point(5, 5), true, CharacterMovement.Direction.DOWN));
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.LEFT);

                        // The player ends at (5, 6) and ally 0 at (5, 5), while ally 1 stays at
                        // (6, 5) from scene 8. The directions pushed here, DOWN for ally 0 and
                        // LEFT for ally 1, are each the step from that ally to the character just
                        // ahead of it: (5, 5) to (5, 6), and (6, 5) to (5, 5).
                        GlobalWorldMapHandler.editAllyMovementStack(0, CharacterMovement.Direction.DOWN);
                        GlobalWorldMapHandler.editAllyMovementStack(1, CharacterMovement.Direction.LEFT);
                        break;
                    case 32:
                        setCutsceneDone();
                        break;
                }
            }
        }

        /// <summary>
        /// Trigger object for the Don follow room's second exit. Its tile is fixed at (12, 11) by
        /// the constructor's Rectangle instead of being passed in, so it must match the OPEN floor
        /// tile painted there.
        /// </summary>
        public class HauntedHouseTransition1a : WorldMapObject
        {
            public HauntedHouseTransition1a(WorldMapLayer layer)
                : base(layer, new Rectangle(12, 11, 1, 1))
            {

            }


            /// <summary>
            /// X, Y and walkDirection are not read, so every step onto the tile has the same
            /// result. The method fetches the Don cutscene map by MapID and adds the party to its
            /// layer at index 2 at (5, 2), facing DOWN, one row below that room's door. It wraps
            /// the resulting details with a new HauntedHouseDonMeetCutscene in a
            /// CutsceneMapTransition and starts that as the top-level cutscene. A fresh cutscene
            /// object is made on each trigger, so whether the scene replays depends on
            /// bFollowDonAlreadyGone.
            /// </summary>
            public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
            {
                WorldMap haunt_house_donCut = MapGenerator.getMapForID(MapID.HAUNTED_HOUSE_DON_CUTSCENE);
                GlobalWorldMapDetails donDetails = MapGenerator.addPartyToMap(haunt_house_donCut.getLayerAt(2), 5, 2, CharacterMovement.Direction.DOWN);
                CutsceneMapTransition transition = new CutsceneMapTransition(donDetails, new HauntedHouseInside.HauntedHouseDonMeetCutscene());

                GlobalCutsceneHandler.startTopLevelCutscene(transition);
            }
        }

        /// <summary>
        /// Trigger object for the corpse room, built the same way as HauntedHouseTransition1a but
        /// fixed at (23, 2), the pentagon door's tile.
        /// </summary>
        public class HauntedHouseTransition2a : WorldMapObject
        {
            public HauntedHouseTransition2a(WorldMapLayer layer)
                : base(layer, new Rectangle(23, 2, 1, 1))
            {

            }


            /// <summary>
            /// The method fetches the theatre map and adds the party at (7, 14), facing UP, one row
            /// above that map's exit (7, 15). It uses layer index 2, which on that four-layer map
            /// is objs2. It then starts a new HauntedHouseMariaBossCutscene through a
            /// CutsceneMapTransition; the walk-on arguments are not read.
            /// </summary>
            public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
            {
                WorldMap theatreMap = MapGenerator.getMapForID(MapID.HAUNTED_HOUSE_THEATRE);
                GlobalWorldMapDetails finalHauntedHouseParty = MapGenerator.addPartyToMap(theatreMap.getLayerAt(2), 7, 14, CharacterMovement.Direction.UP);
                CutsceneMapTransition transition = new CutsceneMapTransition(finalHauntedHouseParty, new HauntedHouseMariaBossCutscene());

                GlobalCutsceneHandler.startTopLevelCutscene(transition);
            }
        }

        /// <summary>
        /// Boss cutscene in the theatre. The party lines up on the stage below a Maria sprite, she
        /// joins as a battle ally, and a long look-around sequence with sound effects follows. A
        /// battle against one EnemyObeast comes next, and only on a win do a heal, dialogue and a
        /// move outside follow. bDefeatedObeast gates both the opening scenes and the ending.
        /// </summary>
        public class HauntedHouseMariaBossCutscene : CutsceneCutscene
        {
            /// <summary>
            /// Because it is static, the reference is kept from scene 0, where it is created, to
            /// the later scenes that turn and move it. It is shared by all instances and is
            /// replaced each time a run passes scene 0 without the defeated flag set.
            /// </summary>
            private static WorldMapNonPlayerObject mariaSprite;

            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    // Scenes 0 to 9 share one guard. Once bDefeatedObeast is set, the cutscene
                    // ends at scene 0 and no sprite is created. Otherwise scene 0 first places the
                    // Maria sprite at (7, 3) on the current map's layer at index 2, and each of
                    // the ten scenes adds a CutsceneCharacterAutoPlayer step with no character and
                    // UP.
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        if (StaticGameVariables.variables.bDefeatedObeast)
                        {
                            setCutsceneDone();
                        }
                        else
                        {
                            if (newSceneID == 0)
                            {
                                mariaSprite = new WorldMapNonPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2),
                                     7, 3, CharacterFramesRef.mariaFrames, false);
                            }

                            addToScene(new CutsceneCharacterAutoPlayer(null, CharacterMovement.Direction.UP));
                        }
                        break;
                    case 10:
                        // The three party members line up at (6, 4), (7, 4) and (8, 4) facing UP,
                        // on the stage's row 4, just below the sprite at (7, 3).
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getPlayerObject(), new Point(6, 4), true, CharacterMovement.Direction.UP));
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getAlly(0), new Point(7, 4), true, CharacterMovement.Direction.UP));
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getAlly(1), new Point(8, 4), true, CharacterMovement.Direction.UP));
                        break;
                    case 11:
                        addToScene(new CutsceneTimeDelay(250));
                        break;
                    case 12:
                        // text is declared in this case and reassigned by later cases. The box
                        // backgrounds pair ALLY1_BG with Liam, ALLY2_BG with Josh and ALLY3_BG
                        // with Maria, the same pairing the Don cutscene uses.
                        CutsceneText text = new CutsceneText(TextOverlay.Background.ALLY3_BG, "Maria");
                        text.addSimpleLine("Who are you?");
                        addToScene(text);
                        break;
                    case 13:
                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 14:
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.LEFT);
                        text = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                        text.addSimpleLine("Ugh, girls can be so dumb sometimes...");
                        addToScene(text);
                        break;
                    case 15:
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.UP);
                        text = new CutsceneText(TextOverlay.Background.ALLY3_BG, "Maria");
                        text.addSimpleLine("*sigh* You remind me of Josh, from back home...");
                        addToScene(text);
                        break;
                    case 16:
                        text = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                        text.addSimpleLine("That is Josh!");
                        text.addSimpleLine("I'm Liam, and that's " + StaticGameVariables.variables.playerName + ".");
                        text.addSimpleLine("We've come to rescue you!");
                        text.addSimpleLine("We're meeting an old man who will tell us what");
                        text.addSimpleLine("happened and how we can go home.");
                        addToScene(text);
                        break;
                    case 17:
                        // The overworld song fades and Maria is added as a starting battle ally
                        // here, at scene 17, before the boss battle is set up at scene 38.
                        MusicHandler.fadeOutOverworldSong();
                        GlobalBattleHandler.addStartingAlly(BattleAlly.AllyType.MARIA_HEALER, "Maria");

                        CutsceneText partyText = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        partyText.addSimpleLine("Maria joined your party!");
                        addToScene(partyText);
                        break;
                    case 18:
                        // The spookywindwithecho sound effect is played at scenes 18, 23, 30 and
                        // 34, each time paired with turns or moves.
                        MusicHandler.playSoundEffect("spookywindwithecho");
                        addToScene(new CutsceneTimeDelay(1000));
                        break;
                    case 19:
                        // Scenes 19 to 27 and 30 to 32 each turn all four characters to new
                        // directions with a 450 delay. Scene 28 leaves them facing UP, UP, UP and
                        // DOWN for Liam's line, and scene 33 turns all four RIGHT with a longer
                        // 900 delay.
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.LEFT);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        // mariaSprite is read from the static field, which is set only in scene 0,
                        // so these scenes rely on this run having passed scene 0 without the
                        // defeated flag set.
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 20:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.DOWN);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.LEFT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.UP);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 21:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.DOWN);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.DOWN);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 22:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.LEFT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.UP);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 23:
                        MusicHandler.playSoundEffect("spookywindwithecho");
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.DOWN);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.UP);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.LEFT);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 24:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.LEFT);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.DOWN);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.UP);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 25:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.UP);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.DOWN);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 26:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 27:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.DOWN);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.UP);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 28:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.UP);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.DOWN);

                        text = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                        text.addSimpleLine("Did you hear that!?");
                        addToScene(text);
                        break;
                    case 29:
                        text = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");

                        // twl is declared inside this case, and no earlier case of this switch
                        // declares it.
                        TextWriterLine twl = new TextWriterLine();
                        twl.Add(new ColourText(Color.White, "Is it... "));
                        twl.Add(new ColourText(Color.Tomato, "O-something"));
                        twl.Add(new ColourText(Color.White, "?"));
                        text.addComplexLine(twl);
                        addToScene(text);
                        break;
                    case 30:
                        MusicHandler.playSoundEffect("spookywindwithecho");
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.DOWN);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.UP);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 31:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 32:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.DOWN);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.UP);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.DOWN);

                        addToScene(new CutsceneTimeDelay(450));
                        break;
                    case 33:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.RIGHT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);

                        addToScene(new CutsceneTimeDelay(900));
                        break;
                    case 34:
                        MusicHandler.playSoundEffect("spookywindwithecho");
                        // All four characters move into a 2 by 2 block facing RIGHT: the player to
                        // (4, 4), ally 0 to (5, 4), ally 1 to (5, 3) and Maria to (4, 3). The
                        // camera move passes (0, 0) with 10.
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getPlayerObject(), new Point(4, 4), true, CharacterMovement.Direction.RIGHT));
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getAlly(0), new Point(5, 4), true, CharacterMovement.Direction.RIGHT));
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getAlly(1), new Point(5, 3), true, CharacterMovement.Direction.RIGHT));
                        addToScene(new CutsceneCharacterMoveTo(mariaSprite, new Point(4, 3), true, CharacterMovement.Direction.RIGHT));

                        addToScene(new CutsceneCameraMove(new Point(0, 0), 10));
                        break;
                    case 35:
                        addToScene(new CutsceneTimeDelay(700));
                        break;
                    case 36:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        text.addSimpleLine("Something huge is materialising in front of you...");
                        addToScene(text);
                        break;
                    case 37:
                        addToScene(new CutsceneBattleTransition());
                        break;
                    case 38:
                        // A new BattleStateMachine is built with false, and one EnemyObeast is
                        // added to its enemies with 530 and 185. Only then is Game1.currentState
                        // switched to BATTLE, so the machine already holds its enemy when the
                        // state changes.
                        GlobalBattleHandler.machine = new BattleStateMachine(false);

                        GlobalBattleHandler.machine.enemies.Add(new EnemyObeast(530, 185));

                        Game1.currentState = Game1.GameState.BATTLE;
                        break;
                    // Scene 39 queues nothing and changes no state.
                    case 39:
                        break;
                    case 40:
                        // Only a WIN result sets bDefeatedObeast. Any other result leaves it
                        // false, so scene 41 ends the cutscene, and a later entry through the
                        // trigger tile replays from scene 0. The battle transition is removed and
                        // a screen transition queued in either case.
                        if (GlobalBattleHandler.battleResult == BattleStateMachine.BattleResult.WIN)
                        {
                            StaticGameVariables.variables.bDefeatedObeast = true;
                        }

                        GlobalWorldMapHandler.removeBattleTransition();
                        addToScene(new CutsceneScreenTransition(15, false, false));
                        break;
                    case 41:
                        // The break inside the if skips the delay, so a lost battle ends here
                        // without the heal, the dialogue or the move outside.
                        if (!StaticGameVariables.variables.bDefeatedObeast)
                        {
                            setCutsceneDone();
                            break;
                        }

                        addToScene(new CutsceneTimeDelay(700));
                        break;
                    case 42:
                        // doFullPartyHeal runs only on the winning path, at the start of scene 42.
                        GlobalBattleHandler.doFullPartyHeal();
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.UP);
                        GlobalWorldMapHandler.getAlly(1).setFaceDirection(CharacterMovement.Direction.DOWN);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.DOWN);

                        text = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                        text.addSimpleLine("*puff* *puff*...");
                        text.addSimpleLine("...Let's go... see the old man...");
                        addToScene(text);
                        break;
                    case 43:
                        // This sends the party to (15, 6), facing DOWN, on the outside map, the
                        // same arrival the first room's exit transition uses. null is passed where
                        // the two trigger classes pass a follow-up cutscene.
                        WorldMap hauntedHouseOutside = MapGenerator.getMapForID(MapID.HAUNTED_HOUSE_OUTSIDE);
                        GlobalWorldMapDetails trans2Details = MapGenerator.addPartyToMap(hauntedHouseOutside.getLayerAt(2), 15, 6, CharacterMovement.Direction.DOWN);
                        addToScene(new CutsceneMapTransition(trans2Details, null));
                        break;
                    case 44:
                        setCutsceneDone();
                        break;
                }
            }
        }
    }
}
