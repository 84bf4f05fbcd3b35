/*
 * Builds the outdoor town of Nero, six small house interiors and a cave under one of those houses.
 * It also defines the town's talking characters and an inn counter that hands out a key item once.
 * Each generator makes an empty WorldMap, asks it for layers and keeps them in locals. It then
 * fills the layers by constructing objects that take a layer as their first argument; no reference
 * is kept, so constructing an object is what places it. Transitions tie the maps together: a town
 * door names an interior and an arrival tile, and that interior names the town tile just below the
 * door. The only shared state read or written is StaticGameVariables.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using RPGEngine.overworld;
using RPGEngine.overworld.objects;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// A static holder for map factories. Every generator builds a new WorldMap on each call, so no
    /// map is cached here; only the two house colours are shared between calls.
    /// </summary>
    public static class NeroCity
    {
        /// <summary>
        /// Builds the outdoor town in groups: tree walls, houses and their doors, decorations,
        /// roads and floors, lamps, grass, the southern cliffs around the cave mouth, exits, and
        /// finally the NPCs and signs. Several pieces share tiles across layers (door and wall,
        /// gate parts, cave entrance and cliff top), so keep those pairs together when moving
        /// anything.
        /// </summary>
        public static WorldMap generateNeroCityOutdoor()
        {
            // The bottom grass painter spans 50 columns and the cave fills reach row 52, the last
            // row of a 53-row grid, so the arguments read as width then height.
            WorldMap ret = new WorldMap(50,53, audio.MusicSongID.TOWN);
            // Four layers are created in this order. Only the town map uses the fourth layer, air,
            // which holds the roofs, the roof signs and three cliff-top pieces.
            WorldMapLayer bg = ret.createLayerForThisMap();
            WorldMapLayer fg = ret.createLayerForThisMap();
            WorldMapLayer arb = ret.createLayerForThisMap();
            WorldMapLayer air = ret.createLayerForThisMap();

            // The loops place trees at x*2, so trees step two columns apart. The single tree at
            // 8,7 sits outside every loop.
            new WorldMapRoundTree(arb, 8,7);
            // For the top row, x runs from 3 to 24, giving columns 6 to 48. Skipping x=13 drops
            // the tree at column 26, which leaves columns 26 and 27 free between the trees at 24
            // and 28. The two NERO_TO_OLD_MAN transitions sit there on row 1.
            for (int x=3;x<25;x++) { if (x!=13) { new WorldMapRoundTree(arb, x * 2, 0); } }

            // The western wall covers columns 0, 2 and 4 on rows 0 to 12, and goes on fg rather
            // than arb like the other tree walls. Rows 13 to 15 are left without trees around the
            // gate at 5,14.
            for (int x=0;x<3;x++) { for (int y=0;y<13;y++) { new WorldMapRoundTree(fg, x * 2, y); } }
            // These are the side walls and the southern belt. The west side covers columns 0 to 6
            // on rows 16 to 29, and the east side covers columns 46 and 48 on rows 1 to 29. Rows
            // 30 to 38 hold columns 0 to 16 and 36 to 48, which leaves the middle of the belt
            // open.
            for (int x = 0; x < 4; x++) { for (int y = 16; y < 30; y++) { new WorldMapRoundTree(arb, x * 2, y); } }
            for (int x = 23; x < 25; x++) { for (int y = 1; y < 30; y++) { new WorldMapRoundTree(arb, x * 2, y); } }
            for (int x = 0; x < 9; x++) { for (int y = 30; y < 39; y++) { new WorldMapRoundTree(arb, x * 2, y); } }
            for (int x = 18; x < 25; x++) { for (int y = 30; y < 39; y++) { new WorldMapRoundTree(arb, x * 2, y); } }
            // Row 29 trees run 8 to 22 and 30 to 44. Row 39 trees run 0 to 22 and 30 to 48. Both
            // rows therefore stop short of columns 24 to 28, where the south road (columns 26 and
            // 27) passes through toward the cave.
            for (int x = 4; x < 12; x++) { new WorldMapRoundTree(arb, x * 2, 29); }
            for (int x = 15; x < 23; x++) { new WorldMapRoundTree(arb, x * 2, 29); }
            for (int x = 0; x < 12; x++) { new WorldMapRoundTree(arb, x * 2, 39); }
            for (int x = 15; x < 25; x++) { new WorldMapRoundTree(arb, x * 2, 39); }

            // Each house is a base on arb with a roof on air at the same origin. The bool given to
            // the base is true exactly for the houses that get a door transition. That door sits
            // at base x+2, y+2. For example, base 12,12 puts the door at 14,14, and the
            // NPC_CANT_WALK tile goes one row lower at 14,15.
            new WorldMapBrickHouseBase(arb, 12, 12,true);
            new WorldMapBrickHouseRoof(air, 12, 12, Color.Purple);
            // Entering sends the player to 6,6 in the interior, the floor tile just above that
            // room's exit at 6,7. generateHouse4 sends the player back here to 14,15.
            new WorldMapTransition(fg, 14, 14, MapID.NERO_HOUSE_4, 6, 6, CharacterMovement.Direction.UP);
            // This is the same tile the interior returns the player to, so the arrival spot is
            // marked NPC_CANT_WALK.
            new WorldMapInvisibleWall(fg, new Rectangle(14, 15, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapBrickHouseBase(arb, 19, 12,true);
            new WorldMapBrickHouseRoof(air, 19, 12, Color.Purple);
            // Roof signs go one column right of their roof's origin. The flag is false for the
            // shop roof and true for the inn roof.
            new WorldMapRoofSign(air, 20, 12,false);
            // The shop and inn doors land on 6,9 and 7,9, not on the 6,6 used for the plain
            // houses, so those destinations follow their own layouts.
            new WorldMapTransition(fg, 21, 14, MapID.SHOP_NERO, 6, 9, CharacterMovement.Direction.UP);
            new WorldMapInvisibleWall(fg, new Rectangle(21, 15, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapBrickHouseBase(arb, 20, 6, false);
            new WorldMapBrickHouseRoof(air, 20, 6, Color.Purple);
            
            new WorldMapBrickHouseBase(arb, 28, 6,true);
            new WorldMapBrickHouseRoof(air, 28, 6, Color.Purple);
            new WorldMapTransition(fg, 30, 8, MapID.NERO_HOUSE_3, 6, 6, CharacterMovement.Direction.UP);
            new WorldMapInvisibleWall(fg, new Rectangle(30, 9, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapBrickHouseBase(arb, 31, 12, false);
            new WorldMapBrickHouseRoof(air, 31, 12, Color.Purple);

            new WorldMapBrickHouseBase(arb, 39, 12,true);
            new WorldMapBrickHouseRoof(air, 39, 12, Color.Purple);
            new WorldMapTransition(bg, 41, 14, MapID.NERO_HOUSE_2, 6, 6, CharacterMovement.Direction.UP);
            new WorldMapInvisibleWall(fg, new Rectangle(41, 15, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapBrickHouseBase(arb, 29, 19,true);
            new WorldMapBrickHouseRoof(air, 29, 19, Color.Purple);
            new WorldMapTransition(fg, 31, 21, MapID.NERO_HOUSE_5, 6, 6, CharacterMovement.Direction.UP);
            new WorldMapInvisibleWall(fg, new Rectangle(31, 22, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapBrickHouseBase(arb, 36, 19,true);
            new WorldMapBrickHouseRoof(air, 36, 19, Color.Purple);
            new WorldMapRoofSign(air, 37, 19,true);
            new WorldMapTransition(fg, 38, 21, MapID.INN_NERO, 7, 9, CharacterMovement.Direction.UP);
            new WorldMapInvisibleWall(fg, new Rectangle(38, 22, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapBrickHouseBase(arb, 16, 18,true);
            new WorldMapBrickHouseRoof(air, 16, 18, Color.Purple);
            new WorldMapTransition(fg, 18, 20, MapID.NERO_HOUSE_6, 6, 6, CharacterMovement.Direction.UP);
            new WorldMapInvisibleWall(fg, new Rectangle(18, 21, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapBrickHouseBase(arb, 20, 22, false);
            new WorldMapBrickHouseRoof(air, 20, 22, Color.Purple);

            new WorldMapBrickHouseBase(arb, 38, 23, false);
            new WorldMapBrickHouseRoof(air, 38, 23, Color.Purple);

            new WorldMapBrickHouseBase(arb, 28, 23,true);
            new WorldMapBrickHouseRoof(air, 28, 23, Color.Purple);
            new WorldMapTransition(fg, 30, 25, MapID.NERO_HOUSE_1, 6, 6, CharacterMovement.Direction.UP);

            // None of the decoration constructors takes a collision argument, so any blocking
            // comes from inside each class. The last flower-bed argument is only ever 0 or 1 here.
            new WorldMapPenStatue(arb, 26, 14);
            new WorldMapFlowerBed(fg, 28, 12, Color.Yellow, 1);
            new WorldMapFlowerBed(fg, 24, 12, Color.Tomato, 1);
            new WorldMapFlowerBed(fg, 40, 9, Color.Tomato, 1);
            new WorldMapFlowerBed(fg, 37, 17, Color.Tomato, 0);
            new WorldMapFlowerBed(fg, 16, 23, Color.CadetBlue, 0);
            new WorldMapFlowerBed(fg, 36, 26, Color.Yellow, 1);
            new WorldMapFlowerBed(fg, 13, 9, Color.Tomato, 0);
            new WorldMapFlowerBed(fg, 12, 17, Color.Yellow, 1);
            new WorldMapFlowerBed(fg, 23, 21, Color.Yellow, 1);
           
            // Roads and purple floors go on bg as x, y, width, height rectangles. For example,
            // 26,4,2,9 covers columns 26 and 27 on rows 4 to 12. That strip carries the north exit
            // at row 1, past the grass strip on rows 1 to 3, down into the square at 24,13,6,6
            // (columns 24 to 29, rows 13 to 18).
            new WorldMapBrickRoad(bg, new Rectangle(9,15,15,2));
            new WorldMapBrickRoad(bg, new Rectangle(24,13,6,6));
            new WorldMapBrickRoad(bg, new Rectangle(26,4 ,2,9));
            new WorldMapBrickRoad(bg, new Rectangle(17,9,9,2));
            new WorldMapBrickRoad(bg, new Rectangle(14,17,2,6));
            new WorldMapBrickRoad(bg, new Rectangle(28,9,9,2));
            new WorldMapBrickRoad(bg, new Rectangle(37,9 ,2,6));
            new WorldMapBrickRoad(bg, new Rectangle(30,15,12,2));
            new WorldMapBrickRoad(bg, new Rectangle(42,15,2,12));
            new WorldMapBrickRoad(bg, new Rectangle(26,19,2,5));
            new WorldMapBrickRoad(bg, new Rectangle(28,22,14,2));
            new WorldMapBrickRoad(bg, new Rectangle(16,21,5,2));
            new WorldMapBrickRoad(bg, new Rectangle(26,24,2,6));
            new WorldMapBrickRoad(bg, new Rectangle(26,30,2,11));
            // This rectangle spans rows 29 and 30 of the two south-road columns, exactly where the
            // road passes the row-29 tree gap. It is NPC_CANT_WALK rather than BLOCKED.
            new WorldMapInvisibleWall(bg, new Rectangle(26, 29, 2, 2),WorldMapCollision.Type.NPC_CANT_WALK);
            
            
            // The purple floors fill the town blocks between roads. They abut the roads rather
            // than overlap them; for example, 28,11,9,2 starts on the row just below the road
            // 28,9,9,2.
            new WorldMapNeroPurpleFloor(bg, new Rectangle(28,11,9,2));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(30,13,7,2));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(30,17,12,2));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(28,19,14,3));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(16,17,8,2));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(16,19,10,2));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(21,21,5,2));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(28,24,14,5));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(10,17,4,12));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(14,23,12,6));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(10,11,16,2));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(10,13,14,2));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(10,9,7,2));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(10,6,16,3));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(28,6,17,3));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(39,9,6,6));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(44,15, 1, 14));
            new WorldMapNeroPurpleFloor(bg, new Rectangle(42,27,2,2));

            // Street lamps go on arb alongside the trees and houses, mostly on road or floor
            // edges, such as 41,15 at the corner where the road 30,15,12,2 meets the north–south
            // road at column 42.
            new WorldMapStreetLamp(arb, 37, 6);
            new WorldMapStreetLamp(arb, 23, 15);
            new WorldMapStreetLamp(arb, 30, 15);
            new WorldMapStreetLamp(arb, 18, 6);
            new WorldMapStreetLamp(arb, 35, 22);
            new WorldMapStreetLamp(arb, 25, 25);
            new WorldMapStreetLamp(arb, 28, 25);
            new WorldMapStreetLamp(arb, 13, 20);
            new WorldMapStreetLamp(arb, 17, 12);
            new WorldMapStreetLamp(arb, 41, 15);
            new WorldMapStreetLamp(arb, 31, 9);
            new WorldMapStreetLamp(arb, 21, 19);

            // These bushes line rows 5 and 4 either side of the north road columns 26 and 27.
            // Columns 23 to 25 and 28 to 30 fill row 5, and the single bushes at 25,4 and 28,4 add
            // one more each.
            for (int x=23;x<26;x++) { new WorldMapBush(arb, x, 5); }
            for (int x=28;x<31;x++) { new WorldMapBush(arb, x, 5); }
            // The x loop steps by 3 and the y loop by 2, giving x 25 and 28 and y 29, 31 and 33.
            // That makes six bushes flanking the south road columns 26 and 27.
            for (int x=25;x<29;x+=3) { for (int y=29;y<34;y+=2) { new WorldMapBush(arb, x, y); } }
            new WorldMapBush(arb, 25, 4);
            new WorldMapBush(arb, 28, 4);
            
            // All grass painters share one colour and mark their area NPC_CANT_WALK. The town's
            // walkable space is whatever falls between these rectangles. Row 0 is never painted.
            // The 26,1,2,3 strip covers only rows 1 to 3 of the north exit columns, so the road
            // takes over at row 4.
            Color someGrassColour=new Color(65, 135, 65);
            new WorldMapColourPainter(bg, new Rectangle(0, 1, 26, 5), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapColourPainter(bg, new Rectangle(26,1, 2, 3), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapColourPainter(bg, new Rectangle(28, 1, 22, 5), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapColourPainter(bg, new Rectangle(45, 6, 5, 23), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);
            // The west edge is built from three painters whose widths differ (10, 9, 10). The
            // narrower 0,15,9,2 band leaves column 9 on rows 15 and 16 to the road 9,15,15,2.
            new WorldMapColourPainter(bg, new Rectangle(0, 6, 10, 9), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapColourPainter(bg, new Rectangle(0, 15, 9, 2), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapColourPainter(bg, new Rectangle(0, 17, 10, 12), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapColourPainter(bg, new Rectangle(10, 29, 16, 12), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapColourPainter(bg, new Rectangle(0, 29, 10, 12), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapColourPainter(bg, new Rectangle(28, 29, 22, 12), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);

            // Bottom of world
            new WorldMapColourPainter(bg, new Rectangle(0, 41, 50, 11), someGrassColour, WorldMapCollision.Type.NPC_CANT_WALK);

            // Grass puff groups on fg. The third argument only takes the values 1 to 3 here.
            new WorldMapGrassPuffGroup(fg, 33, 4, 1);
            new WorldMapGrassPuffGroup(fg, 37, 3, 3);
            new WorldMapGrassPuffGroup(fg, 41, 5, 2);
            new WorldMapGrassPuffGroup(fg, 42, 4, 1);
            new WorldMapGrassPuffGroup(fg, 21, 4, 1);
            new WorldMapGrassPuffGroup(fg, 11, 5, 2);
            new WorldMapGrassPuffGroup(fg, 7, 8, 1);
            new WorldMapGrassPuffGroup(fg, 8, 12, 2);
            new WorldMapGrassPuffGroup(fg, 20, 34, 2);
            new WorldMapGrassPuffGroup(fg, 24, 38, 1);
            new WorldMapGrassPuffGroup(fg, 33, 34, 3);
            new WorldMapGrassPuffGroup(fg, 30, 38, 1);
            new WorldMapGrassPuffGroup(fg, 25, 42, 1);

            // The fourth rock argument is a small count-like value. It is 1 to 3 everywhere in
            // this file, matching the random byte range used in the cave.
            new WorldMapRock(arb, 15, 4, 3, Color.Gray);
            new WorldMapRock(arb, 31, 38, 1, Color.Gray);

            new WorldMapGroundFlowers(fg, 23, 36, new Color(100, 160, 255));
            new WorldMapGroundFlowers(fg, 22, 37, new Color(100, 160, 255));
            new WorldMapRoundTree(arb, 29, 34);

            // There are two greys for the southern cliffs. caveRockColour fills only the rock slot
            // of the front and bottom-corner pieces, while caveFrontColour is used for every other
            // cliff part and for the solid fills.
            Color caveRockColour = new Color(90, 90, 90);
            Color caveFrontColour = new Color(120, 120, 120);

            // These lines outline the cliff ring around the cave mouth. Every top corner, side and
            // back piece here is BLOCKED, apart from the one back piece over the entrance.
            new WorldMapCliffFaceTopCorner(arb, 17, 44, true, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(arb, 17,  45, true, caveRockColour, caveFrontColour);
            new WorldMapCliffFaceBack(arb, 18, 44, 15, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(arb, 33,  44, false, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(arb, 18, 45, 10, caveRockColour, caveFrontColour);
            new WorldMapCliffFaceSide(arb, 27,  45, 5, true, caveFrontColour, WorldMapCollision.Type.BLOCKED);

            new WorldMapCliffFaceTopCorner(arb, 26, 50, true, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            // This piece spans columns 24 and 25 on row 51, the same tiles as the two cave
            // transitions, and goes on air. It is the only cliff piece in the town marked OPEN, so
            // the entrance tiles stay walkable.
            new WorldMapCliffFaceBack(air, 24, 51, 2, caveFrontColour, WorldMapCollision.Type.OPEN);

            new WorldMapCliffFaceTopCorner(arb, 23, 50, false, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(arb, 22, 47, false, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(arb, 22, 48, 2, false, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            // This back piece goes on air like the entrance top, but it is BLOCKED and spans
            // columns 15 to 21 on row 47, just above the fg fill 15,48,7,5.
            new WorldMapCliffFaceBack(air, 15, 47, 7, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(arb, 14, 43, false, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(arb, 14, 44, 3, false, caveFrontColour, WorldMapCollision.Type.BLOCKED);

            new WorldMapCliffFaceTopCorner(arb, 12, 43, true, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(air, 13, 43, 1, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(arb, 12, 44, 9, true, caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(arb, 33,  45, 8, false, caveFrontColour, WorldMapCollision.Type.BLOCKED);

            // These solid fills sit behind the cliff edges, every rectangle BLOCKED. They are
            // split between arb and fg. The fill 24,52,2,1 lies directly under the entrance tiles
            // 24 and 25 on row 51.
            new WorldMapColourPainter(arb, new Rectangle(13,44, 1, 9), caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(arb, new Rectangle(14, 47, 1, 6), caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(fg, new Rectangle(15, 48, 7, 5), caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(fg, new Rectangle(22, 50, 1, 3), caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(arb, new Rectangle(23, 51, 1, 2), caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(arb, new Rectangle(24, 52, 2, 1), caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(fg, new Rectangle(28, 45, 5, 8), caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(fg, new Rectangle(27,50,1,3),caveFrontColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(fg, new Rectangle(26, 51, 1, 2), caveFrontColour, WorldMapCollision.Type.BLOCKED);

            // Rocks and pebbles inside the cliff ring reuse plain Gray rather than the cave greys.
            new WorldMapRock(arb, 26, 47, 3, Color.Gray);
            new WorldMapRock(arb, 23, 49, 2, Color.Gray);
            new WorldMapRock(arb, 18, 42, 3, Color.Gray);
            new WorldMapRock(arb, 11,  44, 1, Color.Gray);

            new WorldMapGroundPebbles(fg, 24, 47, 3, Color.Gray);
            new WorldMapGroundPebbles(fg, 25, 50, 1, Color.Gray);
            new WorldMapGroundPebbles(fg, 29, 43, 2, Color.Gray);
            new WorldMapGroundPebbles(fg, 16, 45, 1, Color.Gray);

            // This tree block uses x 17 to 22, giving columns 34 to 44 on rows 42 to 48, east of
            // the cliff. With the tree at 46,48 and column 48 on rows 40 to 48, these surround the
            // chest at 47,47.
            for (int x = 17; x < 23; x++)
            {
                for (int y = 42; y < 49; y++)
                {
                    new WorldMapRoundTree(arb, x * 2, y);
                }
            }
            new WorldMapRoundTree(arb, 46, 48);
            for (int y = 40; y < 49; y++)
            {
                new WorldMapRoundTree(arb, 48, y);
            }
            // The west block covers columns 0 to 4 on rows 40 to 48. Below it, columns 6 to 10
            // fill rows 45 to 48, leaving the flowers at 8 to 9, 43 to 44 just above them.
            for (int x = 0; x < 3; x++)
            {
                for (int y = 40; y < 49; y++)
                {
                    new WorldMapRoundTree(arb, x * 2, y);
                }
            }
            for (int x = 3; x < 6; x++)
            {
                for (int y = 45; y < 49; y++)
                {
                    new WorldMapRoundTree(arb, x * 2, y);
                }
            }
            // This is a 2 by 2 patch in alternating colours: blue on one diagonal, pink on the
            // other.
            new WorldMapGroundFlowers(fg, 8, 43, new Color(100, 160, 255));
            new WorldMapGroundFlowers(fg, 9, 44, new Color(100, 160, 255));
            new WorldMapGroundFlowers(fg, 9, 43, Color.Pink);
            new WorldMapGroundFlowers(fg, 8, 44, Color.Pink);

            // The chest takes an id from TreasureChestID and a string key. The cave chest follows
            // the same form.
            new WorldMapTreasureChest(arb, 47, 47, TreasureChestID.NERO_LEATHER_GLOVES, "leathergloves");

            // Sign text is a CutsceneText on the SIGN background with a null second argument,
            // where the publican scenes pass a speaker name. Each addSimpleLine adds one line.
            CutsceneText t = new CutsceneText(TextOverlay.Background.SIGN, null);
            t.addSimpleLine("- ALTO FOREST -");
            t.addSimpleLine("Please do not have weddings here after 4pm");
            // This sign stands at 6,14, one column right of the gate pieces at 5,14.
            new WorldMapSign(arb, 6,14,t);
           

            

            // Both entrance tiles, 24 and 25 on row 51, send the player to the same arrival point
            // 8,2 facing DOWN.
            for(int i=0; i<2;i++)
            {
                new WorldMapTransition(fg, 24+i, 51, MapID.DRAGON_CAVE_JOSH_MEETING_ROOM, 8, 2, CharacterMovement.Direction.DOWN);
            }

            for(int i=0;i<2;i++)
            {
                // The north exit keeps the column offset across maps: 26 goes to 21 and 27 goes to
                // 22, both on row 54 of NERO_TO_OLD_MAN.
                new WorldMapTransition(fg,26+i,1,MapID.NERO_TO_OLD_MAN,21+i,54,CharacterMovement.Direction.UP);
            }

            for(int i=0;i<3;i++)
            {
                // The west exit has three source rows, 15 to 17, sharing two arrival rows. i%2
                // gives 0, 1, 0, so the arrivals are rows 11, 12 and 11 at column 55.
                new WorldMapTransition(fg,1,15+i,MapID.FOREST_WATER_MAZE_OVER,55,11+(i%2),CharacterMovement.Direction.LEFT);
            }

            // Each NPC class fixes its own tile and facing in its base call, so only the layer is
            // passed here. The backpack at 38,9 sits beside the backpacker's tile 37,9.
            new NeroBackpacker(arb);
            new WorldMapBackpack(arb, 38, 9);
            new NeroPistrelloGuard1NPC(arb);
            new NeroWander1NPC(arb);
            new NeroWander2NPC(arb);
            new NeroWander3NPC(arb);
            new NeroWander4NPC(arb);
            new NeroWander5NPC(arb);
            new NeroWander6NPC(arb);
            new NeroWander7NPC(arb);
            new NeroWander8NPC(arb);
            new NeroWander9NPC(arb);
            new NeroWander10NPC(arb);
            new NeroWander11NPC(arb);
            new NeroWander12NPC(arb);
            new NeroWander13NPC(arb);

            // t is pointed at a fresh CutsceneText instead of having lines appended. That leaves
            // the forest sign above with only its own two lines.
            t = new CutsceneText(TextOverlay.Background.SIGN, null);
            t.addSimpleLine("- NERO -");
            t.addSimpleLine("Days since last nuclear holocaust: 12");
            new WorldMapSign(arb, 25, 24, t);

            // The gate is made of two objects on the same tile: the under part on fg and the gate
            // itself on arb.
            new WorldMapNeroAltoGateUnder(fg, 5, 14);
            new WorldMapNeroAltoGate(arb, 5, 14);

            return ret;
        }
        #region Houses
        /// <summary>
        /// These colours are shared by all six house generators. housewall is housefloor plus 20 in
        /// each channel: 177,144,101 becomes 197,164,121.
        /// </summary>
        static Color housefloor = new Color(177, 144, 101);
        static Color housewall = new Color(197, 164, 121);

        /// <summary>
        /// Each house is an 11 by 9 room with the same frame. The wall sits on fg on row 1, nine
        /// tiles wide from column 2. The floor covers x 2 to 10 and y 2 to 6. A single floor tile
        /// at 6,7 carries the exit. Rooms differ only in furniture and in the town tile they return
        /// to; here that is 30,26, one row below the town door at 30,25.
        /// </summary>
        public static WorldMap generateHouse1()
        {
            WorldMap ret = new WorldMap(11, 9, audio.MusicSongID.TOWN);
            WorldMapLayer bg = ret.createLayerForThisMap();
            WorldMapLayer fg = ret.createLayerForThisMap();
            WorldMapLayer arb = ret.createLayerForThisMap();

            new WorldMapIndoorWall(fg, 2, 1, 9, housewall);
            new WorldMapColourPainter(bg, new Rectangle(2, 2, 9, 5), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapBed(arb, 2, 2);
            new WorldMapInnPlant(arb, 2, 5);
            new WorldMapFridge(arb, 8, 1);

            // The floor rectangle ends at row 6, so the exit tile 6,7 is painted separately as
            // OPEN. Its transition puts the player on the town tile below the door, facing DOWN.
            new WorldMapColourPainter(bg, new Rectangle(6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapTransition(fg, 6, 7, MapID.NERO_CITY, 30, 26, CharacterMovement.Direction.DOWN);
            
            return ret;
        }

        /// <summary>
        /// This room holds six beds in two rows of three, at columns 3, 5 and 7 on rows 2 and 5. It
        /// returns to 41,15, below the town door at 41,14.
        /// </summary>
        public static WorldMap generateHouse2()
        {
            WorldMap ret = new WorldMap(11, 9, audio.MusicSongID.TOWN);
            WorldMapLayer bg = ret.createLayerForThisMap();
            WorldMapLayer fg = ret.createLayerForThisMap();
            WorldMapLayer arb = ret.createLayerForThisMap();

            new WorldMapIndoorWall(fg, 2, 1, 9, housewall);
            new WorldMapColourPainter(bg, new Rectangle(2, 2, 9, 5), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapBed(arb, 3, 2);
            new WorldMapBed(arb, 5, 2);
            new WorldMapBed(arb, 7, 2);
            new WorldMapBed(arb, 3, 5);
            new WorldMapBed(arb, 5, 5);
            new WorldMapBed(arb, 7, 5);
            new WorldMapCabinet(arb, 9, 1);

            new WorldMapColourPainter(bg, new Rectangle(6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapTransition(fg, 6, 7, MapID.NERO_CITY, 41, 15, CharacterMovement.Direction.DOWN);
            return ret;
        }

        /// <summary>
        /// Cardboard boxes fill this room, one of them at 10,5 on the floor's last column. It
        /// returns to 30,9, below the door at 30,8.
        /// </summary>
        public static WorldMap generateHouse3()
        {
            WorldMap ret = new WorldMap(11, 9, audio.MusicSongID.TOWN);
            WorldMapLayer bg = ret.createLayerForThisMap();
            WorldMapLayer fg = ret.createLayerForThisMap();
            WorldMapLayer arb = ret.createLayerForThisMap();

            new WorldMapIndoorWall(fg, 2, 1, 9, housewall);
            new WorldMapColourPainter(bg, new Rectangle(2, 2, 9, 5), housefloor, WorldMapCollision.Type.OPEN);

            new WorldMapCardboardBox(arb, 2, 2);
            new WorldMapCardboardBox(arb, 3, 3);
            new WorldMapCardboardBox(arb, 5, 2);
            new WorldMapCardboardBox(arb, 10, 5);

            new WorldMapColourPainter(bg, new Rectangle(6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapTransition(fg, 6, 7, MapID.NERO_CITY, 30, 9, CharacterMovement.Direction.DOWN);
            return ret;
        }

        /// <summary>
        /// This is the only house whose occupant has no extra tile set up. NeroInHouse1NPC places
        /// itself at 5,3. The room returns to 14,15.
        /// </summary>
        public static WorldMap generateHouse4()
        {
            WorldMap ret = new WorldMap(11, 9, audio.MusicSongID.TOWN);
            WorldMapLayer bg = ret.createLayerForThisMap();
            WorldMapLayer fg = ret.createLayerForThisMap();
            WorldMapLayer arb = ret.createLayerForThisMap();

            new WorldMapIndoorWall(fg, 2, 1, 9, housewall);
            new WorldMapColourPainter(bg, new Rectangle(2, 2, 9, 5), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapCastleDrawers(arb, 3, 2);
            new WorldMapBed(arb, 2, 4);
            new WorldMapCabinet(arb, 7, 1);
            new WorldMapFridge(arb, 9, 1);
            new WorldMapInnPlant(arb, 9, 4);
            new NeroInHouse1NPC(arb);

            new WorldMapColourPainter(bg, new Rectangle(6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapTransition(fg, 6, 7, MapID.NERO_CITY, 14, 15, CharacterMovement.Direction.DOWN);
            return ret;
        }

        /// <summary>
        /// This room has a stain at 7,4 next to its occupant at 8,4. It returns to 31,22.
        /// </summary>
        public static WorldMap generateHouse5()
        {
            WorldMap ret = new WorldMap(11, 9, audio.MusicSongID.TOWN);
            WorldMapLayer bg = ret.createLayerForThisMap();
            WorldMapLayer fg = ret.createLayerForThisMap();
            WorldMapLayer arb = ret.createLayerForThisMap();

            new WorldMapIndoorWall(fg, 2, 1, 9, housewall);
            new WorldMapColourPainter(bg, new Rectangle(2, 2, 9, 5), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapBed(arb, 2, 4);
            new WorldMapFridge(arb, 9, 1);
            new WorldMapPushableBookcase(arb, 2, 1);
            new WorldMapCaveFloorStain(fg, 7, 4, 0, new Color(83, 120, 185));
            new NeroInHouse2NPC(arb);
            // 6,6 is the tile the town door sends the player to, so it is kept NPC_CANT_WALK,
            // mirroring the wall tiles outside the town doors.
            new WorldMapInvisibleWall(arb, new Rectangle(6, 6, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapColourPainter(bg, new Rectangle(6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapTransition(fg, 6, 7, MapID.NERO_CITY, 31, 22, CharacterMovement.Direction.DOWN);
            return ret;
        }

        /// <summary>
        /// This is the house whose stairs lead to the cave from generateTWPSecret. It returns to
        /// the town at 18,21.
        /// </summary>
        public static WorldMap generateHouse6()
        {
            WorldMap ret = new WorldMap(11, 9, audio.MusicSongID.TOWN);
            WorldMapLayer bg = ret.createLayerForThisMap();
            WorldMapLayer fg = ret.createLayerForThisMap();
            WorldMapLayer arb = ret.createLayerForThisMap();

            new WorldMapIndoorWall(fg, 2, 1, 9, housewall);
            new WorldMapColourPainter(bg, new Rectangle(2, 2, 9, 5), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapPushableBookcase(arb, 8, 1);
            

            // The stairs graphic and its transition share 8,2. The cave's return transition lands
            // on 8,3, one row below the stairs, so the player doesn't arrive on the stair tile.
            new WorldMapStairsDown(fg, 8, 2);
            new WorldMapTransition(fg, 8, 2, MapID.TWP_SECRET_CAVE_IN_NERO, 10, 17, CharacterMovement.Direction.DOWN);
            new WorldMapInnPlant(arb, 10, 2);
            new WorldMapBed(arb, 3, 5);
            new WorldMapCabinet(arb, 5, 1);
            new WorldMapRoundTable(arb, 8, 5);

            new WorldMapColourPainter(bg, new Rectangle(6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
            new WorldMapTransition(fg, 6, 7, MapID.NERO_CITY, 18, 21, CharacterMovement.Direction.DOWN);
            return ret;
        }
        #endregion

        /// <summary>
        /// Builds the cave reached from house 6: a 37 by 21 map with DUNGEON music. The upper
        /// chamber covers columns 23 to 35 and rows 2 to 13. It holds a raised ledge with the chest
        /// at 29,2, reached through the walk-up at 29,4. A passage across columns 8 to 22 on rows
        /// 10 to 13 leads down to a small room on columns 8 to 12, where the stairs at 10,17 return
        /// to house 6.
        /// </summary>
        public static WorldMap generateTWPSecret()
        {
            WorldMap ret = new WorldMap(37, 21, audio.MusicSongID.DUNGEON);
            WorldMapLayer bg = ret.createLayerForThisMap();
            WorldMapLayer fg = ret.createLayerForThisMap();
            WorldMapLayer arb = ret.createLayerForThisMap();

            // These are three cave greys, each darker than the last. The open cave colour marks
            // the ledge top, the rock colour marks the walkable floor, and the closed colour is
            // used for cliff rock and rocks.
            Color someopencaveCol = new Color(125, 115, 115);
            Color someopenrockCol = new Color(100, 90, 90);
            Color closedCaveRockcol = new Color(70,60,60);
            

            // The top wall runs across columns 23 to 35 on row 1. The bg strip under it is
            // BLOCKED, and two shorter fronts on row 2 start the ledge walls on either side.
            new WorldMapCliffFaceFront(arb, 23, 1, 13, closedCaveRockcol,Color.Black);
            new WorldMapColourPainter(bg, new Rectangle(23, 1, 13, 1), someopencaveCol, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(fg, 23, 2, 4, closedCaveRockcol, someopencaveCol);
            new WorldMapCliffFaceFront(fg, 32, 2, 4, closedCaveRockcol, someopencaveCol);
            
            new WorldMapCliffFaceSide(arb, 23, 1, 9, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(arb, 35, 1, 12, true, Color.Black, WorldMapCollision.Type.BLOCKED);

            new WorldMapColourPainter(bg, new Rectangle(23,2,13,12 ), someopenrockCol, WorldMapCollision.Type.OPEN);
            // The ledge is columns 28 to 30 on rows 2 and 3. It is walled by sides at 27 and 31,
            // bottom corners at 27,4 and 31,4, and fronts at 28,4 and 30,4. That leaves the
            // walk-up at 29,4 as the only way onto it.
            new WorldMapCliffFaceSide(fg, 27, 2, 2, true, someopencaveCol, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(fg, 31, 2, 2, false, someopencaveCol, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBottomCorner(fg, 27, 4, true, closedCaveRockcol, someopencaveCol);
            new WorldMapCliffFaceBottomCorner(fg, 31, 4, false, closedCaveRockcol, someopencaveCol);
            new WorldMapCliffFaceFront(fg, 28, 4, 1, closedCaveRockcol, someopencaveCol);
            new WorldMapCliffFaceFront(fg, 30, 4, 1, closedCaveRockcol, someopencaveCol);
            new WorldMapCliffWalkUp(fg, 29, 4, closedCaveRockcol, someopencaveCol);

            new WorldMapColourPainter(fg, new Rectangle(28, 2, 3, 2), someopencaveCol, WorldMapCollision.Type.OPEN);


            // The fixed seed makes the scattered rocks land in the same places every time this map
            // is built.
            Random rand = new Random(709);

            for(int x=0;x<10;x++)
            {
                // rockX falls in 24 to 34. Column 29 is skipped to keep the line below the walk-up
                // clear. On a skip, the y and size draws are not made either, so the rest of the
                // sequence shifts and fewer than ten rocks appear.
                int rockX=rand.Next(24, 35);
                if(rockX!=29) 
                {
              // y falls in 5 to 11 and the size in 1 to 3. Two draws can hit the same tile, since
              // nothing checks for repeats.
              new WorldMapRock(arb, rockX, rand.Next(5, 12), (byte)rand.Next(1, 4), closedCaveRockcol); 
                }
            }

            new WorldMapCavePlant(fg, 31, 3);
            
            new WorldMapRock(arb, 32, 3, 1, closedCaveRockcol);
            new WorldMapRock(arb, 26, 3, 3, closedCaveRockcol);
            new WorldMapRock(arb, 27, 6, 1, closedCaveRockcol);
            
            new WorldMapCaveBones(fg, 25, 6, 0);

            // One black tile at 35,13 sits where the right side wall ends, next to the lower back
            // wall that starts at 23,13.
            new WorldMapColourPainter(fg, new Rectangle(35, 13, 1, 1), Color.Black, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBottomCorner(fg, 23, 10, false, closedCaveRockcol, Color.Black);
            new WorldMapCliffFaceBack(arb, 23, 13, 12, Color.Black, WorldMapCollision.Type.BLOCKED);
            
            // The passage floor covers columns 8 to 22 on rows 10 to 13. Its front wall and left
            // side start at column 8, and the lower back wall spans 13 to 22 on row 13.
            new WorldMapColourPainter(bg, new Rectangle(8, 10, 15, 4), someopenrockCol, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceFront(fg, 8, 10, 15, closedCaveRockcol, Color.Black);
            new WorldMapCliffFaceTopCorner(arb, 12, 13, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(arb, 13, 13, 10, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(arb, 8, 10, 9, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            // The stair room covers columns 8 to 12 on rows 14 to 18, plus columns 9 to 11 on row
            // 19. Its right side at 12 and bottom wall at 9,19 close it off.
            new WorldMapColourPainter(bg, new Rectangle(8, 14, 5, 5), someopenrockCol, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(bg, new Rectangle(9, 19, 3, 1), someopenrockCol, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(arb, 12, 14, 5, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(arb, 9, 19, 3, Color.Black, WorldMapCollision.Type.BLOCKED);

            new WorldMapRock(arb, 11, 15, 3, closedCaveRockcol);
            new WorldMapRock(arb, 9, 11, 1, closedCaveRockcol);
            new WorldMapCavePlant(fg, 9, 14);
            new WorldMapCavePlant(fg, 16, 11);
            new WorldMapCavePlant(fg, 30, 11);
            new WorldMapCavePlant(fg, 25, 8);
            new WorldMapCavePlant(fg, 29, 7);
            new WorldMapCavePlant(fg, 24, 3);
            

            // The stain colour has an alpha of 100, so stains tint the floor rather than cover it.
            // The third stain argument only takes values 0 to 3 here.
            Color someStainCol = new Color(0, 0, 20,100);
            new WorldMapCaveFloorStain(fg, 10, 13, 0, someStainCol);
            new WorldMapCaveFloorStain(fg, 20, 12, 2, someStainCol);
            new WorldMapCaveFloorStain(fg, 27, 10, 1, someStainCol);
            new WorldMapCaveFloorStain(fg, 33, 5, 3, someStainCol);
            new WorldMapCaveFloorStain(fg, 33, 9, 1, someStainCol);

            new WorldMapTreasureChest(arb, 29, 2, TreasureChestID.NERO_SECRET_TWPS00, "dilbertmadethese");
            // The pentagon rock at 29,5 sits right below the walk-up. It is only built while entry
            // 5 of bPentagonDoors is false; once that entry is true, the map is generated without
            // it.
            if (!StaticGameVariables.variables.bPentagonDoors[5]) { new WorldMapNeroPentagonRock(arb, 29, 5); }

            new WorldMapStairsUp(fg, 10, 17);
            // The return lands on 8,3 in house 6, just below that room's stair tile.
            new WorldMapTransition(fg, 10, 17, MapID.NERO_HOUSE_6, 8, 3, CharacterMovement.Direction.DOWN);

            return ret;
        }






        /// <summary>
        /// Each NPC class bundles a fixed tile, frame set, a flag, a facing and its dialogue into
        /// the base call. Its array starts with a title entry followed by dialogue lines, with
        /// empty strings in between. Among these NPCs, the flag is false only here and in
        /// NeroInHouse2NPC.
        /// </summary>
        public class NeroBackpacker : WorldMapNewNonPlayerObject
        {
            /// <summary>
            /// The array is static, so one array serves all instances of the class.
            /// </summary>
            private static string[] strings =
            {
                                "Adventurer",
                "Blimey! I didn't know there would be a dragon",
                "in Dragon Cave!",
                "",
                "That was scary...I think I'll settle down here for",
                "a while...",
            };

            /// <summary>
            /// The tile 37,9 is on the road 37,9,2,6, beside the backpack placed at 38,9 in the
            /// town generator.
            /// </summary>
            public NeroBackpacker(WorldMapLayer layer) : base(layer, 37, 9, CharacterFramesRef.backpackerFrames, false, CharacterMovement.Direction.DOWN, strings)
            {
            }
        }

        public class NeroPistrelloGuard1NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Pistrello Guard",
                "Sooner or later I want to go home, but I'm too",
                "scared to go through Dragon Cave again and",
                "it's too far to fly with all this heavy armor...",
                "I hope the King doesn't notice I'm gone...",
            };

            /// <summary>
            /// The guard stands at 42,17 on the north–south road at column 42, facing LEFT.
            /// </summary>
            public NeroPistrelloGuard1NPC(WorldMapLayer layer) : base(layer, 42, 17, CharacterFramesRef.pistrelloGuardFrames, true, CharacterMovement.Direction.LEFT,strings)
            {
            }
        }

        public class NeroWander1NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "North of here is great if you want to go on",
                "a nature walk.",
                "",
                "There's only two buildings, and one is abandoned",
                "anyway. The other is a house, but I don't know",
                "who lives there...",
            };

            /// <summary>
            /// The Nero civilians each reuse one of the Nero frame sets. Some sets appear more than
            /// once, such as neroMale4Frames for Wander4 and Wander10 and neroFemale2Frames for
            /// Wander6, Wander12 and InHouse2.
            /// </summary>
            public NeroWander1NPC(WorldMapLayer layer) : base(layer, 29, 15, CharacterFramesRef.neroMale1Frames, true, CharacterMovement.Direction.DOWN, strings)
            {
            }
        }

        public class NeroWander2NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "A short while ago, a lizard ran smack into me on his",
                "way from Dragon Cave.",
                "",
                "He told me he was going to a mansion up north to steal",
                "any valuables for his gang. That was honest of him...",
                "",
                "As he ran off, I overheard him talking about checking",
                "behind paintings. Maybe that's where treasure is kept?",
            };

            public NeroWander2NPC(WorldMapLayer layer) : base(layer, 33, 22, CharacterFramesRef.neroMale2Frames, true, CharacterMovement.Direction.DOWN, strings)
            {
            }
        }

        public class NeroWander3NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "If you look west, you can see the very tip of an",
                "antenna of some kind.",
                "",
                "What's underneath it? I'm not willing to go through",
                "the dark forest to find out...",
            };

            public NeroWander3NPC(WorldMapLayer layer) : base(layer, 15, 17, CharacterFramesRef.neroMale3Frames, true, CharacterMovement.Direction.LEFT, strings)
            {
            }
        }
        public class NeroWander4NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "Hey! Aren't you that guy that stuffs chickens",
                "down his pants?.....No?",
                "Wrong guy then...",
            };

            /// <summary>
            /// 23,10 falls on the road 17,9,9,2, which spans columns 17 to 25 on rows 9 and 10.
            /// </summary>
            public NeroWander4NPC(WorldMapLayer layer) : base(layer, 23, 10, CharacterFramesRef.neroMale4Frames, true, CharacterMovement.Direction.UP, strings)
            {
            }
        }
        public class NeroWander5NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "You're remembering to buy stronger weapons and armor",
                "when available at a shop, right?",
                "",
                "It may be expensive, and it may look stupid on you,",
                "but it's worth it.",
                
            };

            public NeroWander5NPC(WorldMapLayer layer) : base(layer, 24, 14, CharacterFramesRef.neroFemale1Frames, true, CharacterMovement.Direction.RIGHT, strings)
            {
            }
        }
        public class NeroWander6NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "Hm? \"Old Man\"? That's a vague description...",
                "",
                "",
                "Although, I did notice one suspicious-looking",
                "geriatric. Last I saw of him, he was heading north.",
                
            };

            public NeroWander6NPC(WorldMapLayer layer) : base(layer, 38, 14, CharacterFramesRef.neroFemale2Frames, true, CharacterMovement.Direction.UP, strings)
            {
            }
        }
        public class NeroWander7NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "Have you found the secret massage app within the game?",
                "Here's a hint: you'll have to go back to an area you",
                "left a long time ago.",
                "In fact, you can find a lot more hidden good stuff if",
                "you follow that advice!",
            };

            public NeroWander7NPC(WorldMapLayer layer) : base(layer, 27, 19, CharacterFramesRef.neroMale5Frames, true, CharacterMovement.Direction.DOWN, strings)
            {
            }
        }
        public class NeroWander8NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "You made it through Dragon Cave alive? Wow.",
                "You're one of the lucky ones.",
                "",
                "What's that? You defeated the big dragon that lives",
                "there? Now you're just making up stories. Ha ha.",
            };

            public NeroWander8NPC(WorldMapLayer layer) : base(layer, 23, 26, CharacterFramesRef.neroMale6Frames, true, CharacterMovement.Direction.DOWN, strings)
            {
            }
        }

        public class NeroWander9NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "I will only say this sentence over and over to everyone",
                "who speaks to me.",
            };

            public NeroWander9NPC(WorldMapLayer layer) : base(layer, 23, 20, CharacterFramesRef.neroFemale3Frames, true, CharacterMovement.Direction.UP, strings)
            {
            }
        }
        public class NeroWander10NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "Howdy! Where are you folks from?",
                "",
                "",
                "\"Childcare\"? Never heard of that... Is it on the",
                "other side of Alto Forest?",
            };

            /// <summary>
            /// 43,24 is on the road 42,15,2,12, which covers columns 42 and 43 on rows 15 to 26.
            /// </summary>
            public NeroWander10NPC(WorldMapLayer layer) : base(layer, 43, 24, CharacterFramesRef.neroMale4Frames, true, CharacterMovement.Direction.RIGHT, strings)
            {
            }
        }
        public class NeroWander11NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "Mrrf?....",
                "Mmmmfff!....Mmmrrrfff!",
            };

            /// <summary>
            /// 16,9 is the last column of the floor 10,9,7,2.
            /// </summary>
            public NeroWander11NPC(WorldMapLayer layer) : base(layer, 16, 9, CharacterFramesRef.neroHatmanFrames, true, CharacterMovement.Direction.DOWN, strings)
            {
            }
        }
        public class NeroWander12NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "The creatures that live in Pistrello are quite intelligent.",
                "I heard they can make a potion which can fully replenish",
                "you, no matter what.",
                "However, they never like to share it. Nobody else knows",
                "the formula so it's very hard to find.",
                "",
                "I could use some of that stuff for my desk job...",
            };

            public NeroWander12NPC(WorldMapLayer layer) : base(layer, 15, 24, CharacterFramesRef.neroFemale2Frames, true, CharacterMovement.Direction.UP, strings)
            {
            }
        }
        public class NeroWander13NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "I'm always trying to learn new fighting techniques.",
                "",
                "",
                "For example, if you properly adopt a defensive stance,",
                "you can protect yourself against some lethal moves.",
                "",
                "Defending also relaxes your soul, allowing yourself to",
                "recharge your special powers. Or so I heard.",
                "",
                "Not that I need it, I keep screaming like a little girl",
                "and running away from fights...",
            };

            public NeroWander13NPC(WorldMapLayer layer) : base(layer, 33, 8, CharacterFramesRef.neroMale7Frames, true, CharacterMovement.Direction.DOWN, strings)
            {
            }
        }
        public class NeroInHouse1NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "Everyone wants to go out into the wilderness for",
                "thrills and adventure, well I say \"bleh\" to that!",
                "",
                "Nero's a big and beautiful place, you never know",
                "what you might discover in it!"
            };

            /// <summary>
            /// This NPC is placed only by generateHouse4. The tile 5,3 lies on that room's floor,
            /// which covers x 2 to 10 and y 2 to 6.
            /// </summary>
            public NeroInHouse1NPC(WorldMapLayer layer) : base(layer, 5, 3, CharacterFramesRef.neroMale5Frames, true, CharacterMovement.Direction.LEFT, strings)
            {
            }
        }
        public class NeroInHouse2NPC : WorldMapNewNonPlayerObject
        {
            private static string[] strings =
            {
                                "Nero Civilian",
                "*sigh*...The roof is leaking again..."
            };

            /// <summary>
            /// This NPC is placed only by generateHouse5, at 8,4, one tile right of the stain at
            /// 7,4.
            /// </summary>
            public NeroInHouse2NPC(WorldMapLayer layer) : base(layer, 8, 4, CharacterFramesRef.neroFemale2Frames, false, CharacterMovement.Direction.LEFT, strings)
            {
            }
        }


        /// <summary>
        /// A one-tile object covering 13,8, with no graphics arguments. Querying it starts one of
        /// two nested cutscenes, chosen by bNeroGotBitterTonic.
        /// </summary>
        public class NeroInnPublicanQuery : WorldMapObject
        {
            public NeroInnPublicanQuery(WorldMapLayer layer) : base(layer, new Rectangle(13, 8, 1, 1)) { }

            /// <summary>
            /// X, Y and queryFrom are not read. Every call starts a top-level cutscene and returns
            /// true.
            /// </summary>
            public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
            {
                if (StaticGameVariables.variables.bNeroGotBitterTonic)
                {
                    GlobalCutsceneHandler.startTopLevelCutscene(new QueryAfter());
                }
                else
                {
                    GlobalCutsceneHandler.startTopLevelCutscene(new QueryBefore());
                }
                return true;
            }

            /// <summary>
            /// This is the first-visit scene chain. Scene 0 is the greeting, scene 1 gives the
            /// item, scene 2 plays the follow-up lines, and scene 3 ends the cutscene.
            /// </summary>
            private class QueryBefore : CutsceneCutscene
            {
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    CutsceneText t;

                    switch (newSceneID)
                    {
                        case 0:
                            t = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Publican");
                            t.addSimpleLine("G'day, Gents! Haven't seen you around this town before.");
                            t.addSimpleLine("Have one for free as a welcome!");
                            addToScene(t);
                            break;

                        case 1:
                            // The flag is set in the same scene that adds the item. From then on,
                            // every query takes the QueryAfter branch, so the key item is handed
                            // out only once.
                            StaticGameVariables.variables.bNeroGotBitterTonic = true;
                            StaticGameVariables.variables.getKeyItems().addItem("bittertonic");
                            CutsceneText d = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                            d.addSimpleLine("You were given the Bitter Tonic!");
                            addToScene(d);
                            break;

                        case 2:
                            // This scene nests a QueryAfter instance, so a first visit runs the
                            // greeting, the gift and the after-lines in one go. Scene 3 then marks
                            // the outer cutscene done.
                            addToScene(new QueryAfter());
                            break;

                        case 3:
                            setCutsceneDone();
                            break;
                    }
                }
            }

            /// <summary>
            /// This scene chain is shown on every visit after the tonic is given, and also nested
            /// inside QueryBefore. It has one text scene, then scene 1 ends it.
            /// </summary>
            private class QueryAfter : CutsceneCutscene
            {
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    CutsceneText t;

                    switch (newSceneID)
                    {
                        case 0:
                            t = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Publican");
                            t.addSimpleLine("That's an old favorite 'round here.");
                            t.addSimpleLine("The locals use it to cure all kinds of things:");
                            t.addSimpleLine("depression, stiffness, sore throats...");
                            addToScene(t);
                            break;

                        case 1:
                            setCutsceneDone();
                            break;
                    }
                }
            }
        }
    }
}
