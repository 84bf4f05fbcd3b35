/*
 * Builds two fixed overworld maps in code, one per static method, and returns each as a WorldMap.
 * Each method creates the map with a width, a height and a music track, then makes three layers in
 * the same order: floor, surface and objects. It then constructs many map objects, each given one
 * of those layers and tile coordinates. The variables holding these objects are not read
 * afterwards, so each object reaches the map only through the layer given to its constructor. The
 * two maps link through mirrored transition tiles, and the first map also registers random battle
 * encounters.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.audio;
using RPGEngine.battle;
using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using System;
using System.Linq;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Has no fields, so the two generators share no state, and every call builds and returns a new
    /// map.
    /// </summary>
    public static class RiverCrossing
    {
        /// <summary>
        /// Gets the map for the river with bridges, when you've come from Pistrello and want to approach Solo's boss battle
        /// </summary>
        /// <returns></returns>
        public static WorldMap generateRiverAndBridgesEscortMap()
        {
            // The map is 39 tiles wide and 36 tall, so valid x runs 0-38 and valid y runs 0-35;
            // the coordinates used below stay inside that range.
            WorldMap theMap = new WorldMap(39, 36, MusicSongID.OVERWORLD);

            // All three layers come from the same map, and each constructor below picks one:
            // colour fills go on the floor, ground detail and transitions go on the surface, and
            // solid things such as trees, rocks, water edges and chests go on the objects layer.
            WorldMapLayer floorLayer = theMap.createLayerForThisMap();
            WorldMapLayer surfaceLayer = theMap.createLayerForThisMap();
            WorldMapLayer objectsLayer = theMap.createLayerForThisMap();

            // Nine OPEN fills in this colour form a 3x3 grid: columns 0-14, 15-29 and 30-38 by
            // rows 1-12, 13-24 and 25-34. Together they cover the full width and rows 1-34, while
            // rows 0 and 35 get no fill. Each call overwrites painting, so the variable only ever
            // holds the last fill.
            Color grassColor1 = new Color(25, 95, 35);

            // grasslands
            WorldMapObject painting = new WorldMapColourPainter(floorLayer, new Rectangle(0, 1, 15, 12), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(15, 1, 15, 12), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(30, 1, 9, 12), grassColor1, WorldMapCollision.Type.OPEN);

            painting = new WorldMapColourPainter(floorLayer, new Rectangle(0, 13, 15, 12), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(15, 13, 15, 12), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(30, 13, 9, 12), grassColor1, WorldMapCollision.Type.OPEN);

            painting = new WorldMapColourPainter(floorLayer, new Rectangle(0, 25, 15, 10), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(15, 25, 15, 10), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(30, 25, 9, 10), grassColor1, WorldMapCollision.Type.OPEN);

            // lost in woods at the start
            for (int i = 0; i < 28; i += 2)
            {
                // The outer step of 2 puts trees at even x 0-26 on rows 0 and 1, which is 14
                // columns times 2 rows, or 28 trees. Columns 27-30 of the top rows stay free for
                // the north exit tiles at 28-30.
                for (int j = 0; j < 2; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            #region river and bridges
            // river
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(17, 4, 12, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: true, eastSideBorder: false);
            // The river is assembled from one-tile-thick water-edge strips and corner pieces. A
            // strip flagged horizontalBorder on one row usually sits above a frontSideBorder strip
            // on the next row, and a bridge fills the column left between two runs. On rows 4-5,
            // for example, the strips cover x17-28 here and x30-38 further down, so the bridge at
            // column 29 is the only crossing. Every bridge gets the same trailing 2, which matches
            // these two-row crossings.
            WorldMapObject bridge = new WorldMapRiverBridgeVertical(surfaceLayer, 29, 4, 2);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(19, 5, 10, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder: false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(17, 5, 1, 4), horizontalBorder: false, frontSideBorder: false, backSideBorder: true, eastSideBorder: false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(12, 9, 5, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder: false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(18, 6, 1, 3), horizontalBorder: false, frontSideBorder: false, backSideBorder: false, eastSideBorder: true);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 17, 9, true);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 18, 9, false);
            painting = new WorldMapWaterEdgeBackCorner(objectsLayer, 18, 5, false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(19, 9, 1, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder: false);
            // The row 9 crossing works the same way: the horizontal strip covers x19 only, the
            // next one starts at x21, and this bridge sits in column 20 between them.
            bridge = new WorldMapRiverBridgeVertical(surfaceLayer, 20, 9, 2);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(12, 10, 8, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder: false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(21, 9, 12, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :true);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(21, 10, 10, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(32, 10, 1, 9), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder : true);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(31, 11, 1, 2), horizontalBorder: false, frontSideBorder: false, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(21, 13, 9, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: true, eastSideBorder :false);
            // This is the third gap, at column 30 between the row 13 strip ending at x29 and the
            // river's bend near x31.
            bridge = new WorldMapRiverBridgeVertical(surfaceLayer, 30, 13, 2);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(23, 14, 7, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(22, 15, 1, 2), horizontalBorder: false, frontSideBorder: false, backSideBorder: false, eastSideBorder :true);
            painting = new WorldMapWaterEdgeBackCorner(objectsLayer, 31, 10, true);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 31, 13, true);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(25, 17, 6, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(23, 17, 1, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :false);
            bridge = new WorldMapRiverBridgeVertical(surfaceLayer, 24, 17, 2);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(31, 15, 1, 2), horizontalBorder: false, frontSideBorder: false, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(25, 18, 7, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdgeBackCorner(objectsLayer, 31, 14, true);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 31, 17, true);
            painting = new WorldMapWaterEdgeBackCorner(objectsLayer, 22, 14, false);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 22, 17, false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(21, 14, 1, 5), horizontalBorder: false, frontSideBorder: false, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(22, 19, 1, 2), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :true);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(23, 18, 1, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdgeBackCorner(objectsLayer, 22, 18, false);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 21, 19, true);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(20, 20, 2, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(20, 19, 1, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :false);
            bridge = new WorldMapRiverBridgeVertical(surfaceLayer, 19, 19, 2);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(17, 19, 2, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(18, 21, 1, 2), horizontalBorder: false, frontSideBorder: false, backSideBorder: false, eastSideBorder :true);
            painting = new WorldMapWaterEdgeBackCorner(objectsLayer, 18, 20, false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(17, 20, 1, 5), horizontalBorder: false, frontSideBorder: true, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 18, 23, false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(19, 23, 9, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(18, 24, 10, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            // Column 28 lies between the row 23 strip covering x19-27 and the one starting at x29.
            bridge = new WorldMapRiverBridgeVertical(surfaceLayer, 28, 23, 2);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(29, 23, 2, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :true);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(29, 25, 1, 2), horizontalBorder: false, frontSideBorder: false, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(30, 24, 1, 5), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :true);
            painting = new WorldMapWaterEdgeBackCorner(objectsLayer, 29, 24, true);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(14, 27, 15, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(14, 28, 16, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 29, 27, true);
            // Column 13 lies between the corner at x12 and the row 27 strip starting at x14.
            bridge = new WorldMapRiverBridgeVertical(surfaceLayer, 13, 27, 2);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 12, 27, false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(11, 28, 2, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(12, 24, 1, 3), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :true);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(11, 26, 1, 2), horizontalBorder: false, frontSideBorder: false, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(10, 24, 2, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(10, 25, 1, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdgeBackCorner(objectsLayer, 11, 25, true);
            // Column 9 lies between the row 24 strip covering x10-11 and the one covering x5-8.
            // The rocks at (8,23) and (10,23) later flank its northern end.
            bridge = new WorldMapRiverBridgeVertical(surfaceLayer, 9, 24, 2);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(5, 24, 4, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(7, 25, 2, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(6, 26, 1, 8), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :true);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(5, 25, 1, 7), horizontalBorder: false, frontSideBorder: false, backSideBorder: true, eastSideBorder :false);
            painting = new WorldMapWaterEdgeBackCorner(objectsLayer, 6, 25, false);
            // This stretch reaches the left map edge at x0 on rows 32-33.
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(0, 32, 5, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(0, 33, 6, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdgeFrontCorner(objectsLayer, 5, 32, true);
            // This western stretch runs from the left edge at x0 to x10 on rows 9-10. With the
            // strip at x12-16 above, it leaves column 11 for the bridge placed next.
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(0, 9, 11, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(0, 10, 11, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            bridge = new WorldMapRiverBridgeVertical(surfaceLayer, 11, 9, 2);
            // These strips carry the top river east of the column 29 bridge up to the right edge,
            // since x30 plus a width of 9 ends at x38.
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(30, 4, 9, 1), horizontalBorder: true, frontSideBorder: false, backSideBorder: false, eastSideBorder :false);
            painting = new WorldMapWaterEdge(objectsLayer, new Rectangle(30, 5, 9, 1), horizontalBorder: false, frontSideBorder: true, backSideBorder: false, eastSideBorder :false);
            #endregion river and bridges

            // trees for tangle with red black shop
            #region more trees
            for (int i = 17; i < 21; i++)
            {
                // Column 26, rows 17-20, which is four trees in one column.
                WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, 26, i);
            }

            // Column 14, rows 15-24, a ten-tree wall.
            for (int i = 15; i < 25; i++)
            {
                WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, 14, i);
            }

            // forest for the king's room
            for (int i = 0; i < 4; i++)
            {
                // x = i*2 gives columns 0, 2, 4 and 6 on rows 2-6, which is 20 trees.
                for (int j = 2; j < 7; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i * 2, j);
                }
            }

            // trees for the map out after the tangle
            for (int i = 27; i < 32; i++)
            {
                // Column 10, rows 27-31.
                WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, 10, i);
            }

            // forest outside the king's room
            for (int i = 0; i < 3; i++)
            {
                // Columns 0, 2 and 4 on rows 9-21, which is 39 trees.
                for (int j = 9; j < 22; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i * 2, j);
                }
            }

            // forest to obscure the tool shop
            for (int i = 3; i < 10; i++)
            {
                // Columns 6-18 at even x on rows 12-14.
                for (int j = 12; j < 15; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i * 2, j);
                }
            }

            // rocks next to the boss battle link
            WorldMapObject rock = new WorldMapRock(objectsLayer, 20, 15, 3, Color.Gray);

            // borders a breather before boss battle
            WorldMapStandardTree otherTree = new WorldMapStandardTree(objectsLayer, 28, 9);

            // right border forest
            for (int i = 33; i < 39; i += 2)
            {
                // Odd columns 33, 35 and 37 on rows 4-9.
                for (int j = 4; j < 10; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            // border forest lower
            for (int i = 35; i < 39; i += 2)
            {
                // Columns 35 and 37 continue the east border on rows 10-29.
                for (int j = 10; j < 30; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            // border forest bottom
            for (int i = 12; i < 38; i += 2)
            {
                // Even columns 12-36 on rows 30-31. They start at x12, so the south exit tiles at
                // x7-9 on row 34 lie west of this wall.
                for (int j = 30; j < 32; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            // next to the titan sign tree group
            for (int i = 6; i < 14; i += 2)
            {
                // Columns 6, 8, 10 and 12 on rows 15-18.
                for (int j = 15; j < 19; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            // tree group next to bridges and after river roundabout
            for (int i = 0; i < 4; i += 2)
            {
                // Columns 0 and 2 on rows 22-29.
                for (int j = 22; j < 30; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            // paths home
            for (int i = 31; i < 39; i += 2)
            {
                // Odd columns 31-37 on rows 0-1 close the top row east of the exit. Together with
                // the first tree loop, this leaves only x27-30 open at the top.
                for (int j = 0; j < 2; j++)
                {
                    WorldMapStandardTree tree = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            #endregion more trees

            // other
            painting = new WorldMapBush(objectsLayer, 24, 21);
            // Single props placed one by one. The trees below are assigned to the WorldMapObject
            // variable too, so WorldMapStandardTree is a WorldMapObject.
            painting = new WorldMapBush(objectsLayer, 26, 15);
            painting = new WorldMapBush(objectsLayer, 27, 15);
            painting = new WorldMapBush(objectsLayer, 7, 29);
            painting = new WorldMapRock(objectsLayer, 21, 25, 1, Color.Gray);
            painting = new WorldMapRock(objectsLayer, 34, 27, 3, Color.Gray);
            painting = new WorldMapStandardTree(objectsLayer, 23, 4);
            painting = new WorldMapStandardTree(objectsLayer, 25, 4);
            painting = new WorldMapStandardTree(objectsLayer, 30, 18);
            painting = new WorldMapStandardTree(objectsLayer, 33, 18);
            painting = new WorldMapStandardTree(objectsLayer, 28, 17);

            // flower assortment
            painting = new WorldMapGroundFlowers(surfaceLayer, 30, 7, Color.Violet);
            // Ground detail goes on the surface layer, not the objects layer, unlike the trees and
            // rocks. The last integer on each grass puff group varies between 1 and 3.
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 21, 8, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 24, 11, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 25, 12, 2);
            painting = new WorldMapGroundFlowers(surfaceLayer, 12, 5, Color.Violet);
            painting = new WorldMapGroundFlowers(surfaceLayer, 13, 6, Color.Violet);
            painting = new WorldMapGroundFlowers(surfaceLayer, 11, 7, Color.Violet);
            painting = new WorldMapGroundFlowers(surfaceLayer, 9, 6, Color.Violet);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 15, 7, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 29, 16, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 21, 21, 1);
            painting = new WorldMapGroundFlowers(surfaceLayer, 20, 22, Color.Tomato);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 18, 18, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 16, 22, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 18, 26, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 17, 11, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 25, 25, 3);
            painting = new WorldMapGroundFlowers(surfaceLayer, 26, 26, Color.Tomato);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 32, 21, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 34, 15, 1);
            // Goldenrod flowers in column 33, rows 23-26.
            for (int i = 23; i < 27; i++)
            {
                painting = new WorldMapGroundFlowers(surfaceLayer, 33, i, Color.Goldenrod);
            }

            // Cornflower blue flowers in column 32, rows 25-28, which overlaps the goldenrod
            // column's rows 25-26 one column to the west.
            for (int i = 25; i < 29; i++)
            {
                painting = new WorldMapGroundFlowers(surfaceLayer, 32, i, Color.CornflowerBlue);
            }

            painting = new WorldMapGrassPuffGroup(surfaceLayer, 29, 29, 1);
            // Row 29 from x17 to x23 repeats tomato, goldenrod and cornflower blue twice, with a
            // grass puff group at x20 between the two sets.
            painting = new WorldMapGroundFlowers(surfaceLayer, 17, 29, Color.Tomato);
            painting = new WorldMapGroundFlowers(surfaceLayer, 18, 29, Color.Goldenrod);
            painting = new WorldMapGroundFlowers(surfaceLayer, 19, 29, Color.CornflowerBlue);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 20, 29, 3);
            painting = new WorldMapGroundFlowers(surfaceLayer, 21, 29, Color.Tomato);
            painting = new WorldMapGroundFlowers(surfaceLayer, 22, 29, Color.Goldenrod);
            painting = new WorldMapGroundFlowers(surfaceLayer, 23, 29, Color.CornflowerBlue);

            // rocks
            painting = new WorldMapRock(objectsLayer, 8, 23, 2, Color.Gray);
            // This rock and the one at (8,23) sit on either side of column 9 on the row above the
            // bridge placed at (9,24).
            painting = new WorldMapRock(objectsLayer, 10, 23, 2, Color.Gray);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 11, 22, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 8, 31, 3);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 9, 28, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 6, 23, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 28, 6, 1);

            painting = new WorldMapGroundFlowers(surfaceLayer, 7, 26, Color.Tomato);
            painting = new WorldMapGroundFlowers(surfaceLayer, 8, 26, Color.Tomato);

            // transitions
            for (int i = 0; i < 3; i++)
            {
                // Adding i to both the source and target columns keeps the player's sideways
                // position. Tile (28,1) leads to (12,14), (29,1) to (13,14) and (30,1) to (14,14),
                // each facing UP.
                painting = new WorldMapTransition(surfaceLayer, 28 + i, 1, MapID.LIAM_SOLO_BOSS_AREA, 12 + i, 14, CharacterMovement.Direction.UP);
            }

            // The south exit maps (7,34), (8,34) and (9,34) to (42,2), (43,2) and (44,2) facing
            // DOWN. This mirrors the other method's north exit, which sends (42..44,1) back to
            // (7..9,33).
            for (int i = 0; i < 3; i++)
            {
                painting = new WorldMapTransition(surfaceLayer, 7 + i, 34, MapID.RIVER_CROSSING_SOUTH_OF_PISTRELLO, 42 + i, 2, CharacterMovement.Direction.DOWN);
            }


            // Each chest gets its own TreasureChestID plus a string key. The first sits at (11,6)
            // among the violet flowers at (11,7), (12,5) and (13,6).
            WorldMapTreasureChest treasure1 = new WorldMapTreasureChest(objectsLayer, 11, 6, TreasureChestID.RIVER_CROSSING_LAMINGTON, "lamington");
            WorldMapTreasureChest treasure2 = new WorldMapTreasureChest(objectsLayer, 34, 13, TreasureChestID.RIVER_CROSSING_WING_PLATES, "lightwingplates");

            // battles
            EnemyPartyList party = new EnemyPartyList(1);
            // Each encounter is a one-enemy party. The two integers after the enemy ID differ by
            // enemy and are passed through unchanged.
            party.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.SQUIGLET, 560, 210));
            theMap.addPossibleBattleEncounter(party);
            // A new list is created before each Add, so each addPossibleBattleEncounter call
            // receives a different list object holding exactly one enemy. Without this, later
            // enemies would be appended to the list already registered, leaving three possible
            // encounters in total.
            party = new EnemyPartyList(1);
            party.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIGHTER_FRUIT, 540, 230));
            theMap.addPossibleBattleEncounter(party);
            party = new EnemyPartyList(1);
            party.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.REDBLACK_TREE, 540, 220));
            theMap.addPossibleBattleEncounter(party);

            // All content has already been attached through the three layers, so returning the map
            // is the only step left.
            return theMap;
        }

        /// <summary>
        /// Gets the map that has the path underneath Pistrello into Sandy Cliffs.
        /// </summary>
        public static WorldMap generateAreaUnderPistrello()
        {
            // A wider, shorter map: 49 tiles by 24, so x runs 0-48 and y runs 0-23.
            WorldMap theMap = new WorldMap(49, 24, MusicSongID.OVERWORLD);

            // The layers are made in the same floor, surface, objects order as the first
            // generator.
            WorldMapLayer floorLayer = theMap.createLayerForThisMap();
            WorldMapLayer surfaceLayer = theMap.createLayerForThisMap();
            WorldMapLayer objectsLayer = theMap.createLayerForThisMap();

            // Declared without a value and assigned on first use by the cliff pieces.
            WorldMapObject painting;

            // The two cliff shades are used for the front faces, corners and cave entrance.
            // cliffColor2 alone also fills the blocked cliff top. The grass colour here differs
            // from the first map's (25, 95, 35).
            Color cliffColor1 = new Color(90, 90, 90);
            Color cliffColor2 = new Color(120, 120, 120);
            Color grassColor1 = new Color(55, 135, 75);

            // cliffs and entrance
            painting = new WorldMapCliffFaceFront(surfaceLayer, 1, 7, 7, cliffColor1, cliffColor2);
            // The front-face runs along row 7 start at x1 and x9, leaving column 8 between them.
            // The cave entrance and its transition both go at (8,7). The side pieces at (13,4) and
            // (1,7) and the bottom corners at (13,7) and (1,11) close the cliff outline.
            painting = new WorldMapCliffFaceFront(surfaceLayer, 9, 7, 4, cliffColor1, cliffColor2);
            painting = new WorldMapCliffFaceBottomCorner(surfaceLayer, 13, 7, false, cliffColor1, cliffColor2);
            painting = new WorldMapCliffFaceSide(surfaceLayer, 13, 4, 3, false, cliffColor2, WorldMapCollision.Type.BLOCKED);
            painting = new WorldMapCliffFaceSide(surfaceLayer, 1, 7, 4, false, cliffColor2, WorldMapCollision.Type.BLOCKED);
            painting = new WorldMapCliffFaceBottomCorner(surfaceLayer, 1, 11, false, cliffColor1, cliffColor2);
            painting = new WorldMapCliffFaceFront(surfaceLayer, 0, 11, 1, cliffColor1, cliffColor2);

            painting = new WorldMapCaveEntrance(surfaceLayer, 8, 7, cliffColor1, cliffColor2);

            // These fills go on the surface layer with BLOCKED collision. They cover x0-12 on rows
            // 4-6 plus column 0 on rows 7-10, the same area the cliff faces enclose, while the
            // floor grass below is OPEN.
            painting = new WorldMapColourPainter(surfaceLayer, new Rectangle(0, 4, 13, 3), cliffColor2, WorldMapCollision.Type.BLOCKED);
            painting = new WorldMapColourPainter(surfaceLayer, new Rectangle(0, 7, 1, 4), cliffColor2, WorldMapCollision.Type.BLOCKED);

            // grass
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(0, 7, 13, 6), grassColor1, WorldMapCollision.Type.OPEN);
            // The grass fills cover rows 5-10 from x13 to x41, x38-48 from row 1 (overlapping
            // x38-41 on rows 5-10), x0-12 on rows 7-12, and the full width on rows 11-22. Rows 0
            // and 23 get no fill.
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(13, 5, 13, 6), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(26, 5, 16, 6), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(38, 1, 11, 10), grassColor1, WorldMapCollision.Type.OPEN);
            
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(0, 13, 13, 10), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(13, 11, 15, 12), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(28, 11, 15, 12), grassColor1, WorldMapCollision.Type.OPEN);
            painting = new WorldMapColourPainter(floorLayer, new Rectangle(43, 11, 6, 12), grassColor1, WorldMapCollision.Type.OPEN);

            // trees
            for (int i = 7; i < 21; i++)
            {
                // i runs 7-20, giving even x 14-40 on rows 4-5. Skipping i = 15 drops x30, and the
                // next tree is at x32, so columns 30-31 stay open for the grass-to-sand pieces
                // placed at (30..31, 5..6).
                if (i != 15)
                {
                    for (int j = 4; j < 6; j++)
                    {
                        painting = new WorldMapStandardTree(objectsLayer, i * 2, j);
                    }
                }
            }

            // A lone tree at (0,10), then columns 0-12 at even x on rows 11-13.
            painting = new WorldMapStandardTree(objectsLayer, 0, 10);
            for (int i = 0; i < 7; i++)
            {
                for (int j = 11; j < 14; j++)
                {
                    painting = new WorldMapStandardTree(objectsLayer, i * 2, j);
                }
            }

            // Columns 14 and 16 on rows 9-13.
            for (int i = 7; i < 9; i++)
            {
                for (int j = 9; j < 14; j++)
                {
                    painting = new WorldMapStandardTree(objectsLayer, i * 2, j);
                }
            }

            // Even columns 18-30 on rows 13-19.
            for (int i = 9; i < 16; i++)
            {
                for (int j = 13; j < 20; j++)
                {
                    painting = new WorldMapStandardTree(objectsLayer, i * 2, j);
                }
            }

            // Odd columns 35-47 on rows 13-19. With the previous block ending at x30, columns
            // 31-34 stay clear, which leaves room for the fence, the stopper at (33,14) and the
            // south exit at x32-34.
            for (int i = 35; i < 48; i += 2)
            {
                for (int j = 13; j < 20; j++)
                {
                    painting = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            // Columns 38 and 40 on rows 0-3.
            for (int i = 38; i < 42; i += 2)
            {
                for (int j = 0; j < 4; j++)
                {
                    painting = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            // Columns 45 and 47 on rows 0-12. Together with the previous block, this leaves x42-44
            // open at the top for the flowers and the north exit tiles.
            for (int i = 45; i < 49; i += 2)
            {
                for (int j = 0; j < 13; j++)
                {
                    painting = new WorldMapStandardTree(objectsLayer, i, j);
                }
            }

            // Even columns 0-16 on rows 14-19, continuing the rows 11-13 block just above it at
            // x0-12.
            for (int i = 0; i < 9; i++)
            {
                for (int j = 14; j < 20; j++)
                {
                    painting = new WorldMapStandardTree(objectsLayer, i * 2, j);
                }
            }

            // rocks, others
            painting = new WorldMapRock(objectsLayer, 5, 8, 1, Color.Gray);
            // The rocks and pebbles are grouped inside the cliff pocket west of x13, near the cave
            // entrance at (8,7).
            painting = new WorldMapRock(objectsLayer, 6, 10, 3, Color.Gray);
            painting = new WorldMapRock(objectsLayer, 11, 8, 3, Color.Gray);
            painting = new WorldMapRock(objectsLayer, 3, 10, 2, Color.Gray);
            painting = new WorldMapRock(objectsLayer, 9, 9, 2, Color.Gray);

            // Pebbles use the surface layer while the rocks use the objects layer.
            painting = new WorldMapGroundPebbles(surfaceLayer, 6, 9, 3, Color.Gray);
            painting = new WorldMapGroundPebbles(surfaceLayer, 10, 8, 1, Color.Gray);
            painting = new WorldMapGroundPebbles(surfaceLayer, 11, 10, 2, Color.Gray);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 31, 9, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 28, 11, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 34, 10, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 35, 13, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 39, 9, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 22, 10, 3);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 25, 12, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 26, 8, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 38, 11, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 41, 12, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 43, 10, 3);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 46, 8, 1);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 45, 11, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 32, 18, 2);
            painting = new WorldMapGrassPuffGroup(surfaceLayer, 33, 19, 1);

            // i takes 42 and 44, and j takes rows 3-5, giving six cornflower blue flowers in the
            // open gap above the north exit.
            for (int i = 42; i < 45; i += 2)
            {
                for (int j = 3; j < 6; j++)
                {
                    painting = new WorldMapGroundFlowers(surfaceLayer, i, j, Color.CornflowerBlue);
                }
            }

            // Fence sides start at row 13 in columns 32 and 34, with end pieces one row above at
            // row 12. The boolean is flipped between the two columns. Column 33 between them is
            // where the stopper at (33,14) sits.
            painting = new WorldMapFenceSide(surfaceLayer, 32, 13, 3, Color.White, true);
            painting = new WorldMapFenceSideEnd(objectsLayer, 32, 12, Color.White, false);
            painting = new WorldMapFenceSideEnd(objectsLayer, 34, 12, Color.White, true);
            painting = new WorldMapFenceSide(surfaceLayer, 34, 13, 3, Color.White, false);

            // sand
            painting = new WorldMapGrassToSandCorner(surfaceLayer, 30, 6, WorldMapGrassToSandCorner.CornerType.BOTTOM_LEFT);
            // These four pieces fill columns 30-31 on rows 5-6, the gap left in the tree row.
            painting = new WorldMapGrassToSandCorner(surfaceLayer, 31, 6, WorldMapGrassToSandCorner.CornerType.BOTTOM_RIGHT);
            painting = new WorldMapGrassToSandEW(surfaceLayer, 30, 5, 1, true);
            painting = new WorldMapGrassToSandEW(surfaceLayer, 31, 5, 1, false);

            // transitions
            for (int i = 0; i < 3; i++)
            {
                // Tiles (42,1), (43,1) and (44,1) lead to (7,33), (8,33) and (9,33) facing UP.
                // This mirrors the first generator's south exit.
                painting = new WorldMapTransition(surfaceLayer, 42 + i, 1, MapID.RIVER_CROSSING_BRIDGES_AND_RIVER, 7 + i, 33, CharacterMovement.Direction.UP);
            }

            // Unlike the other exit loops, the target here has no i added, so all three tiles
            // (32..34,22) lead to the same spot, (8,2).
            for (int i = 0; i < 3; i++)
            {
                painting = new WorldMapTransition(surfaceLayer, 32 + i, 22, MapID.FIRST_ADVENTURE_BOSS_AREA, 8, 2, CharacterMovement.Direction.DOWN);
            }

            // Built from the surface layer alone, with no coordinates or destination passed here.
            painting = new RiverCrossingTransition1(surfaceLayer);

            // A single-tile transition on the cave gap at (8,7), the same tile as the cave
            // entrance.
            painting = new WorldMapTransition(surfaceLayer, 8, 7, MapID.DRAGON_CAVE_ENTRANCE, 4, 17, CharacterMovement.Direction.UP);

            // signage
            CutsceneText caveSignText = new CutsceneText(TextOverlay.Background.SIGN, null);
            // Lines are added in display order. The sign at (7,9) stands just below the cave
            // opening.
            caveSignText.addSimpleLine("- DRAGON CAVE -");
            caveSignText.addSimpleLine("No junk mail");
            painting = new WorldMapSign(objectsLayer, 7, 9, caveSignText);
            CutsceneText townSignText = new CutsceneText(TextOverlay.Background.SIGN, null);
            townSignText.addSimpleLine("- PISTRELLO -");
            townSignText.addSimpleLine("North to Town Square and Castle.");
            townSignText.addSimpleLine("West to Dragon Cave.");
            townSignText.addSimpleLine("East to Sandy Cliffs via River Crossing.");
            townSignText.addSimpleLine("Long live the King.");
            painting = new WorldMapSign(objectsLayer, 35, 8, townSignText);

            // The drawer is created first because the next line passes it, through painting, to
            // the cutscene's constructor. Reassigning painting afterwards does not change the
            // reference the cutscene received.
            painting = new RiverCrossingHeadRockDrawer(surfaceLayer);
            painting = new RiverCrossingCutscene1(surfaceLayer, painting);

            // stoppers
            painting = new WorldMapKingDavidStopper(surfaceLayer, new Microsoft.Xna.Framework.Rectangle(33, 14, 1, 1), CharacterMovement.Direction.UP);
            // Stoppers take a rectangle and a direction. The first covers the single tile (33,14)
            // between the fence columns with UP. This one covers column 17 on rows 8-10 with
            // RIGHT.
            painting = new WorldMapKingDavidStopper(surfaceLayer, new Microsoft.Xna.Framework.Rectangle(17, 8, 1, 3), CharacterMovement.Direction.RIGHT);

            // All objects, signs, transitions, the cutscene and the stoppers are attached through
            // the layers, so the map is returned as is.
            return theMap;
        }
    }
}
