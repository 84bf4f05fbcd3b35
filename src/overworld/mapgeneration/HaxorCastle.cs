/*
 * Builds the castle's overworld maps and runs the two cutscenes set inside it. Each generate
 * method makes a dungeon-music WorldMap and creates its layers in order: background first, then
 * object layers. It paints walls and floors as tile rectangles and places props, stairs and
 * WorldMapTransition tiles that send the player to another MapID at a given tile and facing. The
 * static sprite fields are the hand-off between map building and cutscenes:
 * generateGlassBattleRoom and generateOldManBattleRoom store the sprites that
 * FinalShowdownCutscene later moves, animates and removes, so those maps must exist before the
 * scenes that use them. Both cutscenes advance through numbered scenes, queue actions with
 * addToScene, start battles through GlobalBattleHandler and Game1.currentState, and read the
 * battle result in a later scene.
 */
using System;
using RPGEngine.overworld.objects;
using RPGEngine.battle;
using Microsoft.Xna.Framework;
using RPGEngine.cutscene;
using Microsoft.Xna.Framework.Media;
using RPGEngine.audio;
using RPGEngine.misc;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Static holder for every castle map generator, plus the sprite references that must outlive a
    /// single generate call so the nested cutscene classes can reach them.
    /// </summary>
    public static class HaxorCastle
    {
        //Common colours for the castle interior
        public static Color wallColour = new Color(80, 80, 110);

        /// <summary>
        /// Set only by generateGlassBattleRoom and read by FinalShowdownCutscene in scenes 4 and 7,
        /// so that room has to be generated before those scenes run or the calls there hit a null
        /// reference.
        /// </summary>
        private static HaxorSprite haxorSprite;

        /// <summary>
        /// Set by generateOldManBattleRoom at tile (6,2); scene 19 of FinalShowdownCutscene removes
        /// it from the map and clears the field, and scene 38 clears it again.
        /// </summary>
        private static WorldMapHaxorCape haxorCape;

        /// <summary>
        /// Party sprites created by generateOldManBattleRoom and driven one by one in the final
        /// cutscene; scene 57 replaces playerSprite with a new sprite on a different map.
        /// </summary>
        private static WorldMapPlayerObject playerSprite;
        /// <summary>
        /// Scenes 62, 69 and 70 replace each ally field with a new sprite, so later scenes act on
        /// the new objects rather than the ones made for the battle room.
        /// </summary>
        private static WorldMapAllyObject liamSprite;
        private static WorldMapAllyObject joshSprite;
        private static WorldMapAllyObject mariaSprite;

        /// <summary>
        /// Entry room of the castle: a 10 by 10 floor with a wall strip along its top, a two-tile
        /// lit exit at the bottom and stairs up at the top.
        /// </summary>
        public static WorldMap generateFirstRoom()
        {
            // Rectangle arguments below are x, y, width, height in tiles, so the floor rectangle
            // (2, 2, 10, 10) covers columns 2 to 11 and rows 2 to 11, inside these map dimensions.
            WorldMap result = new WorldMap(12, 14, MusicSongID.DUNGEON);

            // Layer creation order sets each layer's index on the map, so adding or removing a
            // createLayerForThisMap call shifts every later layer.
            WorldMapLayer bg = result.createLayerForThisMap();
            WorldMapLayer objs1 = result.createLayerForThisMap();
            WorldMapLayer objs2 = result.createLayerForThisMap();

            //Fill bg with regular floor
            new WorldMapHaxorFloor(bg, new Rectangle(2, 2, 10, 10));

            //Add the gauntlet stones
            new WorldMapHaxorGauntlet(objs2, 4, 4);
            // Six stones in mirrored pairs at columns 4 and 9, on rows 4, 7 and 10, framing the
            // centre aisle.
            new WorldMapHaxorGauntlet(objs2, 9, 4);
            new WorldMapHaxorGauntlet(objs2, 4, 7);
            new WorldMapHaxorGauntlet(objs2, 9, 7);
            new WorldMapHaxorGauntlet(objs2, 4, 10);
            new WorldMapHaxorGauntlet(objs2, 9, 10);

            //Add the gauntlet's stairs
            new WorldMapHaxorStairs(objs1, 2, 6, 10);
            // Both stair pieces start at column 2 and use the same last argument of 10, one on row
            // 6 and one on row 9.
            new WorldMapHaxorStairs(objs1, 2, 9, 10);

            //Add the room walls
            new WorldMapColourPainter(objs2, new Rectangle(2, 1, 10, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            
            //Add the exit cutscene floor
            new WorldMapHaxorFloor(bg, new Rectangle(6, 12, 2, 1));

            //Add the cutscene to the exit (bottom)
            new WorldMapLightExit(objs1, 6, 12, CharacterMovement.Direction.DOWN);
            // Floor was painted for these two exit tiles at (6,12) and (7,12) just above, because
            // the main floor only reaches row 11.
            new WorldMapLightExit(objs1, 7, 12, CharacterMovement.Direction.DOWN);

            //Add the exit to the top of the room
            new WorldMapStairsUp(objs1, 7, 3);

            // Pairs with the stairs-down transition in generateTwoStairsMaze: this tile (7,3)
            // leads to (18,36) there, and that tile leads back here to (7,3).
            new WorldMapTransition(bg, 7, 3, MapID.HAXOR_TWO_STAIRS, 18, 36, CharacterMovement.Direction.DOWN);

            // xOffset 0 and 1 put a transition on each of the exit tiles (6,12) and (7,12), so
            // stepping on either light exit leaves the castle.
            for (int xOffset = 0; xOffset < 2; xOffset++)
            {
                // Both exit tiles land on the same tile (7,10) of the ZOMBIE_TO_HAXOR map, facing
                // down.
                new WorldMapTransition(objs1, 6 + xOffset, 12, MapID.ZOMBIE_TO_HAXOR, 7, 10, CharacterMovement.Direction.DOWN);
            }

            // The map is returned without enemies, so no battle encounters are registered for this
            // room.
            return result;
        }

        /// <summary>
        /// A winding maze of floor corridors and wall strips with three staircases: one down to the
        /// entry room and two up to different tiles of the fighting-paintings room.
        /// </summary>
        public static WorldMap generateTwoStairsMaze()
        {
            // Largest map in this class; every rectangle below stays within columns 0 to 30 and
            // rows 0 to 38.
            WorldMap result = new WorldMap(31, 39, MusicSongID.DUNGEON);

            WorldMapLayer bg = result.createLayerForThisMap();
            WorldMapLayer objs1 = result.createLayerForThisMap();
            WorldMapLayer objs2 = result.createLayerForThisMap();
            // A fourth layer is needed here only for the overhead pipe; its shadow goes on objs1.
            WorldMapLayer objs3 = result.createLayerForThisMap();

            //Fill in the map walls/floors
            new WorldMapColourPainter(bg, new Rectangle(2, 1, 9, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Corridor pieces overlap or abut so they join into one walkable path; for example
            // (2,2,2,10) is columns 2 to 3, rows 2 to 11, and meets (4,9,1,3) at column 4.
            new WorldMapHaxorFloor(bg, new Rectangle(2, 2, 2, 10));
            new WorldMapHaxorFloor(bg, new Rectangle(4, 9, 1, 3));
            new WorldMapHaxorFloor(bg, new Rectangle(5, 9, 6, 2));
            new WorldMapHaxorFloor(bg, new Rectangle(4, 2, 16, 2));

            // Continues the top wall from column 11 to 21, directly after the first strip that
            // covers columns 2 to 10.
            new WorldMapColourPainter(bg, new Rectangle(11, 1, 11, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(bg, new Rectangle(4, 8, 7, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Vertical corridor at columns 9 to 10, rows 11 to 16, joining the upper loop to the
            // row-15 band below.
            new WorldMapHaxorFloor(bg, new Rectangle(9, 11, 2, 6));

            new WorldMapColourPainter(bg, new Rectangle(2, 14, 7, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapHaxorFloor(bg, new Rectangle(2, 15, 7, 2));

            // Western corridor down columns 2 to 3, rows 17 to 24, continued by (2,25,2,6) further
            // down.
            new WorldMapHaxorFloor(bg, new Rectangle(2, 17, 2, 8));

            new WorldMapColourPainter(bg, new Rectangle(4, 21, 10, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapHaxorFloor(bg, new Rectangle(4, 22, 10, 2));
            new WorldMapHaxorFloor(bg, new Rectangle(2, 25, 2, 6));
            new WorldMapHaxorFloor(bg, new Rectangle(4, 29, 3, 2));
            new WorldMapHaxorFloor(bg, new Rectangle(7, 29, 2, 7));
            // Wall strip above the small pocket at rows 29 to 30, where the gauntlet stone is
            // placed at (6,29).
            new WorldMapColourPainter(bg, new Rectangle(4, 28, 5, 1), wallColour, WorldMapCollision.Type.BLOCKED);

            new WorldMapColourPainter(bg, new Rectangle(9, 33, 9, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(bg, new Rectangle(18, 33, 9, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Bottom corridor across columns 9 to 26, rows 34 to 35, under the two wall strips on
            // row 33.
            new WorldMapHaxorFloor(bg, new Rectangle(9, 34, 18, 2));
            // Small landing at columns 17 to 19, rows 36 to 37, holding the stairs down at
            // (18,36).
            new WorldMapHaxorFloor(bg, new Rectangle(17, 36, 3, 2));

            // Eastern corridor at columns 27 to 28, rows 22 to 35; the one-column strip
            // (26,24,1,5) widens part of it.
            new WorldMapHaxorFloor(bg, new Rectangle(27, 22, 2, 14));
            new WorldMapHaxorFloor(bg, new Rectangle(26, 24, 1, 5));

            new WorldMapColourPainter(bg, new Rectangle(17, 21, 10, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Short wall over columns 14 to 16 on row 20; the floor at (14,21,3,1) painted later
            // fills the tiles under it, while the wall on row 21 starts at column 17.
            new WorldMapColourPainter(bg, new Rectangle(14, 20, 3, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapHaxorFloor(bg, new Rectangle(14, 22, 13, 2));
            new WorldMapHaxorFloor(bg, new Rectangle(27, 15, 2, 7));
            new WorldMapHaxorFloor(bg, new Rectangle(20, 15, 7, 2));
            // Long vertical corridor at columns 20 to 21, rows 2 to 14, connecting the top band to
            // the row-15 band.
            new WorldMapHaxorFloor(bg, new Rectangle(20, 2, 2, 13));

            new WorldMapColourPainter(bg, new Rectangle(22, 14, 7, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(bg, new Rectangle(22, 5, 4, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Room at columns 22 to 25, rows 6 to 8, under the wall at row 5; it holds the stairs
            // up at (24,7).
            new WorldMapHaxorFloor(bg, new Rectangle(22, 6, 4, 3));

            // Fills row 21 at columns 14 to 16, which the row-21 wall strip starting at column 17
            // does not cover.
            new WorldMapHaxorFloor(bg, new Rectangle(14, 21, 3, 1));
            // Extends the (4,29,3,2) pocket one row down at columns 5 to 6, row 31.
            new WorldMapHaxorFloor(bg, new Rectangle(5, 31, 2, 1));

            // Stone at (6,29) sits inside the pocket under the wall painted at (4,28,5,1).
            new WorldMapHaxorGauntlet(objs2, 6, 29);
            // Two-tile alcove at columns 18 to 19, rows 15 to 16, with its own wall row above and
            // a stone placed on that wall at (19,14).
            new WorldMapHaxorFloor(bg, new Rectangle(18, 15, 2, 2));
            new WorldMapColourPainter(bg, new Rectangle(18, 14, 2, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapHaxorGauntlet(objs2, 19, 14);

            // Each pipe sits on a wall tile painted above: (14,33) on the row-33 strip, (16,20) on
            // the short row-20 wall, (22,5) on the row-5 wall and (7,8) on the row-8 wall.
            new WorldMapHaxorWallPipes(objs1, 14, 33);
            new WorldMapHaxorWallPipes(objs1, 16, 20);
            new WorldMapHaxorWallPipes(objs1, 22, 5);
            new WorldMapHaxorWallPipes(objs1, 7, 8);

            // Pipe and shadow take the same position and length arguments (2, 14, 9) so the shadow
            // lines up under the pipe; they go on different layers.
            new WorldMapHaxorOverheadPipe(objs3, 2, 14, 9);
            new WorldMapHaxorOverheadPipeShadow(objs1, 2, 14, 9);

            // Each stair tile lies on painted floor: (18,36) on the landing, (3,10) in the western
            // corridor and (24,7) in the east room, and each has a transition on the same tile
            // below.
            new WorldMapStairsDown(objs1, 18, 36);
            new WorldMapStairsUp(objs1, 3, 10);
            new WorldMapStairsUp(objs1, 24, 7);

            // Back to the entry room at (7,3), the tile of its stairs up.
            new WorldMapTransition(bg, 18, 36, MapID.HAXOR_FIRST_ROOM, 7, 3, CharacterMovement.Direction.DOWN);
            // The two stairs up lead to different rooms' tiles: (24,7) arrives at (15,14) and
            // (3,10) at (3,18), each a stairs-down tile that leads back here.
            new WorldMapTransition(bg, 24, 7, MapID.HAXOR_FIGHTING_PAINTINGS, 15, 14, CharacterMovement.Direction.DOWN);
            new WorldMapTransition(bg, 3, 10, MapID.HAXOR_FIGHTING_PAINTINGS, 3, 18, CharacterMovement.Direction.DOWN);

            // Registers the shared enemy parties, making this one of the two maps in this class
            // with battle encounters.
            addEnemiesToMap(result);

            return result;
        }
        
        /// <summary>
        /// Room with a sealed door that opens after the paintings battle, a fake door, a chest and
        /// two staircases back down to the maze.
        /// </summary>
        public static WorldMap generateFightingPaintingsRoom()
        {
            WorldMap result = new WorldMap(27, 22, MusicSongID.DUNGEON);

            WorldMapLayer bg = result.createLayerForThisMap();
            WorldMapLayer objs1 = result.createLayerForThisMap();
            WorldMapLayer objs2 = result.createLayerForThisMap();
            WorldMapLayer objs3 = result.createLayerForThisMap();

            // temp keeps the last object built; its value matters only at the puzzle door, where
            // the next constructor receives it.
            WorldMapObject temp;

            //Add the walls
            temp = new WorldMapColourPainter(bg, new Rectangle(3, 9, 2, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            temp = new WorldMapColourPainter(bg, new Rectangle(6, 9, 9, 1), wallColour, WorldMapCollision.Type.BLOCKED);

            // Upper wall across columns 15 to 24 on row 1; the fake door is placed on it at
            // (17,1).
            temp = new WorldMapColourPainter(bg, new Rectangle(15, 1, 10, 1), wallColour, WorldMapCollision.Type.BLOCKED);

            // Wall over columns 9 to 11 on row 13, above the (9,14,3,3) floor pocket.
            temp = new WorldMapColourPainter(bg, new Rectangle(9, 13, 3, 1), wallColour, WorldMapCollision.Type.BLOCKED);

            //Add the floors
            temp = new WorldMapHaxorFloor(bg, new Rectangle(3, 10, 12, 2));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(15, 2, 10, 2));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(15, 4, 4, 8));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(12, 12, 7, 5));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(9, 14, 3, 3));
            // Left strip at columns 3 to 4, rows 12 to 16, leads down to the entrance.
            temp = new WorldMapHaxorFloor(bg, new Rectangle(3, 12, 2, 5));

            //Add the entrance to the room (it's tiny)
            temp = new WorldMapColourPainter(bg, new Rectangle(5, 16, 1, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            temp = new WorldMapColourPainter(bg, new Rectangle(2, 16, 1, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Entrance floor at columns 2 to 5, rows 17 to 19; the stairs down at (3,18) sit in
            // it.
            temp = new WorldMapHaxorFloor(bg, new Rectangle(2, 17, 4, 3));

            temp = new WorldMapHaxorFloorWires(objs1, 13, 10, 7);

            temp = new WorldMapHaxorOverheadPipe(objs3, 15, 7, 4);
            temp = new WorldMapHaxorOverheadPipeShadow(objs1, 15, 7, 4);

            // Placed on the row-1 wall strip at column 17.
            temp = new WorldMapHaxorFakeDoor(objs1, 17, 1);

            // The door is built first and kept in temp because the next line needs it; both
            // objects read the same bHaxorBattledPaintings flag.
            temp = new WorldMapHaxorPuzzleDoor(objs1, 5, 9, StaticGameVariables.variables.bHaxorBattledPaintings);
            // Receives the puzzle door created on the line above through temp, so these two lines
            // must stay together and in this order.
            temp = new WorldMapHaxorBattlePaintings(objs1, 8, 9, StaticGameVariables.variables.bHaxorBattledPaintings, temp);

            temp = new WorldMapStairsDown(objs1, 15, 14);
            temp = new WorldMapStairsDown(objs1, 3, 18);

            // Stairs tiles mirror the maze: (15,14) leads to (24,7) and (3,18) leads to (3,10),
            // which are the maze tiles that lead back here.
            temp = new WorldMapTransition(bg, 15, 14, MapID.HAXOR_TWO_STAIRS, 24, 7, CharacterMovement.Direction.DOWN);
            temp = new WorldMapTransition(bg, 3, 18, MapID.HAXOR_TWO_STAIRS, 3, 10, CharacterMovement.Direction.DOWN);

            // Sits on the puzzle door tile (5,9) and goes on objs1 with the door; it arrives at
            // (8,15) of the switch room facing up.
            temp = new WorldMapTransition(objs1, 5, 9, MapID.HAXOR_SWITCH_DOOR, 8, 15, CharacterMovement.Direction.UP);

            // The string argument is passed as is to the chest.
            temp = new WorldMapTreasureChest(objs2, 23, 2, TreasureChestID.HAXOR_CHICKEN, "24blackbirdpie");

            return result;
        }

        /// <summary>
        /// Room whose exit door at (11,11) is opened by a switch at (30,4) on the far side of the
        /// floor loop; it also has floor lights, wires and enemy encounters.
        /// </summary>
        public static WorldMap generateSwitchNDoor()
        {
            // Floors below form a loop: along the top from column 2 to 34, down the right side,
            // back along rows 12 to 15, and up at columns 19 to 21.
            WorldMap result = new WorldMap(37, 18, MusicSongID.DUNGEON);

            WorldMapLayer bg = result.createLayerForThisMap();
            WorldMapLayer objs1 = result.createLayerForThisMap();
            WorldMapLayer objs2 = result.createLayerForThisMap();

            WorldMapObject temp;

            //Add the walls
            temp = new WorldMapColourPainter(bg, new Rectangle(2, 1, 17, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Top corridor at columns 2 to 18, rows 2 to 3, under the wall strip at row 1.
            temp = new WorldMapHaxorFloor(bg, new Rectangle(2, 2, 17, 2));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(19, 2, 3, 10));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(7, 12, 12, 2));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(19, 12, 5, 2));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(22, 14, 11, 2));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(33, 6, 2, 10));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(30, 2, 5, 4));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(22, 2, 8, 2));
            // Second top wall from column 19 to 34, continuing the first strip that ends at column
            // 18.
            temp = new WorldMapColourPainter(bg, new Rectangle(19, 1, 16, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            temp = new WorldMapColourPainter(bg, new Rectangle(24, 13, 9, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Row 11 walls cover columns 7 to 10, 12 to 18 and 22 to 23; column 11 is left for the
            // puzzle door.
            temp = new WorldMapColourPainter(bg, new Rectangle(22, 11, 2, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            temp = new WorldMapColourPainter(bg, new Rectangle(7, 11, 4, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            temp = new WorldMapColourPainter(bg, new Rectangle(12, 11, 7, 1), wallColour, WorldMapCollision.Type.BLOCKED);

            // Entry passage at columns 7 to 9, rows 14 to 15, ending in the single tile (8,16)
            // that holds the transition back to the paintings room.
            temp = new WorldMapHaxorFloor(bg, new Rectangle(7, 14, 3, 2));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(8, 16, 1, 1));

            //Add each of the lights
            temp = new WorldMapHaxorFloorLight(objs1, 5, 3);
            temp = new WorldMapHaxorFloorLight(objs1, 13, 12);
            temp = new WorldMapHaxorFloorLight(objs1, 20, 9);
            temp = new WorldMapHaxorFloorLight(objs1, 25, 15);
            temp = new WorldMapHaxorFloorLight(objs1, 34, 7);
            temp = new WorldMapHaxorFloorLight(objs1, 19, 2);
            temp = new WorldMapHaxorFloorLight(objs1, 31, 3);
            temp = new WorldMapHaxorFloorLight(objs1, 32, 14);

            temp = new WorldMapHaxorFloorWires(objs1, 23, 12, 4);
            temp = new WorldMapHaxorFloorWires(objs1, 23, 2, 2);

            // Placed on the row-1 wall strip, as is the wall crack two columns to the right.
            temp = new WorldMapHaxorWallPipes(objs1, 7, 1);

            temp = new WorldMapHauntedHouseWallCrack(objs1, 9, 1);

            // The door reads bHaxorPressedSwitch and is kept in temp for the switch built on the
            // next line.
            temp = new WorldMapHaxorPuzzleDoor(objs1, 11, 11, StaticGameVariables.variables.bHaxorPressedSwitch);
            // Switch at (30,4) inside the (30,2,5,4) floor receives the door through temp, so the
            // door must be created first.
            temp = new WorldMapHaxorSwitchToOpen(objs1, 30, 4, temp);

            // From (8,16) to (5,10) of the paintings room, one tile below that room's door tile
            // (5,9), which is the tile that leads here.
            temp = new WorldMapTransition(objs1, 8, 16, MapID.HAXOR_FIGHTING_PAINTINGS, 5, 10, CharacterMovement.Direction.DOWN);
            // Door tile (11,11) leads up to (18,4) of the small painting room, one tile above the
            // (18,5) tile that leads back here, arriving at (11,12).
            temp = new WorldMapTransition(objs1, 11, 11, MapID.HAXOR_SMALL_PAINTING, 18, 4, CharacterMovement.Direction.UP);

            // Same enemy parties as the maze.
            addEnemiesToMap(result);

            return result;
        }

        /// <summary>
        /// Narrow gallery: one wall row with three artworks, a floor band, a one-tile exit at the
        /// bottom and stairs up to the hole path.
        /// </summary>
        public static WorldMap generateHaxorsPaintings()
        {
            WorldMap result = new WorldMap(23, 6, MusicSongID.DUNGEON);

            WorldMapLayer bg = result.createLayerForThisMap();
            WorldMapLayer objs1 = result.createLayerForThisMap();
            WorldMapLayer objs2 = result.createLayerForThisMap();

            WorldMapObject temp;

            temp = new WorldMapColourPainter(bg, new Rectangle(2, 2, 18, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Floor band at columns 2 to 19, rows 3 to 4; the tile (18,5) below it is the exit to
            // the switch room.
            temp = new WorldMapHaxorFloor(bg, new Rectangle(2, 3, 18, 2));

            temp = new WorldMapHaxorFloor(bg, new Rectangle(18, 5, 1, 1));
            
            temp = new WorldMapStairsUp(objs1, 3, 3);

            // All three artworks sit on the row-2 wall, at columns 12, 14 and 6; the construction
            // order does not follow the column order.
            temp = new WorldMapHaxorsArtwork2(objs1, 12, 2);
            temp = new WorldMapHaxorsArtwork1(objs1, 14, 2);
            temp = new WorldMapHaxorsArtwork3(objs1, 6, 2);

            temp = new WorldMapTransition(objs1, 18, 5, MapID.HAXOR_SWITCH_DOOR, 11, 12, CharacterMovement.Direction.DOWN);
            // Stairs tile (3,3) leads to (6,26) of the hole path, the tile of that map's stairs
            // down, which leads back here.
            temp = new WorldMapTransition(objs1, 3, 3, MapID.HAXOR_TO_HOLE, 6, 26, CharacterMovement.Direction.DOWN);

            return result;
        }

        /// <summary>
        /// Long corridor from the stairs at the bottom up to a hole, with repeated stair pieces,
        /// rugs and gauntlet stones.
        /// </summary>
        public static WorldMap generatePathToHole()
        {
            WorldMap result = new WorldMap(11, 30, MusicSongID.DUNGEON);

            WorldMapLayer bg = result.createLayerForThisMap();
            WorldMapLayer objs1 = result.createLayerForThisMap();
            WorldMapLayer objs2 = result.createLayerForThisMap();

            WorldMapObject temp;

            temp = new WorldMapColourPainter(bg, new Rectangle(3, 1, 8, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Three floor rectangles stack into one area at columns 3 to 10, rows 2 to 27.
            temp = new WorldMapHaxorFloor(bg, new Rectangle(3, 2, 8, 8));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(3, 10, 8, 8));
            temp = new WorldMapHaxorFloor(bg, new Rectangle(3, 18, 8, 10));

            //Add the stairs to the next room
            temp = new WorldMapHaxorStairs(objs1, 3, 7, 8);
            temp = new WorldMapHaxorStairs(objs1, 3, 8, 8);
            temp = new WorldMapHauntedHouseRug(objs1, new Rectangle(6, 9, 2, 4));

            temp = new WorldMapHaxorStairs(objs1, 3, 13, 8);
            temp = new WorldMapHauntedHouseRug(objs1, new Rectangle(6, 14, 2, 4));

            temp = new WorldMapHaxorStairs(objs1, 3, 18, 8);
            temp = new WorldMapHauntedHouseRug(objs1, new Rectangle(6, 19, 2, 4));
            
            temp = new WorldMapHaxorStairs(objs1, 3, 23, 8);

            // Stairs down at (6,26) hold the transition back to the painting room.
            temp = new WorldMapStairsDown(objs1, 6, 26);

            //Add the gauntlet stones
            temp = new WorldMapHaxorGauntlet(objs2, 4, 25);
            temp = new WorldMapHaxorGauntlet(objs2, 9, 25);

            temp = new WorldMapHaxorGauntlet(objs2, 5, 2);
            temp = new WorldMapHaxorGauntlet(objs2, 8, 2);

            temp = new WorldMapHaxorGauntlet(objs2, 4, 4);
            temp = new WorldMapHaxorGauntlet(objs2, 9, 4);

            // Hole at (7,4), between the row-4 stones.
            temp = new WorldMapHaxorFallHole(objs1, 7, 4);

            temp = new WorldMapTransition(objs1, 6, 26, MapID.HAXOR_SMALL_PAINTING, 3, 3, CharacterMovement.Direction.DOWN);

            return result;
        }

        /// <summary>
        /// One-tile map that exists only to show the falling animation in FallHoleCutscene scene 0.
        /// </summary>
        public static WorldMap generateFallCutsceneRoom()
        {
            WorldMap result = new WorldMap(1, 1, MusicSongID.DUNGEON);
            // setMustRegenerate is also called for the old man battle room and for the blank map
            // in the final cutscene.
            result.setMustRegenerate();

            //ignore the first layer
            result.createLayerForThisMap();

            // Both fall objects take only a layer argument and go on the second layer.
            WorldMapLayer layer2 = result.createLayerForThisMap();

            new WorldMapSpriteCommandFallBackground(layer2);
            new WorldMapSpriteCommandFallCharacters(layer2);

            return result;
        }

        /// <summary>
        /// Arena for the fight with Haxor; creating it also stores the Haxor sprite in the static
        /// field for the final cutscene.
        /// </summary>
        public static WorldMap generateGlassBattleRoom()
        {
            WorldMap result = new WorldMap(9, 16, MusicSongID.DUNGEON);

            //Ignore the first layer
            result.createLayerForThisMap();

            WorldMapLayer layer2 = result.createLayerForThisMap();
            WorldMapLayer layer3 = result.createLayerForThisMap();

            new WorldMapHaxorGlassFloor(layer2, 4, 2);
            // The static field is overwritten each time this map is generated, so the cutscene
            // acts on the sprite of the latest copy.
            haxorSprite = new HaxorSprite(layer3, 6, 2);

            return result;
        }

        /// <summary>
        /// Room built by FinalShowdownCutscene scene 7 with party sprites already placed, so the
        /// scenes that follow can move them without the usual player object.
        /// </summary>
        public static WorldMap generateOldManBattleRoom()
        {
            WorldMap result = new WorldMap(13, 11, MusicSongID.DUNGEON);
            // Marked with setMustRegenerate, as is the fall cutscene room.
            result.setMustRegenerate();

            WorldMapLayer bg = result.createLayerForThisMap();
            WorldMapLayer objs1 = result.createLayerForThisMap();
            WorldMapLayer objs2 = result.createLayerForThisMap();

            new WorldMapHaxorFloor(bg, new Rectangle(1, 2, 12, 9));
            new WorldMapColourPainter(bg, new Rectangle(1, 1, 12, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            // Stair piece starts at (1,3) with width argument 12, matching the floor's 12 columns.
            new WorldMapHaxorStairs(objs1, 1, 3, 12);

            // Statues stand on the row-1 wall at columns 3 and 10.
            new WorldMapHaxorAntennaStatue(objs2, 3, 1);
            new WorldMapHaxorAntennaStatue(objs2, 10, 1);
            
            // Cape at (6,2) is the tile the player walks to in scene 16.
            haxorCape = new WorldMapHaxorCape(objs1, 6, 2);

            // Party stands in one column at x = 6, rows 5 to 8; scene 9 spreads them into a row.
            playerSprite = new WorldMapPlayerObject(objs2, 6, 5, CharacterFramesRef.playerFrames);
            liamSprite = new WorldMapAllyObject(objs2, 6, 6, CharacterFramesRef.liamFrames);
            joshSprite = new WorldMapAllyObject(objs2, 6, 7, CharacterFramesRef.joshFrames);
            mariaSprite = new WorldMapAllyObject(objs2, 6, 8, CharacterFramesRef.mariaFrames);

            // All four start facing up, toward the cape and statues.
            playerSprite.setFaceDirection(CharacterMovement.Direction.UP);
            liamSprite.setFaceDirection(CharacterMovement.Direction.UP);
            joshSprite.setFaceDirection(CharacterMovement.Direction.UP);
            mariaSprite.setFaceDirection(CharacterMovement.Direction.UP);

            return result;
        }

        /// <summary>
        /// Adds seven fixed enemy parties as possible encounters; used only by the maze and the
        /// switch room.
        /// </summary>
        private static void addEnemiesToMap(WorldMap result)
        {
            // Each party gets a fresh list, so every registered encounter is a separate object
            // even though the temp variable is reused.
            EnemyPartyList temp = new EnemyPartyList(1);
            // The second number after each enemy ID stays the same for that enemy type: 175 for
            // MAJOR_MINER, 200 for VAMPIRE_ROO, 240 for PENGEEK and FEDORA_SPIDER, 210 for
            // ORB_CHANNELER.
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAJOR_MINER, 390, 175));
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.VAMPIRE_ROO, 670, 200));
            result.addPossibleBattleEncounter(temp);

            temp = new EnemyPartyList(1);
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.PENGEEK, 390, 240));
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.VAMPIRE_ROO, 670, 200));
            result.addPossibleBattleEncounter(temp);

            temp = new EnemyPartyList(1);
            // In three-enemy parties the first number grows across the slots, here 290, 560 and
            // 820, while two-enemy parties use pairs such as 390 and 670.
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.PENGEEK, 290, 240));
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAJOR_MINER, 560, 175));
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.PENGEEK, 820, 240));
            result.addPossibleBattleEncounter(temp);

            temp = new EnemyPartyList(1);
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.VAMPIRE_ROO, 320, 200));
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.ORB_CHANNELER, 640, 210));
            result.addPossibleBattleEncounter(temp);

            temp = new EnemyPartyList(1);
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.ORB_CHANNELER, 290, 210));
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.ORB_CHANNELER, 670, 210));
            result.addPossibleBattleEncounter(temp);

            temp = new EnemyPartyList(1);
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.PENGEEK, 350, 240));
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FEDORA_SPIDER, 620, 240));
            result.addPossibleBattleEncounter(temp);

            temp = new EnemyPartyList(1);
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FEDORA_SPIDER, 270, 240));
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.MAJOR_MINER, 560, 175));
            temp.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FEDORA_SPIDER, 800, 240));
            result.addPossibleBattleEncounter(temp);
        }

        /// <summary>
        /// Scripted ending. It covers the Haxor battle, the move to the old man's room, the cape
        /// sequence and the second battle, then the return to the childcare map, Haxor's message
        /// and the credits. Each scene number runs once on entry and queues the actions that scene
        /// waits on.
        /// </summary>
        public class FinalShowdownCutscene : CutsceneCutscene
        {
            /// <summary>
            /// Sleeping bags created in scene 38 and animated in scenes 41 to 70; the player's bag
            /// is a local there because nothing changes it later.
            /// </summary>
            private WorldMapChildSleepingBag liamSleep;
            private WorldMapChildSleepingBag joshSleep;
            private WorldMapChildSleepingBag mariaSleep;
            /// <summary>
            /// Created in scene 12 and removed in scene 31 after the second battle.
            /// </summary>
            private WorldMapNonPlayerObject oldManSprite;

            /// <summary>
            /// Cue started in scene 57, stopped in scene 73 and disposed in scene 75, so those
            /// scenes must keep that order.
            /// </summary>
            Microsoft.Xna.Framework.Audio.Cue childMusic;

            /// <summary>
            /// Each case sets up one scene; a scene that queues nothing, such as 3 and 30, has no
            /// actions of its own to wait for.
            /// </summary>
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        // Stop is called only when the game has control of the media player, so
                        // music the user is playing stays untouched.
                        if (MediaPlayer.GameHasControl)
                        {
                            MediaPlayer.Stop();
                        }

                        // Blank simple lines put empty lines between the ellipsis and the speech.
                        CutsceneText temp = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Haxor");
                        temp.addSimpleLine("...");
                        temp.addSimpleLine("");
                        temp.addSimpleLine("");
                        temp.addSimpleLine("You....");
                        temp.addSimpleLine("The old man sent you to kill me...");
                        addToScene(temp);
                        break;
                    case 1:
                        addToScene(new CutsceneBattleTransition());
                        break;
                    case 2:
                        // A fresh state machine holds just the Haxor enemy; changing
                        // Game1.currentState is what hands control to the battle.
                        GlobalBattleHandler.machine = new BattleStateMachine(false);
                        GlobalBattleHandler.machine.enemies.Add(new EnemyHaxor(500, 175));

                        Game1.currentState = Game1.GameState.BATTLE;
                        break;
                    case 3:
                    // Scenes 3 and 30 add nothing; they fall between the scenes that switch to
                    // battle (2 and 29) and the scenes that read battleResult (4 and 31).
                    case 30:
                        break;
                    case 4:
                        // Sprites are repositioned only on a win; on any other result the code
                        // skips to removing the battle transition and fading back.
                        if (GlobalBattleHandler.battleResult == BattleStateMachine.BattleResult.WIN)
                        {
                            //Enable Haxor's glow
                            haxorSprite.setStartGlow();

                            //Player stands in the middle, too
                            GlobalWorldMapHandler.getPlayerObject().setObjectTileDimensions(new Rectangle(6, 3, 1, 1));

                            //Make the party visible again, and set their positions
                            for (int xVal = 0; xVal < 3; xVal++)
                            {
                                // xVal 0, 1 and 2 put the allies at (6,4), (6,5) and (6,6), in one
                                // column below the player at (6,3), all facing up.
                                GlobalWorldMapHandler.getAlly(xVal).setObjectTileDimensions(new Rectangle(6, 4 + xVal, 1, 1));
                                GlobalWorldMapHandler.getAlly(xVal).setFaceDirection(CharacterMovement.Direction.UP);
                            }
                        }

                        // Runs for both outcomes, so the battle overlay is cleared whatever the
                        // result.
                        GlobalWorldMapHandler.removeBattleTransition();
                        addToScene(new CutsceneScreenTransition(15, false, false));
                        break;
                    case 5:
                        if (GlobalBattleHandler.battleResult != BattleStateMachine.BattleResult.WIN)
                        {
                            //Lose means reset (so don't move on to the next scene)
                            setCutsceneDone();
                            break;
                        }
                        
                        //If the player won, delay for 3.5 seconds and then give the player a full heal
                        addToScene(new CutsceneTimeDelay(3500));
                        // Reached only after a win, because the losing branch breaks out above.
                        GlobalBattleHandler.doFullPartyHeal();
                        break;
                    case 6:
                        // The arguments differ from the fade-in used at the end of scene 4 (15,
                        // false, false).
                        addToScene(new CutsceneScreenTransition(55, true, true));
                        break;
                    case 7:
                        //Haxor was beaten, so remove him, reset the black smoke ball, and create the new map
                        haxorSprite.removeObjectFromMap();
                        // Clearing the static field means a later read of haxorSprite without
                        // generating the glass room again would hit null.
                        haxorSprite = null;

                        //Delay until the smoke ball's music can lock in
                        addToScene(new CutsceneTimeDelay(800));

                        //Reset the black smoke ball
                        GlobalWorldMapHandler.smokeBallOn = false;

                        //Create the new map
                        GlobalWorldMapDetails tempDetails = new GlobalWorldMapDetails();
                        tempDetails.map = generateOldManBattleRoom();
                        // Player and ally objects are left null because the room already contains
                        // its own party sprites.
                        tempDetails.playerObject = null;
                        tempDetails.ally1 = tempDetails.ally2 = tempDetails.ally3 = null;
                        // Camera starts 190 pixels down; scene 16 moves it to (0,30).
                        tempDetails.cameraPixelLocation = new Point(0, 190);
                        GlobalWorldMapHandler.setMap(tempDetails);
                        break;
                    case 8:
                        addToScene(new CutsceneScreenTransition(50, false, true));
                        addToScene(new CutsceneTimeDelay(1500));
                        break;
                    case 9:
                        // Party goes from the column at x = 6 into a row at y = 5: player (6,5) to
                        // (4,5), Liam (6,6) to (5,5), Josh (6,7) to (6,5), Maria (6,8) to (7,5).
                        addToScene(new CutsceneCharacterMoveTo(playerSprite, new Point(4, 5), true, CharacterMovement.Direction.UP));
                        addToScene(new CutsceneCharacterMoveTo(liamSprite, new Point(5, 5), true, CharacterMovement.Direction.UP));
                        addToScene(new CutsceneCharacterMoveTo(joshSprite, new Point(6, 5), true, CharacterMovement.Direction.UP));
                        addToScene(new CutsceneCharacterMoveTo(mariaSprite, new Point(7, 5), true, CharacterMovement.Direction.UP));
                        break;
                    case 10:
                        // Left pair (columns 4 and 5) faces right and the right pair (6 and 7)
                        // faces left, so the two pairs turn toward each other.
                        playerSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(700));
                        break;
                    case 11:
                        // Liam turns back to the player and Josh to Maria, so each turns toward
                        // the one beside them.
                        liamSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        addToScene(new CutsceneTimeDelay(700));
                        break;
                    case 12:
                        playerSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.DOWN);

                        // Old man appears at (9,10), the bottom row of the 13 by 11 room, and
                        // walks up to (9,5), to the right of the party at columns 4 to 7, ending
                        // facing left.
                        oldManSprite = new WorldMapNonPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 9, 10, CharacterFramesRef.oldManFrames, false);
                        addToScene(new CutsceneCharacterMoveTo(oldManSprite, new Point(9, 5), true, CharacterMovement.Direction.LEFT));
                        break;
                    case 13:
                        //Stop the music
                        GlobalWorldMapHandler.getMap().setMusic(MusicSongID.SILENCE);
                        MusicHandler.setOverworldSong(MusicSongID.SILENCE);

                        // Everyone turns right toward the old man at column 9.
                        playerSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);

                        CutsceneText oldManText1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Old Man");
                        oldManText1.addSimpleLine("Looks like I arrived at just the right time!");
                        addToScene(oldManText1);
                        break;
                    case 14:
                        //Start the music
                        MusicHandler.setOverworldSong(MusicSongID.TOWN);

                        CutsceneText oldManText3 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Old Man");
                        oldManText3.addSimpleLine("Well done, everyone. You have done a very noble and");
                        oldManText3.addSimpleLine("brave deed for all of us.");
                        oldManText3.addSimpleLine("");
                        oldManText3.addSimpleLine("Your journey was rough, but you all supported each");
                        oldManText3.addSimpleLine("other to the very end.");
                        oldManText3.addSimpleLine("");
                        oldManText3.addSimpleLine("You saved the world, and you will forever be remembered");
                        oldManText3.addSimpleLine("as heroes.");
                        oldManText3.addSimpleLine("");
                        oldManText3.addSimpleLine("You understood the power of love and friendship in");
                        oldManText3.addSimpleLine("defeating the darkest of evils.");
                        oldManText3.addSimpleLine("");
                        oldManText3.addSimpleLine("Thank you, all four of you. Now, it is time for you to go");
                        oldManText3.addSimpleLine("home.");
                        oldManText3.addSimpleLine("");
                        // The stored player name is built into the text line.
                        oldManText3.addSimpleLine(StaticGameVariables.variables.playerName + ", please walk over to that cape on the floor.");
                        addToScene(oldManText3);

                        break;
                    case 15:
                        // Allies turn left toward the player walking away; in scene 16 they turn
                        // up toward the cape.
                        liamSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.LEFT);

                        addToScene(new CutsceneTimeDelay(900));
                        break;
                    case 16:
                        // Camera pan and the player's walk to the cape tile (6,2) are queued in
                        // the same scene; the 2400 ms delay is queued after them.
                        addToScene(new CutsceneCameraMove(new Point(0, 30), 60));
                        addToScene(new CutsceneCharacterMoveTo(playerSprite, new Point(6, 2), true, CharacterMovement.Direction.DOWN));

                        liamSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        oldManSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(2400));
                        break;
                    case 17:
                        CutsceneText oldManText4 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Old Man");
                        oldManText4.addSimpleLine("Now put it on.");
                        addToScene(oldManText4);
                        break;
                    case 18:
                        addToScene(new CutsceneTimeDelay(600));
                        break;
                    case 19:
                        // The cape object leaves the map here, as the player's special sprites
                        // take over the costume change.
                        haxorCape.removeObjectFromMap();
                        haxorCape = null;

                        // Special sprite frames 6 to 10 are shown in order across scenes 19 to 23,
                        // with resetSpecialSpriteFrame called before 7 and 9 but not before the
                        // others.
                        playerSprite.setSpecialSprite(6);
                        addToScene(new CutsceneTimeDelay(1200));
                        break;
                    case 20:
                        playerSprite.resetSpecialSpriteFrame();
                        playerSprite.setSpecialSprite(7);
                        addToScene(new CutsceneTimeDelay(1500));
                        break;
                    case 21:
                        // Silences music started in scene 14 as the transformation continues.
                        MusicHandler.setOverworldSong(MusicSongID.SILENCE);

                        playerSprite.setSpecialSprite(8);
                        addToScene(new CutsceneTimeDelay(1000));
                        break;
                    case 22:
                        playerSprite.resetSpecialSpriteFrame();
                        playerSprite.setSpecialSprite(9);
                        addToScene(new CutsceneTimeDelay(50));
                        break;
                    case 23:
                        // Exclamation bubbles appear here and are cleared in scene 24 once the old
                        // man's line is queued.
                        liamSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        joshSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        mariaSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);

                        playerSprite.setSpecialSprite(10);
                        addToScene(new CutsceneTimeDelay(1300));
                        break;
                    case 24:
                        CutsceneText oldManText5 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Old Man");
                        oldManText5.addSimpleLine("Yes... yes....!");
                        addToScene(oldManText5);

                        liamSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        joshSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        mariaSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        break;
                    case 25:
                        // Allies look right at the old man, then in scene 26 up again as he walks
                        // to (9,2), next to the player's spot at (6,2), ending facing down.
                        liamSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);

                        addToScene(new CutsceneTimeDelay(800));
                        break;
                    case 26:
                        liamSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneCharacterMoveTo(oldManSprite, new Point(9, 2), true, CharacterMovement.Direction.DOWN));
                        break;
                    case 27:
                        CutsceneText oldManText6 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Old Man");
                        oldManText6.addSimpleLine("I can't believe how well everything went!");
                        oldManText6.addSimpleLine("");
                        oldManText6.addSimpleLine("");
                        oldManText6.addSimpleLine("I foresaw that my foolish and desperate Master Haxor");
                        oldManText6.addSimpleLine("would open a bond to another reality.");
                        oldManText6.addSimpleLine("");
                        oldManText6.addSimpleLine("And out of the bond, would come a fighter that could");
                        oldManText6.addSimpleLine("defeat that moron once and for all...");
                        oldManText6.addSimpleLine("");
                        oldManText6.addSimpleLine("So I planned to trick that fighter into wearing Haxor's");
                        oldManText6.addSimpleLine("cape, and fill him with evil power...");
                        oldManText6.addSimpleLine("");
                        oldManText6.addSimpleLine("And now, I will be his master.");
                        oldManText6.addSimpleLine("");
                        oldManText6.addSimpleLine("");
                        oldManText6.addSimpleLine("Sorry, kids. Prepare to be spanked. It's grandpa's turn");
                        oldManText6.addSimpleLine("to take over the world!");
                        addToScene(oldManText6);
                        break;
                    case 28:
                        addToScene(new CutsceneBattleTransition());
                        break;
                    case 29:
                        // Second battle: setRemovePlayer is called before the evil-player and old
                        // man enemies are added.
                        GlobalBattleHandler.machine = new BattleStateMachine(false);
                        GlobalBattleHandler.machine.setRemovePlayer();
                        GlobalBattleHandler.machine.enemies.Add(new EnemyEvilPlayer(300, 185));
                        GlobalBattleHandler.machine.enemies.Add(new EnemyOldMan(700, 185));

                        Game1.currentState = Game1.GameState.BATTLE;
                        break;
                    case 31:
                        // Old man is removed from the map whatever the result; a replacement cape
                        // is placed only on a win.
                        oldManSprite.removeObjectFromMap();
                        oldManSprite = null;

                        if (GlobalBattleHandler.battleResult == BattleStateMachine.BattleResult.WIN)
                        {
                            // On a win the player gets special sprite 3, and a new cape appears at
                            // (5,2) that is not stored in haxorCape.
                            playerSprite.setSpecialSprite(3);

                            new WorldMapHaxorCape(GlobalWorldMapHandler.getMap().getLayerAt(2), 5, 2);
                        }

                        GlobalWorldMapHandler.removeBattleTransition();
                        addToScene(new CutsceneScreenTransition(15, false, false));
                        break;
                    case 32:
                        // Same losing rule as scene 5: the cutscene ends here and no delay or heal
                        // is queued.
                        if (GlobalBattleHandler.battleResult != BattleStateMachine.BattleResult.WIN)
                        {
                            //Lose means reset (so don't move on to the next scene)
                            setCutsceneDone();
                            break;
                        }

                        //If the player won, delay for 1.2 seconds and then give the player a full heal
                        addToScene(new CutsceneTimeDelay(1200));
                        GlobalBattleHandler.doFullPartyHeal();
                        break;
                    case 33:
                        // This line uses the ALLY2_BG background, while Maria's in scene 35 uses
                        // ALLY3_BG.
                        CutsceneText josh = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                        josh.addSimpleLine("Is he.... dead?");
                        addToScene(josh);
                        break;
                    case 34:
                        addToScene(new CutsceneTimeDelay(800));
                        break;
                    case 35:
                        CutsceneText maria = new CutsceneText(TextOverlay.Background.ALLY3_BG, "Maria");
                        maria.addSimpleLine("Oh no...  " + StaticGameVariables.variables.playerName + "...");
                        addToScene(maria);
                        break;
                    case 36:
                        addToScene(new CutsceneTimeDelay(650));
                        break;
                    case 37:
                        // Screen transition, sound effect and rumble start together in one scene.
                        addToScene(new CutsceneScreenTransition(150, true, true));
                        MusicHandler.playSoundEffect("whitetransition");
                        RumbleHandler.startRumble(100, 0.8f, 0.8f);
                        break;
                    case 38:
                        //Create the new map
                        tempDetails = new GlobalWorldMapDetails();
                        // The map's music is silenced before setMap, and the childMusic cue in
                        // scene 57 is the only music started later.
                        tempDetails.map = Childcare.generateInsideChildcare(true);
                        tempDetails.map.setMusic(MusicSongID.SILENCE);
                        tempDetails.playerObject = null;
                        tempDetails.ally1 = tempDetails.ally2 = tempDetails.ally3 = null;
                        tempDetails.cameraPixelLocation = new Point(540, 0);
                        GlobalWorldMapHandler.setMap(tempDetails);
                        
                        // Bags go on layer 1 at row 4, columns 11, 13, 15 and 17; each baby sprite
                        // later appears on the same tile as its bag.
                        WorldMapChildSleepingBag playerSleep = new WorldMapChildSleepingBag(GlobalWorldMapHandler.getMap().getLayerAt(1), 11, 4);
                        playerSleep.setSpecialSprite(1);
                        liamSleep = new WorldMapChildSleepingBag(GlobalWorldMapHandler.getMap().getLayerAt(1), 13, 4);
                        liamSleep.setSpecialSprite(2);
                        joshSleep = new WorldMapChildSleepingBag(GlobalWorldMapHandler.getMap().getLayerAt(1), 15, 4);
                        joshSleep.setSpecialSprite(8);
                        mariaSleep = new WorldMapChildSleepingBag(GlobalWorldMapHandler.getMap().getLayerAt(1), 17, 4);
                        mariaSleep.setSpecialSprite(10);

                        //Remove the cape and Haxor now
                        haxorCape = null;
                        // Clears the static references so nothing keeps the Haxor sprite or cape
                        // once the castle maps are left.
                        haxorSprite = null;

                        addToScene(new CutsceneTimeDelay(1600));
                        break;
                    case 39:
                        addToScene(new CutsceneScreenTransition(60, false, true));
                        addToScene(new CutsceneTimeDelay(1500));
                        break;
                    case 40:
                        // Uses the Childcare class's static sprite, which must be non-null from
                        // here until scene 61 clears it.
                        addToScene(new CutsceneCharacterMove(Childcare.mrsCrotchetSprite, CharacterMovement.Direction.RIGHT, 1));
                        addToScene(new CutsceneTimeDelay(1350));
                        addToScene(new CutsceneCameraMove(new Point(540, 33), 31));
                        break;
                    case 41:
                        addToScene(new CutsceneTimeDelay(150));
                        // Scenes 41 to 44 swap Liam's bag between frames 3 and 2 every 150 ms
                        // before longer holds on frames 3, 4, 5 and 4.
                        liamSleep.setSpecialSprite(3);
                        break;
                    case 42:
                        addToScene(new CutsceneTimeDelay(150));
                        liamSleep.setSpecialSprite(2);
                        break;
                    case 43:
                        addToScene(new CutsceneTimeDelay(150));
                        liamSleep.setSpecialSprite(3);
                        break;
                    case 44:
                        addToScene(new CutsceneTimeDelay(150));
                        liamSleep.setSpecialSprite(2);
                        break;
                    case 45:
                        addToScene(new CutsceneTimeDelay(1000));
                        liamSleep.setSpecialSprite(3);
                        break;
                    case 46:
                        addToScene(new CutsceneTimeDelay(1200));
                        liamSleep.setSpecialSprite(4);
                        break;
                    case 47:
                        addToScene(new CutsceneTimeDelay(1600));
                        liamSleep.setSpecialSprite(5);
                        break;
                    case 48:
                        addToScene(new CutsceneTimeDelay(1500));
                        liamSleep.setSpecialSprite(4);
                        break;
                    case 49:
                        Childcare.mrsCrotchetSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        Childcare.mrsCrotchetSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        // Frame 6 is shown as Mrs. Crotchet turns down with an exclamation bubble.
                        liamSleep.setSpecialSprite(6);
                        addToScene(new CutsceneTimeDelay(900));
                        break;
                    case 50:
                        Childcare.mrsCrotchetSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        // She walks to (12,4), next to Liam's bag at (13,4); the false argument
                        // differs from most other walks here.
                        addToScene(new CutsceneCharacterMoveTo(Childcare.mrsCrotchetSprite, new Point(12, 4), false, CharacterMovement.Direction.RIGHT));
                        break;
                    case 51:
                        CutsceneText crotchet1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Mrs. Crotchet");
                        crotchet1.addSimpleLine("Oh my... Liam, what's wrong?");
                        addToScene(crotchet1);
                        break;
                    case 52:
                        addToScene(new CutsceneTimeDelay(500));
                        break;
                    case 53:
                        CutsceneText liam1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Liam");
                        liam1.addSimpleLine("*sniff*");
                        liam1.addSimpleLine("I miss " + StaticGameVariables.variables.playerName + "....");
                        addToScene(liam1);
                        break;
                    case 54:
                        Childcare.mrsCrotchetSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(1200));
                        break;
                    case 55:
                        // She faces right toward Liam before speaking, after facing left in scene
                        // 54.
                        Childcare.mrsCrotchetSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        CutsceneText crotchet2 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Mrs. Crotchet");
                        crotchet2.addSimpleLine("Liam....");
                        crotchet2.addSimpleLine("");
                        crotchet2.addSimpleLine("");
                        crotchet2.addSimpleLine(StaticGameVariables.variables.playerName + " is in the washroom.");
                        crotchet2.addSimpleLine("He woke up a while before you did.");
                        addToScene(crotchet2);
                        break;
                    case 56:
                        liamSleep.setSpecialSprite(12);
                        addToScene(new CutsceneTimeDelay(1000));
                        break;
                    case 57:
                        // Cue is kept in the field because scenes 73 and 75 must stop and dispose
                        // this same instance.
                        childMusic = MusicHandler.soundBank.GetCue("toysgarden");
                        childMusic.Play();

                        liamSleep.setSpecialSprite(4);
                        Childcare.mrsCrotchetSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        // A new baby player sprite at (10,1) replaces the battle room sprite;
                        // scene 58 walks it to (11,4), the player's bag tile.
                        playerSprite = new WorldMapPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 10, 1, CharacterFramesRef.babyPlayerFrames);

                        addToScene(new CutsceneTimeDelay(300));
                        break;
                    case 58:
                        addToScene(new CutsceneCharacterMoveTo(playerSprite, new Point(11, 4), true, CharacterMovement.Direction.RIGHT));
                        break;
                    case 59:
                        Childcare.mrsCrotchetSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        CutsceneText crotchet3 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Mrs. Crotchet");
                        crotchet3.addSimpleLine("See? There he is!");
                        crotchet3.addSimpleLine("");
                        crotchet3.addSimpleLine("");
                        crotchet3.addSimpleLine("I found all four of you asleep in the sandpit,");
                        crotchet3.addSimpleLine("so I carried each of you inside.");
                        crotchet3.addSimpleLine("");
                        crotchet3.addSimpleLine("You took a long nap! Your parents should be here");
                        crotchet3.addSimpleLine("any moment.");
                        addToScene(crotchet3);
                        break;
                    case 60:
                        // She walks off to (21,5); scene 61 then removes her and clears the static
                        // field, so later scenes must not use it.
                        addToScene(new CutsceneCharacterMoveTo(Childcare.mrsCrotchetSprite, new Point(21, 5), true, CharacterMovement.Direction.RIGHT));
                        break;
                    case 61:
                        Childcare.mrsCrotchetSprite.removeObjectFromMap();
                        Childcare.mrsCrotchetSprite = null;
                        break;
                    case 62:
                        // Baby Liam appears on his bag tile (13,4) as the bag switches to frame 1;
                        // scene 63 moves him one tile left, to (12,4).
                        liamSprite = new WorldMapAllyObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 13, 4, CharacterFramesRef.babyLiamFrames);

                        liamSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        liamSleep.setSpecialSprite(1);
                        addToScene(new CutsceneTimeDelay(700));
                        break;
                    case 63:
                        addToScene(new CutsceneCharacterMove(liamSprite, CharacterMovement.Direction.LEFT, 1));
                        addToScene(new CutsceneTimeDelay(900));
                        break;
                    case 64:
                        addToScene(new CutsceneCameraMove(new Point(610, 33), 54));
                        break;
                    case 65:
                        // Scenes 65 to 68 swap Josh's bag between 9 and 8 and Maria's between 10
                        // and 11 every 150 ms.
                        joshSleep.setSpecialSprite(9);
                        mariaSleep.setSpecialSprite(10);
                        addToScene(new CutsceneTimeDelay(150));
                        break;
                    case 66:
                        joshSleep.setSpecialSprite(8);
                        mariaSleep.setSpecialSprite(11);
                        addToScene(new CutsceneTimeDelay(150));
                        break;
                    case 67:
                        joshSleep.setSpecialSprite(9);
                        mariaSleep.setSpecialSprite(10);
                        addToScene(new CutsceneTimeDelay(150));
                        break;
                    case 68:
                        joshSleep.setSpecialSprite(8);
                        mariaSleep.setSpecialSprite(11);
                        addToScene(new CutsceneTimeDelay(150));
                        break;
                    case 69:
                        joshSleep.setSpecialSprite(1);
                        // Josh and Maria appear on their bag tiles (15,4) and (17,4) as each bag
                        // switches to frame 1.
                        joshSprite = new WorldMapAllyObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 15, 4, CharacterFramesRef.babyJoshFrames);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(400));
                        break;
                    case 70:
                        mariaSleep.setSpecialSprite(1);
                        mariaSprite = new WorldMapAllyObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 17, 4, CharacterFramesRef.babyMariaFrames);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(500));
                        break;
                    case 71:
                        // They close in on Liam at (12,4): Josh to (13,4) and Maria to (14,4).
                        addToScene(new CutsceneCharacterMoveTo(joshSprite, new Point(13, 4), false, CharacterMovement.Direction.LEFT));
                        addToScene(new CutsceneCharacterMoveTo(mariaSprite, new Point(14, 4), false, CharacterMovement.Direction.LEFT));
                        break;
                    case 72:
                        CutsceneText josh1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Josh");
                        josh1.addSimpleLine("Whoa! " + StaticGameVariables.variables.playerName + "!?!?");
                        josh1.addSimpleLine("You're alive, how did you get back?");
                        addToScene(josh1);
                        break;
                    case 73:
                        // Stops the cue from scene 57 with AsAuthored, before scene 75 disposes
                        // it.
                        childMusic.Stop(Microsoft.Xna.Framework.Audio.AudioStopOptions.AsAuthored);
                        addToScene(new CutsceneScreenTransition(85, true, true));
                        addToScene(new CutsceneTimeDelay(2500));
                        break;
                    case 74:
                        // A null speaker gives a text box with no name; the first line is built
                        // from coloured segments.
                        CutsceneText haxor1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);

                        TextWriterLine haxorTitle = new TextWriterLine();
                        haxorTitle.Add(new ColourText(Color.White, "Hello? It's me, the voice of "));
                        haxorTitle.Add(new ColourText(Color.Tomato, "Haxor"));
                        haxorTitle.Add(new ColourText(Color.White, "."));

                        haxor1.addComplexLine(haxorTitle);
                        haxor1.addSimpleLine("I wish to say one final thing to you.");
                        haxor1.addSimpleLine("");
                        haxor1.addSimpleLine("I was a fool, trying to conquer this world with");
                        haxor1.addSimpleLine("only myself and an unknown traitor.");
                        haxor1.addSimpleLine("");
                        haxor1.addSimpleLine("My plan failed, and put your lives in danger");
                        haxor1.addSimpleLine("needlessly.");
                        haxor1.addSimpleLine("");
                        haxor1.addSimpleLine("When you put on my cape, " + StaticGameVariables.variables.playerName + ", I sent your");
                        haxor1.addSimpleLine("spirit back to your world using my weakened power,");
                        haxor1.addSimpleLine("before I gave way and my cape took over your body.");
                        haxor1.addSimpleLine("Liam, Josh, Maria, I could not send them back. I had to");
                        haxor1.addSimpleLine("make sure someone was there to stop this tragedy.");
                        haxor1.addSimpleLine("");
                        haxor1.addSimpleLine("But you did well, all of you. With the last of my power,");
                        haxor1.addSimpleLine("I sent back everyone else, and closed the bond.");
                        haxor1.addSimpleLine("");
                        haxor1.addSimpleLine("Please, don't make my mistake. Live your lives. Grow up");
                        haxor1.addSimpleLine("to be normal people. Have happy families.");
                        haxor1.addSimpleLine("");
                        haxor1.addSimpleLine("Becoming powerful, or famous...it's worthless if you");
                        haxor1.addSimpleLine("have nobody you can trust...");
                        haxor1.addSimpleLine("");
                        haxor1.addSimpleLine("As for me? I am at peace now. Thank you, Liam,");
                        haxor1.addSimpleLine("Josh, Maria.");
                        haxor1.addSimpleLine("Thank you, " + StaticGameVariables.variables.playerName + "...");
                        addToScene(haxor1);
                        break;
                    case 75:
                        // Dispose comes after the stop in scene 73, and the field is cleared so
                        // nothing uses the disposed cue.
                        childMusic.Dispose();
                        childMusic = null;

                        tempDetails = new GlobalWorldMapDetails();
                        // Blank 1 by 1 silent map to fade to before the credits.
                        tempDetails.map = new WorldMap(1, 1, MusicSongID.SILENCE);
                        tempDetails.map.setMustRegenerate();
                        tempDetails.playerObject = null;
                        tempDetails.ally1 = tempDetails.ally2 = tempDetails.ally3 = null;
                        tempDetails.cameraPixelLocation = new Point(0, 0);
                        GlobalWorldMapHandler.setMap(tempDetails);
                        
                        addToScene(new CutsceneTimeDelay(800));
                        break;
                    case 76:
                        addToScene(new CutsceneScreenTransition(100, false, true));
                        break;
                    case 77:
                        addToScene(new CutsceneTimeDelay(800));
                        break;
                    case 78:
                        // Marks the cutscene done and switches the game state to the credits, then
                        // resets them.
                        setCutsceneDone();
                        Game1.currentState = Game1.GameState.CREDITS;
                        CreditsScreen.resetCredits();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs after the fall hole: shows the falling map, fades into the battle arena with the
        /// party placed, then heals the party and ends.
        /// </summary>
        public class FallHoleCutscene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch(newSceneID)
                {
                    case 0:
                        //Create a black map to fade into
                        GlobalWorldMapDetails tempSpecialSceneMap = new GlobalWorldMapDetails();
                        // Map comes from MapGenerator by ID, and it is handed to
                        // CutsceneMapTransition instead of being set directly.
                        tempSpecialSceneMap.map = MapGenerator.getMapForID(MapID.HAXOR_FALL_CUTSCENE);
                        tempSpecialSceneMap.playerObject = null;
                        // No player or allies are placed because the fall map only shows the fall
                        // animation.
                        tempSpecialSceneMap.ally1 = tempSpecialSceneMap.ally2 = tempSpecialSceneMap.ally3 = null;
                        tempSpecialSceneMap.cameraPixelLocation = new Point(0, 0);
                        addToScene(new CutsceneMapTransition(tempSpecialSceneMap, null));

                        break;
                    case 1:
                        //Delay for 4 seconds
                        addToScene(new CutsceneTimeDelay(4000));
                        break;
                    case 2:
                        addToScene(new CutsceneScreenTransition(35, true, false));
                        break;
                    case 3:
                        //Generate the battlefield and place the party
                        WorldMap battleMap = MapGenerator.getMapForID(MapID.HAXOR_BATTLE);
                        GlobalWorldMapDetails tempMapDetails = MapGenerator.addPartyToMap(battleMap.getLayerAt(2), 6, 12, CharacterMovement.Direction.DOWN);
                        GlobalWorldMapHandler.setMap(tempMapDetails);

                        // Short pause after the map swap, before scene 4 brings the screen back.
                        addToScene(new CutsceneTimeDelay(650));
                        break;
                    case 4:
                        //Bring back the screen
                        addToScene(new CutsceneScreenTransition(20, false, false));
                        break;
                    case 5:
                        //Create the text for the heal
                        CutsceneText tempHealText = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        tempHealText.addSimpleLine("The intense energy in the room fully healed");
                        tempHealText.addSimpleLine("your party...");
                        addToScene(tempHealText);

                        //heal the party
                        GlobalBattleHandler.doFullPartyHeal();
                        break;
                    case 6:
                        //End the cutscene
                        setCutsceneDone();
                        break;
                }
            }
        }
    }
}
