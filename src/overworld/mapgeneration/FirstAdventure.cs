/*
 * Builds the three connected overworld maps of the first adventure: a long forest path, a small
 * clearing, and the polar bear boss clearing. Each generator creates a WorldMap with a size and
 * song, then adds three layers through createLayerForThisMap and paints layer1 with open green
 * ground. It then places transitions, trees, cliffs, decorations, blocked collision, chests and
 * signs by constructing objects against a layer and discarding each reference. Transition tiles
 * chain the maps: town to map 1, map 1 to map 2, map 2 to the boss clearing, and the boss clearing
 * on to the river crossing. Trial mode and the polar bear flag are read only while a generator
 * runs, so each map reflects their values at that moment.
 */
using System;
using System.Linq;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.audio;
using RPGEngine.battle;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.overworld.objects;
using RPGEngine.cutscene;


namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Static holder with no state of its own; each method builds a new WorldMap on every call.
    /// </summary>
    public static class FirstAdventure
    {
        /// <summary>
        /// Builds the long forest map between the prelude town and map 2, with two chests, two hint
        /// signs, four encounters and a fifth outside trial mode. Scenery is laid out in labelled
        /// blocks. Each cliff is assembled from front, side, corner and back pieces on layer3, with
        /// a matching BLOCKED rectangle painted on layer2 under its raised top.
        /// </summary>
        public static WorldMap generateFirstAdventureMap1()
        {
            WorldMap newMap = new WorldMap(36, 51, MusicSongID.OVERWORLD);

            // Layer1 holds only the ground fill. XNA's Rectangle takes x, y, width, height, so
            // Rectangle(0, 1, 36, 49) covers columns 0 to 35 and rows 1 to 49, leaving rows 0 and
            // 50 without this OPEN paint.
            WorldMapLayer layer1 = newMap.createLayerForThisMap();
            //the map is a bunch of tiles arranged either next to each other or one on top of the other with a small y offset.
            //lets make an easy to use class to generate the simple stuff...
            new WorldMapColourPainter(layer1, new Rectangle(0, 1, 36, 49), new Color(26, 82, 41), WorldMapCollision.Type.OPEN);

            // Layer2 takes transitions, BLOCKED rectangles and flat ground details such as flowers
            // and grass puffs, while layer3 takes trees, cliff pieces, rocks, chests and signs.
            // Pebbles appear on both layers, and one cliff front is placed on layer2.
            WorldMapLayer layer2 = newMap.createLayerForThisMap();
            WorldMapLayer layer3 = newMap.createLayerForThisMap();

            for (int i = 0; i < 2; i++)
            {
                // Two adjacent tiles, (8,49) and (9,49), lead to the prelude town. Because i
                // shifts source and arrival together, they land on (11,2) and (12,2) facing down.
                new WorldMapTransition(layer2, 8 + i, 49, MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS, 11 + i, 2, CharacterMovement.Direction.DOWN);
            }
            for (int i = 0; i < 3; i++)
            {
                // Three tiles, (12,1), (13,1) and (14,1), lead to map 2. The arrival x uses i % 2,
                // giving 4, 5, 4, so the third tile shares the first one's arrival point; all
                // three land on row 14 facing up. Map 2's return tiles at (4,15) and (5,15) point
                // back to (12,2) and (13,2) here.
                new WorldMapTransition(layer2, 12 + i, 1, MapID.FIRST_ADVENTURE_MAP_2, 4 + i % 2, 14, CharacterMovement.Direction.UP);
            }
            //trees
            for (int i = 0; i < 18; i++)
            {
                // Trees step two columns per index, so this row spans x = 0 to 34. Skipping i == 4
                // leaves column 8 of row 46 without a tree.
                if (i == 4) continue;
                new WorldMapStandardTree(layer3, 0 + i * 2, 46);
            }
            for (int i = 7; i < 18; i++)
            {
                // Starting at i = 7 puts the first tree of row 45 at x = 14. The running-hint sign
                // further down sits at (9,45), inside that treeless stretch.
                new WorldMapStandardTree(layer3, 0 + i * 2, 45);
            }
            //cliff 1
            new WorldMapCliffFaceFront(layer3, 0, 47, 5, new Color(115, 115, 115), new Color(150, 150, 150));
            // A cliff front runs a given length from its start, and the corner goes right after
            // it. Here the front starts at (0,47) with length 5, so the corner is at x = 5. The
            // BLOCKED strip on the next line covers the same five columns one row higher, on row
            // 46.
            new WorldMapCliffFaceBottomCorner(layer3, 5, 47, false, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapColourPainter(layer2, new Rectangle(0, 46, 5, 1), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
            //next to cliff 1
            new WorldMapCliffFaceFront(layer3, 0, 46, 4, new Color(150, 150, 150), new Color(190, 190, 190));
            new WorldMapCliffFaceBottomCorner(layer3, 4, 46, false, new Color(150, 150, 150), new Color(190, 190, 190));
            new WorldMapCliffFaceSide(layer3, 5, 44, 3, false, new Color(150, 150, 150));
            new WorldMapCliffFaceSide(layer3, 4, 44, 2, false, new Color(190, 190, 190));
            new WorldMapCliffFaceFront(layer3, 5, 44, 11, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapCliffFaceTopCorner(layer3, 4, 43, false, new Color(190, 190, 190));
            new WorldMapCliffFaceBack(layer3, 0, 43, 4, new Color(190, 190, 190));
            // Blocks the top of the second cliff: columns 0 to 3 on rows 44 and 45, below the
            // four-tile back at row 43. The painter two lines down blocks column 4 of the same
            // rows in a darker grey.
            new WorldMapColourPainter(layer2, new Rectangle(0, 44, 4, 2), new Color(190, 190, 190), WorldMapCollision.Type.BLOCKED);
                //extras
                new WorldMapGroundPebbles(layer3, 3, 44, 3, new Color(190, 190, 190));
                new WorldMapGroundPebbles(layer3, 2, 45, 1, new Color(190, 190, 190));
                new WorldMapColourPainter(layer2, new Rectangle(4, 44, 1, 2), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
            //cliff 1 next to cliff (small one)
            for (int i = 0; i < 3; i++)
            {
                // A column of three trees at x = 6, rows 43 to 45.
                new WorldMapStandardTree(layer3, 6, 43 + i);
            }
            new WorldMapCliffFaceBottomCorner(layer3, 16, 44, false, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapCliffFaceSide(layer3, 16, 42, 2, false, new Color(150, 150, 150));
            new WorldMapCliffFaceTopCorner(layer3, 16, 41, false, new Color(150, 150, 150));
            // Blocks columns 0 to 15 on rows 42 and 43. This is the top of the cliff whose corner
            // and side sit at x = 16 and whose back is laid along row 41 below.
            new WorldMapColourPainter(layer2, new Rectangle(0, 42, 16, 2), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
                //extras
                new WorldMapStandardTree(layer3, 13, 38);
                new WorldMapGroundPebbles(layer3, 14, 42, 2, Color.Gray);
            //bottom right, next to small one
            for (int i = 0; i < 3; i++)
            {
                for (int j = 36; j < 39; j++)
                {
                    // The outer loop gives columns 0, 2 and 4, and the inner loop rows 36 to 38, a
                    // block of nine trees.
                    new WorldMapStandardTree(layer3, i*2, j);
                }
            }
            //cliff 2
            for (int i = 0; i < 7; i++)
            {
                // Seven trees along row 35, at x = 0 to 12.
                new WorldMapStandardTree(layer3, 0 + i*2, 35);
            }
            new WorldMapCliffFaceBack(layer3, 0, 41, 16, new Color(150, 150, 150));
                //extras
                new WorldMapGrassPuffGroup(layer2, 11, 46, 2);
                new WorldMapGrassPuffGroup(layer2, 10, 39, 3);
                new WorldMapGrassPuffGroup(layer2, 11, 40, 1);
                new WorldMapGroundFlowers(layer2, 8, 40, Color.Goldenrod);
            new WorldMapGroundFlowers(layer2, 16, 38, Color.Goldenrod);
            new WorldMapGroundFlowers(layer2, 17, 39, Color.Goldenrod);
            new WorldMapGroundPebbles(layer2, 16, 39, 1, Color.Gray);
            new WorldMapGrassPuffGroup(layer2, 18, 43, 2);
            new WorldMapGrassPuffGroup(layer2, 22, 38, 1);
            //connecting with cliff 2
            new WorldMapCliffFaceFront(layer3, 0, 36, 26, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapCliffFaceBottomCorner(layer3, 26, 36, false, new Color(115, 115, 115), new Color(150, 150, 150));
            // The 26-tile front at row 36 is matched by a BLOCKED strip over the same 26 columns
            // at row 35. The back at row 34 and the corner at x = 26 close the cliff off.
            new WorldMapColourPainter(layer2, new Rectangle(0, 35, 26, 1), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
            new WorldMapGroundPebbles(layer3, 17, 35, 2, Color.Gray);
            new WorldMapGroundPebbles(layer3, 23, 35, 1, Color.Gray);
            new WorldMapCliffFaceSide(layer3, 26, 35, 1, false, new Color(150, 150, 150));
            new WorldMapCliffFaceTopCorner(layer3, 26, 34, false, new Color(150, 150, 150));
            new WorldMapCliffFaceBack(layer3, 0, 34, 26, new Color(150, 150, 150));
            for (int i = 10; i < 12; i++)
            {
                for (int j = 38; j < 44; j++)
                {
                    // The outer loop runs i = 10 and 11, which 20 + 2*(i-10) maps to x = 20 and
                    // 22. The inner loop covers rows 38 to 43, twelve trees in all.
                    new WorldMapStandardTree(layer3, 20 + 2*(i-10), j);
                }
            }
            for (int i = 10; i < 14; i++)
            {
                // Four trees on row 44, at x = 20, 22, 24 and 26.
                new WorldMapStandardTree(layer3, 0 + i*2, 44);
            }
            for (int i = 34; i < 41; i++)
            {
                // A column of trees at x = 27, covering rows 34 to 40.
                new WorldMapStandardTree(layer3, 27, i);
            }
            new WorldMapGroundPebbles(layer2, 26, 37, 2, Color.Gray);
                //extras
                new WorldMapGroundPebbles(layer2, 26, 42, 3, new Color(110, 150, 110));
                new WorldMapGroundPebbles(layer2, 25, 43, 1, new Color(110, 150, 110));
                new WorldMapGrassPuffGroup(layer2, 25, 42, 3);
                new WorldMapGroundPebbles(layer2, 24, 42, 1, new Color(110, 150, 110));
                new WorldMapGroundPebbles(layer2, 26, 43, 2, new Color(110, 150, 110));
            
            //more connecting with cliff 2
            new WorldMapCliffFaceSide(layer3, 32, 39, 7, true, new Color(150, 150, 150));
            new WorldMapCliffFaceBottomCorner(layer3, 32, 46, true, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapCliffFaceFront(layer3, 33, 46, 3, new Color(115, 115, 115), new Color(150, 150, 150));
            // Blocks columns 33 to 35 on rows 39 to 45, beside the side piece at x = 32 and above
            // the front at row 46. The next two painters extend the block up column 35 through
            // rows 31 to 37 and across columns 34 and 35 of row 38.
            new WorldMapColourPainter(layer2, new Rectangle(33, 39, 3, 7), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(layer3, 32, 38, true, new Color(150, 150, 150));
            new WorldMapCliffFaceBack(layer3, 33, 38, 1, new Color(150, 150, 150));
            new WorldMapCliffFaceSide(layer3, 34, 31, 7, true, new Color(150, 150, 150));
            new WorldMapColourPainter(layer2, new Rectangle(35, 31, 1, 7), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layer2, new Rectangle(34, 38, 2, 1), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
                //extras
                new WorldMapGroundFlowers(layer2, 31, 41, Color.IndianRed);
                new WorldMapGroundFlowers(layer2, 30, 39, Color.IndianRed);
                new WorldMapGroundFlowers(layer2, 31, 38, Color.IndianRed);
                new WorldMapGroundFlowers(layer2, 29, 37, Color.IndianRed);
                new WorldMapGroundFlowers(layer2, 30, 37, Color.IndianRed);
                new WorldMapGroundFlowers(layer2, 29, 34, Color.IndianRed);
                new WorldMapGrassPuffGroup(layer2, 30, 38, 2);
                new WorldMapGrassPuffGroup(layer2, 30, 44, 2);
                new WorldMapGroundPebbles(layer2, 29, 32, 1, Color.Gray);
                new WorldMapGrassPuffGroup(layer2, 28, 32, 2);
                new WorldMapGroundPebbles(layer3, 33, 39, 3, Color.Gray);
                new WorldMapGroundPebbles(layer3, 34, 41, 1, Color.Gray);
                new WorldMapGroundPebbles(layer3, 33, 42, 2, Color.Gray);
                new WorldMapGroundPebbles(layer3, 33, 44, 1, Color.Gray);
                new WorldMapGroundPebbles(layer3, 34, 44, 3, Color.Gray);

            for (int i = 30; i < 36; i++)
            {
                // A column of trees at x = 32, covering rows 30 to 35.
                new WorldMapStandardTree(layer3, 32, i);
            }
            //cliff 1 (end)
            new WorldMapCliffFaceFront(layer3, 17, 31, 17, new Color(115, 115, 115), new Color(150, 150, 150));
            // This one-tile front at (34,31) goes on layer2, while the 17-tile front just above it
            // at row 31 is on layer3.
            new WorldMapCliffFaceFront(layer2, 34, 31, 1, new Color(115, 115, 115), new Color(150, 150, 150));
                //extras
                new WorldMapRock(layer3, 23, 33, 1, new Color(110, 100, 100));
                new WorldMapGrassPuffGroup(layer2, 22, 33, 2);
                new WorldMapStandardTree(layer3, 18, 30);
                new WorldMapStandardTree(layer3, 30, 30);
            new WorldMapCliffFaceBottomCorner(layer3, 16, 31, true, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapCliffFaceSide(layer3, 16, 30, 1, true, new Color(150, 150, 150));
            new WorldMapCliffFaceTopCorner(layer3, 16, 29, true, new Color(150, 150, 150));
            // Blocks row 30 from column 17 through 35, matching the 19-tile back laid at row 29 on
            // the next line.
            new WorldMapColourPainter(layer2, new Rectangle(17, 30, 19, 1), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(layer3, 17, 29, 19, new Color(150, 150, 150));
                new WorldMapGroundPebbles(layer3, 17, 30, 1, Color.Gray);
                new WorldMapGroundPebbles(layer3, 21, 30, 2, Color.Gray);
                new WorldMapGroundPebbles(layer3, 24, 29, 3, Color.Gray);
            //other trees
            for (int i = 0; i < 6; i++)
            {
                for (int j = 24; j < 32; j++)
                {
                    // Columns 0 to 10 in steps of two, over rows 24 to 31: forty-eight trees.
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
            new WorldMapGrassPuffGroup(layer2, 13, 31, 2);
            new WorldMapGrassPuffGroup(layer2, 14, 28, 3);
            new WorldMapGroundPebbles(layer2, 15, 31, 1, Color.Gray);
            for (int i = 0; i < 14; i++)
            {
                for (int j = 21; j < 24; j++)
                {
                    // Fourteen columns, x = 0 to 26, over rows 21 to 23.
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
                //extra
                new WorldMapGroundFlowers(layer2, 20, 27, new Color(120, 160, 250));
                new WorldMapRock(layer3, 21, 27, 1, new Color(100, 100, 100));
                new WorldMapGroundFlowers(layer2, 22, 27, new Color(120, 160, 250));
                new WorldMapGroundFlowers(layer2, 21, 28, new Color(120, 160, 250));
            for (int i = 16; i < 18; i++)
            {
                for (int j = 17; j < 27; j++)
                {
                    // Columns 32 and 34, over rows 17 to 26.
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
                //extra
                new WorldMapGrassPuffGroup(layer2, 30, 27, 2);
                new WorldMapGroundFlowers(layer2, 30, 24, new Color(120, 160, 250));
                new WorldMapGroundFlowers(layer2, 30, 23, new Color(120, 160, 250));
                new WorldMapGroundFlowers(layer2, 29, 23, new Color(120, 160, 250));
                new WorldMapGroundFlowers(layer2, 29, 22, new Color(120, 160, 250));
            for (int i = 12; i < 18; i++)
            {
                for (int j = 11; j < 17; j++)
                {
                    // Columns 24 to 34 in steps of two, over rows 11 to 16.
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
            new WorldMapStandardTree(layer3, 20, 16);
            new WorldMapStandardTree(layer3, 20, 15);
            new WorldMapStandardTree(layer3, 18, 15);
                new WorldMapRock(layer3, 17, 18, 3, Color.Gray);
            for (int i = 0; i < 7; i++)
            {
                // Skipping i == 1 leaves column 2 free in rows 14 to 20. The hidden chest placed
                // later at (2,19) lies inside that gap.
                if (i == 1) continue;
                for (int j = 14; j < 21; j++)
                {
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
            new WorldMapStandardTree(layer3, 0, 13);
            new WorldMapCliffFaceFront(layer3, 0, 14, 15, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapCliffFaceBottomCorner(layer3, 15, 14, false, new Color(115, 115, 115), new Color(150, 150, 150));
            for (int i = 9; i < 12; i++)
            {
                new WorldMapStandardTree(layer3, 0 + i*2, 11);
            }
                //extra
                new WorldMapGroundFlowers(layer2, 22, 15, Color.IndianRed);
                new WorldMapGroundFlowers(layer2, 17, 16, Color.IndianRed);
                new WorldMapGrassPuffGroup(layer2, 16, 18, 2);
                new WorldMapGrassPuffGroup(layer2, 18, 20, 1);
            new WorldMapCliffFaceSide(layer3, 15, 11, 3, false, new Color(150, 150, 150));
            new WorldMapCliffFaceTopCorner(layer3, 15, 10, false, new Color(150, 150, 150));
            new WorldMapCliffFaceBack(layer3, 0, 10, 15, new Color(150, 150, 150));
            // Blocks columns 0 to 14 on rows 11 to 13, between the back at row 10 and the 15-tile
            // front at row 14.
            new WorldMapColourPainter(layer2, new Rectangle(0, 11, 15, 3), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
                //extra
                new WorldMapGroundPebbles(layer3, 13, 12, 3, new Color(160, 160, 160));
                new WorldMapGroundPebbles(layer3, 12, 11, 2, new Color(160, 160, 160));
            for (int i = 8; i < 13; i++)
            {
                // Five trees on row 8, at x = 16 to 24.
                new WorldMapStandardTree(layer3, 0 + i * 2, 8);
            }
            for (int i = 15; i < 18; i++)
            {
                for (int j = 5; j < 11; j++)
                {
                    // Columns 30, 32 and 34, over rows 5 to 10.
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
            for (int i = 0; i < 13; i++)
            {
                // Thirteen trees along row 7, at x = 0 to 24.
                new WorldMapStandardTree(layer3, 0 + i * 2, 7);
            }
            new WorldMapGrassPuffGroup(layer2, 27, 9, 3);
            new WorldMapCliffFaceBottomCorner(layer3, 29, 6, true, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapCliffFaceSide(layer3, 29, 0, 6, true, new Color(150, 150, 150));
            new WorldMapCliffFaceFront(layer3, 30, 6, 6, new Color(115, 115, 115), new Color(150, 150, 150));
            // Blocks columns 30 to 35 on rows 0 to 5, beside the side piece at x = 29 and above
            // the six-tile front at row 6.
            new WorldMapColourPainter(layer2, new Rectangle(30, 0, 6, 6), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
                //extra
                new WorldMapRock(layer3, 29, 7, 1, Color.Gray);
                new WorldMapGroundPebbles(layer2, 26, 8, 1, Color.Gray);
            for (int i = 15; i < 28; i += 2)
            {
                // Unlike the other tree loops, this one steps i itself by two, so i is the column:
                // seven trees at odd columns 15 to 27 on row 0.
                new WorldMapStandardTree(layer3, i, 0);
            }
            new WorldMapCliffFaceTopCorner(layer3, 21, 4, true, new Color(150, 150, 150));
            new WorldMapCliffFaceBack(layer3, 22, 4, 2, new Color(150, 150, 150));
            new WorldMapCliffFaceTopCorner(layer3, 24, 4, false, new Color(150, 150, 150));
            new WorldMapCliffFaceSide(layer3, 21, 5, 3, true, new Color(150, 150, 150));
            new WorldMapCliffFaceBottomCorner(layer3, 21, 8, true, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapCliffFaceFront(layer3, 22, 8, 2, new Color(115, 115, 115), new Color(150, 150, 150));
            new WorldMapCliffFaceBottomCorner(layer3, 24, 8, false, new Color(115, 115, 115), new Color(150, 150, 150));
            // The small outcrop has corners at x = 21 and 24 on rows 4 and 8. Only its interior,
            // columns 22 and 23 of rows 5 to 7, is painted BLOCKED.
            new WorldMapColourPainter(layer2, new Rectangle(22, 5, 2, 3), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layer3, 24, 5, 3, false, new Color(150, 150, 150));
                //extra
                new WorldMapRock(layer3, 25, 4, 1, Color.Gray);
                new WorldMapRock(layer3, 28, 4, 1, Color.Gray);
                new WorldMapGrassPuffGroup(layer2, 26, 5, 3);
                new WorldMapGrassPuffGroup(layer2, 27, 5, 3);
                new WorldMapGroundFlowers(layer2, 25, 5, Color.HotPink);
                new WorldMapGroundFlowers(layer2, 28, 5, Color.HotPink);
            for (int i = 1; i < 5; i++)
            {
                // A column of four trees at x = 15, rows 1 to 4.
                new WorldMapStandardTree(layer3, 15, i);
            }
            for (int i = 0; i < 6; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // Columns 0 to 10 in steps of two, over rows 0 to 6.
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
            //extra
            new WorldMapGroundPebbles(layer2, 18, 4, 2, Color.Gray);
            new WorldMapGrassPuffGroup(layer2, 19, 5, 1);
            new WorldMapGrassPuffGroup(layer2, 17, 7, 2);

            // Chests go on layer3. Each one takes a position, its own TreasureChestID and a
            // string; the two IDs here differ.
            new WorldMapTreasureChest(layer3, 7, 39, TreasureChestID.FIRST_ADVENTURE_CHEST_ABOVE_ENTRANCE, "tinypotion");
            new WorldMapTreasureChest(layer3, 2, 19, TreasureChestID.FIRST_ADVENTURE_HIDDEN_CHEST, "forestsword");

            // A sign's text is a CutsceneText with the SIGN background. addSimpleLine appends a
            // plain line, and addComplexLine appends a TextWriterLine built from ColourText
            // pieces, here showing "equip" in Tomato before white text. The empty simple line puts
            // a blank line between the two paragraphs.
            CutsceneText cutscene = new CutsceneText(TextOverlay.Background.SIGN);
            cutscene.addSimpleLine("Hint: If you buy or happen to find anything that can be");
            cutscene.addSimpleLine("used as a weapon or armor, remember to ");
            TextWriterLine line = new TextWriterLine();
            line.Add(new ColourText(Color.Tomato, "equip"));
            line.Add(new ColourText(Color.White, " it."));
            cutscene.addComplexLine(line);
            cutscene.addSimpleLine("You can do this from the Items menu, by pressing START,");
            cutscene.addSimpleLine("selecting \"Items\", then selecting the piece of equipment.");
            cutscene.addSimpleLine("");
            cutscene.addSimpleLine("This is important to remember. If you do not equip, those");
            cutscene.addSimpleLine("items will simply waste a space in your inventory.");
            new WorldMapSign(layer3, 19, 18, cutscene);

            // Assigning a new CutsceneText to the variable leaves the first sign's object
            // untouched. The second complex line likewise uses its own TextWriterLine, which
            // alternates white and Tomato pieces.
            cutscene = new CutsceneText(TextOverlay.Background.SIGN);
            cutscene.addSimpleLine("If you want to go through an area quicker, or your");
            cutscene.addSimpleLine("mother-in-law has come to visit, you can");
            TextWriterLine line2 = new TextWriterLine();
            line2.Add(new ColourText(Color.White, "hold down the "));
            line2.Add(new ColourText(Color.Tomato, "B button"));
            line2.Add(new ColourText(Color.White, " to "));
            line2.Add(new ColourText(Color.Tomato, "run"));
            line2.Add(new ColourText(Color.White, "."));
            cutscene.addComplexLine(line2);
            new WorldMapSign(layer3, 9, 45, cutscene);


            // Each encounter is an EnemyPartyList filled with BattleEnemyDictionaryLookup entries
            // and then passed to addPossibleBattleEncounter. The list's constructor number and the
            // two numbers in each lookup are passed through as written. The four encounters before
            // the trial check each hold one enemy and are always added.
            EnemyPartyList enemyList = new EnemyPartyList(3);
            enemyList.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TAPEWORM, 560, 230));
            newMap.addPossibleBattleEncounter(enemyList);
            enemyList = new EnemyPartyList(2);
            enemyList.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.HAMMERED_SICKLE, 550, 230));
            newMap.addPossibleBattleEncounter(enemyList);
            enemyList = new EnemyPartyList(2);
            enemyList.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.PET_MUSHROOM, 550, 230));
            newMap.addPossibleBattleEncounter(enemyList);
            enemyList = new EnemyPartyList(2);
            enemyList.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.PITCH_FORK, 550, 220));
            newMap.addPossibleBattleEncounter(enemyList);
            // The single DROP_BEAR encounter is added only when trial mode is off. A trial run
            // therefore gets four possible encounters on this map, and a full run gets five.
            if (!GlobalWorldMapHandler.consoleInTrialMode())
            {
                enemyList = new EnemyPartyList(1);
                enemyList.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.DROP_BEAR, 550, 230));
                newMap.addPossibleBattleEncounter(enemyList);
            }

            return newMap;
        }

        /// <summary>
        /// Builds the small clearing between map 1 and the boss area, an 18 by 17 map. Tiles on row
        /// 15 lead back to map 1 and tiles at x = 16 lead to the boss area. It registers two
        /// encounters and has no chests or signs.
        /// </summary>
        public static WorldMap generateFirstAdventureMap2()
        {
            WorldMap newMap = new WorldMap(18, 17, MusicSongID.OVERWORLD);

            // The ground fill on layer1 covers columns 0 to 17 and rows 1 to 15.
            WorldMapLayer layer1 = newMap.createLayerForThisMap();
            //the map is a bunch of tiles arranged either next to each other or one on top of the other with a small y offset.
            //lets make an easy to use class to generate the simple stuff...
            new WorldMapColourPainter(layer1, new Rectangle(0, 1, 18, 15), new Color(26, 82, 41), WorldMapCollision.Type.OPEN);

            WorldMapLayer layer2 = newMap.createLayerForThisMap();
            WorldMapLayer layer3 = newMap.createLayerForThisMap();

            for (int i = 0; i < 2; i++)
            {
                new WorldMapTransition(layer2, 4 + i, 15, MapID.FIRST_ADVENTURE_MAP_1, 12 + i, 2, CharacterMovement.Direction.DOWN);
            }
            for (int i = 0; i < 2; i++)
            {
                // Tiles (16,12) and (16,13) send the player to the boss area at (2,12) and (2,13),
                // facing right. The boss area's return tiles sit at x = 1 and land back here at x
                // = 15.
                new WorldMapTransition(layer2, 16, 12 + i, MapID.FIRST_ADVENTURE_BOSS_AREA, 2, 12 + i, CharacterMovement.Direction.RIGHT);
            }
            //trees (left)
            for (int i = 0; i < 2; i++)
            {
                for (int j = 2; j < 13; j++)
                {
                    // Columns 0 and 2, over rows 2 to 12.
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
            for (int i = 4; i < 13; i++)
            {
                // A column of trees at x = 6, covering rows 4 to 12.
                new WorldMapStandardTree(layer3, 6, i);
            }
            //cliff
            new WorldMapCliffFaceFront(layer3, 0, 3, 18, new Color(115, 115, 115), new Color(150, 150, 150));
            // The top three rows, across all 18 columns, are blocked above the full-width cliff
            // front at row 3.
            new WorldMapColourPainter(layer2, new Rectangle(0, 0, 18, 3), new Color(150, 150, 150), WorldMapCollision.Type.BLOCKED);
                //cliff extra
                for (int i = 5; i < 9; i++)
                {
                    for (int j = 2; j < 10; j++)
                    {
                        // Columns 10 to 16 in steps of two, over rows 2 to 9.
                        new WorldMapStandardTree(layer3, 0 + i * 2, j);
                    }
                }
                for (int i = 0; i < 4; i++)
                {
                    // i % 2 alternates x between 8 and 9 while y steps by two, and each flower
                    // sits one row below its rock: (8,6)/(8,7), (9,8)/(9,9), (8,10)/(8,11),
                    // (9,12)/(9,13).
                    new WorldMapRock(layer3, 8 + i % 2, 6 + i * 2, 1, Color.Gray);
                    new WorldMapGroundFlowers(layer2, 8 + i % 2, 7 + i * 2, Color.Goldenrod);
                }
            new WorldMapFenceFront(layer3, 8, 14, 10, new Color(210, 210, 210));
            //extra
            new WorldMapGrassPuffGroup(layer2, 5, 8, 2);
            new WorldMapGrassPuffGroup(layer2, 4, 10, 1);
            new WorldMapGrassPuffGroup(layer2, 5, 11, 1);
            new WorldMapGrassPuffGroup(layer2, 14, 13, 2);

            // Two encounters: one list holding two TAPEWORM lookups with different first numbers,
            // and one holding a single DROP_BEAR. Unlike map 1, this DROP_BEAR encounter is added
            // whether or not trial mode is on.
            EnemyPartyList battle = new EnemyPartyList(6);
            battle.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TAPEWORM, 400, 230));
            battle.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.TAPEWORM, 720, 230));
            newMap.addPossibleBattleEncounter(battle);
            battle = new EnemyPartyList(5);
            battle.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.DROP_BEAR, 550, 230));
            newMap.addPossibleBattleEncounter(battle);

            return newMap;
        }

        /// <summary>
        /// Builds the 16 by 17 boss clearing reached from map 2. The polar bear flag decides
        /// whether a boss object is placed, and trial mode decides which object that is and how the
        /// save sign ends. No encounters are registered. A tile at (8,1) leads on to the river
        /// crossing.
        /// </summary>
        public static WorldMap generatePolarBearBossArea()
        {
            WorldMap newMap = new WorldMap(16, 17, MusicSongID.OVERWORLD);

            WorldMapLayer layer1 = newMap.createLayerForThisMap();
            //the map is a bunch of tiles arranged either next to each other or one on top of the other with a small y offset.
            //lets make an easy to use class to generate the simple stuff...
            new WorldMapColourPainter(layer1, new Rectangle(0, 1, 16, 15), new Color(26, 82, 41), WorldMapCollision.Type.OPEN);

            WorldMapLayer layer2 = newMap.createLayerForThisMap();
            WorldMapLayer layer3 = newMap.createLayerForThisMap();

            for (int i = 0; i < 2; i++)
            {
                // Tiles (1,12) and (1,13) lead back to map 2 at (15,12) and (15,13), facing left.
                new WorldMapTransition(layer2, 1, 12 + i, MapID.FIRST_ADVENTURE_MAP_2, 15, 12 + i, CharacterMovement.Direction.LEFT);
            }
            //trees
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    // Columns 0, 2 and 4, over rows 0 to 9.
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
            // The fence runs all 16 columns of row 14.
            new WorldMapFenceFront(layer3, 0, 14, 16, new Color(210, 210, 210));
            new WorldMapStandardTree(layer3, 14, 10);
            new WorldMapStandardTree(layer3, 14, 11);
            for (int i = 3; i < 4; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    // The outer loop runs only once, with i = 3, so this places a single column of
                    // trees at x = 6, rows 0 to 5.
                    new WorldMapStandardTree(layer3, 0 + i * 2, j);
                }
            }
            for (int i = 9; i < 14; i += 2)
            {
                for (int j = 0; j < 6; j++)
                {
                    // Here i is the column itself, stepping by two: x = 9, 11 and 13 over rows 0
                    // to 5.
                    new WorldMapStandardTree(layer3, 0 + i, j);
                }
            }
            for (int i = 11; i < 14; i += 2)
            {
                for (int j = 6; j < 10; j++)
                {
                    // Columns 11 and 13, over rows 6 to 9.
                    new WorldMapStandardTree(layer3, 0 + i, j);
                }
            }
            new WorldMapRock(layer3, 10, 13, 1, Color.Gray);
            new WorldMapGroundFlowers(layer2, 8, 10, Color.Goldenrod);
            new WorldMapGroundFlowers(layer2, 9, 11, Color.Violet);
            new WorldMapGroundFlowers(layer2, 9, 9, Color.Violet);
            new WorldMapGroundFlowers(layer2, 7, 11, Color.Violet);
            new WorldMapGroundFlowers(layer2, 7, 9, Color.Violet);
            new WorldMapGrassPuffGroup(layer2, 7, 10, 2);
            new WorldMapGrassPuffGroup(layer2, 9, 10, 2);
            //boss
            if (!StaticGameVariables.variables.bDefeatedPolarBear)
            {
                // Reached only while StaticGameVariables.variables.bDefeatedPolarBear is false at
                // generation time; once it is true, neither object is created. In trial mode
                // FirstAdventureDemoStopper takes the place of FirstAdventurePolarBear. Both are
                // built against layer3 with no position argument.
                if (GlobalWorldMapHandler.consoleInTrialMode())
                    new FirstAdventureDemoStopper(layer3);
                else
                    new FirstAdventurePolarBear(layer3);
            }

            // The chest is placed whatever the state of the boss flag.
            new WorldMapTreasureChest(layer3, 12, 13, TreasureChestID.FIRST_ADVENTURE_BEFORE_BOSS, "biscuit");

            // The exit at (8,1) leads to the river crossing at (33,21), facing up. It is created
            // whether or not the boss has been defeated.
            new WorldMapTransition(layer2, 8, 1, MapID.RIVER_CROSSING_SOUTH_OF_PISTRELLO, 33, 21, CharacterMovement.Direction.UP);

            CutsceneText cutscene = new CutsceneText(TextOverlay.Background.SIGN);
            cutscene.addSimpleLine("To save your game, open up the game menu with START");
            cutscene.addSimpleLine("and select the \"Save\" option. You then select a file");
            cutscene.addSimpleLine("to save to.");
            cutscene.addSimpleLine("You can save your game at any time, and will resume");
            cutscene.addSimpleLine("from exactly where you saved.");
            cutscene.addSimpleLine("");
            // After the five shared lines and the blank line, the sign's last two lines depend on
            // trial mode. The mode is queried again here, not stored from the boss check above.
            if (GlobalWorldMapHandler.consoleInTrialMode())
            {
                cutscene.addSimpleLine("Of course, since this is the trial mode, there is");
                cutscene.addSimpleLine("no \"Save\" option at all. That's too bad...");
            }
            else
            {
                cutscene.addSimpleLine("In fact, if I were you, I would save before I went any");
                cutscene.addSimpleLine("further...");
            }
            new WorldMapSign(layer3, 6, 12, cutscene);

            return newMap;
        }
    }
}
