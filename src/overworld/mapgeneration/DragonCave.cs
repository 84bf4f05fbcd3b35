/*
 * Builds the maps of a cave dungeon, one public static method per room, each returning a new
 * WorldMap sized by the first two constructor numbers and set to MusicSongID.DUNGEON. Each method
 * creates its layers in a fixed order, then constructs map pieces such as colour painters, cliff
 * pieces, lava, rocks, chests and transitions. Most pieces take their layer and tile coordinates
 * as arguments, and the result is not kept. Rooms link to each other only through
 * WorldMapTransition, which names a target MapID and an arrival tile. generateBridgeRoom and
 * generateSecretRoom take a bool that switches collision and layering between two variants, and
 * generateBridgeRoom also reads a flag in StaticGameVariables. Rooms with random fights end by
 * registering enemy parties through addPossibleBattleEncounter.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld.objects;
using RPGEngine.battle;
using RPGEngine.cutscene;
using Microsoft.Xna.Framework;

namespace RPGEngine.overworld.mapgeneration
{
    // Builds the maps for the Dragon Cave, where the Dragon resides
    public static class DragonCave
    {
        /// <summary>
        /// Lays out three floor areas that step up from the bottom-left exit to the right-hand
        /// edge. Each area is outlined with cliff pieces on layerTwo and filled with floor colour
        /// on layerZero. It then adds rocks, pebbles and bones, the exit and its light, four
        /// torches, three transitions to the boss room and two rat encounters.
        /// </summary>
        public static WorldMap generateDragonCaveEntrance()
        {
            // The coordinates used below reach column 26, through the floor rectangle that starts
            // at 15 with width 12, and row 18. Both stay inside the 27 by 20 figures passed here,
            // so any resize must keep them covered.
            WorldMap map = new WorldMap(27, 20, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects
            WorldMapLayer layerThree = map.createLayerForThisMap(); // overlays, like torchlight

            // The same pair of values, (100,90,90) and (70,60,60), is used by the block puzzles,
            // the cliff bridges room and several other rooms here. The two lava rooms use the
            // redder pair (115,70,70) and (85,50,50).
            Color outdoorFloorColour = new Color(100, 90, 90); // lighter colour inside the cave
            Color outdoorCliffColour = new Color(70, 60, 60); // darker colour for cliffs, walls and rubble

            // use cliffs to mimic an arcing entrance area
            new WorldMapCliffFaceTopCorner(layerTwo, 3, 18);
            // The two top corners sit at columns 3 and 5, and the second is passed true. The floor
            // rectangle on the next line spans columns 3 to 5 of row 18, so the exit tile at
            // (4,18) is left between the two corners.
            new WorldMapCliffFaceTopCorner(layerTwo, 5, 18, true);
            // Rectangle takes x, y, width and height, so (3, 18, 3, 1) spans columns 3, 4 and 5 on
            // row 18 only.
            new WorldMapColourPainter(layerZero, new Rectangle(3, 18, 3, 1), outdoorFloorColour);
            new WorldMapCliffFaceSide(layerTwo, 6, 16, 2, true);
            new WorldMapCliffFaceTopCorner(layerTwo, 6, 15, true);
            // This spans columns 2 to 6 and rows 11 to 17. The side placed next starts at the same
            // corner (2,11) with length 7 and runs down the left edge of this block. The front
            // with length 6 runs along its top row.
            new WorldMapColourPainter(layerZero, new Rectangle(2, 11, 5, 7), outdoorFloorColour);
            new WorldMapCliffFaceSide(layerTwo, 2, 11, 7, false);
            new WorldMapCliffFaceFront(layerTwo, 2, 11, 6, outdoorCliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo, 8, 11, false, outdoorCliffColour);
            new WorldMapCliffFaceBack(layerTwo, 7, 15, 5);
            // This spans columns 7 to 12 and rows 11 to 15, so the black tile painted next at
            // (12,15) is this rectangle's bottom-right tile.
            new WorldMapColourPainter(layerZero, new Rectangle(7, 11, 6, 5), outdoorFloorColour);
            
            new WorldMapColourPainter(layerZero, new Rectangle(12, 15, 1, 1), Color.Black); // black space for water to go

            new WorldMapCliffFaceSide(layerTwo, 8, 8, 3, false);
            new WorldMapCliffFaceFront(layerTwo, 8, 8, 7, outdoorCliffColour);
            new WorldMapCliffFaceSide(layerTwo, 12, 12, 3, true);
            new WorldMapCliffFaceTopCorner(layerTwo, 12, 11, true);
            new WorldMapCliffFaceBottomCorner(layerTwo, 15, 8, false, outdoorCliffColour);
            new WorldMapCliffFaceBack(layerTwo, 13, 11, 6);
            // This is the middle band, spanning columns 8 to 19 and rows 8 to 11. The black tile
            // at (19,11) painted a few steps below is its bottom-right tile, which matches the
            // pattern used at (12,15) for the lower area.
            new WorldMapColourPainter(layerZero, new Rectangle(8, 8, 12, 4), outdoorFloorColour);

            new WorldMapCliffFaceSide(layerTwo, 15, 3, 5, false);
            new WorldMapCliffFaceSide(layerTwo, 19, 8, 3, true);
            new WorldMapColourPainter(layerZero, new Rectangle(19, 11, 1, 1), Color.Black);
            new WorldMapCliffFaceFront(layerTwo, 16, 3, 11, outdoorCliffColour);
            new WorldMapCliffFaceTopCorner(layerTwo, 19, 7, true);
            new WorldMapCliffFaceBack(layerTwo, 20, 7, 7);
            // This is the top area, spanning columns 15 to 26 and rows 3 to 7. It contains column
            // 25, rows 4 to 6, where the boss-room transitions are placed further down.
            new WorldMapColourPainter(layerZero, new Rectangle(15, 3, 12, 5), outdoorFloorColour);

            // add rocks for flavour
            new WorldMapRock(layerTwo, 3, 17, 3, outdoorCliffColour);
            new WorldMapRock(layerTwo, 5, 15, 2, outdoorCliffColour);
            new WorldMapRock(layerTwo, 4, 12, 2, outdoorCliffColour);
            new WorldMapRock(layerTwo, 5, 12, 3, outdoorCliffColour);
            new WorldMapRock(layerTwo, 8, 13, 1, outdoorCliffColour);
            new WorldMapRock(layerTwo, 9, 11, 3, outdoorCliffColour);
            new WorldMapRock(layerTwo, 10, 11, 1, outdoorCliffColour);
            new WorldMapRock(layerTwo, 11, 14, 2, outdoorCliffColour);
            new WorldMapRock(layerTwo, 9, 10, 2, outdoorCliffColour); 
            new WorldMapRock(layerTwo, 12, 10, 3, outdoorCliffColour);
            new WorldMapRock(layerTwo, 14, 9, 2, outdoorCliffColour);
            new WorldMapRock(layerTwo, 16, 10, 1, outdoorCliffColour);
            new WorldMapRock(layerTwo, 18, 10, 3, outdoorCliffColour);
            new WorldMapRock(layerTwo, 16, 8, 3, outdoorCliffColour);
            new WorldMapRock(layerTwo, 19, 6, 2, outdoorCliffColour);

            new WorldMapGroundPebbles(layerOne, 4, 14, 2, outdoorCliffColour); 
            new WorldMapGroundPebbles(layerOne, 7, 12, 1, outdoorCliffColour);
            new WorldMapGroundPebbles(layerOne, 10, 13, 3, outdoorCliffColour);
            new WorldMapGroundPebbles(layerOne, 11, 10, 2, outdoorCliffColour);
            new WorldMapGroundPebbles(layerOne, 15, 9, 1, outdoorCliffColour);
            new WorldMapGroundPebbles(layerOne, 17, 6, 3, outdoorCliffColour);
            new WorldMapGroundPebbles(layerOne, 19, 4, 2, outdoorCliffColour);
            new WorldMapGroundPebbles(layerOne, 18, 8, 1, outdoorCliffColour);
            new WorldMapGroundPebbles(layerOne, 21, 5, 1, outdoorCliffColour);

            // The last argument takes the values 0, 1 and 2 across these bones.
            new WorldMapCaveBones(layerOne, 6, 13, 0);
            new WorldMapCaveBones(layerOne, 9, 12, 1);
            new WorldMapCaveBones(layerOne, 15, 10, 1);
            new WorldMapCaveBones(layerOne, 18, 5, 2);
            new WorldMapCaveBones(layerOne, 16, 4, 1);

            // the entrance itself: 
            WorldMapLightExit exit = new WorldMapLightExit(layerOne, 4, 18, CharacterMovement.Direction.DOWN);
            // The transition uses the same tile and layer as the light exit above, and both use
            // Direction.DOWN. Arrival on RIVER_CROSSING_SOUTH_OF_PISTRELLO is at (8,8).
            WorldMapTransition belowExit = new WorldMapTransition(layerOne, 4, 18, MapID.RIVER_CROSSING_SOUTH_OF_PISTRELLO, 8, 8, CharacterMovement.Direction.DOWN);

            // torches
            new WorldMapTorchCaveWall(layerThree, 3, 15, false);
            // Torches go on layerThree, the overlay layer. The bool alternates between wall
            // torches, for example true at (5,16) and false at (3,15).
            new WorldMapTorchCaveWall(layerThree, 5, 16, true);
            new WorldMapTorchCaveWall(layerThree, 11, 12, true);
            new WorldMapTorchCaveWall(layerThree, 16, 7, false);

            // add three transitions to the boss room of the dungeon
            for (int i = 0; i < 3; i++)
            {
                // The loop makes three tiles, (25,4), (25,5) and (25,6). These lead to (2,6),
                // (2,7) and (2,8), so each row moves down by two while keeping its order.
                // generateBridgeRoom sends its west exits to DRAGON_CAVE_ENTRANCE at column 24,
                // rows 4 to 6, which is one column left of these tiles.
                WorldMapTransition bossRoomTransition = new WorldMapTransition(layerOne, 25, 4 + i,
                    MapID.DRAGON_CAVE_BOSS_ROOM_UNDER, 2, 6 + i, CharacterMovement.Direction.RIGHT);
            }

            // cave encounters
            EnemyPartyList enemies = new EnemyPartyList(2);
            // The two numbers after the enemy ID follow a fixed rule across this file: each enemy
            // type keeps the same second number in every list. CURIOUS_RAT and FLUTE_SNAKE use
            // 230, FIREBALL uses 220, GANGLAND_LIZARD uses 190 and MAGMA_MAGNET uses 230. Only the
            // first number changes to spread the members apart, here 400 and 680.
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 400, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 680, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 550, 230));
            map.addPossibleBattleEncounter(enemies);

            return map;
        }

        /// <summary>
        /// Fills most of a 30 by 26 grid with lava in loops at even coordinates, then paints floor
        /// strips over the walkable paths. A first set of cliff pieces on layerTwo outlines the
        /// walls. A second set on layerOne, passed both cliff and floor colours, traces the lava
        /// edges, and each of its side pieces is matched by a one-column red strip on layerZero. It
        /// ends with exits to the downstairs room and the second lava room, a chest, and four enemy
        /// parties.
        /// </summary>
        public static WorldMap generateDragonCaveFirstLavaRoom()
        {
            WorldMap map = new WorldMap(30, 26, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects

            Color floorColour = new Color(115, 70, 70); // lighter colour inside the cave
            Color cliffColour = new Color(85, 50, 50); // darker colour for cliffs, walls and rubble

            // left side middle
            for (int i = 0; i <= 6; i += 2)
            {
                // With i stepping by two, this makes four lava placements at x = 0, 2, 4 and 6 on
                // row 12. Row 12 is the row just below the floor rectangle (0, 8, 7, 4), which
                // spans rows 8 to 11.
                new WorldMapLava(layerZero, i, 12);
            }
            // Read as run lengths, the front (0,8,5) spans columns 0 to 4 and the corner sits at
            // 5. The side at (5,2) with length 6 covers rows 2 to 7. The front (5,2,20) spans
            // columns 5 to 24, and the corner at 25 closes the row.
            new WorldMapCliffFaceFront(layerTwo, 0, 8, 5, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo, 5, 8, false, cliffColour);
            new WorldMapCliffFaceSide(layerTwo, 5, 2, 6, false);
            new WorldMapCliffFaceFront(layerTwo, 5, 2, 20, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo, 25, 2, false, cliffColour);

            new WorldMapColourPainter(layerZero, new Rectangle(0, 8, 7, 4), floorColour); // left side middle
            new WorldMapColourPainter(layerZero, new Rectangle(5, 2, 2, 6), floorColour); // left side middle right corner

            // back middle lava
            for (int i = 8; i < 22; i += 2)
            {
                // The outer loop gives x = 8, 10, ... 20, which is seven values, and the inner
                // loop gives y = 4, 6, 8, 10, 12, which is five values, so 35 lava placements. The
                // floor rectangles that follow span the strip above them, columns 8 to 24 on rows
                // 2 and 3, and columns 23 and 24 on rows 4 to 13.
                for (int j = 4; j < 14; j += 2)
                {
                    new WorldMapLava(layerZero, i, j);
                }
            }
            new WorldMapColourPainter(layerZero, new Rectangle(8, 2, 17, 2), floorColour); // back middle area
            new WorldMapColourPainter(layerZero, new Rectangle(23, 4, 2, 10), floorColour); // back middle right corner

            // back right lava
            for (int i = 26; i < 29; i += 2)
            {
                // Since i < 29 with a step of 2, x is only 26 or 28. With y from 2 to 14, this
                // gives 14 placements along the right edge.
                for (int j = 2; j < 16; j += 2)
                {
                    new WorldMapLava(layerZero, i, j);
                }
            }

            // bot middle lava
            new WorldMapColourPainter(layerZero, new Rectangle(17, 15, 8, 1), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(16, 17, 1, 3), floorColour);
            // x runs from 0 to 14, which is eight values, and y is 14 or 16, so 16 placements.
            for (int i = 0; i < 16; i += 2)
            {
                for (int j = 14; j < 18; j += 2)
                {
                    new WorldMapLava(layerZero, i, j);
                }
            }

            // bot left lava
            new WorldMapColourPainter(layerZero, new Rectangle(11, 19, 5, 1), floorColour);
            // Despite the comment above, x runs from 18 to 28 on the right-hand side, which is six
            // values. With y at 16 and 18, this gives 12 placements.
            for (int i = 18; i < 29; i += 2)
            {
                for (int j = 16; j < 20; j += 2)
                {
                    new WorldMapLava(layerZero, i, j);
                }
            }
            // The back run (0,23,9) spans columns 0 to 8 and the corner sits at 9. Row 24 then
            // gets floor on columns 9 to 12, with sides at 9 and 12. This leaves columns 10 and 11
            // for the two exit transitions placed near the end.
            new WorldMapCliffFaceBack(layerTwo, 0, 23, 9);
            new WorldMapCliffFaceTopCorner(layerTwo, 9, 23, false);

            new WorldMapColourPainter(layerZero, new Rectangle(9, 24, 4, 1), floorColour); // lower part of floor colour
            
            new WorldMapCliffFaceSide(layerTwo, 9, 24, 1, false);
            new WorldMapCliffFaceSide(layerTwo, 12, 24, 1, true);

            // x runs from 0 to 8, which is five values, and y is 18, 20 or 22, so 15 placements.
            for (int i = 0; i < 10; i += 2)
            {
                for (int j = 18; j < 24; j += 2)
                {
                    new WorldMapLava(layerZero, i, j);
                }
            }

            // x runs from 12 to 28, which is ten values, and y is 20 or 22, so 20 placements.
            for (int i = 12; i < 30; i += 2)
            {
                for (int j = 20; j < 24; j += 2)
                {
                    new WorldMapLava(layerZero, i, j);
                }
            }

            // This makes three placements on row 0, at x = 24, 26 and 28.
            for (int i = 0; i < 3; ++i)
            {
                new WorldMapLava(layerZero, 24 + i * 2, 0);
            }
            // This black BLOCKED cell sits on column 24, rows 0 and 1, the same column as the
            // first lava placement on row 0. The side piece that follows sits at column 25 over
            // the same two rows.
            new WorldMapColourPainter(layerZero, new Rectangle(24, 0, 1, 2), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layerOne, 25, 0, 2, false);
            new WorldMapCliffFaceTopCorner(layerTwo, 12, 23, true); // BACK POINTING upwards
            // Read as a run length, the back piece spans columns 13 to 29 and reaches the last
            // column of this 30-wide map.
            new WorldMapCliffFaceBack(layerTwo, 13, 23, 17); 

            // add one big rock in the back right corner
            new WorldMapRock(layerTwo, 15, 17, 3, cliffColour);

            // add rocks for floor flavour
            new WorldMapRock(layerTwo, 19, 11, 2, cliffColour); //(also back) 
            new WorldMapRock(layerTwo, 22, 5, 3, cliffColour); //(also back) 
            new WorldMapRock(layerTwo, 25, 8, 1, cliffColour); //(also back)
            new WorldMapRock(layerTwo, 24, 9, 2, cliffColour);
            new WorldMapRock(layerTwo, 23, 13, 2, cliffColour); //(also back) 
            new WorldMapRock(layerTwo, 7, 4, 3, cliffColour); //(also back)
            new WorldMapRock(layerTwo, 6, 7, 1, cliffColour);
            
            // This is the only pebble in this room placed on layerTwo. The others here go on
            // layerOne.
            new WorldMapGroundPebbles(layerTwo, 18, 11, 2, cliffColour);
            new WorldMapGroundPebbles(layerOne, 23, 7, 1, cliffColour);
            new WorldMapGroundPebbles(layerOne, 25, 13, 2, cliffColour);
            new WorldMapGroundPebbles(layerOne, 20, 15, 1, cliffColour);
            new WorldMapGroundPebbles(layerOne, 11, 19, 3, cliffColour);
            new WorldMapGroundPebbles(layerOne, 12, 3, 2, cliffColour);
            new WorldMapGroundPebbles(layerOne, 3, 9, 2, cliffColour);
            new WorldMapGroundPebbles(layerOne, 4, 11, 1, cliffColour);

            new WorldMapCaveBones(layerOne, 24, 11, 0);
            new WorldMapCaveBones(layerOne, 16, 19, 1);
            new WorldMapCaveBones(layerOne, 15, 19, 2);
            new WorldMapCaveBones(layerOne, 23, 8, 1);
            
            for (int i = 0; i < 3; ++i)
            {
                // The tiles (1,9), (1,10) and (1,11) lead to (23,7), (23,8) and (23,9).
                // generateFirstDownstairsRoom puts its return tiles at column 24, rows 7 to 9, and
                // sends them to (2, 9+i), which is one column right of these tiles.
                new WorldMapTransition(layerOne, 1, 9 + i, MapID.DRAGON_CAVE_DOWNSTAIRS_ROOM, 23, 7 + i, CharacterMovement.Direction.LEFT);
            }

            // set up the top right part

            // lava makes 1 square gaps
            new WorldMapCliffFaceFront(layerOne,            0, 12, 7, cliffColour, floorColour);
            new WorldMapCliffFaceBottomCorner(layerOne,     7, 12, false, cliffColour, floorColour);
            new WorldMapCliffFaceSide(layerOne,             7, 4, 8, false, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(7, 4, 1, 8), new Color(224, 0, 0), WorldMapCollision.Type.OPEN);
            
            new WorldMapCliffFaceFront(layerOne,            7, 4, 15, cliffColour, floorColour);
            // This puts floor on column 7, rows 2 and 3, just above the red strip that starts on
            // row 4.
            new WorldMapColourPainter(layerZero, new Rectangle(7, 2, 1, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne,             25, 2, 14, false, floorColour, WorldMapCollision.Type.OPEN);
            // The side and the red strip both cover column 25 from row 2 through row 15. The
            // bottom corner placed further down at (25,16) closes the run.
            new WorldMapColourPainter(layerZero, new Rectangle(25, 2, 1, 14), new Color(224, 0, 0), WorldMapCollision.Type.OPEN);

            new WorldMapCliffFaceSide(layerOne,             22, 4, 10, true, floorColour, WorldMapCollision.Type.OPEN);
            // The side at column 22 covers rows 4 to 13, but its strip is split: row 4 gets the
            // cliff colour and rows 5 to 13 get red, which is 1 + 9 = 10 tiles. The same split is
            // used for column 17, rows 16 to 19, below.
            new WorldMapColourPainter(layerZero, new Rectangle(22, 4, 1, 1), cliffColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(22, 5, 1, 9), new Color(224, 0, 0), WorldMapCollision.Type.OPEN);
            
            // The top corner is at 16 and the back run spans columns 17 to 21. Red fills columns
            // 16 to 21 of row 14, and floor fills columns 22 to 24.
            new WorldMapCliffFaceTopCorner(layerOne,        16, 14, true, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBack(layerOne,             17, 14, 5, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(22, 14, 3, 1), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(16, 14, 6, 1), new Color(224, 0, 0), WorldMapCollision.Type.OPEN);
                        
            new WorldMapCliffFaceBottomCorner(layerOne,     25, 16, false, cliffColour, floorColour);

            // Read as a run length, this front spans columns 18 to 24 of row 16, ending just
            // before the bottom corner at (25,16).
            new WorldMapCliffFaceFront(layerOne,            18, 16, 7, cliffColour, floorColour);
            
            new WorldMapCliffFaceSide(layerOne,             17, 16, 4, false, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(17, 16, 1, 1), cliffColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(17, 17, 1, 3), new Color(224, 0, 0), WorldMapCollision.Type.OPEN);

            new WorldMapCliffFaceBottomCorner(layerOne,     17, 20, false, cliffColour, floorColour);
            // The front spans columns 12 to 16 of row 20 and meets the bottom corner at (17,20).
            new WorldMapCliffFaceFront(layerOne,            12, 20, 5, cliffColour, floorColour);
            
            new WorldMapCliffFaceSide(layerOne,             16, 15, 2, true, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(16, 15, 1, 2), new Color(224, 0, 0), WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceTopCorner(layerOne,        15, 17, true, floorColour, WorldMapCollision.Type.OPEN);
            // With the top corner at (10,18) and the back run spanning columns 11 to 14, the red
            // strip (10,18,5,1) covers columns 10 to 14. The single floor tile at (15,18) painted
            // below fills the cell just after it.
            new WorldMapCliffFaceTopCorner(layerOne,        10, 18, true, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBack(layerOne,             11, 18, 4, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(10, 18, 5, 1), new Color(224, 0, 0), WorldMapCollision.Type.OPEN);
            // Two sides run down columns 10 and 11. Column 10 is red from row 19 to 23. Column 11
            // is cliff colour on row 20 and red on rows 21 to 23. Both columns end directly above
            // the exit tiles at (10,24) and (11,24).
            new WorldMapCliffFaceSide(layerOne,             10, 19, 5, true, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne,             11, 20, 4, false, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(10, 19, 1, 5), new Color(224, 0, 0), WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(11, 20, 1, 1), cliffColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(11, 21, 1, 3), new Color(224, 0, 0), WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(15, 18, 1, 1), floorColour, WorldMapCollision.Type.OPEN);


            // Mirrored top corners on row 11 and bottom corners on row 12, with true on the left
            // and false on the right, outline a two-by-two block at columns 18 and 19. The rock at
            // (19,11) and the pebbles at (18,11) are placed on the same cells.
            new WorldMapCliffFaceTopCorner(layerOne,        18, 11, true, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceTopCorner(layerOne,        19, 11, false, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBottomCorner(layerOne,     18, 12, true, cliffColour, floorColour);
            new WorldMapCliffFaceBottomCorner(layerOne,     19, 12, false, cliffColour, floorColour);

            // exit to the second lava room
            for (int i = 0; i < 2; ++i)
            {
                // The tiles (10,24) and (11,24) lead to (17,2) and (18,2).
                // generateDragonCaveSecondLavaRoom places its return tiles on row 1 at columns 17
                // and 18, and they lead to (10+i, 23), one row above these tiles.
                new WorldMapTransition(layerOne, 10 + i, 24, MapID.DRAGON_CAVE_SECOND_LAVA_ROOM, 17 + i, 2, CharacterMovement.Direction.DOWN);
            }

            // chest
            WorldMapTreasureChest chest = new WorldMapTreasureChest(layerTwo, 25, 9, TreasureChestID.DRAGON_CAVE_LAVA_ROOM_CUSTARD_PIE, "custardpie");

            // cave encounters
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 360, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAGMA_MAGNET, 620, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 860, 220));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 380, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 690, 190));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 310, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 550, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAGMA_MAGNET, 850, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 380, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAGMA_MAGNET, 690, 230));
            map.addPossibleBattleEncounter(enemies);

            return map;
        }

        /// <summary>
        /// Builds a 21 by 18 puzzle room marked for regeneration. Floor rectangles come first, then
        /// cliff pieces, then black BLOCKED cells on corner gaps, then four pushable rocks and some
        /// decoration. Its exits lead left to BOSS_ROOM_UNDER and up to BLOCK_PUZZLE_2, and it has
        /// two enemy parties.
        /// </summary>
        public static WorldMap generateBlockPuzzle1()
        {
            WorldMap map = new WorldMap(21, 18, audio.MusicSongID.DUNGEON);
            // The two block-puzzle methods are the only ones in this class that call
            // setMustRegenerate. They are also the only ones that place WorldMapPushableRock.
            map.setMustRegenerate();

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects
            WorldMapLayer layerThree = map.createLayerForThisMap(); // overlays, like torchlight

            Color floorColour = new Color(100, 90, 90); // lighter colour inside the cave
            Color cliffColour = new Color(70, 60, 60); // darker colour for cliffs, walls and rubble

            // floors
            new WorldMapColourPainter(layerZero, new Rectangle(0, 7, 10, 5), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(6, 12, 4, 5), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(10, 13, 6, 3), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(14, 16, 1, 1), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(13, 3, 3, 10), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(12, 7, 1, 3), floorColour);
            // This spans columns 16 and 17 from row 1 to row 11, and the next rectangle adds
            // column 18 on rows 1 to 4. Together they hold the top exit tile at (17,1).
            new WorldMapColourPainter(layerZero, new Rectangle(16, 1, 2, 11), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(18, 1, 1, 4), floorColour);


            // walls

            // top left area
            new WorldMapCliffFaceFront(layerTwo,            0, 7, 5, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             4, 7, 1, true);
            new WorldMapCliffFaceBottomCorner(layerTwo,     4, 8, true, cliffColour);
            new WorldMapCliffFaceFront(layerTwo,            5, 8, 2, cliffColour);
            new WorldMapCliffFaceTopCorner(layerTwo,        4, 10, true);
            new WorldMapCliffFaceBack(layerTwo,             0, 11, 4);
            new WorldMapCliffFaceBack(layerTwo,             5, 10, 2);

            // middle
            new WorldMapCliffFaceBottomCorner(layerTwo,     7, 8, false, cliffColour);
            new WorldMapCliffFaceFront(layerTwo,            7, 7, 3, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             7, 7, 1, false);
            new WorldMapCliffFaceSide(layerTwo,             9, 7, 6, true);
            new WorldMapCliffFaceBottomCorner(layerTwo,     9, 13, true, cliffColour);
            new WorldMapCliffFaceTopCorner(layerTwo,        7, 10, false);
            new WorldMapCliffFaceSide(layerTwo,             7, 11, 1, false);
            new WorldMapCliffFaceBottomCorner(layerTwo,     7, 12, false, cliffColour);
            new WorldMapCliffFaceFront(layerTwo,            6, 12, 1, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             6, 12, 4, false);
            new WorldMapCliffFaceBack(layerTwo,             7, 16, 3);

            // bottom
            new WorldMapCliffFaceTopCorner(layerTwo,        10, 15, true);
            new WorldMapCliffFaceBack(layerTwo,             11, 15, 2);
            new WorldMapCliffFaceTopCorner(layerTwo,        13, 15, false);
            new WorldMapCliffFaceFront(layerTwo,            10, 13, 3, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo,     13, 13, false, cliffColour);

            new WorldMapCliffFaceBack(layerTwo,             14, 16, 1);
            new WorldMapCliffFaceSide(layerTwo,             15, 12, 4, true);
            new WorldMapCliffFaceTopCorner(layerTwo,        15, 11, true);
            new WorldMapCliffFaceSide(layerTwo,             13, 11, 2, false);
            new WorldMapCliffFaceTopCorner(layerTwo,        13, 10, false);
            new WorldMapCliffFaceSide(layerTwo,             12, 7, 3, false);
            new WorldMapCliffFaceFront(layerTwo,            12, 7, 1, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo,     13, 7, false, cliffColour);
            new WorldMapCliffFaceBack(layerTwo,             16, 11, 1);
            new WorldMapCliffFaceSide(layerTwo,             17, 8, 3, true);
            new WorldMapCliffFaceFront(layerTwo,            17, 8, 1, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo,     16, 8, true, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo,     15, 7, true, cliffColour);
            new WorldMapCliffFaceFront(layerTwo,            16, 7, 1, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             16, 7, 1, true);
            new WorldMapCliffFaceSide(layerTwo,             13, 3, 4, false);
            new WorldMapCliffFaceFront(layerTwo,            13, 3, 3, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo,     16, 3, false, cliffColour);
            new WorldMapCliffFaceTopCorner(layerTwo,        15, 5, true);
            new WorldMapCliffFaceSide(layerTwo,             15, 6, 1, true);
            new WorldMapCliffFaceBack(layerTwo,             16, 5, 2);
            new WorldMapCliffFaceSide(layerTwo,             16, 0, 3, false);
            new WorldMapCliffFaceSide(layerTwo,             18, 0, 5, true);

            // The front (0,7,5) ends at column 4 and the next front starts at 7, so this black
            // BLOCKED cell fills columns 5 and 6 of row 7. The same gap-filling is done below for
            // columns 4 to 6 of row 11, after the back run on columns 0 to 3.
            new WorldMapColourPainter(layerTwo, new Rectangle(5, 7, 2, 1), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(4, 11, 3, 1), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(6, 16, 1, 1), Color.Black, WorldMapCollision.Type.BLOCKED);
            // This is the only black BLOCKED cell in this room placed on layerOne, and it covers
            // columns 16 and 17 on rows 6 and 7. The one after it closes (17,11), where the back
            // run at column 16 meets the side running down column 17.
            new WorldMapColourPainter(layerOne, new Rectangle(16, 6, 2, 2), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(17, 11, 1, 1), Color.Black, WorldMapCollision.Type.BLOCKED);

            // push blocks
            new WorldMapPushableRock(layerTwo, 8, 10);
            new WorldMapPushableRock(layerTwo, 8, 15);
            new WorldMapPushableRock(layerTwo, 14, 10);
            new WorldMapPushableRock(layerTwo, 15, 9);

            new WorldMapGroundPebbles(layerOne, 7, 13, 2, cliffColour);
            new WorldMapGroundPebbles(layerOne, 11, 14, 1, cliffColour);
            new WorldMapGroundPebbles(layerOne, 16, 10, 2, cliffColour);
            new WorldMapGroundPebbles(layerOne, 3, 8, 1, cliffColour);
            new WorldMapGroundPebbles(layerOne, 13, 8, 1, cliffColour);

            new WorldMapRock(layerOne, 13, 9, 1, cliffColour);


            new WorldMapTorchCaveWall(layerThree, 7, 14, false);

            // transition to left
            for (int i = 0; i < 3; ++i)
            {
                // The tiles (1,8), (1,9) and (1,10) lead to (12,6), (12,7) and (12,8).
                // generateBridgeRoom places its east exits at column 13, rows 6 to 8, and sends
                // them to (2, 8+i), one column right of these tiles.
                WorldMapTransition leftward = new WorldMapTransition(layerOne, 1, 8 + i, MapID.DRAGON_CAVE_BOSS_ROOM_UNDER,
                    12, 6 + i, CharacterMovement.Direction.LEFT);
            }

            // back-pointing transition at stop at top
            WorldMapTransition backward = new WorldMapTransition(layerOne, 17, 1, MapID.DRAGON_CAVE_BLOCK_PUZZLE_2, 4, 15, CharacterMovement.Direction.UP);

            // cave encounters
            EnemyPartyList enemies = new EnemyPartyList(3);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 380, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 690, 190));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 550, 230));
            map.addPossibleBattleEncounter(enemies);

            return map;
        }

        /// <summary>
        /// Builds a 16 by 18 puzzle room, also marked for regeneration, with nine pushable rocks
        /// placed among static rocks and cliff corners. It has a chest, stairs down to the
        /// downstairs room and a back exit to the first puzzle. No enemy parties are registered.
        /// </summary>
        public static WorldMap generateBlockPuzzle2()
        {
            WorldMap map = new WorldMap(16, 18, audio.MusicSongID.DUNGEON);
            map.setMustRegenerate();

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects

            Color floorColour = new Color(100, 90, 90); // lighter colour inside the cave
            Color cliffColour = new Color(70, 60, 60); // darker colour for cliffs, walls and rubble

            // floors
            new WorldMapColourPainter(layerZero, new Rectangle(2, 2, 5, 7), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(3, 9, 7, 8), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(7, 4, 1, 5), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(8, 5, 3, 4), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(10, 6, 3, 7), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(13, 8, 2, 5), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(10, 13, 4, 4), floorColour);

            // wall
            new WorldMapCliffFaceFront(layerTwo,            2, 2, 5, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             2, 2, 6, false);

            new WorldMapCliffFaceTopCorner(layerTwo,        3, 8, false);
            new WorldMapCliffFaceSide(layerTwo,             3, 9, 1, false);
            new WorldMapCliffFaceBack(layerTwo,             4, 10, 2);
            new WorldMapCliffFaceTopCorner(layerTwo,        6, 9, true);
            new WorldMapCliffFaceTopCorner(layerTwo,        7, 9, false);

            new WorldMapCliffFaceSide(layerTwo,             6, 2, 2, true);
            new WorldMapCliffFaceBottomCorner(layerTwo,     6, 4, true, cliffColour);
            new WorldMapCliffFaceFront(layerTwo,            7, 4, 1, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             7, 4, 1, true);
            new WorldMapCliffFaceBottomCorner(layerTwo,     7, 5, true, cliffColour);
            new WorldMapCliffFaceFront(layerTwo,            8, 5, 3, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             10, 5, 1, true);
            new WorldMapCliffFaceBottomCorner(layerTwo,     10, 6, true, cliffColour);
            new WorldMapCliffFaceTopCorner(layerTwo,        9, 8, true);
            new WorldMapCliffFaceSide(layerTwo,             7, 10, 1, false);
            new WorldMapCliffFaceBottomCorner(layerTwo,     7, 11, false, cliffColour);
            new WorldMapCliffFaceFront(layerTwo,            3, 11, 4, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             3, 11, 6, false);
            new WorldMapCliffFaceSide(layerTwo,             9, 9, 4, true);

            new WorldMapCliffFaceTopCorner(layerTwo,        7, 13, false);
            new WorldMapCliffFaceBack(layerTwo,             6, 13, 1);
            new WorldMapCliffFaceTopCorner(layerTwo,        5, 13, true);
            new WorldMapCliffFaceSide(layerTwo,             7, 14, 2, false);
            new WorldMapCliffFaceSide(layerTwo,             5, 14, 3, true);

            new WorldMapCliffFaceTopCorner(layerTwo,        10, 8, false);
            new WorldMapCliffFaceFront(layerTwo,            11, 6, 2, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             12, 6, 2, true);
            new WorldMapCliffFaceBottomCorner(layerTwo,     12, 8, true, cliffColour);
            new WorldMapCliffFaceFront(layerTwo,            13, 8, 2, cliffColour);
            new WorldMapCliffFaceSide(layerTwo,             14, 8, 4, true);
            new WorldMapCliffFaceSide(layerTwo,             10, 9, 3, false);

            // Each of these black BLOCKED rectangles except (6, 14, 1, 3) is a single cell at a
            // wall corner or gap, for example (2,8) below the left side that covers rows 2 to 7.
            // The rectangle (6, 14, 1, 3) fills column 6 on rows 14 to 16, between the sides at
            // columns 5 and 7.
            new WorldMapColourPainter(layerTwo, new Rectangle(2, 8, 1, 1), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(3, 10, 1, 1), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(6, 10, 1, 1), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(6, 14, 1, 3), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(7, 16, 1, 1), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(10, 12, 1, 1), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(14, 12, 1, 1), Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layerTwo, new Rectangle(13, 16, 1, 1), Color.Black, WorldMapCollision.Type.BLOCKED);

            new WorldMapCliffFaceBottomCorner(layerTwo,     9, 13, true, cliffColour);
            new WorldMapCliffFaceFront(layerTwo,            10, 13, 1, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo,     11, 13, false, cliffColour);
            new WorldMapCliffFaceBack(layerTwo,             8, 16, 5);

            new WorldMapCliffFaceTopCorner(layerTwo,        11, 12, false);
            new WorldMapCliffFaceTopCorner(layerTwo,        13, 12, true);
            new WorldMapCliffFaceSide(layerTwo,             13, 13, 3, true);

            // big rock
            new WorldMapRock(layerTwo, 6, 7, 1, cliffColour);
            new WorldMapRock(layerTwo, 7, 7, 3, cliffColour);
            new WorldMapRock(layerTwo, 3, 7, 3, cliffColour);
            new WorldMapRock(layerTwo, 5, 3, 2, cliffColour);
            new WorldMapRock(layerTwo, 11, 15, 1, cliffColour);

            // pushable rocks
            new WorldMapPushableRock(layerTwo, 4, 4);
            new WorldMapPushableRock(layerTwo, 3, 5);
            new WorldMapPushableRock(layerTwo, 5, 5);
            new WorldMapPushableRock(layerTwo, 4, 6);
            new WorldMapPushableRock(layerTwo, 5, 7);
            new WorldMapPushableRock(layerTwo, 5, 8);
            new WorldMapPushableRock(layerTwo, 8, 8);
            new WorldMapPushableRock(layerTwo, 8, 6);
            new WorldMapPushableRock(layerTwo, 12, 14);

            new WorldMapGroundPebbles(layerOne, 6, 6, 2, cliffColour);
            new WorldMapGroundPebbles(layerOne, 4, 9, 1, cliffColour);
            new WorldMapGroundPebbles(layerOne, 9, 14, 3, cliffColour);

            new WorldMapTreasureChest(layerTwo, 10, 15, TreasureChestID.DRAGON_CAVE_BLOCK_PUZZLE_2_GINSENG_HERB, "ginsengherb");

            // entrance
            new WorldMapStairsDown(layerOne, 12, 10);
            new WorldMapTransition(layerOne, 12, 10, MapID.DRAGON_CAVE_DOWNSTAIRS_ROOM, 12, 6, CharacterMovement.Direction.DOWN);

            // transition to previous puzzle (back-only)
            new WorldMapTransition(layerOne, 4, 16, MapID.DRAGON_CAVE_BLOCK_PUZZLE_1, 17, 2, CharacterMovement.Direction.DOWN);

            return map;
        }

        /// <summary>
        /// Builds one of two variants of the same 15 by 16 room, chosen by isOver. Both variants
        /// share the floor, cliffs, decoration and all three exit groups. With isOver true,
        /// invisible walls on rows 6 to 8 leave only column 7 open and the bridge goes on layerOne.
        /// With isOver false, the cliff front is closed at column 7, row 9 gets an invisible wall,
        /// and the bridge goes on layerThree.
        /// </summary>
        public static WorldMap generateBridgeRoom(bool isOver)
        {
            WorldMap map = new WorldMap(15, 16, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects
            WorldMapLayer layerThree = map.createLayerForThisMap(); // overlays, like torchlight
            
            Color outdoorFloorColour = new Color(100, 90, 90); // lighter colour inside the cave
            // Four colours are used here: the floor colour, this lighter one for the strip on rows
            // 5 to 9, and two darker ones for cliff fronts and backs.
            Color outdoorCliffColour = new Color(80, 70, 70); // lighter colour because on bridge
            Color outdoorCliffColourAgain = new Color(70, 60, 60); // darker colour for front of cliffs
            Color outdoorCliffColourOnceMore = new Color(60, 50, 50); // darker colour for back of cliffs

            // entrance into cave
            new WorldMapColourPainter(layerZero, new Rectangle(0, 5, 15, 5), outdoorCliffColour);
            if (isOver)
            {
                // The two walls span columns 0 to 6 and 8 to 14 on rows 6 to 8. Between them,
                // column 7 is where the bridge below starts, at (7,5) with length 4.
                new WorldMapInvisibleWall(layerZero, new Rectangle(0, 6, 7, 3));
                new WorldMapInvisibleWall(layerZero, new Rectangle(8, 6, 7, 3));
            }
            // The two fronts on row 5 span columns 0 to 6 and 8 to 14. The single-tile front at
            // column 7 is added only when isOver is false, which closes the gap.
            new WorldMapCliffFaceFront(layerOne, 0, 5, 7, outdoorCliffColourOnceMore, outdoorFloorColour);
            new WorldMapCliffFaceFront(layerOne, 8, 5, 7, outdoorCliffColourOnceMore, outdoorFloorColour);
            if (!isOver) new WorldMapCliffFaceFront(layerOne, 7, 5, 1, outdoorCliffColourOnceMore, outdoorFloorColour);
            // This back run covers all 15 columns of row 9 with OPEN collision. An invisible wall
            // over the same row is added only when isOver is false.
            new WorldMapCliffFaceBack(layerOne, 0, 9, 15, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            if (!isOver) new WorldMapInvisibleWall(layerZero, new Rectangle(0, 9, 15, 1));

            // bridge descending from cliff

            new WorldMapRiverBridgeVertical(isOver ? layerOne : layerThree, 7, 5, 4);

            // land bit
            if (!StaticGameVariables.variables.bDefeatedDragonSteve)
            {
                new WorldMapDragonSprite(layerOne, 6, 3);
            }
            // The raised ground is built from fronts and corners on layerTwo, with floor
            // rectangles at (0, 4, 4, 1), (10, 4, 5, 1) and (4, 1, 6, 4). The last one spans
            // columns 4 to 9 on rows 1 to 4. The black cells at columns 4 and 5 and at column 9 of
            // row 1 sit beside the side pieces on that row.
            new WorldMapCliffFaceFront(layerTwo, 0, 4, 4, outdoorCliffColourAgain);
            new WorldMapColourPainter(layerZero, new Rectangle(0, 4, 4, 1), outdoorFloorColour);
            new WorldMapCliffFaceBottomCorner(layerTwo, 4, 4, false, outdoorCliffColourAgain);
            new WorldMapCliffFaceBottomCorner(layerTwo, 6, 2, false, outdoorCliffColourAgain);
            new WorldMapCliffFaceFront(layerTwo, 4, 2, 2, outdoorCliffColourAgain);
            new WorldMapCliffFaceSide(layerTwo, 4, 2, 2, false);
            new WorldMapCliffFaceBottomCorner(layerTwo, 8, 2, true, outdoorCliffColourAgain);
            new WorldMapCliffFaceFront(layerTwo, 9, 2, 1, outdoorCliffColourAgain);
            new WorldMapCliffFaceSide(layerTwo, 9, 2, 2, true);
            new WorldMapCliffFaceBottomCorner(layerTwo, 9, 4, true, outdoorCliffColourAgain);
            new WorldMapCliffFaceFront(layerTwo, 10, 4, 5, outdoorCliffColourAgain);
            new WorldMapColourPainter(layerZero, new Rectangle(10, 4, 5, 1), outdoorFloorColour);
            new WorldMapCliffFaceSide(layerTwo, 8, 1, 1, true);
            new WorldMapCliffFaceSide(layerTwo, 6, 1, 1, false);
            new WorldMapColourPainter(layerTwo, new Rectangle(4, 1, 2, 1), Color.Black);
            new WorldMapColourPainter(layerTwo, new Rectangle(9, 1, 1, 1), Color.Black);

            new WorldMapColourPainter(layerZero, new Rectangle(4, 1, 6, 4), outdoorFloorColour);

            // stains and decoration
            new WorldMapCaveBones(layerOne, 5, 6, 1);
            new WorldMapCaveBones(layerOne, 6, 6, 0);
            new WorldMapCaveBones(layerOne, 6, 7, 1);
            new WorldMapCaveBones(layerOne, 8, 6, 2);
            new WorldMapCaveBones(layerOne, 9, 6, 1);
            new WorldMapCaveBones(layerOne, 5, 4, 2);

            new WorldMapRock(layerTwo, 10, 7, 3, outdoorCliffColourOnceMore);
            new WorldMapRock(layerTwo, 5, 9, 3, outdoorCliffColourAgain);
            new WorldMapRock(layerTwo, 9, 9, 1, outdoorCliffColourAgain);
            new WorldMapGroundPebbles(layerOne, 4, 8, 2, outdoorCliffColourOnceMore);
            new WorldMapGroundPebbles(layerOne, 8, 11, 1, outdoorCliffColourAgain);
            new WorldMapGroundPebbles(layerOne, 6, 12, 3, outdoorCliffColourAgain);

            // cliff on the left

            new WorldMapCliffFaceBack(layerTwo, 0, 10, 4, Color.Black);
            new WorldMapCliffFaceTopCorner(layerTwo, 4, 10, false);
            new WorldMapCliffFaceTopCorner(layerTwo, 10, 10, true);
            new WorldMapCliffFaceBack(layerTwo, 11, 10, 4, Color.Black);
            new WorldMapCliffFaceSide(layerTwo, 4, 11, 4, false);
            new WorldMapCliffFaceSide(layerTwo, 10, 11, 4, true);

            // far bottom

            new WorldMapColourPainter(layerZero, new Rectangle(0, 10, 15, 1), outdoorFloorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(4, 11, 7, 4), outdoorFloorColour);

            // torches

            new WorldMapTorchCaveWall(layerThree, 5, 3, false);
            new WorldMapTorchCaveWall(layerThree, 8, 3, true);


            // west exit for upper part
            for (int i = 0; i < 3; ++i)
            {
                // These tiles are (1,6) to (1,8), leading to (24,4) to (24,6). When isOver is
                // true, they also lie inside the invisible wall (0, 6, 7, 3) added above.
                // generateDragonCaveEntrance places its transitions to BOSS_ROOM_UNDER at column
                // 25, rows 4 to 6.
                new WorldMapTransition(layerOne, 1, 6 + i, MapID.DRAGON_CAVE_ENTRANCE, 24, 4 + i, CharacterMovement.Direction.LEFT);
            }


            // east exit for lower part
            for (int i = 0; i < 3; ++i)
            {
                // These tiles are (13,6) to (13,8), leading to (2,8) to (2,10). When isOver is
                // true, they lie inside the wall (8, 6, 7, 3).
                new WorldMapTransition(layerOne, 13, 6 + i, MapID.DRAGON_CAVE_BLOCK_PUZZLE_1, 2, 8 + i, CharacterMovement.Direction.RIGHT);
            }

            // north exit for bottom part
            for (int i = 0; i < 5; ++i)
            {
                // i % 4 keeps the arrival column between 29 and 32. Tiles 5 to 8 map to columns 29
                // to 32, and tile 9, where i = 4, wraps back to 29. Those four columns match the
                // four exits at (29+i, 1) in generateDragonCaveBonesRoom, one row above the
                // arrival row 2.
                new WorldMapTransition(layerZero, 5 + i, 14, MapID.DRAGON_CAVE_BONES_ROOM, 29 + (i % 4), 2, CharacterMovement.Direction.DOWN);
            }

            // This is constructed on layerZero in both variants.
            new DragonCaveTransition1a(layerZero);

            return map;
        }

        /// <summary>
        /// Builds a 26 by 12 room with walls on three sides and a small nook at the top left. The
        /// room holds the stairs up to the second puzzle, a right-hand exit to the first lava room,
        /// a secret exit in the nook, a sign and 26 seeded random rocks. Three enemy parties are
        /// registered.
        /// </summary>
        public static WorldMap generateFirstDownstairsRoom()
        {
            WorldMap map = new WorldMap(26, 12, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // stains, shadows
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects

            Color outdoorFloorColour = new Color(100, 70, 70); // lighter colour inside the cave
            Color outdoorCliffColour = new Color(70, 50, 50); // darker colour for cliffs, walls and rubble

            // The left side covers rows 1 to 10. The front from 5 with length 18 spans columns 5
            // to 22. The side at 22 drops through rows 2 to 5, and the front from 23 spans columns
            // 23 to 25. The back run on row 10 spans columns 2 to 25.
            new WorldMapCliffFaceSide(layerTwo, 2, 1, 10, false);
            new WorldMapCliffFaceSide(layerTwo, 4, 1, 1, true);
            new WorldMapCliffFaceBottomCorner(layerTwo, 4, 2, true, outdoorCliffColour);
            new WorldMapCliffFaceFront(layerTwo, 5, 2, 18, outdoorCliffColour);
            new WorldMapCliffFaceSide(layerTwo, 22, 2, 4, true);
            new WorldMapCliffFaceBottomCorner(layerTwo, 22, 6, true, outdoorCliffColour);
            new WorldMapCliffFaceFront(layerTwo, 23, 6, 3, outdoorCliffColour);
            new WorldMapCliffFaceBack(layerTwo, 2, 10, 24);

            // level floor colour
            new WorldMapColourPainter(layerZero, new Rectangle(23, 6, 3, 5), outdoorFloorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(2, 2, 21, 9), outdoorFloorColour);
            // This floor covers columns 2 to 4 of row 1, the nook above the main floor. It holds
            // the secret-room transition at (3,1).
            new WorldMapColourPainter(layerZero, new Rectangle(2, 1, 3, 1), outdoorFloorColour);

            // stairs up
            new WorldMapStairsUp(layerOne, 12, 6);
            new WorldMapTransition(layerOne, 12, 6, MapID.DRAGON_CAVE_BLOCK_PUZZLE_2, 12, 10, CharacterMovement.Direction.DOWN);

            // forward-exit for this level
            for (int i = 0; i < 3; ++i)
            {
                new WorldMapTransition(layerOne, 24, 7 + i, MapID.DRAGON_CAVE_FIRST_LAVA_ROOM, 2, 9 + i, CharacterMovement.Direction.RIGHT);
            }

            // cave rocks
            Random random = new Random(18118);
            for (int i = 0; i < 26; ++i)
            {
                // Next's upper bound is exclusive, so x runs from 3 to 21, y from 3 to 9, and the
                // size from 1 to 3. These ranges include the stairs tile (12,6) and the sign tile
                // (21,6), and nothing stops two rocks from landing on the same tile.
                new WorldMapRock(layerTwo, random.Next(3, 22), random.Next(3, 10), (byte)random.Next(1, 4), outdoorCliffColour);
            }

            // second entrance to secret room
            new WorldMapTransition(layerZero, 3, 1, MapID.DRAGON_CAVE_SECRET_ROOM_LOWER_ENTRANCE, 12, 6, CharacterMovement.Direction.UP);

            // sign
            CutsceneText signText = new CutsceneText(TextOverlay.Background.SIGN, null);
            signText.addSimpleLine("Sometimes, you can use abilities outside of battle.");
            signText.addSimpleLine("This is especially useful if you run out of healing items,");
            signText.addSimpleLine("but have PP to spare.");
            signText.addSimpleLine("To check your abilities, press START then select the");
            signText.addSimpleLine("Abilities option.");
            new WorldMapSign(layerTwo, 21, 6, signText);

            // cave encounters
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 360, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 620, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 860, 220));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 380, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 690, 190));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 380, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 690, 190));
            map.addPossibleBattleEncounter(enemies);

            return map;
        }

        /// <summary>
        /// Builds a 26 by 20 room over a large lava field. Cliff pieces on layerOne and layerTwo
        /// outline a top ledge, a raised middle block and a bottom path. Invisible walls and cliff
        /// pieces passed FORCE_OPEN cover a bridge column and parts of the lava rows. The room has
        /// a top exit back to the first lava room, stairs to the cliff climber, and four enemy
        /// parties.
        /// </summary>
        public static WorldMap generateDragonCaveSecondLavaRoom()
        {
            WorldMap map = new WorldMap(26, 20, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects

            Color floorColour = new Color(115, 70, 70); // lighter colour inside the cave
            Color cliffColour = new Color(85, 50, 50); // darker colour for cliffs, walls and rubble

            // Read as run lengths, the fronts on row 2 span columns 0 to 15 and 20 to 25, with
            // corners at 16 and 19. This leaves columns 17 and 18 open for the exit tiles on row
            // 1.
            new WorldMapCliffFaceFront(layerTwo, 0, 2, 16, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo, 16, 2, false, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerTwo, 19, 2, true, cliffColour);
            new WorldMapCliffFaceFront(layerTwo, 20, 2, 6, cliffColour);

            // The sides at columns 14 and 20 cover rows 3 to 5. The bottom corners are at (14,6)
            // and (20,6), and the front between them spans columns 15 to 19. This outlines the
            // block that the floor rectangle (15, 2, 5, 4) fills later.
            new WorldMapCliffFaceSide(layerOne, 14, 3, 3, true, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBottomCorner(layerOne, 14, 6, true, cliffColour, floorColour);
            new WorldMapCliffFaceFront(layerOne, 15, 6, 5, cliffColour, floorColour);
            new WorldMapCliffFaceBottomCorner(layerOne, 20, 6, false, cliffColour, floorColour);
            new WorldMapCliffFaceSide(layerOne, 20, 3, 3, false, floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapCliffFaceFront(layerTwo, 0, 3, 14, cliffColour, floorColour);
            new WorldMapColourPainter(layerOne, new Rectangle(0, 2, 15, 1), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceFront(layerTwo, 21, 3, 5, cliffColour, floorColour);

            // lava that you can walk onto: up top
            for (int i = 0; i < 7; ++i)
            {
                // x runs from 0 to 12 and y is 2 or 4, giving 14 placements under the ledge
                // fronts.
                for (int j = 0; j < 2; ++j)
                {
                    new WorldMapLava(layerZero, i*2, 2 + j*2);
                }
            }
            // main area - this stuff you can't do
            for (int i = 0; i < 13; ++i)
            {
                // x runs from 0 to 24 in steps of two, which is 13 values, and y is 6, 8, 10 or
                // 12, so 52 placements.
                for (int j = 0; j < 4; ++j)
                {
                    new WorldMapLava(layerZero, i * 2, 6 + j * 2);
                }
            }
            new WorldMapRicketBridge(layerOne, 17, 6, 7);
            // The bridge starts at (17,6) with length 7. This wall covers the same column 17 over
            // rows 6 to 12 with FORCE_OPEN, the same cells the lava loop above also covered.
            new WorldMapInvisibleWall(layerZero, new Rectangle(17, 6, 1, 7), WorldMapCollision.Type.FORCE_OPEN);
            // The top corners at 12 and 19 and the back run on columns 13 to 18 outline row 13
            // with FORCE_OPEN. The floor painted later at (13, 14, 6, 2) spans the two rows below
            // them.
            new WorldMapCliffFaceTopCorner(layerOne, 12, 13, true, floorColour, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceBack(layerOne, 13, 13, 6, floorColour, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceTopCorner(layerOne, 19, 13, false, floorColour, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceSide(layerOne, 12, 14, 2, true, floorColour, WorldMapCollision.Type.OPEN);

            // The back runs cover columns 7 to 11 of row 16 and columns 3 to 5 of row 15, with
            // corners at (6,15) and (2,15). They outline the stepped bottom path.
            new WorldMapCliffFaceBack(layerOne, 7, 16, 5, floorColour, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceTopCorner(layerOne, 6, 15, false, floorColour, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceBack(layerOne, 3, 15, 3, floorColour, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceTopCorner(layerOne, 2, 15, true, floorColour, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceSide(layerOne, 2, 16, 1, true, floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBottomCorner(layerOne, 2, 17, true, cliffColour, floorColour);
            // This front spans columns 3 to 18 of row 17, between the bottom corners at (2,17) and
            // (19,17).
            new WorldMapCliffFaceFront(layerTwo, 3, 17, 16, cliffColour, floorColour);
            new WorldMapCliffFaceBottomCorner(layerOne, 19, 17, false, cliffColour, floorColour);
            new WorldMapCliffFaceSide(layerOne, 19, 14, 3, false, floorColour, WorldMapCollision.Type.OPEN);

            // back row

            for (int i = 0; i < 6; ++i)
            {
                new WorldMapLava(layerZero, i * 2, 14);
            }

            // bottom row

            for (int i = 0; i < 13; ++i)
            {
                for (int j = 0; j < 2; ++j)
                {
                    // x runs from 0 to 24 and y is 16 or 18, giving 26 placements.
                    new WorldMapLava(layerZero, i * 2, 16 + j * 2);
                }
            }
            // These two FORCE_OPEN walls cover columns 6 to 19 and 2 to 4 of row 16, which leaves
            // out column 5. The rock placed later at (5,16) sits in that gap, and the stairs at
            // (3,16) fall inside the second wall.
            new WorldMapInvisibleWall(layerZero, new Rectangle(6, 16, 14, 1), WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapInvisibleWall(layerZero, new Rectangle(2, 16, 3, 1), WorldMapCollision.Type.FORCE_OPEN);

            // floor colour bits

            new WorldMapColourPainter(layerOne, new Rectangle(12, 16, 1, 1), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerOne, new Rectangle(13, 16, 6, 1), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(13, 14, 6, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerOne, new Rectangle(3, 16, 4, 1), floorColour, WorldMapCollision.Type.OPEN);

            // right column


            for (int i = 0; i < 3; ++i)
            {
                new WorldMapLava(layerZero, 20 + i * 2, 14);
            }
            new WorldMapRock(layerTwo, 5, 16, 1, cliffColour);
            new WorldMapRock(layerTwo, 13, 14, 2, cliffColour);
            new WorldMapRock(layerTwo, 17, 15, 3, cliffColour);
            new WorldMapRock(layerTwo, 14, 5, 1, cliffColour);
            new WorldMapRock(layerTwo, 19, 4, 3, cliffColour);

            new WorldMapGroundPebbles(layerOne, 16, 3, 2, cliffColour);

            // bridge bits sticking out
            new WorldMapColourPainter(layerZero, new Rectangle(12, 14, 1, 2), new Color(224, 0, 0));
            new WorldMapColourPainter(layerZero, new Rectangle(19, 14, 1, 2), new Color(224, 0, 0));
            new WorldMapColourPainter(layerZero, new Rectangle(14, 4, 1, 2), new Color(224, 0, 0));
            
            new WorldMapColourPainter(layerZero, new Rectangle(14, 3, 1, 1), cliffColour);

            for (int i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 2; ++j)
                {
                    // This adds six placements at x = 20, 22 and 24 and y = 2 and 4. The
                    // FORCE_OPEN wall that follows covers column 20, rows 3 to 5, the same cells
                    // as the side (20,3,3).
                    new WorldMapLava(layerZero, 20 + i * 2, 2 + j*2);
                }
            }
            new WorldMapInvisibleWall(layerZero, new Rectangle(20, 3, 1, 3), WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(20, 3, 1, 1), cliffColour);

            // connect to west exit
            new WorldMapColourPainter(layerOne, new Rectangle(20, 2, 6, 1), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(15, 2, 5, 4), floorColour, WorldMapCollision.Type.OPEN);

            // The sides at columns 16 and 19 on row 1 frame the floor strip (16, 1, 4, 1), which
            // spans columns 16 to 19. That strip holds the exit tiles at 17 and 18.
            new WorldMapCliffFaceSide(layerOne, 16, 1, 1, false, Color.Black, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne, 19, 1, 1, true, Color.Black, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(layerZero, new Rectangle(16, 1, 4, 1), floorColour, WorldMapCollision.Type.OPEN);

            
            for (int i = 0; i < 2; ++i)
            {
                // The tiles (17,1) and (18,1) lead to (10,23) and (11,23).
                // generateDragonCaveFirstLavaRoom places its exit tiles one row lower, at (10,24)
                // and (11,24), and sends them to (17+i, 2).
                new WorldMapTransition(layerOne, 17 + i, 1, MapID.DRAGON_CAVE_FIRST_LAVA_ROOM, 10 + i, 23, CharacterMovement.Direction.UP);
            }

            // stairs to the cliff climber room
            new WorldMapStairsUp(layerOne, 3, 16);
            new WorldMapTransition(layerZero, 3, 16, MapID.DRAGON_CAVE_CLIFF_CLIMBER, 14, 17, CharacterMovement.Direction.DOWN);

            // cave encounters
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 360, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAGMA_MAGNET, 620, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 860, 220));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 380, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 690, 190));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 310, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 550, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAGMA_MAGNET, 850, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 380, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAGMA_MAGNET, 690, 230));
            map.addPossibleBattleEncounter(enemies);

            return map;
        }

        /// <summary>
        /// Builds a 25 by 20 room as six stacked tiers, each lighter than the one below. Every tier
        /// has a row of cliff fronts with corners and walk-up tiles, side pieces down its flanks
        /// and a floor rectangle. It has stairs down to the second lava room, stairs up to the
        /// chasm bridges room, a two-tile exit to the secret room, a chest and four enemy parties.
        /// </summary>
        public static WorldMap generateCliffClimberRoom()
        {
            WorldMap map = new WorldMap(25, 20, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects

            // Each floor tier adds 10 to every channel, going from (100,90,90) at L0 to
            // (160,150,150) at L6.
            Color floorColourL0 = new Color(100, 90, 90); // lighter colour inside the cave
            Color floorColourL1 = new Color(110, 100, 100); // lighter colour inside the cave
            Color floorColourL2 = new Color(120, 110, 110); // lighter colour inside the cave
            Color floorColourL3 = new Color(130, 120, 120); // lighter colour inside the cave
            Color floorColourL4 = new Color(140, 130, 130); // lighter colour inside the cave
            Color floorColourL5 = new Color(150, 140, 140); // lighter colour inside the cave
            Color floorColourL6 = new Color(160, 150, 150); // lighter colour inside the cave


            // The cliff shades also step by 10, going from (70,60,60) at S0 to (120,110,110) at
            // S5. This makes S3 equal to L0, S4 equal to L1 and S5 equal to L2. Each tier below
            // pairs cliff S(n) with floor L(n+1).
            Color cliffColourS0 = new Color(70, 60, 60); // darker colour for cliffs, walls and rubble
            Color cliffColourS1 = new Color(80, 70, 70); // darker colour for cliffs, walls and rubble
            Color cliffColourS2 = new Color(90, 80, 80); // darker colour for cliffs, walls and rubble
            Color cliffColourS3 = new Color(100, 90, 90); // darker colour for cliffs, walls and rubble
            Color cliffColourS4 = new Color(110, 100, 100); // darker colour for cliffs, walls and rubble
            Color cliffColourS5 = new Color(120, 110, 110); // darker colour for cliffs, walls and rubble

            //
            // wall shaping
            //

            // very bottom entrance thing

            new WorldMapCliffFaceBottomCorner(layerTwo, 2, 15, true, cliffColourS0, floorColourL1);
            new WorldMapCliffFaceFront(layerTwo, 3, 15, 1, cliffColourS0, floorColourL1);
            new WorldMapCliffWalkUp(layerOne, 4, 15, cliffColourS0, floorColourL1);
            new WorldMapCliffFaceFront(layerTwo, 5, 15, 17, cliffColourS0, floorColourL1);
            new WorldMapCliffFaceBottomCorner(layerTwo, 22, 15, false, cliffColourS0, floorColourL1);

            // first floor (one above is an invisible wall)
            new WorldMapCliffFaceBottomCorner(layerTwo, 4, 12, true, cliffColourS1, floorColourL2);
            new WorldMapCliffFaceFront(layerTwo, 5, 12, 12, cliffColourS1, floorColourL2);
            new WorldMapCliffWalkUp(layerOne, 17, 12, cliffColourS1, floorColourL2);
            new WorldMapCliffFaceFront(layerTwo, 18, 12, 2, cliffColourS1, floorColourL2);
            new WorldMapCliffFaceBottomCorner(layerTwo, 20, 12, false, cliffColourS1, floorColourL2);

            // second floor
            new WorldMapCliffFaceBottomCorner(layerTwo, 5, 10, true, cliffColourS2, floorColourL3);
            new WorldMapCliffFaceFront(layerTwo, 6, 10, 4, cliffColourS2, floorColourL3);
            new WorldMapCliffWalkUp(layerOne, 10, 10, cliffColourS2, floorColourL3);
            new WorldMapCliffFaceFront(layerTwo, 11, 10, 8, cliffColourS2, floorColourL3);
            new WorldMapCliffFaceBottomCorner(layerTwo, 19, 10, false, cliffColourS2, floorColourL3);

            // third floor
            new WorldMapCliffFaceBottomCorner(layerTwo, 6, 8, true, cliffColourS3, floorColourL4);
            new WorldMapCliffWalkUp(layerOne, 7, 8, cliffColourS3, floorColourL4);
            new WorldMapCliffFaceFront(layerTwo, 8, 8, 5, cliffColourS3, floorColourL4);
            new WorldMapCliffWalkUp(layerOne, 13, 8, cliffColourS3, floorColourL4);
            new WorldMapCliffFaceFront(layerTwo, 14, 8, 3, cliffColourS3, floorColourL4);
            new WorldMapCliffWalkUp(layerOne, 17, 8, cliffColourS3, floorColourL4);
            new WorldMapCliffFaceBottomCorner(layerTwo, 18, 8, false, cliffColourS3, floorColourL4);

            // fourth floor
            new WorldMapCliffFaceBottomCorner(layerTwo, 7, 5, true, cliffColourS4, floorColourL5);
            new WorldMapCliffFaceFront(layerTwo, 8, 5, 6, cliffColourS4, floorColourL5);
            new WorldMapCliffWalkUp(layerOne, 14, 5, cliffColourS4, floorColourL5);
            new WorldMapCliffFaceFront(layerTwo, 15, 5, 2, cliffColourS4, floorColourL5);
            new WorldMapCliffFaceBottomCorner(layerTwo, 17, 5, false, cliffColourS4, floorColourL5);

            // fifth floor
            new WorldMapCliffFaceBottomCorner(layerTwo, 8, 3, true, cliffColourS5, floorColourL6);
            new WorldMapCliffWalkUp(layerOne, 9, 3, cliffColourS5, floorColourL6);
            new WorldMapCliffFaceFront(layerTwo, 10, 3, 5, cliffColourS5, floorColourL6);
            new WorldMapCliffFaceBottomCorner(layerTwo, 15, 3, false, cliffColourS5, floorColourL6);

            // The OPEN sides at (8,2) and (15,2) flank the top floor row, which spans columns 9 to
            // 14 in floor colour L6.
            new WorldMapCliffFaceSide(layerOne, 8, 2, 1, true, floorColourL6, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne, 15, 2, 1, false, floorColourL6, WorldMapCollision.Type.OPEN);

            // 2 blocks above that
            new WorldMapCliffFaceSide(layerOne, 7, 2, 3, true, floorColourL5, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layerOne, 17, 2, 3, false, floorColourL5, WorldMapCollision.Type.OPEN);

            new WorldMapCliffFaceSide(layerOne, 6, 3, 5, true, floorColourL4, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne, 18, 3, 5, false, floorColourL4, WorldMapCollision.Type.OPEN);

            new WorldMapCliffFaceSide(layerOne, 5, 4, 6, true, floorColourL3, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layerOne, 19, 4, 6, false, floorColourL3, WorldMapCollision.Type.OPEN);

            new WorldMapCliffFaceSide(layerOne, 4, 5, 7, true, floorColourL2, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne, 20, 5, 7, false, floorColourL2, WorldMapCollision.Type.BLOCKED);

            new WorldMapCliffFaceSide(layerOne, 2, 6, 9, true, floorColourL1, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layerOne, 22, 6, 9, false, floorColourL1, WorldMapCollision.Type.OPEN);

            // The top corners at 8 and 15 and the back run on columns 9 to 14 close row 1 above
            // the top tier.
            new WorldMapCliffFaceTopCorner(layerOne, 8, 1, true, floorColourL6, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBack(layerOne, 9, 1, 6, floorColourL6, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceTopCorner(layerOne, 15, 1, false, floorColourL6, WorldMapCollision.Type.OPEN);

            //
            // ground colouring
            //

            // top level

            new WorldMapColourPainter(layerZero, new Rectangle(8, 3, 9, 2), floorColourL5);
            new WorldMapColourPainter(layerZero, new Rectangle(7, 5, 11, 3), floorColourL4);
            new WorldMapColourPainter(layerZero, new Rectangle(6, 8, 13, 2), floorColourL3);
            new WorldMapColourPainter(layerZero, new Rectangle(5, 10, 15, 2), floorColourL2);
            new WorldMapColourPainter(layerZero, new Rectangle(3, 12, 19, 3), floorColourL1);

            // These narrow columns repeat the tier colours on both flanks, using columns 3 to 4
            // and 20 to 21 for L1 down to 8 and 15 to 16 for L5.
            new WorldMapColourPainter(layerZero, new Rectangle(20, 6, 2, 6), floorColourL1);
            new WorldMapColourPainter(layerZero, new Rectangle(3, 6, 2, 6), floorColourL1);
            new WorldMapColourPainter(layerZero, new Rectangle(5, 5, 1, 5), floorColourL2);
            new WorldMapColourPainter(layerZero, new Rectangle(19, 5, 1, 5), floorColourL2);
            new WorldMapColourPainter(layerZero, new Rectangle(6, 4, 1, 4), floorColourL3);
            new WorldMapColourPainter(layerZero, new Rectangle(18, 4, 1, 4), floorColourL3);
            new WorldMapColourPainter(layerZero, new Rectangle(7, 3, 1, 2), floorColourL4);
            new WorldMapColourPainter(layerZero, new Rectangle(17, 3, 1, 2), floorColourL4);
            new WorldMapColourPainter(layerZero, new Rectangle(8, 2, 1, 1), floorColourL5);
            new WorldMapColourPainter(layerZero, new Rectangle(15, 2, 2, 1), floorColourL5);
            new WorldMapColourPainter(layerZero, new Rectangle(9, 2, 6, 1), floorColourL6);

            // bottom levels/walk-up to floor/whatever
            new WorldMapColourPainter(layerZero, new Rectangle(1, 7, 2, 8), floorColourL0);
            new WorldMapColourPainter(layerZero, new Rectangle(22, 7, 2, 8), floorColourL0);
            new WorldMapColourPainter(layerZero, new Rectangle(1, 15, 23, 4), floorColourL0);

            // This black back run spans columns 1 to 23 of row 18 and closes the bottom of the
            // room.
            new WorldMapCliffFaceBack(layerTwo, 1, 18, 23, Color.Black);

            // stop from trying to go up
            new WorldMapInvisibleWall(layerZero, new Rectangle(23, 7, 1, 9), WorldMapCollision.Type.BLOCKED);
            new WorldMapInvisibleWall(layerZero, new Rectangle(3, 6, 1, 6), WorldMapCollision.Type.BLOCKED);

            // horizontal rocks to disambiguate that these are cliff faces
            new WorldMapRock(layerTwo, 20, 11, 2, cliffColourS2);
            new WorldMapRock(layerTwo, 22, 9, 2, cliffColourS1);
            new WorldMapRock(layerTwo, 23, 16, 1, cliffColourS0);
            new WorldMapInvisibleWall(layerZero, new Rectangle(19, 4, 1, 3), WorldMapCollision.Type.BLOCKED);

            // rocks for flavour
            new WorldMapRock(layerTwo, 1, 8, 3, cliffColourS0);
            new WorldMapRock(layerTwo, 3, 12, 2, cliffColourS1);
            new WorldMapRock(layerTwo, 2, 13, 1, cliffColourS1);
            new WorldMapRock(layerTwo, 3, 14, 1, cliffColourS1);

            new WorldMapRock(layerTwo, 5, 8, 2, cliffColourS3);
            new WorldMapRock(layerTwo, 6, 9, 3, cliffColourS3);
            new WorldMapRock(layerTwo, 11, 9, 2, cliffColourS3);

            new WorldMapRock(layerTwo, 13, 6, 1, cliffColourS4);
            new WorldMapRock(layerTwo, 14, 7, 2, cliffColourS4);
            new WorldMapRock(layerTwo, 6, 3, 3, cliffColourS4);

            new WorldMapRock(layerTwo, 19, 7, 3, cliffColourS3);
            new WorldMapRock(layerTwo, 18, 4, 1, cliffColourS4);
            new WorldMapRock(layerTwo, 7, 4, 2, cliffColourS5);
            new WorldMapRock(layerTwo, 17, 3, 3, cliffColourS5);
            new WorldMapRock(layerTwo, 16, 2, 1, cliffColourS5);

            new WorldMapGroundPebbles(layerOne, 9, 7, 2, cliffColourS3);
            new WorldMapGroundPebbles(layerOne, 12, 13, 3, cliffColourS1);
            new WorldMapGroundPebbles(layerOne, 15, 14, 1, cliffColourS1);


            //
            // exits
            //

            // forward: main exit
            new WorldMapStairsDown(layerOne, 14, 17);
            new WorldMapTransition(layerZero, 14, 17, MapID.DRAGON_CAVE_SECOND_LAVA_ROOM, 3, 16, CharacterMovement.Direction.DOWN);

            // backward
            new WorldMapStairsUp(layerOne, 13, 2);
            new WorldMapTransition(layerZero, 13, 2, MapID.DRAGON_CAVE_CHASM_BRIDGES_ROOM, 5, 18, CharacterMovement.Direction.DOWN);

            // secret room exit
            for (int i = 0; i < 2; ++i)
            {
                new WorldMapTransition(layerZero, 21 + i, 6, MapID.DRAGON_CAVE_SECRET_ROOM_UPPER_ENTRANCE, 3 + i, 6, CharacterMovement.Direction.UP);
            }

            //
            // set up chests
            //

            new WorldMapTreasureChest(layerTwo, 4, 6, TreasureChestID.DRAGON_CAVE_CLIFF_CLIMBER_GINSENG, "ginsengherb");


            // cave encounters
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 320, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FLUTE_SNAKE, 540, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 840, 220));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 380, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FLUTE_SNAKE, 660, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 310, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 550, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 850, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 380, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAGMA_MAGNET, 690, 230));
            map.addPossibleBattleEncounter(enemies);

            return map;
        }

        /// <summary>
        /// Builds one of two variants of a 15 by 9 room holding two chests, chosen by
        /// isUpperEntrance. The walls, ledge, chests, torches and both exits are shared by both
        /// variants. Only the BLOCKED invisible walls change between them.
        /// </summary>
        public static WorldMap generateSecretRoom(bool isUpperEntrance)
        {
            WorldMap map = new WorldMap(15, 9, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects
            WorldMapLayer layerThree = map.createLayerForThisMap(); // overlays, like torchlight

            Color outdoorFloorColour = new Color(100, 90, 90); // lighter colour inside the cave
            Color outdoorCliffColour = new Color(120, 110, 110); // lighter colour for the raised ledge
            Color outdoorCliffColourAgain = new Color(70, 60, 60); // darker colour for front of cliffs

            // The front on row 1 spans columns 1 to 13 on layerOne, and the sides at columns 1 and
            // 13 run down rows 1 to 7.
            new WorldMapCliffFaceFront(layerOne, 1, 1, 13, outdoorCliffColourAgain);
            new WorldMapCliffFaceSide(layerTwo, 1, 1, 7, false);
            new WorldMapCliffFaceSide(layerTwo, 13, 1, 7, true);

            // A back run on columns 1 to 4 of row 4, a corner at (5,4) and a side at column 5 on
            // rows 5 to 7 outline a ledge. The ledge is painted in the lighter colour at (1, 5, 4,
            // 3), and the potion chest and the cliff-climber exits sit on it.
            new WorldMapCliffFaceBack(layerOne, 1, 4, 4, outdoorCliffColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceTopCorner(layerOne, 5, 4, false, outdoorCliffColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne, 5, 5, 3, false, outdoorCliffColour, WorldMapCollision.Type.OPEN);
            // Two sides, two corners and the back run on columns 7 to 10 of row 6 outline a bump
            // on the bottom wall. The black BLOCKED cells on columns 7 to 10 of row 7 fill it in.
            new WorldMapCliffFaceSide(layerTwo, 6, 7, 1, true);
            new WorldMapCliffFaceTopCorner(layerTwo, 6, 6, true);
            new WorldMapCliffFaceBack(layerTwo, 7, 6, 4);
            new WorldMapCliffFaceTopCorner(layerTwo, 11, 6, false);
            new WorldMapCliffFaceSide(layerTwo, 11, 7, 1, false);

            new WorldMapColourPainter(layerTwo, new Rectangle(7, 7, 4, 1), Color.Black, WorldMapCollision.Type.BLOCKED);

            // floor
            new WorldMapColourPainter(layerZero, new Rectangle(5, 1, 9, 7), outdoorFloorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(1, 1, 4, 4), outdoorFloorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(1, 5, 4, 3), outdoorCliffColour);

            // decoration
            new WorldMapRock(layerTwo, 2, 7, 2, outdoorCliffColourAgain);
            new WorldMapRock(layerTwo, 5, 6, 1, outdoorCliffColourAgain);
            new WorldMapRock(layerTwo, 10, 4, 1, outdoorCliffColourAgain);
            new WorldMapRock(layerTwo, 4, 2, 3, outdoorCliffColourAgain);

            // chests
            WorldMapTreasureChest lamingtonChest = new WorldMapTreasureChest(layerTwo, 8, 3, TreasureChestID.DRAGON_CAVE_SECRET_ROOM_LAMINGTON, "lamington");
            WorldMapTreasureChest potionChest = new WorldMapTreasureChest(layerTwo, 2, 5, TreasureChestID.DRAGON_CAVE_SECRET_ROOM_ROYALPOTION, "royalpotion");

            // torches
            new WorldMapTorchCaveWall(layerThree, 2, 4, false);
            new WorldMapTorchCaveWall(layerThree, 12, 3, true);

            // path
            if (isUpperEntrance)
            {
                new WorldMapInvisibleWall(layerZero, new Rectangle(2, 3, 5, 1), WorldMapCollision.Type.BLOCKED);
                new WorldMapInvisibleWall(layerZero, new Rectangle(6, 3, 4, 4), WorldMapCollision.Type.BLOCKED);
            }
            else
            {
                // In the lower-entrance variant, this wall covers columns 2 to 5 of rows 4 to 7.
                // That area includes the potion chest at (2,5) and the two cliff-climber exit
                // tiles at (3,7) and (4,7).
                new WorldMapInvisibleWall(layerZero, new Rectangle(2, 4, 4, 4), WorldMapCollision.Type.BLOCKED);
            }


            // exit
            for (int i = 0; i < 2; ++i)
            {
                // The tiles (3,7) and (4,7) lead to (21,7) and (22,7) in the cliff climber room,
                // one row below the exits there.
                new WorldMapTransition(layerZero, 3 + i, 7, MapID.DRAGON_CAVE_CLIFF_CLIMBER, 21 + i, 7, CharacterMovement.Direction.DOWN);
            }
            // This exit at (12,7) leads to (3,2), one row below the nook transition at (3,1) in
            // generateFirstDownstairsRoom.
            new WorldMapTransition(layerZero, 12, 7, MapID.DRAGON_CAVE_DOWNSTAIRS_ROOM, 3, 2, CharacterMovement.Direction.DOWN);

            return map;
        }

        /// <summary>
        /// Builds a 25 by 22 room on three levels. The top level has an entrance area, the middle
        /// level has a ledge, and the bottom level has a pit. The levels are joined by two vertical
        /// bridges that sit in gaps left in rows of cliff fronts. Stairs lead down to the cliff
        /// climber and the bones room, and four enemy parties are registered.
        /// </summary>
        public static WorldMap generateCliffBridgesRoom()
        {
            WorldMap map = new WorldMap(25, 22, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects

            Color outdoorFloorColour = new Color(100, 90, 90); // lighter colour inside the cave
            Color outdoorCliffColour = new Color(70, 60, 60);

            new WorldMapCliffFaceFront(layerTwo, 1, 1, 23, outdoorCliffColour);

            // entrance cliffs
            new WorldMapCliffFaceFront(layerOne, 1, 2, 11, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffShadow(layerOne, 2, 2, 10);
            new WorldMapCliffFaceSide(layerOne, 12, 2, 3, true, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBottomCorner(layerOne, 12, 5, true, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffFaceFront(layerOne, 13, 5, 3, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffFaceFront(layerOne, 17, 5, 1, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffFaceBottomCorner(layerOne, 18, 5, false, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffShadow(layerTwo, 12, 5, 4);
            new WorldMapCliffShadow(layerTwo, 17, 5, 2);
            new WorldMapCliffFaceSide(layerOne, 18, 2, 3, false, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceFront(layerTwo, 19, 2, 4, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffShadow(layerTwo, 19, 2, 4);

            // river
            new WorldMapRiverBridgeVertical(layerOne, 16, 5, 4);

            // middle level
            new WorldMapCliffFaceTopCorner(layerOne, 6, 9, true, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBack(layerOne, 7, 9, 12, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceTopCorner(layerOne, 19, 9, false, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne, 6, 10, 1, true, outdoorFloorColour, WorldMapCollision.Type.OPEN);                
            new WorldMapCliffFaceSide(layerOne, 19, 10, 1, false, outdoorFloorColour, WorldMapCollision.Type.OPEN);

            // This bridge starts at (8,11) with length 6. The fronts on row 11 cover column 7 and
            // columns 9 to 18, and the shadows leave column 8 uncovered, so the bridge falls in
            // the gap.
            new WorldMapRiverBridgeVertical(layerOne, 8, 11, 6);

            // back through part
            new WorldMapCliffFaceBottomCorner(layerOne, 6, 11, true, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffFaceFront(layerOne, 7, 11, 1, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffFaceFront(layerOne, 9, 11, 10, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffFaceBottomCorner(layerOne, 19, 11, false, outdoorCliffColour, outdoorFloorColour);
            new WorldMapCliffShadow(layerTwo, 6, 11, 2);
            new WorldMapCliffShadow(layerTwo, 9, 11, 11);

            // lower level
            new WorldMapCliffFaceTopCorner(layerOne, 3, 17, true, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceTopCorner(layerOne, 11, 17, false, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBack(layerOne, 4, 17, 7, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne, 3, 18, 3, true, outdoorFloorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layerOne, 11, 18, 3, false, outdoorFloorColour, WorldMapCollision.Type.OPEN);

            // edges
            new WorldMapCliffFaceSide(layerTwo, 1, 1, 19, false);
            new WorldMapCliffFaceBack(layerTwo, 2, 20, 12);
            new WorldMapCliffFaceSide(layerTwo, 23, 1, 4, true);

            // floor colours
            new WorldMapColourPainter(layerZero, new Rectangle(4, 18, 7, 3), outdoorFloorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(7, 10, 12, 1), outdoorFloorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(1, 1, 12, 1), outdoorFloorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(18, 1, 6, 1), outdoorFloorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(13, 1, 5, 4), outdoorFloorColour);

            // rocks and stuff
            new WorldMapRock(layerTwo, 10, 10, 3, rockColour: outdoorCliffColour);
            new WorldMapRock(layerTwo, 13, 9, 1, rockColour: outdoorCliffColour);
            new WorldMapRock(layerTwo, 17, 3, 2, rockColour: outdoorCliffColour);
            new WorldMapRock(layerTwo, 10, 17, 2, rockColour: outdoorCliffColour);

            // exits
            new WorldMapStairsDown(layerOne, 5, 18);
            new WorldMapTransition(layerZero, 5, 18, MapID.DRAGON_CAVE_CLIFF_CLIMBER, 13, 2, CharacterMovement.Direction.DOWN);
            new WorldMapStairsDown(layerOne, 13, 3);
            new WorldMapTransition(layerZero, 13, 3, MapID.DRAGON_CAVE_BONES_ROOM, 5, 20, CharacterMovement.Direction.DOWN);

            // cave encounters
            EnemyPartyList enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 320, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FLUTE_SNAKE, 540, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 840, 220));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 380, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FLUTE_SNAKE, 660, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 310, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 550, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 850, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FLUTE_SNAKE, 380, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FLUTE_SNAKE, 660, 230));
            map.addPossibleBattleEncounter(enemies);

            return map;
        }

        /// <summary>
        /// Builds a 38 by 26 room from three floor areas. The first is a bone-filled block spanning
        /// columns 1 to 16 and rows 14 to 24. The second is a corridor spanning columns 17 to 33
        /// and rows 14 to 17. The third is a tall column area spanning columns 28 to 33 and rows 1
        /// to 14, lined with torches and ending in four exits at the top. The scatter of blood
        /// stains and bone variants comes from one seeded Random, so the layout repeats between
        /// builds.
        /// </summary>
        public static WorldMap generateDragonCaveBonesRoom()
        {
            WorldMap map = new WorldMap(38, 26, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects
            WorldMapLayer layerThree = map.createLayerForThisMap(); // overlays, like torchlight

            Color floorColourL0 = new Color(100, 90, 90); // lighter colour inside the cave
            Color cliffColourS0 = new Color(70, 60, 60); // darker colour for cliffs, walls and rubble

            //
            // wall shaping
            //

            new WorldMapCliffFaceSide(layerTwo, 28, 1, 13, false);
            new WorldMapCliffFaceBottomCorner(layerTwo, 28, 14, false, cliffColourS0);
           
            new WorldMapCliffFaceFront(layerOne, 1, 14, 27, cliffColourS0);
            new WorldMapCliffFaceSide(layerTwo, 1, 14, 10, false);
            new WorldMapCliffFaceBack(layerTwo, 2, 24, 14);

            new WorldMapCliffFaceSide(layerTwo, 16, 18, 6, true);
            new WorldMapCliffFaceTopCorner(layerTwo, 16, 17, true);
            new WorldMapCliffFaceBack(layerTwo, 17, 17, 16);

            new WorldMapCliffFaceSide(layerTwo, 33, 1, 16, true);


            //
            // colour and set up ground
            //
            Random random = new Random(4892057);
            byte others = 0;

            // blood pools
            for (byte i = 0; i < 10; ++i)
            {
                // The stain x runs from 2 to 15 and y from 15 to 23, which is the same area the
                // bone loop covers. The third value runs from 0 to 3.
                new WorldMapCaveFloorStain(layerOne, random.Next(2, 16), random.Next(15, 24), random.Next(0, 4), new Color(176, 0, 0));
            }

            // The loop goes through 14 columns by 9 rows, which is 126 tiles, with the column as
            // the outer loop. Three tiles get special pieces, and the other 123 each take one
            // Next(0, 3) value, which gives 0, 1 or 2.
            for (byte i = 2; i < 16; ++i)
            {
                for (byte j = 15; j < 24; ++j)
                {
                    // The tile (13,19) gets a size-1 rock instead of bones, (5,20) gets the stairs
                    // and transition, and (7,17) gets a size-3 rock. None of these three uses a
                    // random value.
                    if (i == 13 && j == 19) new WorldMapRock(layerTwo, i, j, 1, cliffColourS0);
                    else if (i == 5 && j == 20)
                    {
                        new WorldMapStairsUp(layerOne, i, j);
                        new WorldMapTransition(layerZero, i, j, MapID.DRAGON_CAVE_CHASM_BRIDGES_ROOM, 13, 3, CharacterMovement.Direction.DOWN);
                    }
                    else if (i == 7 && j == 17) new WorldMapRock(layerTwo, i, j, 3, cliffColourS0);
                    else
                    {
                        others = (byte)random.Next(0, 3);
                        new WorldMapCaveBones(layerOne, i, j, others);
                    }
                }
            }
            // Four more bones, each with a fresh 0 to 2 value, are placed along the corridor at
            // (16,15), (20,16), (21,15) and (28,16).
            others = (byte)random.Next(0, 3);
            new WorldMapCaveBones(layerOne, 16, 15, others);
            others = (byte)random.Next(0, 3);
            new WorldMapCaveBones(layerOne, 20, 16, others);
            others = (byte)random.Next(0, 3);
            new WorldMapCaveBones(layerOne, 21, 15, others);
            others = (byte)random.Next(0, 3);
            new WorldMapCaveBones(layerOne, 28, 16, others);
            new WorldMapDragonCaveBloodSave(layerOne, 24, 14);

            new WorldMapCaveFloorStain(layerOne, 23, 16, 2, new Color(176, 0, 0));

            // This is the block area, spanning columns 1 to 16 and rows 14 to 24. The black cells
            // at (1,24) and (16,24) sit at its bottom corners, beside the back run on columns 2 to
            // 15.
            new WorldMapColourPainter(layerZero, new Rectangle(1, 14, 16, 11), floorColourL0);
            new WorldMapColourPainter(layerOne, new Rectangle(1, 24, 1, 1), Color.Black);
            new WorldMapColourPainter(layerOne, new Rectangle(16, 24, 1, 1), Color.Black);
            new WorldMapColourPainter(layerZero, new Rectangle(17, 14, 17, 4), floorColourL0);
            new WorldMapColourPainter(layerOne, new Rectangle(33, 17, 1, 1), Color.Black);
            new WorldMapColourPainter(layerZero, new Rectangle(28, 1, 6, 14), floorColourL0);

            new WorldMapTorchCaveWall(layerThree, 2, 19, false);
            new WorldMapTorchCaveWall(layerThree, 15, 18, true);
            // For i from 0 to 3, this places paired torches at columns 29 and 32 on rows 3, 6, 9
            // and 12, inside the tall area.
            for (byte i = 0; i < 4; ++i)
            {
                new WorldMapTorchCaveWall(layerThree, 29, 3 + 3 * i, false);
                new WorldMapTorchCaveWall(layerThree, 32, 3 + 3 * i, true);
            }

            new WorldMapGroundPebbles(layerOne, 30, 11, 2, cliffColourS0);
            new WorldMapGroundPebbles(layerOne, 31, 8, 1, cliffColourS0);

            // exits

            for (byte i = 0; i < 4; ++i)
            {
                // The tiles (29,1) to (32,1) lead to (6,13) to (9,13) on BOSS_ROOM_OVER.
                new WorldMapTransition(layerZero, 29 + i, 1, MapID.DRAGON_CAVE_BOSS_ROOM_OVER, 6 + i, 13, CharacterMovement.Direction.UP);
            }

            // cave encounters
            EnemyPartyList enemies = new EnemyPartyList(2);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 320, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FLUTE_SNAKE, 540, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 840, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(1);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 530, 190));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(2);
            // The four rats are spaced about 230 to 240 apart, at 250, 490, 720 and 950.
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 250, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 490, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 720, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.CURIOUS_RAT, 950, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(2);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FLUTE_SNAKE, 380, 230));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FLUTE_SNAKE, 660, 230));
            map.addPossibleBattleEncounter(enemies);

            enemies = new EnemyPartyList(2);
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 320, 220));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.GANGLAND_LIZARD, 550, 190));
            enemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIREBALL, 840, 220));
            map.addPossibleBattleEncounter(enemies);

            return map;
        }

        /// <summary>
        /// Builds a 21 by 22 room whose floor narrows step by step toward the bottom, with an extra
        /// area on the right. The top edge has a three-tile light exit and a transition to
        /// NERO_CITY. The bottom leads to BOSS_ROOM_OVER and the right to
        /// DRAGON_ROAD_CAVE_ENTRANCE, and a DragonCaveJoshStarter is placed on layerTwo. No enemy
        /// parties are registered.
        /// </summary>
        public static WorldMap generateJoshMeetingRoom()
        {
            WorldMap map = new WorldMap(21, 22, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects
            WorldMapLayer layerThree = map.createLayerForThisMap(); // overlays, like torchlight

            Color floorColour = new Color(100, 90, 90);
            Color cliffColour = new Color(70, 60, 60);

            // The stacked rectangles narrow the floor row by row. They span columns 1 to 11 on
            // rows 1 to 10 and step inward down to columns 6 to 9 on row 20. The rectangle (12, 9,
            // 8, 4) adds the right area on columns 12 to 19 and rows 9 to 12.
            new WorldMapColourPainter(layerZero, new Rectangle(1, 1, 11, 10), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(2, 11, 10, 1), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(3, 12, 9, 1), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(3, 13, 8, 1), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(4, 14, 10, 5), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(5, 19, 8, 1), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(6, 20, 4, 1), floorColour);
            new WorldMapColourPainter(layerZero, new Rectangle(12, 9, 8, 4), floorColour);

            new WorldMapCliffFaceSide(layerTwo, 1, 1, 10, false);
            new WorldMapCliffFaceFront(layerOne, 1, 1, 6, cliffColour);
            new WorldMapCliffFaceBack(layerTwo, 2, 11, 1);
            new WorldMapCliffFaceTopCorner(layerTwo, 3, 11, false);
            new WorldMapCliffFaceSide(layerTwo, 3, 12, 2, false);
            new WorldMapCliffFaceTopCorner(layerTwo, 4, 14, false);
            new WorldMapCliffFaceSide(layerTwo, 4, 15, 4, false);
            new WorldMapCliffFaceTopCorner(layerTwo, 10, 12, true);
            new WorldMapCliffFaceSide(layerTwo, 10, 13, 1, true);
            new WorldMapCliffFaceBottomCorner(layerOne, 10, 14, true, cliffColour);
            new WorldMapCliffFaceFront(layerOne, 11, 14, 3, cliffColour);
            new WorldMapCliffFaceBack(layerTwo, 5, 19, 1);
            new WorldMapCliffFaceTopCorner(layerTwo, 6, 19, false);
            new WorldMapCliffFaceTopCorner(layerTwo, 9, 19, true);
            new WorldMapCliffFaceBack(layerTwo, 10, 19, 3);
            new WorldMapCliffFaceBack(layerTwo, 11, 12, 9);
            new WorldMapCliffFaceSide(layerTwo, 13, 14, 5, true);
            new WorldMapCliffFaceBottomCorner(layerOne, 11, 9, true, cliffColour);
            new WorldMapCliffFaceSide(layerTwo, 11, 1, 8, true);
            new WorldMapCliffFaceFront(layerOne, 12, 9, 8, cliffColour);

            // The light exits cover (7,1), (8,1) and (9,1). The corners placed next land on
            // columns 7 and 9 of the same row, and the NERO_CITY transition uses the middle tile
            // (8,1).
            for (byte i = 0; i < 3; ++i)
            {
                new WorldMapLightExit(layerOne, 7 + i, 1, CharacterMovement.Direction.UP);
            }
            
            new WorldMapCliffFaceBottomCorner(layerOne, 9, 1, true, cliffColour);
            new WorldMapCliffFaceFront(layerOne, 10, 1, 2, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerOne, 7, 1, false, cliffColour);

            new WorldMapCliffFaceSide(layerTwo, 6, 20, 1, false);
            new WorldMapCliffFaceSide(layerTwo, 9, 20, 1, true);

            new WorldMapRock(layerTwo, 11, 10, 1, cliffColour);
            new WorldMapRock(layerTwo, 5, 14, 2, cliffColour);
            new WorldMapRock(layerTwo, 11, 17, 3, cliffColour);
            new WorldMapRock(layerTwo, 5, 8, 3, cliffColour);
            new WorldMapRock(layerTwo, 4, 7, 1, cliffColour);
            new WorldMapRock(layerTwo, 10, 5, 2, cliffColour);
            new WorldMapRock(layerTwo, 2, 4, 3, cliffColour);

            new WorldMapGroundPebbles(layerOne, 6, 5, 2, cliffColour);
            new WorldMapGroundPebbles(layerOne, 6, 18, 1, cliffColour);

            new WorldMapTorchCaveWall(layerThree, 9, 12, true);
            new WorldMapTorchCaveWall(layerThree, 5, 15, false);

            for (byte i = 0; i < 2; ++i)
            {
                // Both bottom tiles, (7,20) and (8,20), lead to the same arrival tile, (7,2).
                new WorldMapTransition(layerZero, 7 + i, 20, MapID.DRAGON_CAVE_BOSS_ROOM_OVER, 7, 2, CharacterMovement.Direction.DOWN);
            }

            new WorldMapTransition(layerOne, 8, 1, MapID.NERO_CITY, 24, 50, CharacterMovement.Direction.UP);

            new DragonCaveJoshStarter(layerTwo);

            for (byte i = 0; i < 2; ++i)
            {
                // The tiles (19,10) and (19,11) lead to (2,3) and (2,4).
                // generateDragonRoadEntrance places its return tiles at column 1 and sends them to
                // (18, 10+i), one column left of these.
                new WorldMapTransition(layerOne, 19, 10 + i, MapID.DRAGON_ROAD_CAVE_ENTRANCE, 2, 3 + i, CharacterMovement.Direction.RIGHT);
            }

            return map;
        }

        /// <summary>
        /// Builds a small 12 by 7 room with stairs down to DRAGON_ROAD at its centre and a two-tile
        /// left exit back to the meeting room. There is no overlay layer and no enemy party.
        /// </summary>
        public static WorldMap generateDragonRoadEntrance()
        {
            WorldMap map = new WorldMap(12, 7, audio.MusicSongID.DUNGEON);

            WorldMapLayer layerZero = map.createLayerForThisMap(); // ground colours
            WorldMapLayer layerOne = map.createLayerForThisMap(); // shadows, stains
            WorldMapLayer layerTwo = map.createLayerForThisMap(); // objects

            Color floorColour = new Color(100, 90, 90);
            Color cliffColour = new Color(70, 60, 60);

            // The floor spans columns 2 to 11 of rows 1 to 5. The rectangle (1, 2, 1, 4) adds
            // column 1 on rows 2 to 5, where the left exits sit, and (3, 6, 8, 1) adds columns 3
            // to 10 of row 6.
            new WorldMapColourPainter(layerZero, new Rectangle(2, 1, 10, 5), floorColour);
            new WorldMapCliffFaceSide(layerTwo, 2, 1, 1, false);
            new WorldMapCliffFaceSide(layerTwo, 11, 1, 5, true);

            new WorldMapCliffFaceFront(layerOne, 2, 1, 10, cliffColour);
            new WorldMapCliffFaceBottomCorner(layerOne, 2, 2, false, cliffColour);
            new WorldMapCliffFaceFront(layerOne, 1, 2, 1, cliffColour);
            new WorldMapColourPainter(layerZero, new Rectangle(1, 2, 1, 4), floorColour);
            new WorldMapCliffFaceBack(layerTwo, 1, 5, 1);
            new WorldMapCliffFaceTopCorner(layerTwo, 2, 5, false);

            new WorldMapColourPainter(layerZero, new Rectangle(3, 6, 8, 1), floorColour);
            new WorldMapCliffFaceBack(layerTwo, 3, 6, 8);

            // The stairs and the transition share (7,3) on layerOne. The transition leads to
            // (41,30) on DRAGON_ROAD.
            new WorldMapStairsDown(layerOne, 7, 3);
            new WorldMapTransition(layerOne, 7, 3, MapID.DRAGON_ROAD, 41, 30, CharacterMovement.Direction.DOWN);
            for (byte i = 0; i < 2; ++i)
            {
                // The tiles (1,3) and (1,4) lead to (18,10) and (18,11) in the meeting room, one
                // column left of the exits there at column 19.
                new WorldMapTransition(layerOne, 1, 3 + i, MapID.DRAGON_CAVE_JOSH_MEETING_ROOM, 18, 10 + i, CharacterMovement.Direction.LEFT);
            }

            return map;
        }
    }
}
