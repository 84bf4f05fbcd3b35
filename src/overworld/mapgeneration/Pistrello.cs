/*
 * Builds the Pistrello overworld maps in code: the walled town exterior, two castle rooms, a small
 * stair room and three houses, each returned as a WorldMap from its own static factory. Every
 * factory creates a map, asks it for layers with createLayerForThisMap, and then constructs map
 * objects against those layers. The constructed objects are discarded, so each constructor is
 * relied on to attach its object to the layer it is given. Maps link only through
 * WorldMapTransition tiles whose destination coordinates match tiles built in another factory, so
 * moving a door means editing both ends.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;
using RPGEngine.overworld.objects;
using RPGEngine.audio;
using RPGEngine.cutscene;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Each generate method constructs a new WorldMap and new objects on every call rather than
    /// caching one; the only class-level state is the four colours at the bottom.
    /// </summary>
    public static class Pistrello
    {
        /// <summary>
        /// Builds the town exterior in stages: forest borders, fence, sand paths, houses, castle
        /// and moat, scenery, exits, then NPCs, and finally the starters that need references to
        /// the two guard NPCs.
        /// </summary>
        public static WorldMap generatePistrelloOutside()
        {
            WorldMap pistrelloOutside = new WorldMap(27, 44, MusicSongID.TOWN);

            // colour layer
            WorldMapLayer colourLayer = pistrelloOutside.createLayerForThisMap();
            // tree layer
            WorldMapLayer treeLayer = pistrelloOutside.createLayerForThisMap();
            // building layer
            WorldMapLayer buildingLayer = pistrelloOutside.createLayerForThisMap();
            // roof layer
            WorldMapLayer roofLayer = pistrelloOutside.createLayerForThisMap();

            // shared colours
            Color sandColour = new Color(196, 183, 111);
            // sandColour and grassColour are locals shared by every painter in this method; the
            // castle and house maps use the class-level colour fields instead.
            Color grassColour = new Color(55, 135, 75);

            // forest
            for (int i = 0; i < 40; i++)
            {
                // j takes 0 and 2 here and 23 and 25 in the next loop, so each of the 40 rows i =
                // 0 to 39 gets trees in columns 0, 2, 23 and 25.
                for (int j = 0; j < 4; j += 2) {
                    new WorldMapStandardTree(treeLayer, j, i);
                }
                for (int j = 23; j < 27; j += 2)
                {
                    new WorldMapStandardTree(treeLayer, j, i);
                }
            }
            // Row 39 gets trees at columns 4, 6 and 8, then at 13, 15, 17, 19 and 21 from the next
            // loop, leaving columns 10 to 12 open; that gap lines up with the fence end pieces at
            // columns 10 and 13 and with the southern exit tiles at columns 11 and 12.
            for (int i = 4; i < 10; i += 2) {
                new WorldMapStandardTree(treeLayer, i, 39);
            }
            for (int i = 13; i < 23; i += 2) {
                new WorldMapStandardTree(treeLayer, i, 39);
            }
            new WorldMapStandardTree(treeLayer, 20, 1);

            // move outside fence
            new WorldMapPistrelloFenceNS(treeLayer, 4, 2, true, 33);
            // The numbers chain together: the side runs start at row 2 with 33 and the bottom
            // corners sit at row 35, which is 2 + 33; along the bottom 5 + 5 = 10 where the left
            // end piece sits and 14 + 8 = 22 where the right corner sits; the top run from 5 with
            // 17 reaches column 22, the right top corner. Changing one value means shifting its
            // neighbour to keep the fence closed.
            new WorldMapPistrelloFenceNS(treeLayer, 22, 2, false, 33);
            new WorldMapPistrelloFenceBottomCorner(treeLayer, 4, 35, true);
            new WorldMapPistrelloFenceEW(treeLayer, 5, 35, 5);
            // The boolean is true for the sides and corners at column 4 and false at column 22,
            // while the two end pieces framing the gap use false at column 10 and true at column
            // 13.
            new WorldMapPistrelloFenceEnd(treeLayer, 10, 35, false);
            new WorldMapPistrelloFenceEnd(treeLayer, 13, 35, true);
            new WorldMapPistrelloFenceEW(treeLayer, 14, 35, 8);
            new WorldMapPistrelloFenceBottomCorner(treeLayer, 22, 35, false);
            new WorldMapPistrelloFenceTopCorner(treeLayer, 4, 0, true);
            new WorldMapPistrelloFenceTopCorner(treeLayer, 22, 0, false);
            new WorldMapPistrelloFenceEW(treeLayer, 5, 0, 17);

            // move outside ground

            new WorldMapGrassToSandEW(colourLayer, 11, 29, 14, true);
            new WorldMapGrassToSandEW(colourLayer, 12, 30, 13, false);
            new WorldMapGrassToSandNS(colourLayer, 13, 28, 7, true);
            new WorldMapGrassToSandNS(colourLayer, 13, 29, 6, false);
            new WorldMapGrassToSandCorner(colourLayer, 20, 28, WorldMapGrassToSandCorner.CornerType.TOP_RIGHT);
            new WorldMapGrassToSandEW(colourLayer, 19, 30, 3, true);
            new WorldMapGrassToSandEW(colourLayer, 20, 29, 5, false);
            new WorldMapGrassToSandNS(colourLayer, 16, 33, 3, true);
            new WorldMapGrassToSandCorner(colourLayer, 15, 33, WorldMapGrassToSandCorner.CornerType.TOP_LEFT);
            new WorldMapGrassToSandCorner(colourLayer, 15, 34, WorldMapGrassToSandCorner.CornerType.BOTTOM_LEFT);
            new WorldMapGrassToSandNS(colourLayer, 16, 34, 4, false);
            new WorldMapGrassToSandCorner(colourLayer, 20, 34, WorldMapGrassToSandCorner.CornerType.BOTTOM_RIGHT);
            // Painters take an XNA Rectangle of x, y, width and height, so (0, 29, 11, 14) covers
            // columns 0 to 10 and rows 29 to 42; every painter in this method marks its tiles
            // OPEN.
            new WorldMapColourPainter(colourLayer, new Rectangle(19, 29, 1, 1), sandColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(19, 33, 1, 1), sandColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(0, 29, 11, 14), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(13, 35, 14, 8), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(13, 33, 2, 2), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(13, 30, 6, 3), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(21, 28, 6, 7), grassColour, WorldMapCollision.Type.OPEN);


            // This house base goes on treeLayer, as do the bases at (6, 24), (12, 25) and (17,
            // 25), whereas the hovel at (6, 30) uses buildingLayer; every roof goes on roofLayer.
            new WorldMapStrawHouseBase(treeLayer, 14, 30);
            // The NPC_CANT_WALK wall below covers (16, 33), the tile just under the door
            // transition at (16, 32) and the tile generateHouse2 sends the player back to.
            new WorldMapStrawHouseRoof(roofLayer, 14, 30, false);
            // collision on doors
            new WorldMapInvisibleWall(roofLayer, new Rectangle(16, 33, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);


            // first thatched indoor hovel
            new WorldMapStrawHouseBase(buildingLayer, 6, 30);
            // The door wall at (8, 33) sits under the transition at (8, 32) into
            // PISTRELLO_HOUSE_1, and generateHouse1 returns the player to (8, 33).
            new WorldMapStrawHouseRoof(roofLayer, 6, 30, false);
            // collision on doors
            new WorldMapInvisibleWall(roofLayer, new Rectangle(8, 33, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);
            // garden
            new WorldMapPistrelloGardenTools(buildingLayer, 9, 32);
            // i takes 5 and 6 and j takes 32 to 34, giving six veggie patches covering columns 5
            // to 6 and rows 32 to 34.
            for (int i = 5; i < 7; i++) {
                for (int j = 32; j < 35; j++) {
                    new WorldMapVeggiePatch(buildingLayer, i, j);
                }
            }


            // second hut
            new WorldMapGrassToSandNS(colourLayer, 8, 27, 3, true);
            new WorldMapGrassToSandNS(colourLayer, 8, 28, 3, false);
            new WorldMapGrassToSandCorner(colourLayer, 7, 27, WorldMapGrassToSandCorner.CornerType.TOP_LEFT);
            new WorldMapGrassToSandCorner(colourLayer, 7, 28, WorldMapGrassToSandCorner.CornerType.BOTTOM_LEFT);
            // These painters fill the grass and sand tiles around the edge pieces just placed for
            // the hut at (6, 24); (0, 27, 7, 2) covers columns 0 to 6 and rows 27 to 28.
            new WorldMapColourPainter(colourLayer, new Rectangle(0, 27, 7, 2), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(11, 27, 1, 2), sandColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(12, 28, 1, 2), sandColour, WorldMapCollision.Type.OPEN);

            // This hut's door transition is at (8, 26) into INN_PISTRELLO with its wall at (8,
            // 27); its roof sign passes true, while the sign on the hut at (17, 25) passes false.
            new WorldMapStrawHouseBase(treeLayer, 6, 24);
            new WorldMapStrawHouseRoof(roofLayer, 6, 24, false);
            new WorldMapRoofSign(roofLayer, 7, 24, true);
            // collision on doors
            new WorldMapInvisibleWall(roofLayer, new Rectangle(8, 27, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            // This is the only roof here built with true; its door transition at (14, 27) leads to
            // PISTRELLO_HOUSE_3, and generateHouse3 returns the player to (14, 28), the tile the
            // wall below covers.
            new WorldMapStrawHouseBase(treeLayer, 12, 25);
            new WorldMapStrawHouseRoof(roofLayer, 12, 25, true);
            // collision on doors
            new WorldMapInvisibleWall(roofLayer, new Rectangle(14, 28, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);


            // Door transition at (19, 27) into SHOP_PISTRELLO, with the NPC_CANT_WALK wall one row
            // lower at (19, 28).
            new WorldMapStrawHouseBase(treeLayer, 17, 25);
            new WorldMapStrawHouseRoof(roofLayer, 17, 25, false);
            new WorldMapRoofSign(roofLayer, 18, 25, false);
            // collision on doors
            new WorldMapInvisibleWall(roofLayer, new Rectangle(19, 28, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapGroundFlowers(buildingLayer, 18, 32, Color.CornflowerBlue);
            new WorldMapGroundFlowers(buildingLayer, 14, 32, Color.CornflowerBlue);


            // top castle bit
            new WorldMapGrassToSandEW(colourLayer, 11, 10, 17, true);
            new WorldMapGrassToSandEW(colourLayer, 12, 10, 18, false);
            // The castle is anchored at (7, 1) and its flags at (10, 5) on roofLayer; the entrance
            // transitions further down sit at (11, 7) and (12, 7).
            new WorldMapPistrelloCastle(treeLayer, 7, 1);
            new WorldMapPistrelloCastleFlags(roofLayer, 10, 5);


            // moat around castle
            new WorldMapWaterEdge(colourLayer, new Rectangle(7, 8, 4, 1), true, false, false, false);
            // Each water edge takes a Rectangle plus four booleans; (5, 9, 6, 1) covers columns 5
            // to 10 of row 9, and the run at (13, 9, 6, 1) covers columns 13 to 18, leaving
            // columns 11 and 12 clear for the path to the gate.
            new WorldMapWaterEdge(colourLayer, new Rectangle(5, 9, 6, 1), false, true, true, false);
            new WorldMapWaterEdge(colourLayer, new Rectangle(13, 8, 4, 1), true, false, false, false);
            new WorldMapWaterEdge(colourLayer, new Rectangle(13, 9, 6, 1), false, true, false, true);
            new WorldMapWaterEdge(colourLayer, new Rectangle(5, 2, 1, 7), true, false, true, false);
            // The corner pieces pass false at column 6 and true at column 17, both for the front
            // corners on row 8 and the back corners on row 3.
            new WorldMapWaterEdgeFrontCorner(colourLayer, 6, 8, false);
            new WorldMapWaterEdge(colourLayer, new Rectangle(6, 4, 1, 4), false, false, false, true);
            new WorldMapWaterEdgeBackCorner(colourLayer, 6, 3, false);

            new WorldMapWaterEdge(colourLayer, new Rectangle(6, 2, 13, 1), true, false, false, true);
            new WorldMapWaterEdge(colourLayer, new Rectangle(7, 3, 1, 1), false, true, false, false);
            new WorldMapWaterEdge(colourLayer, new Rectangle(16, 3, 1, 1), false, true, false, false);
            new WorldMapWaterEdgeBackCorner(colourLayer, 17, 3, true);
            new WorldMapWaterEdgeFrontCorner(colourLayer, 17, 8, true);
            new WorldMapWaterEdge(colourLayer, new Rectangle(17, 4, 1, 4), false, false, true, false);
            new WorldMapWaterEdge(colourLayer, new Rectangle(18, 3, 1, 6), false, false, false, true);

            // chain
            new WorldMapPistrelloCastleDrawbridgeChain(roofLayer, 10, 7);
            // draw bridge itself
            new WorldMapPistrelloCastleDrawbridge(buildingLayer, 10, 7);

            // ground colour
            new WorldMapColourPainter(colourLayer, new Rectangle(7, 4, 10, 4), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(0, 1, 27, 1), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(19, 2, 8, 8), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(13, 10, 14, 18), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(0, 2, 5, 8), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(0, 10, 11, 17), grassColour, WorldMapCollision.Type.OPEN);

            // plants and stuff
            new WorldMapStandardTree(treeLayer, 16, 8);
            new WorldMapStandardTree(treeLayer, 6, 8);
            new WorldMapStandardTree(treeLayer, 16, 22);
            new WorldMapStandardTree(treeLayer, 9, 14);
            new WorldMapStandardTree(treeLayer, 13, 14);
            new WorldMapRock(treeLayer, 8, 19, 1, Color.Gray);
            new WorldMapRock(treeLayer, 10, 41, 3, Color.Gray);
            new WorldMapGrassPuffGroup(buildingLayer, 14, 24, 2);
            new WorldMapGrassPuffGroup(buildingLayer, 7, 29, 2);
            new WorldMapGrassPuffGroup(buildingLayer, 6, 26, 1);
            new WorldMapGrassPuffGroup(buildingLayer, 13, 30, 1);
            new WorldMapGrassPuffGroup(buildingLayer, 20, 7, 2);
            new WorldMapGrassPuffGroup(buildingLayer, 9, 12, 1);
            new WorldMapGrassPuffGroup(buildingLayer, 16, 38, 2);
            new WorldMapGroundPebbles(buildingLayer, 11, 27, 2, Color.SandyBrown);
            new WorldMapGroundFlowers(buildingLayer, 18, 13, Color.Tomato);
            new WorldMapGroundFlowers(buildingLayer, 17, 14, Color.CornflowerBlue);
            new WorldMapGroundFlowers(buildingLayer, 19, 14, Color.Goldenrod);
            new WorldMapGroundFlowers(buildingLayer, 18, 15, Color.Lime);
            new WorldMapRock(treeLayer, 18, 14, 3, Color.Gray);

            // from and to adjacent map
            for (int i = 0; i < 2; i++) {
                // i = 0 and 1 make exit tiles (11, 42) and (12, 42), which lead to (30, 6) and
                // (31, 6) on RIVER_CROSSING_SOUTH_OF_PISTRELLO; they line up with the open columns
                // in the tree row and fence gap.
                new WorldMapTransition(buildingLayer, 11 + i, 42, MapID.RIVER_CROSSING_SOUTH_OF_PISTRELLO, 30 + i, 6, CharacterMovement.Direction.DOWN);
            }
            for (int i = 0; i < 2; i++)
            {
                // Tiles (11, 7) and (12, 7) lead to (14, 17) and (15, 17) in PISTRELLO_CASTLE_1;
                // generateCastleBigroom's south exits at (14, 18) and (15, 18) send the player
                // back to (11, 8) and (12, 8), one row below these tiles.
                new WorldMapTransition(buildingLayer, 11 + i, 7, MapID.PISTRELLO_CASTLE_1, 14 + i, 17, CharacterMovement.Direction.UP);
            }

            // to huts
            new WorldMapTransition(buildingLayer, 8, 26, MapID.INN_PISTRELLO, 7, 9, CharacterMovement.Direction.UP);
            new WorldMapTransition(buildingLayer, 19, 27, MapID.SHOP_PISTRELLO, 6, 9, CharacterMovement.Direction.UP);

            // to houses
            new WorldMapTransition(buildingLayer, 8, 32, MapID.PISTRELLO_HOUSE_1, 6, 6, CharacterMovement.Direction.UP);
            new WorldMapTransition(buildingLayer, 16, 32, MapID.PISTRELLO_HOUSE_2, 6, 6, CharacterMovement.Direction.UP);
            new WorldMapTransition(buildingLayer, 14, 27, MapID.PISTRELLO_HOUSE_3, 6, 6, CharacterMovement.Direction.UP);

            // (11, 8, 2, 30) blocks NPCs on columns 11 to 12 from row 8 to row 37, the strip
            // running south from the castle entrance; (5, 24, 16, 1) blocks row 24 across columns
            // 5 to 20.
            new WorldMapInvisibleWall(buildingLayer, new Rectangle(11, 8, 2, 30), WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapInvisibleWall(buildingLayer, new Rectangle(5, 24, 16, 1), WorldMapCollision.Type.NPC_CANT_WALK);


            // treasure
            new WorldMapTreasureChest(treeLayer, 21, 2, TreasureChestID.PISTRELLO_RAINBOW, "rainbowgrenade");

            // normal NPCs
            new PistrelloCiv1NPC(treeLayer);
            // NPC constructors take only a layer, so their positions come from inside those
            // classes.
            new PistrelloCiv2NPC(treeLayer);
            new PistrelloCiv3NPC(treeLayer);
            new PistrelloCiv4NPC(treeLayer);
            new PistrelloCiv5NPC(treeLayer);

            // guards
            WorldMapNonPlayerObject leftGuard = new PistrelloCivLeftGuardNPC(treeLayer);
            WorldMapNonPlayerObject rightGuard = new PistrelloCivRightGuardNPC(treeLayer);

            new PistrelloKingDavidStarter(buildingLayer, leftGuard, rightGuard);
            new PistrelloCivRightStarter(treeLayer, rightGuard);

            return pistrelloOutside;
        }

        /// <summary>
        /// Builds a castle room: carpet floor made of 14 rectangles, walls, rug, columns,
        /// paintings, a stair down, three sets of exits and seven guard NPCs.
        /// </summary>
        public static WorldMap generateCastleBigroom()
        {
            WorldMap castle5 = new WorldMap(31, 20, MusicSongID.TOWN);

            WorldMapLayer colourLayer = castle5.createLayerForThisMap();
            WorldMapLayer middleLayer = castle5.createLayerForThisMap();
            WorldMapLayer npcLayer = castle5.createLayerForThisMap();

            // carpetColour is a static field declared after the methods; static initializers run
            // before the field's first use, so it is already set here.
            new WorldMapColourPainter(colourLayer, new Rectangle(2, 2, 2, 2), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(4, 2, 1, 1), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(5, 2, 7, 6), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(2, 6, 3, 6), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(5, 8, 1, 4), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(11, 8, 8, 4), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(18, 2, 10, 6), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(2, 12, 18, 4), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(5, 16, 15, 2), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(20, 12, 8, 6), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(24, 8, 4, 4), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(12, 4, 6, 4), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(28, 3, 1, 2), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(14, 18, 2, 1), carpetColour, WorldMapCollision.Type.OPEN);

            new WorldMapIndoorWall(colourLayer, 2, 1, 10, wallColour);
            new WorldMapIndoorWall(colourLayer, 2, 5, 3, wallColour);
            new WorldMapIndoorWall(colourLayer, 6, 11, 5, wallColour);
            new WorldMapIndoorWall(colourLayer, 19, 11, 5, wallColour);
            new WorldMapIndoorWall(colourLayer, 18, 1, 10, wallColour);
            new WorldMapIndoorWall(colourLayer, 12, 3, 6, wallColour);
            // The rug covers columns 14 to 15 and rows 9 to 15, leading to the south exit tiles at
            // (14, 18) and (15, 18), which the carpet at (14, 18, 2, 1) turns into floor.
            new WorldMapPistrelloRoyalRug(middleLayer, new Rectangle(14, 9, 2, 7));
            new WorldMapPistrelloRoyalColumn(npcLayer, 12, 13);
            new WorldMapPistrelloRoyalColumn(npcLayer, 17, 13);
            new WorldMapPistrelloRoyalColumn(npcLayer, 22, 4);
            new WorldMapPistrelloRoyalColumn(npcLayer, 7, 4);

            new WorldMapHauntedHousePainting(middleLayer, 8, 11, 6);
            new WorldMapHauntedHousePainting(middleLayer, 21, 11, 6);

            // The stairs and their transition share (2, 2); the destination (2, 5) on
            // PISTRELLO_CASTLE_FOREVER_SECRET is where generateCastleSecretMessageRoom puts its
            // stairs up.
            new WorldMapStairsDown(middleLayer, 2, 2);
            new WorldMapTransition(middleLayer, 2, 2, MapID.PISTRELLO_CASTLE_FOREVER_SECRET, 2, 5, CharacterMovement.Direction.DOWN);

            for (int i = 0; i < 2; i++)
            {
                // i = 0 and 1 make exits at (14, 18) and (15, 18) leading to (11, 8) and (12, 8)
                // on PISTRELLO_OUTSIDE, facing down.
                new WorldMapTransition(middleLayer, 14 + i, 18, MapID.PISTRELLO_OUTSIDE, 11 + i, 8, CharacterMovement.Direction.DOWN);
            }
            for (int i = 0; i < 2; i++)
            {
                // Exits at (28, 3) and (28, 4), made floor by the carpet at (28, 3, 1, 2), lead to
                // (3, 3) and (3, 4) on PISTRELLO_CASTLE_2 facing right; the wall below blocks NPCs
                // from columns 26 to 27 and rows 2 to 4 beside them.
                new WorldMapTransition(middleLayer, 28, 3 + i, MapID.PISTRELLO_CASTLE_2, 3, 3+i, CharacterMovement.Direction.RIGHT);
            }
            new WorldMapInvisibleWall(middleLayer, new Rectangle(26, 2, 2, 3), WorldMapCollision.Type.NPC_CANT_WALK);



            new CastleDungeonGuardNPC(npcLayer);
            new CastleWanderGuard1NPC(npcLayer);
            new CastleWanderGuard2NPC(npcLayer);
            new CastleSleepGuardNPC(npcLayer);
            new CastleWanderGuard3NPC(npcLayer);
            new CastleWanderGuard4NPC(npcLayer);
            new CastleWanderGuard5NPC(npcLayer);

            return castle5;
        }

        /// <summary>
        /// isCutscene decides whether the guard and king sprite are placed; the hint giver is
        /// created either way.
        /// </summary>
        public static WorldMap generateCastleTortureRoom(bool isCutscene)
        {
            WorldMap castle4 = new WorldMap(21, 11, MusicSongID.TOWN);

            WorldMapLayer colourLayer = castle4.createLayerForThisMap();
            WorldMapLayer middleLayer = castle4.createLayerForThisMap();
            WorldMapLayer npcLayer = castle4.createLayerForThisMap();

            // (3, 2, 17, 7) covers columns 3 to 19 and rows 2 to 8; (2, 3, 1, 2) adds the doorway
            // tiles at column 2, rows 3 and 4, where the exits sit.
            new WorldMapColourPainter(colourLayer, new Rectangle(3, 2, 17, 7), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(colourLayer, new Rectangle(2, 3, 1, 2), carpetColour, WorldMapCollision.Type.OPEN);
            new WorldMapIndoorWall(colourLayer, 3, 1, 17, wallColour);
            new WorldMapPistrelloRoyalRug(middleLayer, new Rectangle(7, 6, 9, 2));
            new WorldMapPistrelloRoyalColumn(npcLayer, 5, 5);
            new WorldMapPistrelloRoyalColumn(npcLayer, 17, 5);
            for (int i = 0; i < 2; i++)
            {
                // Exits at (2, 3) and (2, 4) lead to (27, 3) and (27, 4) on PISTRELLO_CASTLE_1
                // facing left, one column left of the column 28 exits that generateCastleBigroom
                // builds.
                new WorldMapTransition(middleLayer, 2, 3 + i, MapID.PISTRELLO_CASTLE_1, 27, 3 + i, CharacterMovement.Direction.LEFT);
            }
            // These NPC_CANT_WALK strips cover columns 5 and 17 from row 2 to row 8, the same
            // columns as the royal columns at (5, 5) and (17, 5).
            new WorldMapInvisibleWall(middleLayer, new Rectangle(5, 2, 1, 7), WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapInvisibleWall(middleLayer, new Rectangle(17, 2, 1, 7), WorldMapCollision.Type.NPC_CANT_WALK);

            WorldMapNonPlayerObject david = null;
            if (!isCutscene)
            {
                new PistrelloGuardInTortureRoom(npcLayer, 16, 2);
                david = new PistrelloKingDavidSprite(npcLayer, 7, 3, true);
            }

            // david stays null when isCutscene is true, so the hint giver is given null in that
            // case and a sprite only otherwise.
            new PistrelloKingDavidHintGiver(middleLayer, david);

            return castle4;
        }

        /// <summary>
        /// Builds a small room holding only a stair back up and one sign.
        /// </summary>
        public static WorldMap generateCastleSecretMessageRoom()
        {
            WorldMap foreverSecretRoom = new WorldMap(6, 6, MusicSongID.TOWN);

            WorldMapLayer colourLayer = foreverSecretRoom.createLayerForThisMap();
            WorldMapLayer middleLayer = foreverSecretRoom.createLayerForThisMap();
            WorldMapLayer npcLayer = foreverSecretRoom.createLayerForThisMap();

            // (2, 2, 4, 4) covers columns 2 to 5 and rows 2 to 5, which includes the stair tile at
            // (2, 5).
            new WorldMapColourPainter(colourLayer, new Rectangle(2, 2, 4, 4), Color.Gray, WorldMapCollision.Type.OPEN);
            new WorldMapStairsUp(middleLayer, 2, 5);
            // Returns to (2, 2) on PISTRELLO_CASTLE_1, the tile of generateCastleBigroom's
            // stairs-down transition.
            new WorldMapTransition(middleLayer, 2, 5, MapID.PISTRELLO_CASTLE_1, 2, 2, CharacterMovement.Direction.DOWN);
            
            // The text uses the SIGN background with null as the second argument and holds one
            // fixed line, shown by the sign at (4, 3).
            CutsceneText t = new CutsceneText(TextOverlay.Background.SIGN, null);
            t.addSimpleLine("Tony Abbott for PM");
            new WorldMapSign(npcLayer, 4, 3, t);

            return foreverSecretRoom;
        }

        /// <summary>
        /// Builds a house interior; the three house maps share the same wall, floor and door layout
        /// and differ only in furniture, NPCs and return tile.
        /// </summary>
        public static WorldMap generateHouse1()
        {
            WorldMap pistrelloHouse = new WorldMap(11, 9, MusicSongID.TOWN);

            WorldMapLayer colourLayer = pistrelloHouse.createLayerForThisMap();
            WorldMapLayer middleLayer = pistrelloHouse.createLayerForThisMap();
            WorldMapLayer npcLayer = pistrelloHouse.createLayerForThisMap();

            new WorldMapIndoorWall(middleLayer, 2, 1, 9, housewall);
            // (2, 2, 9, 5) covers columns 2 to 10 and rows 2 to 6; the door tile (6, 7) lies
            // outside it and is painted separately below so the exit stands on floor.
            new WorldMapColourPainter(colourLayer, new Rectangle(2,2,9,5), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapBed(npcLayer, 2, 5);
            new WorldMapRoundTable(npcLayer, 9, 2);
            new WorldMapColourPainter(colourLayer, new Rectangle(6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
            // Returns to (8, 33), the tile below the outside door at (8, 32).
            new WorldMapTransition(middleLayer, 6, 7, MapID.PISTRELLO_OUTSIDE, 8, 33, CharacterMovement.Direction.DOWN);

            return pistrelloHouse;
        }

        public static WorldMap generateHouse2()
        {
            WorldMap pistrelloHouse = new WorldMap(11, 9, MusicSongID.TOWN);

            WorldMapLayer colourLayer = pistrelloHouse.createLayerForThisMap();
            WorldMapLayer middleLayer = pistrelloHouse.createLayerForThisMap();
            WorldMapLayer npcLayer = pistrelloHouse.createLayerForThisMap();

            new WorldMapIndoorWall(middleLayer, 2, 1, 9, housewall);
            new WorldMapColourPainter(colourLayer, new Rectangle(2, 2, 9, 5), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapBed(npcLayer, 10, 2);
            new WorldMapCastleDrawers(npcLayer, 3, 2);
            new WorldMapTreasureChest(npcLayer, 10, 5, TreasureChestID.PISTRELLO_HOUSE_SMALLPOTION, "smallpotion");

            new WorldMapColourPainter(colourLayer, new Rectangle(6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
            // Returns to (16, 33), the tile below the outside door at (16, 32).
            new WorldMapTransition(middleLayer, 6, 7, MapID.PISTRELLO_OUTSIDE, 16, 33, CharacterMovement.Direction.DOWN);


            // The flag is read once while the map is built, so the backpacker and backpack are
            // placed only when bDefeatedDragonSteve is false at that moment.
            if (!StaticGameVariables.variables.bDefeatedDragonSteve) {
                new PistrelloBackpacker(npcLayer);
                new WorldMapBackpack(npcLayer, 5, 4);
            }

            return pistrelloHouse;
        }

        public static WorldMap generateHouse3()
        {
            WorldMap pistrelloHouse = new WorldMap(11, 9, MusicSongID.TOWN);

            WorldMapLayer colourLayer = pistrelloHouse.createLayerForThisMap();
            WorldMapLayer middleLayer = pistrelloHouse.createLayerForThisMap();
            WorldMapLayer npcLayer = pistrelloHouse.createLayerForThisMap();

            new WorldMapIndoorWall(middleLayer, 2, 1, 9, housewall);
            new WorldMapColourPainter(colourLayer, new Rectangle(2, 2, 9, 5), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapBed(npcLayer, 10, 4);
            new WorldMapCabinet(npcLayer, 4, 1);
            new PistrelloTreasureOracle(npcLayer);
            // (6, 6) is the tile where the outside door lands the player, just above the exit at
            // (6, 7); the wall keeps NPCs off it.
            new WorldMapInvisibleWall(npcLayer, new Rectangle(6, 6, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapColourPainter(colourLayer, new Rectangle(6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
            // Returns to (14, 28), the tile below the outside door at (14, 27).
            new WorldMapTransition(middleLayer, 6, 7, MapID.PISTRELLO_OUTSIDE, 14, 28, CharacterMovement.Direction.DOWN);

            return pistrelloHouse;
        }

        /// <summary>
        /// carpetColour and wallColour are used only by the two castle room maps.
        /// </summary>
        static Color carpetColour = new Color(181, 84, 87);
        static Color wallColour = new Color(174, 156, 155);

        /// <summary>
        /// housefloor and housewall are used only by the three house maps.
        /// </summary>
        static Color housefloor = new Color(130, 120, 100);
        static Color housewall = new Color(160,135,110);

        
    }
}
