/*
 * Builds five fixed tile maps, each as a new WorldMap filled by constructing map objects against
 * one of its three layers. Each public static method creates a map, makes its three layers, then
 * places colour fills, cliff pieces, scenery, transition tiles, pickups and sometimes battle
 * encounters, and returns the map. Nothing is cached, so every call builds a fresh map. The
 * methods share only the two static colour fields, and the cliff-top method also reads a static
 * game flag at the moment it runs. The maps are linked by transition tiles that name another map's
 * MapID and an arrival tile, so coordinates on one side must stay matched with the other side.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.audio;
using RPGEngine.battle;
using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using System;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Holds no instance state: only static generator methods and the two shared colour fields
    /// below.
    /// </summary>
    public static class LiamSolo
    {
        //define custom colours
        private static Color cliffColour = new Color(220, 180, 85);
        /// <summary>
        /// Both colour fields are static and not readonly, so every generator here shares them.
        /// cliffColour goes to front and bottom-corner pieces, rocks and pebbles; elevatedColour
        /// goes to raised ground and the top, back and side pieces. Reassigning either at runtime
        /// changes every map generated afterwards, but not maps that were already built.
        /// </summary>
        private static Color elevatedColour = new Color(234, 194, 107);

        /// <summary>
        /// Builds the 20-by-16 start map: a band of sky across the top rows, a floor bounded by
        /// cliff pieces, scattered rocks and pebbles, one chest and a four-tile exit on the left
        /// edge that leads to the cliff-top map. Unlike generateCliffTopMap1 and generateRockMaze,
        /// it adds no battle encounters.
        /// </summary>
        public static WorldMap generateLiamsStartingMap()
        {
            // The rectangles below treat the first two arguments as width and height. For example,
            // Rectangle(0, 0, 20, 5) spans all 20 columns, and the lowest row reached by any piece
            // is 14 of rows 0–15.
            WorldMap map = new WorldMap(20, 16, MusicSongID.DESERT);
            // Every generator in this class creates the three layers in the same upper, main,
            // lower order. Each later object is constructed with one of these layers and never
            // stored in a local, so that layer argument is its only link to this map.
            WorldMapLayer upper = map.createLayerForThisMap();
            WorldMapLayer main = map.createLayerForThisMap();
            WorldMapLayer lower = map.createLayerForThisMap();

            // Sky across rows 0–4 and all 20 columns, marked BLOCKED. Row 5 below is split at
            // column 17 into an OPEN part and a BLOCKED part.
            new WorldMapColourPainter(upper, new Rectangle(0, 0, 20, 5), Color.SkyBlue, WorldMapCollision.Type.BLOCKED);

            // Local floor colour. generateCliffTopMap1 builds its own copy with the same RGB, so
            // changing it here does not reach that map.
            Color darkerSand = new Color(207, 166, 77);

            // Columns 0–16 of row 5 are OPEN sky. The back run below also covers columns 0–15 of
            // this row with OPEN collision.
            new WorldMapColourPainter(upper, new Rectangle(0, 5, 17, 1), Color.SkyBlue, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(17, 5, 3, 1), Color.SkyBlue, WorldMapCollision.Type.BLOCKED);
            // The back run starts at column 0 with length 16, so it ends at column 15. The top
            // corner at (16, 5) closes it, and a second corner at (17, 6) steps down to the side
            // run, which has length 7 and covers rows 7–13 of column 17. All four pieces use
            // darkerSand and OPEN.
            new WorldMapCliffFaceBack(main, 0, 5, 16, darkerSand, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceTopCorner(main, 16, 5, false, darkerSand, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceTopCorner(main, 17, 6, false, darkerSand, WorldMapCollision.Type.OPEN);
            new WorldMapCliffFaceSide(main, 17, 7, 7, false, darkerSand, WorldMapCollision.Type.OPEN);
            // Column 17 on rows 6–14 is OPEN sky, while columns 18–19 on those rows are BLOCKED.
            // This leaves a one-column open strip beside the side run.
            new WorldMapColourPainter(upper, new Rectangle(17, 6, 1, 9), Color.SkyBlue, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(18, 6, 2, 9), Color.SkyBlue, WorldMapCollision.Type.BLOCKED);

            // Floor fill over columns 0–16 and rows 6–14, marked OPEN.
            new WorldMapColourPainter(upper, new Rectangle(0, 6, 17, 9), darkerSand, WorldMapCollision.Type.OPEN);
            // Southern edge: the back run starts at column 4 with length 13, so it ends at 16, and
            // the corner at (17, 14) caps it. From here on, the raised pieces use BLOCKED.
            new WorldMapCliffFaceBack(main, 4, 14, 13, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 17, 14, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            // This is the only cliff piece in this method placed on the upper layer. It has length
            // 1 and uses darkerSand, and it shares the tile (17, 14) with the top corner just
            // placed on main.
            new WorldMapCliffFaceSide(upper, 17, 14, 1, false, darkerSand, WorldMapCollision.Type.BLOCKED);

            // Raised block in the lower-left corner. A side run covers column 3 on rows 10–13, a
            // corner sits at (3, 9) and a back run covers row 9 over columns 0–2. Two elevated
            // fills, at (3, 14) and at columns 0–2 on rows 10–14, close its interior as BLOCKED.
            new WorldMapCliffFaceSide(main, 3, 10, 4, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 3, 9, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 0, 9, 3, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(3, 14, 1, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(0, 10, 3, 5), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Small outcrop two rows tall across columns 10–12. The row 5 pieces (bottom corners
            // and a one-tile front) take cliffColour and elevatedColour with no collision type.
            // The row 4 pieces take one colour plus BLOCKED. The corner at column 10 is passed
            // true and the one at 12 false; the other left–right pairs in this file follow the
            // same pattern, with true on the smaller column.
            new WorldMapCliffFaceBottomCorner(main, 10, 5, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceFront(main, 11, 5, 1, cliffColour, elevatedColour);
            new WorldMapCliffFaceBottomCorner(main, 12, 5, false, cliffColour, elevatedColour);
            new WorldMapCliffFaceTopCorner(main, 10, 4, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 11, 4, 1, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 12, 4, false, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Second outcrop over columns 7–10 and rows 7–10. It has a top edge on row 7 and a
            // front on row 8 covering columns 8–9. Two side runs of length 2 cover rows 8–9, one
            // passed true at column 9 and one passed false at column 10. Bottom corners close it
            // on row 10.
            new WorldMapCliffFaceTopCorner(main, 10, 7, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 7, 7, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 8, 7, 2, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 7, 8, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceFront(main, 8, 8, 2, cliffColour, elevatedColour);
            new WorldMapCliffFaceSide(main, 9, 8, 2, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 10, 8, 2, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 9, 10, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceBottomCorner(main, 10, 10, false, cliffColour, elevatedColour);

            // Rocks go on the lower layer with the face colour. Across these calls the fourth
            // argument takes only the values 1, 2 and 3.
            new WorldMapRock(lower, 14, 6, 2, cliffColour);
            new WorldMapRock(lower, 11, 9, 1, cliffColour);
            new WorldMapRock(lower, 15, 12, 2, cliffColour);
            new WorldMapRock(lower, 7, 11, 3, cliffColour);
            new WorldMapRock(lower, 5, 5, 3, cliffColour);
            new WorldMapRock(lower, 3, 7, 1, cliffColour);

            // Pebbles go on main at scattered floor tiles, using the same 1–3 range for their
            // third argument and the same face colour.
            new WorldMapGroundPebbles(main, 4, 8, 2, cliffColour);
            new WorldMapGroundPebbles(main, 11, 6, 3, cliffColour);
            new WorldMapGroundPebbles(main, 12, 8, 1, cliffColour);
            new WorldMapGroundPebbles(main, 5, 12, 3, cliffColour);
            new WorldMapGroundPebbles(main, 12, 11, 2, cliffColour);
            new WorldMapGroundPebbles(main, 16, 7, 1, cliffColour);
            new WorldMapGroundPebbles(main, 7, 9, 1, cliffColour);
            new WorldMapGroundPebbles(main, 8, 5, 1, cliffColour);

            // Four transition tiles sit at column 1, rows 5–8 (i = 0..3). Tile (1, 5 + i) leads to
            // (28, 4 + i) on the cliff-top map facing LEFT, so row order is kept: row 5 arrives at
            // row 4 and row 8 at row 7. The cliff-top map's return tiles are at column 29, one
            // column to the right of this arrival column.
            for (int i = 0; i < 4; i++)
                new WorldMapTransition(main, 1, 5 + i, MapID.LIAM_SOLO_CLIFF_TOP, 28, 4 + i, CharacterMovement.Direction.LEFT);

            // The chest is on the lower layer at (8, 9), just below the front run at row 8 and
            // left of the side run at column 9. The TreasureChestID and the item string are
            // separate arguments, so changing one does not update the other.
            new WorldMapTreasureChest(lower, 8, 9, TreasureChestID.LIAM_SOLO_STARTING_TINY_POTION, "tinypotion");

            new WorldMapSandpatch(main, 14, 8);

            // By now everything above is attached through the map's layers; only the map itself is
            // returned.
            return map;
        }

        /// <summary>
        /// Builds the 31-by-28 cliff-top map. It lays out a floor that narrows toward the bottom,
        /// several raised pillars and ridges, and a boundary of elevated fills. It then adds exits
        /// to the start map and the rock maze, a chest, a cactus chef whose extra object depends on
        /// a game flag, and five encounter parties.
        /// </summary>
        public static WorldMap generateCliffTopMap1()
        {
            // The sizes fit the 28 rows: the deepest floor fill ends on row 26, and the elevated
            // fills reach row 27.
            WorldMap map = new WorldMap(31, 28, MusicSongID.DESERT);
            WorldMapLayer upper = map.createLayerForThisMap();
            WorldMapLayer main = map.createLayerForThisMap();
            WorldMapLayer lower = map.createLayerForThisMap();

            // Sky covers rows 0–3 and is BLOCKED. Row 4 from column 3 to 30 is OPEN sky, and the
            // back run below overlays row 4 from column 2 with length 29, ending at column 30.
            new WorldMapColourPainter(upper, new Rectangle(0, 0, 31, 4), Color.SkyBlue, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(3, 4, 28, 1), Color.SkyBlue, WorldMapCollision.Type.OPEN);

            Color darkerSand = new Color(207, 166, 77);

            new WorldMapCliffFaceBack(main, 2, 4, 29, darkerSand, WorldMapCollision.Type.OPEN);
            // The floor is three OPEN rectangles: columns 2–30 on rows 5–9, columns 2–27 on rows
            // 10–20, and columns 0–25 on rows 21–26. It narrows on the right as it goes down,
            // while the bottom band opens to the left edge, where the rock-maze exit tiles are.
            new WorldMapColourPainter(upper, new Rectangle(2, 5, 29, 5), darkerSand, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(2, 10, 26, 11), darkerSand, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(0, 21, 26, 6), darkerSand, WorldMapCollision.Type.OPEN);

            // Left wall: a back run on row 3 over columns 0–1, a corner at (2, 3), and a side run
            // of length 17 at column 2 covering rows 4–20. The elevated fill over columns 0–1 and
            // rows 4–20, added further down, fills in behind it.
            new WorldMapCliffFaceBack(main, 0, 3, 2, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 2, 3, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 2, 4, 17, false, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Pillar at columns 5–6. Top corners sit on row 5, with side runs of length 9 (column
            // 6, rows 6–14) and length 10 (column 5, rows 6–15). The pieces on rows 15–16 below
            // close it off.
            new WorldMapCliffFaceTopCorner(main, 5, 5, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 6, 5, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 6, 6, 9, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 5, 6, 10, true, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Foot of that pillar: a back run on row 15 covering columns 7–8, a front on row 16
            // covering columns 6–8, and bottom corners at columns 5 and 9. The single elevated
            // tile at (6, 15) fills the gap between the side run and the back run.
            new WorldMapCliffFaceBack(main, 7, 15, 2, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 9, 16, false, cliffColour, elevatedColour);
            new WorldMapCliffFaceFront(main, 6, 16, 3, cliffColour, elevatedColour);
            new WorldMapCliffFaceBottomCorner(main, 5, 16, true, cliffColour, elevatedColour);
            new WorldMapColourPainter(main, new Rectangle(6, 15, 1, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Outcrop over columns 10–13 and rows 6–9. The fill at (11, 8) covers the one interior
            // tile that none of its pieces reaches.
            new WorldMapCliffFaceTopCorner(main, 10, 6, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 11, 6, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 10, 7, 2, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 11, 7, 1, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 10, 9, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceBack(main, 12, 8, 1, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 13, 8, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(main, 11, 9, 2, cliffColour, elevatedColour);
            new WorldMapCliffFaceBottomCorner(main, 13, 9, false, cliffColour, elevatedColour);
            new WorldMapColourPainter(main, new Rectangle(11, 8, 1, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Ridge on rows 12–13 from column 9 to 15. Below it, a side run at column 11 (length
            // 6, rows 13–18), a side run at column 13 (length 10, rows 13–22) and the fill at
            // column 12 (rows 13–19) form a solid raised column. That column runs down into the
            // block built on rows 19–23.
            new WorldMapCliffFaceTopCorner(main, 9, 12, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 9, 13, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceBack(main, 10, 12, 5, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(main, 10, 13, 5, cliffColour, elevatedColour);
            new WorldMapCliffFaceTopCorner(main, 15, 12, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 15, 13, false, cliffColour, elevatedColour);
            new WorldMapCliffFaceSide(main, 11, 13, 6, true, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // A lone top corner, passed false, one column to the right of the two-tile back run on
            // row 15 (columns 7–8).
            new WorldMapCliffFaceTopCorner(main, 9, 15, false, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Block over columns 5–13 and rows 19–23, with a raised step on rows 22–23 from column
            // 8 to 13. The single fills at (11, 19) and (12, 22) cover tiles that the runs do not
            // reach.
            new WorldMapCliffFaceTopCorner(main, 5, 19, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 6, 19, 5, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(11, 19, 1, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(main, 6, 20, 7, cliffColour, elevatedColour);
            new WorldMapCliffFaceSide(main, 5, 20, 5, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 6, 20, 6, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 8, 22, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 8, 23, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceBack(main, 9, 22, 3, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 12, 20, 2, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(12, 22, 1, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(main, 9, 23, 4, cliffColour, elevatedColour);
            new WorldMapCliffFaceBottomCorner(main, 13, 23, false, cliffColour, elevatedColour);
            new WorldMapCliffFaceSide(main, 13, 13, 10, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(12, 13, 1, 7), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // This bottom corner stands apart. The block built next ends its top edge at (21, 15),
            // directly above it.
            new WorldMapCliffFaceBottomCorner(main, 21, 16, false, cliffColour, elevatedColour);

            // Block over columns 16–21 and rows 15–18. Its left part has sides on columns 16–17
            // and bottom corners on row 18, and its front runs along row 16 over columns 17–20.
            new WorldMapCliffFaceTopCorner(main, 16, 15, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 17, 15, 4, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 21, 15, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 16, 16, 2, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 16, 18, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceBottomCorner(main, 17, 18, false, cliffColour, elevatedColour);
            new WorldMapCliffFaceSide(main, 17, 16, 2, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(main, 17, 16, 4, cliffColour, elevatedColour);

            // Ridge hanging from the top edge across columns 20–24 and rows 3–13. Two side runs of
            // length 9 cover rows 4–12, and bottom corners sit on row 13. A front on row 4 over
            // columns 21–23 and the bottom corner at (24, 4) form its lower edge toward the right.
            new WorldMapCliffFaceTopCorner(main, 20, 3, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 21, 3, 3, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 20, 4, 9, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 20, 13, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceBottomCorner(main, 21, 13, false, cliffColour, elevatedColour);
            new WorldMapCliffFaceSide(main, 21, 4, 9, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(main, 21, 4, 3, cliffColour, elevatedColour);
            new WorldMapCliffFaceTopCorner(main, 24, 3, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 24, 4, false, cliffColour, elevatedColour);

            // Three-wide pillar over columns 18–20 and rows 20–24. The centre column 19 on rows
            // 21–23 is closed by a fill, since only the side runs cover the outer columns.
            new WorldMapCliffFaceTopCorner(main, 18, 20, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 19, 20, 1, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 20, 20, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 18, 21, 3, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 20, 21, 3, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 18, 24, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceFront(main, 19, 24, 1, cliffColour, elevatedColour);
            new WorldMapCliffFaceBottomCorner(main, 20, 24, false, cliffColour, elevatedColour);
            new WorldMapColourPainter(main, new Rectangle(19, 21, 1, 3), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Right boundary: a corner at (27, 8) and a side run of length 9 on column 27 (rows
            // 9–17). The back run and fill that follow cover columns 28–30 on rows 8–17.
            new WorldMapCliffFaceTopCorner(main, 27, 8, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 27, 9, 9, true, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Lower boundary: a back run on row 26 over columns 7–23 with a fill on row 27 beneath
            // it, plus a corner at (24, 18) and a side run on column 24 (rows 19–25). The
            // remaining fills complete columns 25–30 down to row 27 and columns 0–6 on rows 26–27.
            new WorldMapCliffFaceBack(main, 25, 18, 2, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 7, 26, 17, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(7, 27, 17, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 24, 18, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 24, 19, 7, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 28, 8, 3, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(28, 9, 3, 9), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(27, 18, 4, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(25, 19, 6, 7), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(24, 26, 7, 2), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(0, 26, 7, 2), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Lower-left pocket: a front run on row 21 over columns 0–1 with a bottom corner at
            // (2, 21), and a back run on row 25 over columns 0–4 plus the tile (5, 25). Rows 22–24
            // at columns 0–1 stay between them, and the rock-maze exit tiles are at column 1 of
            // those rows.
            new WorldMapCliffFaceBottomCorner(main, 2, 21, false, cliffColour, elevatedColour);
            new WorldMapCliffFaceBack(main, 0, 25, 5, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(main, new Rectangle(5, 25, 1, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(main, 0, 21, 2, cliffColour, elevatedColour);
            // Elevated fill behind the left wall's side run: columns 0–1, rows 4–20.
            new WorldMapColourPainter(main, new Rectangle(0, 4, 2, 17), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Fourteen rocks on the lower layer, with sizes 1–3 as on the start map.
            new WorldMapRock(lower, 19, 14, 1, cliffColour);
            new WorldMapRock(lower, 18, 17, 3, cliffColour);
            new WorldMapRock(lower, 22, 7, 2, cliffColour);
            new WorldMapRock(lower, 25, 11, 3, cliffColour);
            new WorldMapRock(lower, 23, 23, 1, cliffColour);
            new WorldMapRock(lower, 8, 11, 2, cliffColour);
            new WorldMapRock(lower, 15, 9, 3, cliffColour);
            new WorldMapRock(lower, 15, 21, 2, cliffColour);
            new WorldMapRock(lower, 18, 5, 1, cliffColour);
            new WorldMapRock(lower, 3, 13, 2, cliffColour);
            new WorldMapRock(lower, 4, 8, 3, cliffColour);
            new WorldMapRock(lower, 4, 22, 1, cliffColour);
            new WorldMapRock(lower, 26, 17, 2, cliffColour);
            new WorldMapRock(lower, 6, 17, 3, cliffColour);

            // Twenty pebble placements on main, each at a single floor tile.
            new WorldMapGroundPebbles(main, 25, 4, 3, cliffColour);
            new WorldMapGroundPebbles(main, 27, 6, 2, cliffColour);
            new WorldMapGroundPebbles(main, 23, 10, 2, cliffColour);
            new WorldMapGroundPebbles(main, 26, 13, 1, cliffColour);
            new WorldMapGroundPebbles(main, 22, 15, 2, cliffColour);
            new WorldMapGroundPebbles(main, 22, 20, 3, cliffColour);
            new WorldMapGroundPebbles(main, 20, 19, 2, cliffColour);
            new WorldMapGroundPebbles(main, 16, 23, 1, cliffColour);
            new WorldMapGroundPebbles(main, 10, 24, 2, cliffColour);
            new WorldMapGroundPebbles(main, 14, 15, 1, cliffColour);
            new WorldMapGroundPebbles(main, 16, 7, 2, cliffColour);
            new WorldMapGroundPebbles(main, 11, 10, 3, cliffColour);
            new WorldMapGroundPebbles(main, 7, 6, 1, cliffColour);
            new WorldMapGroundPebbles(main, 9, 17, 2, cliffColour);
            new WorldMapGroundPebbles(main, 12, 4, 3, cliffColour);
            new WorldMapGroundPebbles(main, 3, 10, 1, cliffColour);
            new WorldMapGroundPebbles(main, 3, 24, 1, cliffColour);
            new WorldMapGroundPebbles(main, 18, 11, 1, cliffColour);
            new WorldMapGroundPebbles(main, 14, 19, 3, cliffColour);
            new WorldMapGroundPebbles(main, 9, 7, 1, cliffColour);

            // Return exit: tiles (29, 4) to (29, 7) lead to (2, 5) to (2, 8) on the start map
            // facing RIGHT. This reverses the start map's row shift, so row 4 here pairs with row
            // 5 there. The arrival column 2 is one to the right of the start map's exit column 1.
            for (int i = 0; i < 4; i++)
                new WorldMapTransition(main, 29, 4 + i, MapID.LIAM_SOLO_STARTING_MAP, 2, 5 + i, CharacterMovement.Direction.RIGHT);

            // The three tiles at column 1, rows 22–24, all lead to the single tile (23, 2) in the
            // rock maze, facing LEFT. The maze's return tile is at (24, 2), one column to the
            // right of that arrival.
            for (int i = 0; i < 3; i++)
                new WorldMapTransition(main, 1, 22 + i, MapID.LIAM_SOLO_ROCK_MAZE, 23, 2, CharacterMovement.Direction.LEFT);

            // As on the start map, the chest id and the item string are given separately.
            new WorldMapTreasureChest(lower, 11, 21, TreasureChestID.LIAM_SOLO_BICYCLE_GLOVES, "bicyclegloves");

            // The flag is read only once, when this method runs. Whatever is passed to the chef is
            // fixed when the map is generated, so a change to the flag only affects maps generated
            // afterwards.
            CactusRumbleApp app = null;
            // Only when the flag is true is a CactusRumbleApp built, on the lower layer, and
            // handed to the chef; otherwise the chef receives null.
            if (StaticGameVariables.variables.bDefeatedCelestialTeapot)
                app = new CactusRumbleApp(lower);
            // The chef stands at (14, 4), on the OPEN sky row above the floor.
            new WorldMapCactusChef(lower, 14, 4, app);

            // Each encounter gets a fresh EnemyPartyList, because the variable is reassigned with
            // new before each group of Adds. Without that, later Adds would go into a list already
            // handed to the map. The constructor argument does not match the number of entries:
            // this list built with 3 gets one entry, and a later list built with 1 gets three.
            EnemyPartyList possibleEnemies = new EnemyPartyList(3);
            // The two numbers after the enemy id vary by enemy kind: HUNGMAN uses 200 as the
            // second, SOMBRERO_MAN 215 and the others 225.
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.HUNGMAN, 560, 200));
            map.addPossibleBattleEncounter(possibleEnemies);

            possibleEnemies = new EnemyPartyList(2);
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIRE_ANT, 550, 225));
            map.addPossibleBattleEncounter(possibleEnemies);

            // The two BELLIGERENT_BONES entries use 420 and 680. They are 260 apart and centred on
            // 550, the value the single FIRE_ANT uses.
            possibleEnemies = new EnemyPartyList(2);
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BELLIGERENT_BONES, 420, 225));
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BELLIGERENT_BONES, 680, 225));
            map.addPossibleBattleEncounter(possibleEnemies);

            // Three BELLIGERENT_BONES at 320, 580 and 820, giving gaps of 260 and 240.
            // generateRockMaze reuses exactly this party.
            possibleEnemies = new EnemyPartyList(1);
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BELLIGERENT_BONES, 320, 225));
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BELLIGERENT_BONES, 580, 225));
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BELLIGERENT_BONES, 820, 225));
            map.addPossibleBattleEncounter(possibleEnemies);

            possibleEnemies = new EnemyPartyList(1);
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.SOMBRERO_MAN, 540, 215));
            map.addPossibleBattleEncounter(possibleEnemies);

            return map;
        }

        /// <summary>
        /// Builds the 26-by-22 rock maze. Cliff pieces and elevated fills frame it, and loops lay
        /// rows and columns of rocks as internal walls. It adds exits to the cliff top and the
        /// haven, palm trees, pebbles, a chest and four encounter parties.
        /// </summary>
        public static WorldMap generateRockMaze()
        {
            WorldMap map = new WorldMap(26, 22, MusicSongID.DESERT);
            WorldMapLayer upper = map.createLayerForThisMap();
            WorldMapLayer main = map.createLayerForThisMap();
            WorldMapLayer lower = map.createLayerForThisMap();

            // Local floor colour passed to the OPEN fills below.
            Color grass = new Color(197, 156, 67);

            // The top row is BLOCKED across all 26 columns. The front run on row 1 starts at
            // column 3 with length 23, so it ends at column 25.
            new WorldMapColourPainter(upper, new Rectangle(0, 0, 26, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceFront(main, 3, 1, 23, cliffColour, elevatedColour);
            // Left wall: a side run on column 2 covering rows 1–13, a bottom corner at (2, 14) and
            // a top corner at (2, 16). Row 15 at column 2 is left between them, in line with the
            // haven exit at (1, 15).
            new WorldMapCliffFaceSide(main, 2, 1, 13, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 2, 14, false, cliffColour, elevatedColour);
            new WorldMapCliffFaceTopCorner(main, 2, 16, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 2, 17, 3, false, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Rock size (i % 3) + 1 cycles through 1, 2, 3 with position; for i = 4..9 on row 3 it
            // gives 2, 3, 1, 2, 3, 1. For non-negative i the result is always between 1 and 3, so
            // the byte cast never truncates.
            for (int i = 4; i < 10; i++)
                new WorldMapRock(lower, i, 3, (byte)((i % 3) + 1), cliffColour);

            // Column 11 on rows 2–4: i = 2, 3, 4 gives sizes 3, 1, 2.
            for (int i = 2; i < 5; i++)
                new WorldMapRock(lower, 11, i, (byte)((i % 3) + 1), cliffColour);

            for (int i = 11; i < 14; i++)
                new WorldMapRock(lower, i, 5, (byte)((i % 3) + 1), cliffColour);

            for (int i = 3; i < 5; i++)
                new WorldMapRock(lower, 13, i, (byte)((i % 3) + 1), cliffColour);

            for (int i = 14; i < 18; i++)
                new WorldMapRock(lower, i, 3, (byte)((i % 3) + 1), cliffColour);

            for (int i = 3; i < 6; i++)
                new WorldMapRock(lower, 18, i, (byte)((i % 3) + 1), cliffColour);

            // ((i + 1) % 3) + 1 shifts the cycle by one. Column 20 on rows 3–5 gets 2, 3, 1, while
            // column 18 on the same rows gets 1, 2, 3, so the two nearby columns differ on every
            // row.
            for (int i = 3; i < 6; i++)
                new WorldMapRock(lower, 20, i, (byte)(((i + 1) % 3) + 1), cliffColour);

            for (int i = 21; i < 25; i++)
                new WorldMapRock(lower, i, 3, (byte)((i % 3) + 1), cliffColour);

            // Column 4 over rows 4–10 uses the shifted cycle. Its last rock at (4, 10) meets the
            // row 10 run that starts at column 5.
            for (int i = 4; i < 11; i++)
                new WorldMapRock(lower, 4, i, (byte)(((i + 1) % 3) + 1), cliffColour);

            for (int i = 5; i < 12; i++)
                new WorldMapRock(lower, i, 10, (byte)((i % 3) + 1), cliffColour);

            for (int i = 6; i < 10; i++)
                new WorldMapRock(lower, i, 5, (byte)((i % 3) + 1), cliffColour);

            for (int i = 6; i < 9; i++)
                new WorldMapRock(lower, 6, i, (byte)((i % 3) + 1), cliffColour);

            for (int i = 12; i < 15; i++)
                new WorldMapRock(lower, 3, i, (byte)((i % 3) + 1), cliffColour);

            for (int i = 4; i < 11; i++)
                new WorldMapRock(lower, i, 12, (byte)(((i + 1) % 3) + 1), cliffColour);

            for (int i = 4; i < 7; i++)
                new WorldMapRock(lower, i, 14, (byte)((i % 3) + 1), cliffColour);

            for (int i = 14; i < 20; i++)
                new WorldMapRock(lower, 8, i, (byte)((i % 3) + 1), cliffColour);

            for (int i = 6; i < 8; i++)
                new WorldMapRock(lower, 9, i, (byte)(((i + 1) % 3) + 1), cliffColour);

            // Row 7 over columns 10–20 skips column 13, leaving a one-tile gap at (13, 7). Below
            // it, the rock columns at 12 (rows 8–15) and 14 (rows 8–13) border column 13.
            for (int i = 10; i < 21; i++)
                if (i != 13)
                    new WorldMapRock(lower, i, 7, (byte)((i % 3) + 1), cliffColour);

            // Column 12 over rows 8–15 uses the unshifted cycle; i = 8 gives 3.
            for (int i = 8; i < 16; i++)
                new WorldMapRock(lower, 12, i, (byte)((i % 3) + 1), cliffColour);

            for (int i = 15; i < 18; i++)
                new WorldMapRock(lower, i, 5, (byte)(((i + 1) % 3) + 1), cliffColour);

            // ((i - 1) % 3) + 1 gives 2, 3, 1, 2, 3, 1 for i = 8..13. C# % keeps the sign of the
            // left operand, so this form stays in 1–3 only while i − 1 is non-negative. Here the
            // smallest i is 8, and the later uses start at 11 and 19.
            for (int i = 8; i < 14; i++)
                new WorldMapRock(lower, 14, i, (byte)(((i - 1) % 3) + 1), cliffColour);

            for (int i = 13; i < 17; i++)
                new WorldMapRock(lower, i, 15, (byte)((i % 3) + 1), cliffColour);

            for (int i = 9; i < 15; i++)
                new WorldMapRock(lower, 16, i, (byte)((i % 3) + 1), cliffColour);

            // Row 9 over columns 17–22 skips 19 and 21, leaving rocks at 17, 18, 20 and 22.
            // Together with the single rocks at (20, 10) and (22, 10) and row 11 (rocks at 17–20
            // and 22), this keeps column 21 free on rows 9–11. A palm tree is placed at (21, 10),
            // and the chest at (17, 10) sits between the row 9 and row 11 rocks.
            for (int i = 17; i < 23; i++)
                if (i != 19 && i != 21)
                    new WorldMapRock(lower, i, 9, (byte)((i % 3) + 1), cliffColour);

            new WorldMapRock(lower, 20, 10, 1, cliffColour);
            new WorldMapRock(lower, 22, 10, 3, cliffColour);

            for (int i = 17; i < 23; i++)
                if (i != 21)
                    new WorldMapRock(lower, i, 11, (byte)((i % 3) + 1), cliffColour);

            // Column 22 over rows 5–8 runs down to the row 9 rock at (22, 9).
            for (int i = 5; i < 9; i++)
                new WorldMapRock(lower, 22, i, (byte)((i % 3) + 1), cliffColour);

            for (int i = 13; i < 18; i++)
                new WorldMapRock(lower, 10, i, (byte)(((i + 1) % 3) + 1), cliffColour);

            // Row 17 over columns 11–22 skips 18, leaving a gap at (18, 17). The short column at
            // 19 covers rows 18–19 just to the right of that gap.
            for (int i = 11; i < 23; i++)
                if (i != 18)
                    new WorldMapRock(lower, i, 17, (byte)(((i - 1) % 3) + 1), cliffColour);

            for (int i = 13; i < 16; i++)
                new WorldMapRock(lower, 18, i, (byte)(((i + 1) % 3) + 1), cliffColour);

            for (int i = 19; i < 21; i++)
                new WorldMapRock(lower, i, 13, (byte)(((i - 1) % 3) + 1), cliffColour);

            for (int i = 3; i < 8; i++)
                new WorldMapRock(lower, i, 16, (byte)(((i + 1) % 3) + 1), cliffColour);

            for (int i = 12; i < 17; i++)
                new WorldMapRock(lower, 22, i, (byte)(((i + 1) % 3) + 1), cliffColour);

            for (int i = 18; i < 20; i++)
                new WorldMapRock(lower, 19, i, (byte)(((i + 1) % 3) + 1), cliffColour);

            // Bottom edge: a back run on row 20 from column 3 with length 20, ending at column 22.
            // The side run on column 23 covers rows 5–19 with length 15, and the top corner at
            // (23, 4) caps it.
            new WorldMapCliffFaceBack(main, 3, 20, 20, elevatedColour, WorldMapCollision.Type.BLOCKED);

            new WorldMapCliffFaceSide(main, 23, 5, 15, true, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // A front run on row 14 and the back run on row 16 (both over columns 0–1) bound the
            // left passage. The OPEN fill over columns 0–1 and rows 14–16 is that passage.
            new WorldMapCliffFaceFront(main, 0, 14, 2, cliffColour, elevatedColour);

            // BLOCKED elevated fills on upper frame the maze: columns 0–1 above and below the
            // passage, the bottom rows 20–21, and columns 23–25 at the bottom-right.
            new WorldMapColourPainter(upper, new Rectangle(0, 1, 2, 13), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(0, 17, 2, 5), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(2, 20, 1, 2), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(3, 21, 20, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(23, 20, 3, 2), elevatedColour, WorldMapCollision.Type.BLOCKED);

            new WorldMapCliffFaceTopCorner(main, 23, 4, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            // Columns 24–25 on rows 5–19 are raised and BLOCKED. Above them, rows 1–4 of those
            // columns stay open as the corridor to the cliff-top exit at (24, 2).
            new WorldMapColourPainter(upper, new Rectangle(24, 5, 2, 15), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 24, 4, 2, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 0, 16, 2, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // These floor fills come after the elevated fills on the same upper layer. The first
            // fill covers columns 2–23 and rows 1–20, so it shares tiles (2, 20) and (23, 20) with
            // the earlier BLOCKED fills.
            new WorldMapColourPainter(upper, new Rectangle(2, 1, 22, 20), grass, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(24, 1, 2, 4), grass, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(0, 14, 2, 3), grass, WorldMapCollision.Type.OPEN);

            // Eight palm trees on the lower layer.
            new WorldMapPalmTree(lower, 19, 13);
            new WorldMapPalmTree(lower, 8, 5);
            new WorldMapPalmTree(lower, 21, 17);
            new WorldMapPalmTree(lower, 21, 3);
            new WorldMapPalmTree(lower, 5, 12);
            new WorldMapPalmTree(lower, 6, 17);
            new WorldMapPalmTree(lower, 3, 16);
            new WorldMapPalmTree(lower, 21, 10);

            new WorldMapGroundPebbles(main, 15, 12, 1, cliffColour);
            new WorldMapGroundPebbles(main, 21, 15, 2, cliffColour);
            new WorldMapGroundPebbles(main, 12, 18, 3, cliffColour);
            new WorldMapGroundPebbles(main, 8, 2, 2, cliffColour);
            new WorldMapGroundPebbles(main, 16, 6, 2, cliffColour);
            new WorldMapGroundPebbles(main, 13, 8, 1, cliffColour);
            new WorldMapGroundPebbles(main, 3, 10, 1, cliffColour);

            // (24, 2) leads back to the cliff top at (2, 22) facing RIGHT, one column to the right
            // of that map's exit column 1. (1, 15) leads to the haven at (11, 3) facing LEFT, one
            // column to the left of the haven's return tile at (12, 3).
            new WorldMapTransition(main, 24, 2, MapID.LIAM_SOLO_CLIFF_TOP, 2, 22, CharacterMovement.Direction.RIGHT);
            new WorldMapTransition(main, 1, 15, MapID.LIAM_SOLO_HAVEN_BEFORE_BOSS, 11, 3, CharacterMovement.Direction.LEFT);
            // The chest at (17, 10) is the tile enclosed by the row 9 and row 11 rock runs
            // described above.
            new WorldMapTreasureChest(lower, 17, 10, TreasureChestID.LIAM_SOLO_ROCK_MAZE_BISCUIT, "biscuit");

            // Two FIRE_ANT entries at 400 and 670, which are 270 apart.
            EnemyPartyList possibleEnemies = new EnemyPartyList(2);
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIRE_ANT, 400, 225));
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.FIRE_ANT, 670, 225));
            map.addPossibleBattleEncounter(possibleEnemies);

            possibleEnemies = new EnemyPartyList(2);
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.HUNGMAN, 410, 200));
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BELLIGERENT_BONES, 660, 225));
            map.addPossibleBattleEncounter(possibleEnemies);

            // This list is built with 2 but receives three entries, the same BELLIGERENT_BONES
            // trio as on the cliff top.
            possibleEnemies = new EnemyPartyList(2);
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BELLIGERENT_BONES, 320, 225));
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BELLIGERENT_BONES, 580, 225));
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.BELLIGERENT_BONES, 820, 225));
            map.addPossibleBattleEncounter(possibleEnemies);

            // Built with 3 but receives the single SOMBRERO_MAN entry.
            possibleEnemies = new EnemyPartyList(3);
            possibleEnemies.Add(new BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID.SOMBRERO_MAN, 540, 215));
            map.addPossibleBattleEncounter(possibleEnemies);

            return map;
        }

        /// <summary>
        /// Builds the 14-by-7 map between the rock maze and the clearing. It is a corridor framed
        /// by cliff pieces, with two floor colours separated by grass-to-sand edge pieces, a rock,
        /// a tree, a grass puff group, a sign, a return transition to the maze and a
        /// LiamSoloTransition4a. It has no encounters.
        /// </summary>
        public static WorldMap generateHavenBeforeTeapot()
        {
            WorldMap map = new WorldMap(14, 7, MusicSongID.DESERT);
            WorldMapLayer upper = map.createLayerForThisMap();
            WorldMapLayer main = map.createLayerForThisMap();
            WorldMapLayer lower = map.createLayerForThisMap();

            // Top edge: a front run on row 2 over columns 0–1 and another on row 1 over columns
            // 2–11. Corners and one-tile sides sit at columns 2 and 11, and a front run on row 2
            // covers columns 12–13.
            new WorldMapCliffFaceFront(main, 0, 2, 2, cliffColour, elevatedColour);
            new WorldMapCliffFaceFront(main, 2, 1, 10, cliffColour, elevatedColour);
            new WorldMapCliffFaceBottomCorner(main, 2, 2, false, cliffColour, elevatedColour);
            new WorldMapCliffFaceSide(main, 2, 1, 1, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 11, 1, 1, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            // Bottom edge: a back run on row 4 over columns 0–1 with a corner at (2, 4), a side at
            // (2, 5), and a back run on row 6 over columns 3–10. These mirror on the right at
            // column 11 and columns 12–13. At columns 0–1 and 12–13, row 3 is left between the row
            // 2 fronts and the row 4 backs as the two side openings.
            new WorldMapCliffFaceBack(main, 0, 4, 2, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 2, 4, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 2, 5, 1, false, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(main, 3, 6, 8, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(main, 11, 5, 1, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceTopCorner(main, 11, 4, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBottomCorner(main, 11, 2, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceFront(main, 12, 2, 2, cliffColour, elevatedColour);
            new WorldMapCliffFaceBack(main, 12, 4, 2, elevatedColour, WorldMapCollision.Type.BLOCKED);

            // BLOCKED elevated fills cover the tiles no cliff piece reaches: row 0, the row 1
            // ends, and the bottom corners on rows 5–6.
            new WorldMapColourPainter(upper, new Rectangle(0, 0, 14, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(0, 1, 2, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(12, 1, 2, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(0, 5, 2, 2), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(2, 6, 1, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(12, 5, 2, 2), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(upper, new Rectangle(11, 6, 1, 1), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Edge pieces between the two floor colours: a BOTTOM_LEFT corner at (8, 3), plus
            // east-west runs at (8, 1) with length 2 and at (9, 4) with length 3, both passed
            // true.
            new WorldMapGrassToSandCorner(upper, 8, 3, WorldMapGrassToSandCorner.CornerType.BOTTOM_LEFT);
            new WorldMapGrassToSandEW(upper, 8, 1, 2, true);
            new WorldMapGrassToSandEW(upper, 9, 4, 3, true);
            // One floor colour covers columns 9–11 on rows 1–3, columns 10–13 on rows 2–4 and
            // columns 10–11 on rows 5–6, all OPEN. This includes the right opening at (12, 3).
            new WorldMapColourPainter(upper, new Rectangle(9, 1, 3, 3), new Color(196, 183, 111), WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(10, 2, 4, 3), new Color(196, 183, 111), WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(10, 5, 2, 2), new Color(196, 183, 111), WorldMapCollision.Type.OPEN);

            // The other floor colour covers columns 2–7 on rows 1–5, columns 3–8 on rows 4–6 and
            // columns 0–1 on rows 2–4. The last of these is the left opening, where the clearing's
            // exit arrives at (2, 3).
            new WorldMapColourPainter(upper, new Rectangle(2, 1, 6, 5), new Color(55, 135, 75), WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(3, 4, 6, 3), new Color(55, 135, 75), WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(upper, new Rectangle(0, 2, 2, 3), new Color(55, 135, 75), WorldMapCollision.Type.OPEN);

            new WorldMapRock(lower, 9, 2, 1, cliffColour);

            new WorldMapGrassPuffGroup(main, 6, 4, 2);
            new WorldMapStandardTree(lower, 4, 0);

            // (12, 3) in the right opening leads to the maze at (2, 15) facing RIGHT, one column
            // to the right of the maze's exit at (1, 15).
            new WorldMapTransition(main, 12, 3, MapID.LIAM_SOLO_ROCK_MAZE, 2, 15, CharacterMovement.Direction.RIGHT);
            // Receives only the main layer; no position or target is passed here.
            new LiamSoloTransition4a(main);

            // The text is filled in before the sign is built and handed to it, with the lines
            // added in this order.
            CutsceneText signSays = new CutsceneText(TextOverlay.Background.SIGN, null);
            signSays.addSimpleLine("Yeehaw! Now's a great time to do the Savin'");
            signSays.addSimpleLine("Square Dance!");
            signSays.addSimpleLine("");
            signSays.addSimpleLine("Pick a partner, then press START.");
            signSays.addSimpleLine("Three steps down, then press A.");
            // The sign sits on the lower layer at (7, 2).
            new WorldMapSign(lower, 7, 2, signSays);

            return map;
        }

        /// <summary>
        /// Builds the 34-by-17 clearing, the only map here that uses OVERWORLD music. Loops place
        /// two masses of trees, on the left and right, leaving an open middle. Cliff pieces and
        /// elevated fills line the top and right edges, with an opening there leading to the haven.
        /// Flowers, grass puffs, a three-tile exit to the river crossing and a stopper rectangle
        /// complete it.
        /// </summary>
        public static WorldMap generateTeapotBossArea()
        {
            WorldMap map = new WorldMap(34, 17, MusicSongID.OVERWORLD);
            WorldMapLayer upper = map.createLayerForThisMap();
            WorldMapLayer main = map.createLayerForThisMap();
            WorldMapLayer lower = map.createLayerForThisMap();

            // The loop variable named y supplies the x argument. y * 2 places a tree on every
            // second column, here columns 0, 2, … 10 on row 1.
            for (int y = 0; y < 6; y++)
                new WorldMapStandardTree(lower, y * 2, 1);

            // Row 2 gets columns 0–6. The left mass thins toward the middle rows, for example row
            // 4 reaches only columns 0–4.
            for (int y = 0; y < 4; y++)
                new WorldMapStandardTree(lower, y * 2, 2);

            // Row 3 skips y = 3, leaving column 6 empty between the trees at 4 and 8.
            for (int y = 0; y < 5; y++)
                if (y != 3)
                    new WorldMapStandardTree(lower, y * 2, 3);

            for (int y = 0; y < 3; y++)
                new WorldMapStandardTree(lower, y * 2, 4);

            // Here the outer y gives the column (0 and 2) and the inner x gives the row (5–7), so
            // columns 0 and 2 get trees on rows 5, 6 and 7.
            for (int y = 0; y < 2; y++)
                for (int x = 5; x < 8; x++)
                    new WorldMapStandardTree(lower, y * 2, x);

            // Columns 0, 2 and 4 get trees on rows 8 and 9.
            for (int x = 0; x < 3; x++)
                for (int y = 8; y < 10; y++)
                    new WorldMapStandardTree(lower, x * 2, y);

            for (int y = 0; y < 4; y++)
                new WorldMapStandardTree(lower, y * 2, 10);

            // Rows 11 and 12 get trees on columns 0–10, the widest rows of the left mass.
            for (int x = 0; x < 6; x++)
                for (int y = 11; y < 13; y++)
                    new WorldMapStandardTree(lower, x * 2, y);

            // The right mass uses x directly with step 2. Starting at 15 gives columns 15, 17, …
            // 29, eight trees on row 1. Later rows start further right, and rows 6–7 get no trees
            // on this side.
            for (int x = 15; x < 31; x += 2)
                new WorldMapStandardTree(lower, x, 1);

            for (int x = 19; x < 31; x += 2)
                new WorldMapStandardTree(lower, x, 2);

            // Skipping x = 19 leaves a gap at (19, 3) between the trees at 17 and 21.
            for (int x = 17; x < 31; x += 2)
                if (x != 19)
                    new WorldMapStandardTree(lower, x, 3);

            for (int x = 21; x < 31; x += 2)
                new WorldMapStandardTree(lower, x, 4);

            for (int x = 23; x < 31; x += 2)
                new WorldMapStandardTree(lower, x, 5);

            // Rows 8–9 cover columns 21–29, row 10 covers 19–29 and rows 11–12 cover 15–29, so the
            // mass widens again toward the bottom.
            for (int x = 21; x < 31; x += 2)
                for (int y = 8; y < 10; y++)
                    new WorldMapStandardTree(lower, x, y);

            for (int x = 19; x < 31; x += 2)
                new WorldMapStandardTree(lower, x, 10);

            for (int x = 15; x < 31; x += 2)
                for (int y = 11; y < 13; y++)
                    new WorldMapStandardTree(lower, x, y);

            // Cliff edge on the lower layer, the same layer as the trees: a front run on row 2
            // over columns 0–30 and a fill on rows 0–1 across all 34 columns. A side run on column
            // 31 covers rows 2–6, and a fill covers columns 32–33 on those rows.
            new WorldMapCliffFaceFront(lower, 0, 2, 31, cliffColour, elevatedColour);
            new WorldMapColourPainter(lower, new Rectangle(0, 0, 34, 2), elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceSide(lower, 31, 2, 5, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(lower, new Rectangle(32, 2, 2, 5), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // Right opening: a bottom corner at (31, 7) with a front on row 7 over columns 32–33,
            // and a top corner at (31, 10) with a back run on row 10 over columns 32–33. Rows 8–9
            // at columns 32–33 lie between them and carry the haven transition tiles.
            new WorldMapCliffFaceBottomCorner(lower, 31, 7, true, cliffColour, elevatedColour);
            new WorldMapCliffFaceFront(lower, 32, 7, 2, cliffColour, elevatedColour);
            new WorldMapCliffFaceTopCorner(lower, 31, 10, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapCliffFaceBack(lower, 32, 10, 2, elevatedColour, WorldMapCollision.Type.BLOCKED);
            // Below the opening, a side run on column 31 covers rows 11–15, with a fill over
            // columns 32–33 on the same rows.
            new WorldMapCliffFaceSide(lower, 31, 11, 5, true, elevatedColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(lower, new Rectangle(32, 11, 2, 5), elevatedColour, WorldMapCollision.Type.BLOCKED);

            // A single OPEN fill on upper covers columns 0–33 and rows 2–15. It shares tiles with
            // the BLOCKED fills placed on lower at columns 32–33.
            new WorldMapColourPainter(upper, new Rectangle(0, 2, 34, 14), new Color(45, 125, 55), WorldMapCollision.Type.OPEN);

            // The flowers come in diagonal pairs: Violet at (11, 7) and (10, 8), Goldenrod at (15,
            // 7) and (16, 8).
            new WorldMapGroundFlowers(main, 11, 7, Color.Violet);
            new WorldMapGroundFlowers(main, 10, 8, Color.Violet);
            new WorldMapGroundFlowers(main, 15, 7, Color.Goldenrod);
            new WorldMapGroundFlowers(main, 16, 8, Color.Goldenrod);
            new WorldMapGrassPuffGroup(main, 12, 4, 2);
            new WorldMapGrassPuffGroup(main, 7, 6, 2);
            new WorldMapGrassPuffGroup(main, 10, 10, 2);
            new WorldMapGrassPuffGroup(main, 18, 7, 2);
            new WorldMapGrassPuffGroup(main, 20, 9, 1);


            // Tiles (32, 8) and (32, 9) both lead to the single tile (2, 3) on the haven map
            // facing RIGHT, inside that map's left opening.
            for (int i = 0; i < 2; i++)
                new WorldMapTransition(main, 32, 8 + i, MapID.LIAM_SOLO_HAVEN_BEFORE_BOSS, 2, 3, CharacterMovement.Direction.RIGHT);

            // The three tiles (12..14, 15) on the bottom floor row map column for column to
            // (28..30, 2) on the river crossing map facing DOWN, so column 12 arrives at column
            // 28.
            for (int i = 0; i < 3; i++)
                new WorldMapTransition(main, 12 + i, 15, MapID.RIVER_CROSSING_BRIDGES_AND_RIVER, 28 + i, 2, CharacterMovement.Direction.DOWN);

            // The stopper rectangle covers column 25 on rows 7–10, with direction LEFT.
            new WorldMapKingDavidStopper(main, new Rectangle(25, 7, 1, 4), CharacterMovement.Direction.LEFT); 

            return map;
        }
    }
}
