/*
 * Builds two linked dungeon maps out of map objects and defines the two interactive objects they
 * place. Each generator creates a WorldMap and its layers, then constructs painters, cliff faces,
 * props, signs and transitions on those layers; the constructors receive the layer and are not
 * kept in variables. The transition on the cave tile of the long road leads into the tall shrine
 * map, and the shrine's exit transition leads back to the road. The ghost and the statue each read
 * a flag in StaticGameVariables.variables on every draw, update, collision and query, so setting
 * that flag during play clears them without rebuilding the map. Talking to either one starts a
 * cutscene whose scene-change switch places text, delays or a battle in turn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using RPGEngine;
using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using RPGEngine.battle;

namespace RPGEngine.overworld.mapgeneration
{
    public static class DragonRoad
    {
        /// <summary>
        /// Shared by both generators: cliffColour tints cliff faces, rocks and pebbles, and
        /// floorColour paints walkable ground on the road and in the shrine's top chamber and last
        /// forest rows.
        /// </summary>
        private static Color cliffColour = new Color(126, 93, 60);
        private static Color floorColour = new Color(152, 103, 55);

        /// <summary>
        /// Lays out a winding corridor from the stairs at (5,4) down to the stairs at (41,30), with
        /// a side passage up to the shrine cave at (25,11). The floor is always a painted
        /// Rectangle(x, y, width, height) followed by faces on its edges.
        /// </summary>
        public static WorldMap generateGreatDragonRoad()
        {
            // The map is 49 by 35 tiles; every coordinate used below stays inside that, the
            // largest being x = 46 and y = 33.
            WorldMap m = new WorldMap(49, 35, audio.MusicSongID.DUNGEON);
            // In this method layer1 holds painted floor, layer2 holds the cave entrance, plant,
            // pebbles, stairs and transitions, layer3 holds cliffs, rocks, signs and the statue,
            // and layer4 holds only the wall torches.
            WorldMapLayer layer1 = m.createLayerForThisMap();
            WorldMapLayer layer2 = m.createLayerForThisMap();
            WorldMapLayer layer3 = m.createLayerForThisMap();
            WorldMapLayer layer4 = m.createLayerForThisMap();

            //==================================================================HORIZONTAL-1 PATH
            new WorldMapColourPainter(layer1, new Rectangle(2, 2, 7, 5), floorColour, WorldMapCollision.Type.OPEN);
            // The first room's floor covers columns 2..8 and rows 2..6, so the front face runs 7
            // tiles from x = 2 and the side faces at x = 2 and x = 8 run 5 tiles down, matching
            // the painted area exactly.
            new WorldMapCliffFaceFront(layer3, 2, 2, 7, cliffColour, Color.Black);
            new WorldMapCliffFaceSide(layer3, 2, 2, 5, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layer3, 8, 2, 5, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            // Row 7 narrows the room: floor is painted only at columns 3..7, and a one-tile back
            // face at x = 3 plus top corners at x = 4 and x = 7 frame the way into the corridor
            // below.
            new WorldMapCliffFaceBack(layer3, 3, 7, 1, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(layer3, 4, 7, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(layer3, 7, 7, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layer1, new Rectangle(3, 7, 5, 1), floorColour, WorldMapCollision.Type.OPEN);
            // Corridor floor spans columns 4..7 and rows 8..13; its left face runs all 6 rows,
            // while the right face at x = 7 stops after 3 rows (8..10).
            new WorldMapColourPainter(layer1, new Rectangle(4, 8, 4, 6), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layer3, 4, 8, 6, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layer3, 7, 8, 3, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            // The corner at (7,11), where the right face ends, opens the corridor into the strip
            // painted next at columns 8..16, rows 11..14.
            new WorldMapCliffFaceBottomCorner(layer3, 7, 11, true, cliffColour, Color.Black);
            new WorldMapColourPainter(layer1, new Rectangle(5, 14, 3, 1), floorColour, WorldMapCollision.Type.OPEN);
            // This back face starts at x = 5 and runs 8 tiles to x = 12, closing the bottom of
            // both the corridor and the strip up to the top corner at x = 13, where the next drop
            // (columns 13..16, rows 15..21) begins.
            new WorldMapCliffFaceBack(layer3, 5, 14, 8, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layer1, new Rectangle(8, 11, 9, 4), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceFront(layer3, 8, 11, 9, cliffColour, Color.Black);
            new WorldMapCliffFaceTopCorner(layer3, 13, 14, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layer3, 16, 11, 8, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layer1, new Rectangle(13, 15, 4, 7), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBottomCorner(layer3, 16, 19, true, cliffColour, Color.Black);
            new WorldMapCliffFaceSide(layer3, 13, 15, 7, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layer1, new Rectangle(14, 22, 3, 1), floorColour, WorldMapCollision.Type.OPEN);
            // The same bend pattern repeats: paint the next floor block, run faces along its open
            // edges, and place a corner piece where one wall run stops and the next starts.
            new WorldMapColourPainter(layer1, new Rectangle(17, 19, 5, 4), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBack(layer3, 14, 22, 15, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(layer3, 17, 19, 4, cliffColour, Color.Black);
            new WorldMapCliffFaceBottomCorner(layer3, 21, 19, false, cliffColour, Color.Black);
            // This room covers columns 21..27 and rows 17..22. Its top row is walled by fronts at
            // 21..23 and 27 and corners at 24 and 26, leaving columns 24..26 joined to the back
            // path painted above.
            new WorldMapColourPainter(layer1, new Rectangle(21, 17, 7, 6), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layer3, 21, 17, 2, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(layer3, 21, 17, 3, cliffColour, Color.Black);
            new WorldMapCliffFaceBottomCorner(layer3, 24, 17, false, cliffColour, Color.Black);
            new WorldMapCliffFaceBottomCorner(layer3, 26, 17, true, cliffColour, Color.Black);
            new WorldMapCliffFaceFront(layer3, 27, 17, 1, cliffColour, Color.Black);
            new WorldMapCliffFaceSide(layer3, 27, 17, 2, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(layer3, 27, 19, true, cliffColour, Color.Black);
            new WorldMapColourPainter(layer1, new Rectangle(28, 19, 5, 4), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceTopCorner(layer3, 29, 22, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(layer3, 28, 19, 5, cliffColour, Color.Black);
            new WorldMapCliffFaceSide(layer3, 32, 19, 7, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layer1, new Rectangle(29, 23, 4, 6), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBottomCorner(layer3, 32, 26, true, cliffColour, Color.Black);
            new WorldMapCliffFaceSide(layer3, 29, 23, 6, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layer1, new Rectangle(30, 29, 3, 1), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBack(layer3, 30, 29, 6, Color.Black, WorldMapCollision.Type.BLOCKED);
            // The long strip covers columns 33..46 and rows 26..29; the right face at x = 46 runs
            // 7 tiles (rows 26..32) so it also walls the 11-wide block painted below it.
            new WorldMapColourPainter(layer1, new Rectangle(33, 26, 14, 4), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceFront(layer3, 33, 26, 14, cliffColour, Color.Black);
            new WorldMapCliffFaceTopCorner(layer3, 36, 29, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layer3, 46, 26, 7, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(layer1, new Rectangle(36, 30, 11, 3), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(layer3, 36, 30, 3, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            // Row 33 at columns 37..45 is the last floor row, closed by a 9-tile back face just
            // inside the 35-row map.
            new WorldMapColourPainter(layer1, new Rectangle(37, 33, 9, 1), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBack(layer3, 37, 33, 9, Color.Black, WorldMapCollision.Type.BLOCKED);

            //==================================================================VERTICAL BACK PATH
            new WorldMapColourPainter(layer1, new Rectangle(24, 11, 3, 6), floorColour, WorldMapCollision.Type.OPEN);
            // The back path is 3 wide (columns 24..26) and 6 tall (rows 11..16); both side faces
            // run the full 6 rows down to the room at row 17.
            new WorldMapCliffFaceSide(layer3, 24, 11, 6, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(layer3, 26, 11, 6, true, Color.Black, WorldMapCollision.Type.BLOCKED);

            // The cave entrance sits at the top middle of the back path, on the same tile as the
            // shrine transition added at the end of this method.
            new WorldMapCaveEntrance(layer2, 25, 11, cliffColour, Color.Black);
            new WorldMapCavePlant(layer2, 23, 20);
            
            //rocks and dirt
            new WorldMapRock(layer3, 15, 16, 3, cliffColour);
            // Rock and pebble positions all fall on tiles painted as floor above, e.g. (3,5) lies
            // inside the first room's columns 2..8, rows 2..6.
            new WorldMapRock(layer3, 3, 5, 2, cliffColour);
            new WorldMapRock(layer3, 43, 28, 1, cliffColour);
            new WorldMapGroundPebbles(layer2, 26, 19, 2, cliffColour);
            new WorldMapGroundPebbles(layer2, 14, 19, 1, cliffColour);
            new WorldMapGroundPebbles(layer2, 32, 27, 1, cliffColour);

            //stairs
            new WorldMapStairsUp(layer2, 5, 4);
            // Both stairs share their tile with a transition below, so the stairs are what is
            // drawn there and the transition is what moves the player.
            new WorldMapStairsUp(layer2, 41, 30);

            //transitions
            new WorldMapTransition(layer2, 5, 4, MapID.ZOMBIE_TO_HAXOR, 11, 20, CharacterMovement.Direction.DOWN);
            // (5,4) sends the player to the ZOMBIE_TO_HAXOR map at (11,20) and (41,30) to the cave
            // entrance map at (7,3); both arrivals face down.
            new WorldMapTransition(layer2, 41, 30, MapID.DRAGON_ROAD_CAVE_ENTRANCE, 7, 3, CharacterMovement.Direction.DOWN);

            //torches
            new WorldMapTorchCaveWall(layer4, 26, 18, true);
            // The two torches on row 18 sit at x = 22 and x = 26 with the bool flipped between
            // them, one on each side of the sign at (24,18).
            new WorldMapTorchCaveWall(layer4, 22, 18, false);

            //sign
            CutsceneText signText = new CutsceneText(TextOverlay.Background.SIGN, null);
            // Each addSimpleLine call adds one line to the sign's text.
            signText.addSimpleLine("- HOLY SHRINE -");
            signText.addSimpleLine("Taken over by a foe of immense strength.");
            signText.addSimpleLine("Do not enter. I'm serious.");
            // The sign stands at (24,18), in the room directly below the back path that leads to
            // the cave entrance.
            new WorldMapSign(layer3, 24, 18, signText);

            //statue
            new WorldMapRock(layer3, 37, 28, 1, cliffColour);
            // The statue covers a 1x2 area, tiles (37,26) and (37,27), with rocks right below it
            // at rows 28 and 29, all in column 37 of the long strip.
            new DragonStatue(layer3, 37, 26);
            new WorldMapRock(layer3, 37, 29, 3, cliffColour);

            // A new CutsceneText is built rather than adding to the old one, so the first sign
            // keeps only its own three lines.
            signText = new CutsceneText(TextOverlay.Background.SIGN, null);
            signText.addSimpleLine("- GREAT DRAGON ROAD -");
            // The two empty lines leave vertical space between the title and the body text.
            signText.addSimpleLine("");
            signText.addSimpleLine("");
            signText.addSimpleLine("A long time ago, this tunnel was dug by an");
            signText.addSimpleLine("army of noble dragons hoping for a sneak attack");
            signText.addSimpleLine("upon the wicked Haxor.");
            signText.addSimpleLine("But it proved futile against Haxor's strength.");
            signText.addSimpleLine("In retaliation, Haxor killed all of the good dragons in");
            signText.addSimpleLine("the world, almost sending the species extinct.");
            signText.addSimpleLine("Nowadays, this tunnel is simply used by both Haxor and");
            signText.addSimpleLine("the remaining dragons as an underground");
            signText.addSimpleLine("septic tank.");
            // This second sign stands at (7,3) in the starting room, next to the stairs at (5,4).
            new WorldMapSign(layer3, 7, 3, signText);


            // Stepping on (25,11) moves the player to the shrine at (7,60), facing up. The
            // shrine's exit at (7,61) returns the player to (25,12), one tile below this
            // transition, so the arrival tile does not trigger it again.
            new WorldMapTransition(layer2, 25, 11, MapID.DRAGON_ROAD_SHRINE, 7, 60, CharacterMovement.Direction.UP);
            
            // The caller receives the finished map; all objects are reached through its layers.
            return m;
        }

        /// <summary>
        /// Builds a narrow 15-wide, 64-tall map from the top down. The player enters near the
        /// bottom at (7,60) and climbs through bands of forest, island, lava, house and cave to the
        /// chest at (7,2), guarded by the ghost at (7,4).
        /// </summary>
        public static WorldMap generateHolyShrine()
        {
            WorldMap m = new WorldMap(15, 64, audio.MusicSongID.DUNGEON);
            // Here l1 holds ground colours, gradients and lava, l2 holds the raised ledge, rug,
            // small decorations and the exit transition, and l3 holds walls, trees, rocks, the
            // ghost and the chest.
            WorldMapLayer l1 = m.createLayerForThisMap();
            WorldMapLayer l2 = m.createLayerForThisMap();
            WorldMapLayer l3 = m.createLayerForThisMap();

            // clifffColour holds the same RGB values as the class field cliffColour; the other
            // locals colour the bands further down the map.
            Color clifffColour = new Color(126, 93, 60);
            Color topbgColour = new Color(172, 123, 75);
            Color topbgColourLighter = new Color(207,166,77);
            Color topbgColourLightest = new Color(220,180,85);
            Color topbgColourLightest2 = new Color(234,194,107);
            Color topbgColourGreen = new Color(26,82,41);
            Color midbgcolourcave = new Color(25, 60, 54);
            Color midbgcolourhouse = new Color(127, 141, 216);
            Color midbgcolourlava = new Color(100, 90, 90);
            Color lavacolour = new Color(70, 60, 60);
            Color lowerrowsColour = new Color(190, 190, 190);
            Color lowerrowsColour2 = new Color(150, 150, 150);

            //Cliff
            new WorldMapCliffFaceSide(l3, 1, 1, 10, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            // The outer walls at x = 1 and x = 13 are laid in four runs (rows 1..10, 11..25,
            // 26..45 and 46..60) that together cover every row from 1 to 60.
            new WorldMapCliffFaceSide(l3, 13, 1, 10, true, Color.Black, WorldMapCollision.Type.BLOCKED);

            // Floor fills columns 1..13 and rows 2..10; row 1 gets the top background colour under
            // the full-width front face.
            new WorldMapColourPainter(l1, new Rectangle(1, 2, 13, 9), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(l1, new Rectangle(1, 1, 13, 1), topbgColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceFront(l2, 1, 1, 13, clifffColour, Color.Black);
            // A raised ledge: fronts 5 wide start at (1,2) and (9,2), side faces at x = 5 and x =
            // 9 drop through rows 2..3, and bottom corners at row 4 turn onto the short fronts at
            // x = 6 and x = 8.
            new WorldMapCliffFaceFront(l2, 1, 2, 5, clifffColour, topbgColour);
            new WorldMapCliffFaceSide(l2, 5, 2, 2, true, topbgColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceBottomCorner(l2, 5, 4, true, clifffColour, topbgColour);
            new WorldMapCliffFaceFront(l2, 6, 4, 1, clifffColour, topbgColour);
            new WorldMapCliffFaceFront(l2, 8, 4, 1, clifffColour, topbgColour);
            new WorldMapCliffFaceBottomCorner(l2, 9, 4, false, clifffColour, topbgColour);
            new WorldMapCliffFaceSide(l2, 9, 2, 2, false, topbgColour, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceFront(l2, 9, 2, 5, clifffColour, topbgColour);

            // (7,4) is the only tile on row 4 between the corners at x = 5 and x = 9 without a
            // front face, which makes it the way up onto the ledge; the ghost is placed on this
            // tile.
            new WorldMapCliffWalkUp(l2, 7, 4, clifffColour, topbgColour);
            // Painted after the faces, this covers the ledge top at columns 6..8, rows 2..3, where
            // the chest at (7,2) stands.
            new WorldMapColourPainter(l2, new Rectangle(6, 2, 3, 2), topbgColour, WorldMapCollision.Type.OPEN);

            //rocks & pebbles
            new WorldMapRock(l3, 5, 2, 1, clifffColour);
            new WorldMapRock(l3, 5, 3, 2, clifffColour);
            new WorldMapRock(l3, 9, 2, 3, clifffColour);
            new WorldMapRock(l3, 9, 3, 1, clifffColour);
            // Four royal columns stand on the chamber floor, two at row 6 beside the ledge (x = 5,
            // 9) and two at row 5 further out (x = 3, 11).
            new WorldMapPistrelloRoyalColumn(l3, 5, 6);
            new WorldMapPistrelloRoyalColumn(l3, 9, 6);
            new WorldMapPistrelloRoyalColumn(l3, 3, 5);
            new WorldMapPistrelloRoyalColumn(l3, 11, 5);
            new WorldMapGroundPebbles(l2, 4, 8, 2, clifffColour);


            //Cliffwall
            new WorldMapGradientColour(l1, 1, 11, 13, floorColour, midbgcolourcave);
            // The gradient at row 11 blends floorColour into the cave colour that is painted solid
            // for rows 12..18. Each later band uses the same pattern: a gradient on one row, then
            // a solid painter starting one row below.
            new WorldMapColourPainter(l1, new Rectangle(1, 12, 13, 7), midbgcolourcave, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(l3, 1, 11, 15, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(l3, 13, 11, 15, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            // Six passes place trees at columns 2, 4, 9 and 11 on rows 10..15, 24 trees in all,
            // leaving columns 5..8 free between them.
            for (int i = 0; i < 6; i++)
            {
                new WorldMapRoundTree(l3, 2, 10 + i);
                new WorldMapRoundTree(l3, 4, 10 + i);
                new WorldMapRoundTree(l3, 9, 10 + i);
                new WorldMapRoundTree(l3, 11, 10 + i);
            }
            new WorldMapGlowingMushrooms(l2, 8, 14);
            new WorldMapForestTwistyPlants(l2, 6, 15);

            //Haunted House Extension
            new WorldMapGradientColour(l1, 1, 19, 13, midbgcolourcave, midbgcolourhouse);
            // The house band is painted solid for rows 20..27 after the gradient at row 19.
            new WorldMapColourPainter(l1, new Rectangle(1, 20, 13, 8), midbgcolourhouse, WorldMapCollision.Type.OPEN);
            // The rug covers columns 6..8 and rows 21..25, centred on column 7, the same column as
            // the lane through the lava and the exit.
            new WorldMapHauntedHouseRug(l2, new Rectangle(6, 21, 3, 5));
            new WorldMapHauntedHousePotPlant(l3, 4, 23);
            new WorldMapHauntedHousePotPlant(l3, 10, 23);

            //Haunted House
            new WorldMapGradientColour(l1, 1, 28, 13, midbgcolourhouse, midbgcolourlava);
            // Only row 29 gets solid colour here, because the lava pool and its faces take rows
            // 30..36.
            new WorldMapColourPainter(l1, new Rectangle(1, 29, 13, 1), midbgcolourlava, WorldMapCollision.Type.OPEN);
            // Fronts 6 wide from x = 1 and x = 8 cover columns 1..6 and 8..13 on row 30, leaving x
            // = 7 open. The sides at x = 6 and x = 8 line that lane for rows 30..35, and the backs
            // on row 36 cover columns 1..5 and 9..13.
            new WorldMapCliffFaceFront(l2, 1, 30, 6, lavacolour, midbgcolourlava);
            new WorldMapCliffFaceFront(l2, 8, 30, 6, lavacolour, midbgcolourlava);
            // These lava-pool faces pass FORCE_OPEN as their collision type, unlike the BLOCKED
            // outer walls.
            new WorldMapCliffFaceSide(l2, 6, 30, 6, true, midbgcolourlava, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceSide(l2, 8, 30, 6, false, midbgcolourlava, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceBack(l2, 1, 36, 5, midbgcolourlava, WorldMapCollision.Type.FORCE_OPEN);
            new WorldMapCliffFaceBack(l2, 9, 36, 5, midbgcolourlava, WorldMapCollision.Type.FORCE_OPEN);
            // Two inner loops per row place 18 lava objects: x = 1, 3, 5 on the left and 8, 10, 12
            // on the right, at y = 30, 32, 34. For example i = 2, j = 1 on the right side gives
            // (10,34).
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    new WorldMapLava(l1, 1 + j * 2, 30 + i * 2);
                }
                for (int j = 0; j < 3; j++)
                {
                    new WorldMapLava(l1, 8 + j * 2, 30 + i * 2);
                }
            }
            // Column 7, rows 30..35, is painted as the walkable lane through the pool. It widens
            // to columns 6..8 on row 36 and to full width on row 37.
            new WorldMapColourPainter(l1, new Rectangle(7, 30, 1, 6), midbgcolourlava, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(l1, new Rectangle(6, 36, 3, 1), midbgcolourlava, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(l1, new Rectangle(1, 37, 13, 1), midbgcolourlava, WorldMapCollision.Type.OPEN);
            // The pebbles at (7,32) and bones at (7,35) both lie on the lane column.
            new WorldMapGroundPebbles(l2, 7, 32, 2, lavacolour);
            new WorldMapCaveBones(l2, 7, 35, 1);

            //The cliff walls again
            new WorldMapCliffFaceSide(l3, 1, 26, 20, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(l3, 13, 26, 20, true, Color.Black, WorldMapCollision.Type.BLOCKED);

            //The island part
            new WorldMapGradientColour(l1, 1, 38, 13, midbgcolourlava, topbgColourLighter);
            // Rows 39..46 form the island band, with the gradient from the lava colour on row 38.
            new WorldMapColourPainter(l1, new Rectangle(1, 39, 13, 8), topbgColourLighter, WorldMapCollision.Type.OPEN);

            new WorldMapPalmTree(l3, 4, 40);
            new WorldMapPalmTree(l3, 10, 43);
            new WorldMapRock(l3, 5, 43, 3, topbgColourLightest);
            // Two top corners on row 42 and two bottom corners on row 43, in columns 10..11, form
            // a small outcrop around the palm tree at (10,43).
            new WorldMapCliffFaceTopCorner(l3, 10, 42, true, topbgColourLightest2, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(l3, 11, 42, false, topbgColourLightest2, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(l3, 10, 43, true, topbgColourLightest, topbgColourLightest2);
            new WorldMapCliffFaceBottomCorner(l3, 11, 43, false, topbgColourLightest, topbgColourLightest2);
            new WorldMapGroundPebbles(l2, 9, 42, 3, topbgColourLightest);

            //Back to dark green forest
            new WorldMapGradientColour(l1, 1, 47, 13, topbgColourLighter, topbgColourGreen);
            // The green forest band is solid for rows 48..55 after the gradient on row 47.
            new WorldMapColourPainter(l1, new Rectangle(1, 48, 13, 8), topbgColourGreen, WorldMapCollision.Type.OPEN);

            //left and right trees
            for (int i = 0; i < 4; i++)
            {
                // Four passes set trees at x = 4 and x = 9 on rows 47..50; two more at (3,51) and
                // (10,51) step the rows outward.
                new WorldMapStandardTree(l3, 4, 47 + i);
                new WorldMapStandardTree(l3, 9, 47 + i);
            }
            new WorldMapStandardTree(l3, 3, 51);
            new WorldMapStandardTree(l3, 10, 51);
            

            //the cliff walls one last time
            for (int i = 0; i < 10; i += 9)
            {
                // The loop runs twice, i = 0 and i = 9, building the same pillar at columns 2..3
                // and again at 11..12: top corners on row 48, sides on rows 49..51, bottom corners
                // on row 52.
                new WorldMapCliffFaceTopCorner(l3, 2 + i, 48, true, lowerrowsColour, WorldMapCollision.Type.BLOCKED);
                new WorldMapCliffFaceTopCorner(l3, 3 + i, 48, false, lowerrowsColour, WorldMapCollision.Type.BLOCKED);
                new WorldMapCliffFaceSide(l3, 2 + i, 49, 3, true, lowerrowsColour, WorldMapCollision.Type.BLOCKED);
                new WorldMapCliffFaceSide(l3, 3 + i, 49, 3, false, lowerrowsColour, WorldMapCollision.Type.BLOCKED);
                new WorldMapCliffFaceBottomCorner(l3, 2 + i, 52, true, lowerrowsColour2, lowerrowsColour);
                new WorldMapCliffFaceBottomCorner(l3, 3 + i, 52, false, lowerrowsColour2, lowerrowsColour);
            }
            new WorldMapRock(l3, 5, 54, 1, lowerrowsColour2);
            // The grass puffs at (8,50) sit just right of the lane, between the tree columns at x
            // = 4 and x = 9.
            new WorldMapGrassPuffGroup(l2, 8, 50, 2);


            // The last wall run covers rows 46..60 and overlaps the previous run's rows 46..45
            // boundary by starting exactly where the latter stops.
            new WorldMapCliffFaceSide(l3, 1, 46, 15, false, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(l3, 13, 46, 15, true, Color.Black, WorldMapCollision.Type.BLOCKED);

            //Last bits of forest
            new WorldMapGradientColour(l1, 1, 56, 13, topbgColourGreen, floorColour);
            // Rows 57..60 return to floorColour after the gradient at row 56, matching the road
            // map the player arrives from.
            new WorldMapColourPainter(l1, new Rectangle(1, 57, 13, 4), floorColour, WorldMapCollision.Type.OPEN);

            //Cave Entrance
            new WorldMapColourPainter(l1, new Rectangle(2, 61, 11, 1), floorColour, WorldMapCollision.Type.OPEN);
            // Row 61 is painted for columns 2..12; the back faces cover 2..5 and 9..12 and the top
            // corners sit at 6 and 8, leaving x = 7 as the only opening, where the exit transition
            // sits.
            new WorldMapCliffFaceBack(l3, 2, 61, 4, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(l3, 9, 61, 4, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(l3, 8, 61, true, Color.Black, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(l3, 6, 61, false, Color.Black, WorldMapCollision.Type.BLOCKED);

            // The exit returns to (25,12) on the road map, the tile just below its cave entrance,
            // facing down.
            new WorldMapTransition(l2, 7, 61, MapID.DRAGON_ROAD, 25, 12, CharacterMovement.Direction.DOWN);
            
            //ghost of past bosses
            if (!StaticGameVariables.variables.bDefeatedGhostOfBossesPast)
            {
                // The ghost is added only when the flag is false at the time the map is built. Its
                // methods also check the flag, so a win that sets it while the map is loaded
                // clears the ghost immediately.
                new GhostOfBossesPastSprite(l3, 7, 4);
            }
            //final treasure chest
            new WorldMapTreasureChest(l3, 7, 2, TreasureChestID.DRAGON_ROAD_CORNUCOPIA, "cornucopia");

            // The map returned here is the destination of the cave transition on the road map.
            return m;
        }

        /// <summary>
        /// A 1x1 map object that blocks the ledge walk-up tile and spins until the ghost battle has
        /// been won. It reads bDefeatedGhostOfBossesPast each time instead of storing it, so the
        /// flag alone decides whether it is active.
        /// </summary>
        private class GhostOfBossesPastSprite : WorldMapObject
        {
            /// <summary>
            /// The angle in radians passed to SpriteBatch.Draw; it starts at 0 and only Update
            /// changes it.
            /// </summary>
            private float rotation = 0f;

            public GhostOfBossesPastSprite(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
                : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
            {
            }

            /// <summary>
            /// Blocks the tile while the flag is false and opens it once the ghost is beaten, which
            /// lets the party reach the chest two tiles up.
            /// </summary>
            public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
            {
                if (StaticGameVariables.variables.bDefeatedGhostOfBossesPast) return WorldMapCollision.Type.OPEN;
                return WorldMapCollision.Type.BLOCKED;
            }

            /// <summary>
            /// With a destination rectangle, SpriteBatch places the origin (55,54) at that
            /// rectangle's X,Y, so the sprite is drawn at 110 by 109 pixels and spins about the
            /// point 45 pixels right of and 35 pixels below the tile's top-left corner.
            /// </summary>
            public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
            {
                if (StaticGameVariables.variables.bDefeatedGhostOfBossesPast) return;
                //draw the ghost sprite rotating around its centre
                sb.Draw(WorldSpriteHashtable.GetSprite("ghostofpast"),
                    new Rectangle(pixelBounds.X + 45, pixelBounds.Y + 35, 110, 109), null, Color.White, rotation, new Vector2(55, 54),
                    SpriteEffects.None, 0);
            }

            public override void Update(GameTime gameTime)
            {
                if (StaticGameVariables.variables.bDefeatedGhostOfBossesPast) return;
                // Each update adds 0.02 radians, so one full turn (2π ≈ 6.283) takes about 314
                // updates.
                rotation += 0.02f;
            }

            //==========================================WORLD EVENT IDENTIFICATIONS============================================
            public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
            {
                // Once the ghost is beaten a query here starts nothing and returns false;
                // otherwise it starts the ghost cutscene and returns true.
                if (StaticGameVariables.variables.bDefeatedGhostOfBossesPast) return false;
                GlobalCutsceneHandler.startTopLevelCutscene(new QueryGhost());
                return true;
            }

            //query ghost
            private class QueryGhost : CutsceneCutscene
            {

                /// <summary>
                /// Scene IDs 0..15 drive the encounter: the ghost's silent reply and short pauses
                /// alternate with three lines from the party, then narration, a battle transition,
                /// the battle itself and the result handling.
                /// </summary>
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        // The same "...." reply is built fresh for scenes 0, 3, 6 and 9, each
                        // after one of the party's lines or at the start.
                        case 0:
                        case 3:
                        case 6:
                        case 9:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "???");
                                cs.addSimpleLine("....");
                                addToScene(cs);
                                break;
                            }
                        case 1:
                        case 4:
                        case 7:
                            {
                                // Scenes 1, 4 and 7 each add only a time delay, a pause before the
                                // next party line.
                                addToScene(new CutsceneTimeDelay(400));
                                break;
                            }
                        case 2:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                                cs.addSimpleLine("Um... Hi, Mister Ghost Cloud thing man...");
                                addToScene(cs);
                                break;
                            }
                        case 5:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                                cs.addSimpleLine("We were wondering if we could get to that treasure");
                                cs.addSimpleLine("chest behind you, please?");
                                addToScene(cs);
                                break;
                            }
                        case 8:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                                cs.addSimpleLine("Can it hear us?");
                                addToScene(cs);
                                break;
                            }
                        // Scene 10 uses a null speaker name for narration, the same as the signs.
                        case 10:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                                cs.addSimpleLine("The gas cloud is growing and transforming...!");
                                addToScene(cs);
                                break;
                            }
                        case 11:
                            {
                                // The battle transition is added here; the battle itself is set up
                                // in the next scene.
                                addToScene(new CutsceneBattleTransition());
                                break;
                            }
                        case 12:
                            {
                                // A new BattleStateMachine is built with one enemy, and switching
                                // Game1.currentState to BATTLE hands control to the battle. Scene
                                // 12 adds nothing to the cutscene.
                                GlobalBattleHandler.machine = new BattleStateMachine(false);
                                GlobalBattleHandler.machine.enemies.Add(new EnemyGhostPast(450, 180));
                                Game1.currentState = Game1.GameState.BATTLE;
                                break;
                            }
                        case 14:
                            {
                                // Scene 14 reads the result left in GlobalBattleHandler. Only WIN
                                // sets the flag and heals the party; any other result leaves the
                                // flag false, so the ghost keeps blocking and a new query starts
                                // this cutscene again.
                                if (GlobalBattleHandler.battleResult == BattleStateMachine.BattleResult.WIN)
                                {
                                    StaticGameVariables.variables.bDefeatedGhostOfBossesPast = true;
                                    GlobalBattleHandler.doFullPartyHeal();
                                    
                                }
                                // The battle transition is removed and a screen transition is
                                // added whatever the outcome, so the map display is restored
                                // either way.
                                GlobalWorldMapHandler.removeBattleTransition();
                                addToScene(new CutsceneScreenTransition(15, false, false));
                                break;
                            }
                        case 15:
                            {
                                // Scene 15 closes the cutscene after the screen transition.
                                setCutsceneDone();
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// A 1x2 statue that blocks its tiles until it fades out. Querying it from the LEFT
        /// direction starts the fade; the fade runs in Update and ends by setting
        /// bDragonStatueGone, which then opens, hides and disables it.
        /// </summary>
        private class DragonStatue : WorldMapObject
        {
            /// <summary>
            /// Static so that the nested QueryDragonFace class, which holds no reference to the
            /// statue, can start the fade; the constructor sets it back to false each time a statue
            /// is built.
            /// </summary>
            private static bool isFading;
            /// <summary>
            /// Alpha of the draw tint: 255 is fully opaque and 0 is invisible.
            /// </summary>
            private byte alpha;

            /// <summary>
            /// Each build of the road map starts the statue opaque and not fading.
            /// </summary>
            public DragonStatue(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
                : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
            {
                isFading = false;
                alpha = 255;
            }

            public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
            {
                if (StaticGameVariables.variables.bDragonStatueGone) return; //nothing to see here :P
                // The alpha byte goes into the tint colour, so lowering it in Update fades the
                // sprite over its whole pixelBounds.
                sb.Draw(WorldSpriteHashtable.GetSprite("dragonstatue"),
                    pixelBounds, new Color(255, 255, 255, (int)alpha));
            }

            public override void Update(GameTime gameTime)
            {
                if (isFading)
                {
                    // Each fading update takes 6 from alpha: 255, 249, … 9, 3. After 42 updates it
                    // reaches 3, which passes the ≤ 6 test.
                    alpha -= 6;
                    // Testing for 6 or less, rather than 0, stops at 3 before another subtraction
                    // could wrap the byte below zero.
                    if (alpha <= 6)
                    {
                        alpha = 0;
                        isFading = false;
                        // The fade also stops here and the permanent flag is set, which makes
                        // Draw, collision and queries treat the statue as gone.
                        StaticGameVariables.variables.bDragonStatueGone = true;
                    }
                }
            }

            //collision of dragon object
            public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
            {
                // While the statue stands, both of its tiles are BLOCKED; the X and Y arguments
                // are not used.
                if (StaticGameVariables.variables.bDragonStatueGone) return WorldMapCollision.Type.OPEN;
                return WorldMapCollision.Type.BLOCKED;
            }


            //==========================================WORLD EVENT IDENTIFICATIONS============================================
            public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
            {
                //irrelevant if dragon statue is gone
                if (StaticGameVariables.variables.bDragonStatueGone) return false;

                //depending on direction, query as such
                if (queryFrom == CharacterMovement.Direction.LEFT)
                {
                    // Only a query whose queryFrom is LEFT starts the face cutscene, and only that
                    // one leads to the fade.
                    GlobalCutsceneHandler.startTopLevelCutscene(new QueryDragonFace());
                }
                else
                {
                    // Any other direction gets the back-view cutscene, which shows text and
                    // changes no state.
                    GlobalCutsceneHandler.startTopLevelCutscene(new QueryDragonAss());
                }
                return true;
            }

            //query dragon ass
            private class QueryDragonAss : CutsceneCutscene
            {

                /// <summary>
                /// Scene 0 shows one text box and scene 1 ends the cutscene; nothing else happens.
                /// </summary>
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        case 0:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                                cs.addSimpleLine("It's a statue of a dragon hero.");
                                cs.addSimpleLine("Or, at least, a statue of a dragon hero's ass. You");
                                cs.addSimpleLine("can't see the other side from here...");
                                addToScene(cs);
                                break;
                            }
                        case 1:
                            {
                                setCutsceneDone();
                                break;
                            }

                    }
                }
            }

            //query dragon face
            private class QueryDragonFace : CutsceneCutscene
            {

                /// <summary>
                /// Scene 0 shows the text, scene 1 starts the fade and adds a delay, and scene 2
                /// ends the cutscene.
                /// </summary>
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        case 0:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                                cs.addSimpleLine("It's a statue of a dragon hero.");
                                cs.addSimpleLine(".....");
                                cs.addSimpleLine("Huh? The statue's eyes just moved a little!?");
                                cs.addSimpleLine("It seems to be giving your party a look of");
                                cs.addSimpleLine("pitiful disgust.");
                                cs.addSimpleLine("");
                                cs.addSimpleLine("The statue is disappearing...?");
                                addToScene(cs);
                                break;
                            }
                        case 1:
                            {
                                // Setting the flag only starts the fade; the statue's own Update
                                // lowers alpha and sets bDragonStatueGone when it is done.
                                isFading = true;
                                addToScene(new CutsceneTimeDelay(900));
                                break;
                            }
                        case 2:
                            {
                                setCutsceneDone();
                                break;
                            }

                    }
                }
            }
        }
    }
}
