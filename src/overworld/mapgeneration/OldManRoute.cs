/*
 * Builds five overworld maps and the cutscenes for the old man who stands in one of them. Each
 * public static factory creates a WorldMap, asks it for layers, fills those layers by constructing
 * map objects that take a layer and tile coordinates, and returns the map. WorldMapTransition
 * objects link maps by naming a MapID, an arrival tile and a facing direction. The house-interior
 * factory stores its OldManSprite in a static field, and two of the nested cutscene classes turn
 * that sprite to face down, so that factory must have run before those scenes play. Querying the
 * sprite starts one of four cutscenes, chosen from flags on StaticGameVariables.variables, and
 * each cutscene advances by switching on the scene ID it is handed.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.overworld.objects;
using RPGEngine.cutscene;
using RPGEngine.battle;
using RPGEngine.misc;
using RPGEngine.audio;

namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Static holder for the map factories. Its only shared state is the three static fields below:
	/// the sprite written by generateOldMansHouse and two house colours read by it.
	/// </summary>
	public static class OldManRoute
	{
		/// <summary>
		/// Builds the route map by placing scenery, cliffs, water, a cave mouth, exits and a list
		/// of random battle parties on one WorldMap. Nothing is read back from the objects it
		/// constructs, so each constructor call is assumed to attach its object to the layer it is
		/// given. Most blocks are independent, which means one can be edited without affecting the
		/// others. The exceptions are tiles shared between blocks, such as the cave mouth, where
		/// painters, cliff pieces and transitions overlap.
		/// </summary>
		public static WorldMap generateAdventureToOldMan()
		{
			// Every coordinate used below stays within x 0–38 and y 0–55. For example, the last
			// grass painter, Rectangle(9, 38, 30, 18), ends at x 38 and y 55, and the southern
			// exits sit on row 55.
			WorldMap wm = new WorldMap (39, 57, MusicSongID.OVERWORLD);
			// Four separate layers of wm. The later calls never refer to a layer by index; they
			// only choose which of these four variables to pass. Ground painters go on baseLay,
			// decorations and most transitions on frontLay, and trees and cliffs are split between
			// cliffLay and cliffLay2.
			WorldMapLayer baseLay = wm.createLayerForThisMap();
			WorldMapLayer frontLay = wm.createLayerForThisMap();
			WorldMapLayer cliffLay = wm.createLayerForThisMap();
			WorldMapLayer cliffLay2 = wm.createLayerForThisMap();
			
			// These three colours are reused by every cliff, rock and grass painter in this
			// method, so changing one recolours all matching pieces at once.
			Color grassColor = new Color (65, 135, 65);
			Color cliffFaceColour = new Color (150, 99, 39);
			Color cliffFaceColourMedDark = new Color (123, 74, 17);
			
			// Paints the block x 0–7, y 0–4 in cliff colour and marks it BLOCKED. The front face
			// placed on row 5 just below it closes the block off.
			new WorldMapColourPainter (baseLay, new Rectangle (0, 0, 8, 5), cliffFaceColour, 
			                           WorldMapCollision.Type.BLOCKED);
			//north area
			new WorldMapCliffFaceFront (cliffLay, 0, 5, 8, cliffFaceColourMedDark, cliffFaceColour);
			// Corner at (8, 5) joins the row-5 front face, which covers x 0–7, to the side piece
			// that runs up column 8 from row 0 for 5 tiles.
			new WorldMapCliffFaceBottomCorner (cliffLay, 8, 5, false,cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceSide (cliffLay, 8, 0, 5, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			
			//small cliff
			new WorldMapCliffFaceTopCorner (cliffLay, 5, 2, true, cliffFaceColour, 
			                                WorldMapCollision.Type.BLOCKED);
			// The small cliff is a 3×2 block: top corners at x 5 and 7 with a back piece between
			// them on row 2, then bottom corners and a front piece on row 3.
			new WorldMapCliffFaceBack (cliffLay, 6, 2, 1, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner (cliffLay, 7, 2, false, cliffFaceColour,
			                                WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay, 5, 3, true, cliffFaceColourMedDark, 
			                                   cliffFaceColour);
			new WorldMapCliffFaceFront (cliffLay, 6, 3, 1, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceBottomCorner (cliffLay, 7, 3, false,cliffFaceColourMedDark, cliffFaceColour);
			
			//lake
			new WorldMapWaterEdge (frontLay, new Rectangle (7, 8, 8, 1), true, false, true, true); //north
			// The four edge pieces and the front corner at (7, 9) outline the lake between rows 8
			// and 10 and columns 6 and 14. The east piece at (8, 9) fills the middle row from x 8
			// for 7 tiles.
			new WorldMapWaterEdge (frontLay, new Rectangle (6, 9, 1, 2), true, true, true, false); //west
			new WorldMapWaterEdge (frontLay, new Rectangle (7, 10, 8, 1), false, true, false, true); //south
			new WorldMapWaterEdge (frontLay, new Rectangle (8, 9, 7, 1), false, false, false, true); //east
			// Corner piece at the tile where the north edge (starting at x 7) and the west edge
			// (column 6) meet the lake's middle row.
			new WorldMapWaterEdgeFrontCorner (frontLay, 7, 9, true);
			
			//grass puffs for north area
			new WorldMapGrassPuffGroup (frontLay, 5, 7, 1);
			// The third constructor argument differs between groups (1, 2 or 3); it is passed
			// through unchanged.
			new WorldMapGrassPuffGroup (frontLay, 10, 16, 2);
			new WorldMapGrassPuffGroup (frontLay, 14, 20, 1);
			new WorldMapGrassPuffGroup (frontLay, 22, 8, 2);
			new WorldMapGrassPuffGroup (frontLay, 14, 4, 2);
			new WorldMapGrassPuffGroup (frontLay, 18, 25, 3);
			new WorldMapGrassPuffGroup (frontLay, 30, 17, 1);
			new WorldMapGrassPuffGroup (frontLay, 24, 50, 2);
			new WorldMapGrassPuffGroup (frontLay, 27, 45, 1);
			new WorldMapGrassPuffGroup (frontLay, 18, 32, 2);
			new WorldMapGrassPuffGroup (frontLay, 30, 4, 1);
			new WorldMapGrassPuffGroup (frontLay, 19, 41, 2);
			
			//trees for north area
			new WorldMapRoundTree (cliffLay, 2, 4);
			// Column 0, rows 4–11: eight trees.
			for(int q = 4; q < 12; q ++)
				new WorldMapRoundTree (cliffLay, 0, q);
			// Step of 2 gives x 9, 11, …, 27: ten trees along row 0.
			for(int q = 9; q < 29; q += 2)
				new WorldMapRoundTree (cliffLay, q, 0);
			for(int q = 11; q < 17; q += 2)
				new WorldMapRoundTree (cliffLay, q, 4);
			// Columns 17 and 19 × rows 4–11: sixteen trees.
			for(int q = 17; q < 21; q += 2)
				for(int u = 4; u < 12; u ++)
					new WorldMapRoundTree (cliffLay, q, u);
			for(int q = 2; q < 8; q += 2)
				new WorldMapRoundTree (cliffLay, q, 11);
			for(int q = 11; q < 17; q += 2)
				new WorldMapRoundTree (cliffLay, q, 11);
			// Column 7, rows 12–19: eight trees.
			for(int q = 12; q < 20; q ++)
				new WorldMapRoundTree (cliffLay, 7, q);
			
			
			//cliff and rock to northwest
			new WorldMapCliffFaceBack (cliffLay2, 0, 14, 6, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			
			// The back piece from (0, 14) runs 6 tiles to x 5, so this corner at x 6 ends it, and
			// the side piece below continues down column 6 for 7 rows (15–21).
			new WorldMapCliffFaceTopCorner (cliffLay2, 6, 14, false, cliffFaceColour,
			                                WorldMapCollision.Type.BLOCKED);
			// The side ends at row 21. The base painter at (6, 22, 1, 2) continues the same column
			// as BLOCKED cliff colour.
			new WorldMapCliffFaceSide (cliffLay2, 6, 15, 7, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			
			//rock
			new WorldMapCliffFaceTopCorner (cliffLay2, 5, 15, false, cliffFaceColour, 
			                                WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner (cliffLay2, 4, 15, true, cliffFaceColour,
			                                WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide (cliffLay, 5, 16, 3, false, cliffFaceColour, 
			                                WorldMapCollision.Type.BLOCKED);
			// The rock starts at (5, 16) with length 3. The bottom corner at (5, 19) sits directly
			// below its last tile.
			new WorldMapRock (cliffLay2, 5, 16, 3, cliffFaceColourMedDark);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 5, 19, false, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceSide (cliffLay2, 4, 16, 2, true, cliffFaceColour,
			                           WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner (cliffLay2, 3, 18, true, cliffFaceColour,
			                           WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 3, 19, true, cliffFaceColourMedDark, 
			                                   cliffFaceColour);
			new WorldMapCliffFaceFront (cliffLay2, 4, 19, 1, cliffFaceColourMedDark, cliffFaceColour);
			
			//bush area patch
			new WorldMapCliffFaceBack (cliffLay2, 7, 22, 8, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			// The back piece from (7, 22) covers x 7–14, so the corner at x 15 caps it. Side and
			// bottom corner then step down column 15 to row 24.
			new WorldMapCliffFaceTopCorner (cliffLay2, 15, 22, false, cliffFaceColour,
			                                WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide (cliffLay2, 15, 23, 1, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 15, 24, false, cliffFaceColourMedDark, cliffFaceColour);
			// One front face on row 24 spanning x 0–14 closes the bottom of both this patch and
			// the area west of it.
			new WorldMapCliffFaceFront (cliffLay, 0, 24, 15, cliffFaceColourMedDark, cliffFaceColour);
			
			//stuff in bush area
			new WorldMapRoundTree (cliffLay, 17, 17);
			new WorldMapRoundTree (cliffLay, 13, 23);
			new WorldMapRoundTree (cliffLay, 3, 23);
			// Columns 13, 15, 17 and 19 × rows 12–16: twenty trees.
			for(int q = 13; q < 21; q += 2)
				for(int u = 12; u < 17; u ++)
					new WorldMapRoundTree (cliffLay, q, u);
			for(int q = 17; q < 22; q ++)
				new WorldMapRoundTree (cliffLay, 19, q);
			// Column 0, rows 23–32: ten trees.
			for(int q = 23; q < 33; q ++)
				new WorldMapRoundTree (cliffLay, 0, q);
			
			//flowers
			new WorldMapGroundFlowers (frontLay, 6, 26, Color.Goldenrod);
			new WorldMapGroundFlowers (frontLay, 5, 27, Color.Goldenrod);
			new WorldMapGroundFlowers (frontLay, 7, 27, Color.Goldenrod);
			new WorldMapGroundFlowers (frontLay, 4, 28, Color.Goldenrod);
			new WorldMapGroundFlowers (frontLay, 8, 28, Color.Goldenrod);
			new WorldMapGroundFlowers (frontLay, 5, 29, Color.Goldenrod);
			new WorldMapGroundFlowers (frontLay, 7, 29, Color.Goldenrod);
			new WorldMapGroundFlowers (frontLay, 6, 30, Color.Goldenrod);
			// The eight goldenrod tiles above are exactly the tiles at distance 2 (|dx|+|dy|) from
			// (6, 28). This blue flower fills that centre.
			new WorldMapGroundFlowers (frontLay, 6, 28, Color.CornflowerBlue);
			
			//trees on south for that area
			for(int q = 5; q < 10; q += 2)
				new WorldMapRoundTree (cliffLay, q, 31);
			for(int q = 26; q < 32; q ++)
				new WorldMapRoundTree (cliffLay, 11, q);
			for(int q = 29; q < 33; q ++)
				new WorldMapRoundTree (cliffLay, 15, q);
			//wateredge and bridge by that
			new WorldMapWaterEdge (cliffLay, new Rectangle (0, 35, 22, 3), true, true, false, false);
			// The two water strips cover x 0–21 and x 23–38 on rows 35–37, leaving column 22 for
			// this three-tile bridge. Moving or resizing either strip needs the bridge moved to
			// stay in the gap.
			new WorldMapRiverBridgeVertical (frontLay, 22, 35, 3);
			new WorldMapWaterEdge (cliffLay, new Rectangle (23, 35, 16, 3), true, true, false, false);
			// x 13, 15, …, 25: seven trees on row 26.
			for(int q = 13; q < 27; q += 2)
				new WorldMapRoundTree (cliffLay, q, 26);
			// q takes only 20 and 22, since 24 fails the bound; each column gets rows 27–31.
			for(int q = 20; q < 23; q += 2)
				for(int u = 27; u < 32; u ++)
					new WorldMapRoundTree (cliffLay, q, u);
			//rock by that
			new WorldMapRock (cliffLay, 22, 6, 1, cliffFaceColourMedDark);
			// The three rocks are staggered down columns 21–22 between rows 6 and 11, with lengths
			// 1, 2, 2.
			new WorldMapRock (cliffLay, 21, 8, 2, cliffFaceColourMedDark);
			new WorldMapRock (cliffLay, 22, 10, 2, cliffFaceColourMedDark);
			
			//tall trees east of the river
			for(int q = 23; q < 27; q += 2) //23-25
				for(int u = 1; u < 8; u ++) //1-7
					new WorldMapRoundTree (cliffLay, q, u);
			for(int q = 21; q < 25; q += 2) //21-23
				for(int u = 11; u < 23; u ++) //11-22
					new WorldMapRoundTree (cliffLay, q, u);
			
			//pond in east
			new WorldMapWaterEdge (frontLay, new Rectangle (28, 18, 6, 3), true, true, true, true);
			
			//east edge trees
			for(int q = 25; q < 35; q += 2)
				for(int u = 11; u < 14; u ++)
					new WorldMapRoundTree (cliffLay, q, u);
			// Column 27, rows 19–25: seven trees.
			for(int q = 19; q < 26; q ++)
				new WorldMapRoundTree (cliffLay, 27, q);
			// Columns 35 and 37, each from row 0 to row 32: 66 trees along the east edge.
			for(int q = 35; q < 38; q += 2)
				for(int u = 0; u < 33; u ++)
					new WorldMapRoundTree (cliffLay, q, u);
			// Column 31, rows 22–32.
			for(int q = 22; q < 33; q ++)
				new WorldMapRoundTree (cliffLay, 31, q);
			// Columns 27 and 29 × rows 30–32.
			for(int q = 27; q < 31; q += 2)
				for(int u = 30; u < 33; u ++)
					new WorldMapRoundTree (cliffLay, q, u);
			
			//rock where octavian is found
			new WorldMapRock (cliffLay, 30, 29, 3, cliffFaceColourMedDark);
			
			//last area in south
			new WorldMapColourPainter (cliffLay2, new Rectangle (23, 39, 2, 1), cliffFaceColour, WorldMapCollision.Type.OPEN); //go up 1
			// First raised step. This painter covers x 22–25, y 40–41, and the cliffLay2 painter
			// above adds x 23–24 on row 39. The corner and side pieces that follow trace a
			// staircase edge: left top corners at (21, 40), (22, 39), (23, 38) and right ones at
			// (24, 38), (25, 39), (26, 40), each one row higher per column toward the middle.
			new WorldMapColourPainter (cliffLay, new Rectangle (22, 40, 4, 2), cliffFaceColour, WorldMapCollision.Type.OPEN);
			// Each column's edge is built as top corner, then a one-tile side on the next row,
			// then a bottom corner on the row after. The bool is true for every left-edge piece
			// and false for every right-edge piece.
			new WorldMapCliffFaceTopCorner (cliffLay, 21, 40, true, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide (cliffLay, 21, 41, 1, true, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay, 21, 42, true, cliffFaceColourMedDark, cliffFaceColour);
			// Corners and sides on the upper rows of the step use OPEN collision while the lowest
			// ring uses BLOCKED, so the collision type of each piece must be kept in step with
			// where it sits.
			new WorldMapCliffFaceTopCorner (cliffLay2, 22, 39, true, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide (cliffLay2, 22, 40, 1, true, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 22, 41, true, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceBack (cliffLay, 22, 40, 1, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner (cliffLay2, 23, 38, true, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide (cliffLay2, 23, 39, 1, true, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 23, 40, true, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceTopCorner (cliffLay2, 24, 38, false, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide (cliffLay2, 24, 39, 1, false, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 24, 40, false, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceTopCorner (cliffLay2, 25, 39, false, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide (cliffLay2, 25, 40, 1, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 25, 41, false, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceTopCorner (cliffLay, 26, 40, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide (cliffLay, 26, 41, 1, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay, 26, 42, false, cliffFaceColourMedDark, cliffFaceColour);
			// The two front faces close the bottom: two tiles at x 23–24 on row 41, then four
			// tiles at x 22–25 on row 42.
			new WorldMapCliffFaceFront (cliffLay2, 23, 41, 2, cliffFaceColourMedDark, cliffFaceColour );
			new WorldMapCliffFaceFront (cliffLay, 22, 42, 4, cliffFaceColourMedDark, cliffFaceColour );
						
			// Second, larger raised step built the same way. It is painted at x 18–24, y 46–47,
			// with x 19–23 on row 45. Left corners run (17, 46), (18, 45), (19, 44), and right
			// ones run (23, 44), (24, 45), (25, 46).
			new WorldMapColourPainter (cliffLay2, new Rectangle (19, 45, 5, 1), cliffFaceColour, WorldMapCollision.Type.OPEN); //go up 1
			new WorldMapColourPainter (cliffLay, new Rectangle (18, 46, 7, 2), cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceTopCorner (cliffLay, 17, 46, true, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide (cliffLay, 17, 47, 1, true, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay, 17, 48, true, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceTopCorner (cliffLay2, 18, 45, true, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide (cliffLay2, 18, 46, 1, true, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 18, 47, true, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceBack (cliffLay, 22, 41, 1, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner (cliffLay2, 19, 44, true, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide (cliffLay2, 19, 45, 1, true, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 19, 46, true, cliffFaceColourMedDark, cliffFaceColour);
			// The back piece fills the top row between the two highest corners: x 20–22 on row 44.
			new WorldMapCliffFaceBack (cliffLay2, 20, 44, 3, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceTopCorner (cliffLay2, 23, 44, false, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide (cliffLay2, 23, 45, 1, false, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceBottomCorner (cliffLay2, 23, 46, false, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceTopCorner (cliffLay2, 24, 45, false, cliffFaceColour, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide (cliffLay2, 24, 46, 1, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay, 24, 47, false, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceTopCorner (cliffLay, 25, 46, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide (cliffLay, 25, 47, 1, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay, 25, 48, false, cliffFaceColourMedDark, cliffFaceColour);
			// Front faces widen by two tiles per row down: 3 tiles on row 46, 5 on row 47 and 7 on
			// row 48, matching the staircase corners on each side.
			new WorldMapCliffFaceFront (cliffLay2, 20, 46, 3, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceFront (cliffLay2, 19, 47, 5, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceFront (cliffLay, 18, 48, 7, cliffFaceColourMedDark, cliffFaceColour);
		
			//trees going around south area
			for(int q = 27; q < 39; q += 2)
				for(int u = 36; u < 41; u ++)
					new WorldMapRoundTree (cliffLay, q, u);
			// Odd columns 1–15 (eight of them) × rows 36–52 (seventeen) gives 136 trees on the
			// west side below the river.
			for(int q = 1; q < 16; q += 2)
				for(int u = 36; u < 53; u ++)
					new WorldMapRoundTree (cliffLay, q, u);
			// Odd columns 29–37 × rows 41–52 on the east side.
			for(int q = 29; q < 39; q += 2)
				for(int u = 41; u < 53; u ++)
					new WorldMapRoundTree (cliffLay, q, u);
			// Along row 52 this places trees at x 17, 19, 23, 25 and 27. Column 21 is skipped, and
			// even columns are never hit, so x 20–22 stay free above the exits on row 55 at x
			// 21–22.
			for(int q = 17; q < 29; q += 2)
				if(q != 21)
				new WorldMapRoundTree (cliffLay, q, 52);
			// Lone tree at (20, 49), inside the x 20–22 gap but three rows above the bottom tree
			// line.
			new WorldMapRoundTree (cliffLay, 20, 49);
			
			////north cave area
			new WorldMapRoundTree (cliffLay, 27, 4);
			// Marks off the cave area from the northern tree line, which stops at x 27.
			new WorldMapRoundTree (cliffLay, 33, 0);
			
			// Row 8 is the cave face: bottom corner x 29, front x 30, entrance x 31, front x
			// 32–33, bottom corner x 34.
			new WorldMapCliffFaceBottomCorner (cliffLay, 29, 8, true,cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceFront (cliffLay, 30, 8, 1, cliffFaceColourMedDark, cliffFaceColour);
			// The entrance sits on (31, 8), the same tile as the transition to the cave added
			// further down.
			new WorldMapCaveEntrance (frontLay, 31, 8, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceFront (cliffLay, 32, 8, 2, cliffFaceColourMedDark, cliffFaceColour);
			new WorldMapCliffFaceBottomCorner (cliffLay, 34, 8, false,cliffFaceColourMedDark, cliffFaceColour);
			
			// Row 5 tops the cave block. Corners at x 29–30 form the west side and x 32–34 the
			// east side, leaving x 31 on row 5 for the upper transition.
			new WorldMapCliffFaceTopCorner (cliffLay, 29, 5, true, cliffFaceColour, WorldMapCollision.Type.BLOCKED); //west side
			new WorldMapCliffFaceTopCorner (cliffLay, 30, 5, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner (cliffLay, 32, 5, true, cliffFaceColour, WorldMapCollision.Type.BLOCKED); //east side
			new WorldMapCliffFaceBack (cliffLay, 33, 5, 1, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner (cliffLay, 34, 5, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide (cliffLay, 29, 6, 2, true, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide (cliffLay, 34, 6, 2, false, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			// Back piece at (31, 6) sits between the two side columns 29 and 34, which each run
			// down rows 6–7.
			new WorldMapCliffFaceBack (cliffLay, 31, 6, 1, cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			
			
			//paint all the colours down, so the house colours etc sort of blend into it. boring work, tbh
			new WorldMapColourPainter (baseLay, new Rectangle (8, 1, 22, 9), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (0, 5, 8, 10), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (7, 10, 8, 13), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (30, 1, 9, 5), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (15, 10, 13, 14), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (28, 10, 11, 8), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (30, 8, 9, 2), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (34, 6, 5, 2), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (6, 15, 1, 7), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (34, 18, 5, 3), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (28, 21, 11, 14), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (14, 24, 14, 11), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (0, 24, 14, 11), grassColor, WorldMapCollision.Type.OPEN);
			// Single OPEN grass tile at (31, 6), directly below the upper cave transition at (31,
			// 5).
			new WorldMapColourPainter (baseLay, new Rectangle (31, 6, 1, 1), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (0, 38, 9, 18), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (9, 38, 30, 18), grassColor, WorldMapCollision.Type.OPEN);

			
			// Together these three painters fill x 30–33 on rows 6–7 in cliff colour as BLOCKED,
			// leaving (31, 6) as the grass tile painted above.
			new WorldMapColourPainter (baseLay, new Rectangle (30, 6, 1, 2), cliffFaceColour, WorldMapCollision.Type.BLOCKED); //cave entrance area above
			new WorldMapColourPainter (baseLay, new Rectangle (31, 7, 1, 1), cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapColourPainter (baseLay, new Rectangle (32, 6, 2, 2), cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			// Rectangle (0, 15, 6, 9) covers x 0–5, y 15–23, the area under the north-west cliff
			// whose back piece starts at (0, 14).
			new WorldMapColourPainter (baseLay, new Rectangle (0, 15, 6, 9), cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			new WorldMapColourPainter (baseLay, new Rectangle (6, 22, 1, 2), cliffFaceColour, WorldMapCollision.Type.BLOCKED); //bush area
			new WorldMapColourPainter (baseLay, new Rectangle (7, 23, 8, 1), cliffFaceColour, WorldMapCollision.Type.BLOCKED);
			
			new WorldMapBush (cliffLay, 18, 39);
			
			//places to the 3 other maps
			for(int q = 0; q < 2; q ++)
				new WorldMapTransition (frontLay, 21 + q, 55, MapID.NERO_CITY, 26 + q, 2, CharacterMovement.Direction.DOWN);
			// Entering at the cave mouth (31, 8) arrives at (7, 8) in the cave map. That is one
			// tile above the cave's own return transition at (7, 9), which sends the player back
			// to (31, 9) here, just below this tile.
			new WorldMapTransition (frontLay, 31, 8, MapID.NERO_TO_OLD_MAN_CAVE, 
			                                 7, 8, CharacterMovement.Direction.UP);
			// The upper exit pairs the same way: (31, 5) arrives at the cave's (7, 2), and the
			// cave's (7, 1) returns to (31, 4), one row above.
			new WorldMapTransition (frontLay, 31, 5, MapID.NERO_TO_OLD_MAN_CAVE, 
			                                 7, 2, CharacterMovement.Direction.DOWN);
			
			// Flowers flank the landing tile (31, 9) used by the cave's return transition.
			new WorldMapGroundFlowers (frontLay, 30, 9, Color.Tomato);
			new WorldMapGroundFlowers (frontLay, 32, 9, Color.Tomato);
			
			//small potion mid cave area
			new WorldMapTreasureChest (cliffLay, 34, 34, TreasureChestID.NERO_NORTH_SMALL_POTION, "smallpotion");
			
			// Four side-by-side exits at x 29–32 on row 1 map one to one onto x 16–19 in the
			// house-exterior map. For example, q = 2 goes from (31, 1) to (18, 15), and that map's
			// (18, 16) exit returns here to (31, 2), one row below.
			for(int q = 0; q < 4; q ++)
				new WorldMapTransition (baseLay, 29+q, 1, MapID.OLD_MAN_OUTSIDE, 16 + q, 15,
				                        CharacterMovement.Direction.UP);
			
			//encounters
			//two rexes
			EnemyPartyList epl = new EnemyPartyList (2);
			// Each party is a fresh EnemyPartyList filled with lookups by enemy ID plus two
			// numbers per enemy. The numbers are passed as written and not interpreted here.
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.SEMAPHORUS_REX, 400, 180));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.SEMAPHORUS_REX, 680, 180));
			// Registers the party as one option for this map. Nine parties are registered in
			// total, and reassigning epl afterwards does not affect the list already handed over,
			// because each one is a new object.
			wm.addPossibleBattleEncounter (epl);
			
			//rex between two woodchucks
			epl = new EnemyPartyList (2);
			// Three-enemy parties list their members in left-to-right order of the first number
			// (for example 280, 510, 780).
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 280, 240));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.SEMAPHORUS_REX, 510, 180));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 780, 240));
			wm.addPossibleBattleEncounter (epl);
			
			//phone and woodchuck
			epl = new EnemyPartyList (2);
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 400, 240));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.EYE_PHONE, 680, 280));
			wm.addPossibleBattleEncounter (epl);
			
			//rex and trimoticon
			epl = new EnemyPartyList (2);
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.SEMAPHORUS_REX, 380, 180));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.TRIMOTICON, 680, 220));
			wm.addPossibleBattleEncounter (epl);
			
			//trimoticon, phone and woodchuck
			epl = new EnemyPartyList (2);
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.TRIMOTICON, 220, 220));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.EYE_PHONE, 510, 280));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 820, 240));
			wm.addPossibleBattleEncounter (epl);
			
			//woodchucks
			epl = new EnemyPartyList (2);
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 250, 240));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 510, 240));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 770, 240));
			wm.addPossibleBattleEncounter (epl);
			
			//woodchuck and bulldust and woodchuck
			epl = new EnemyPartyList (2);
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 230, 240));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.BULLDUST, 460, 230));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 780, 240));
			wm.addPossibleBattleEncounter (epl);

			//bulldust and trimoticon
			epl = new EnemyPartyList (2);
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.BULLDUST, 280, 230));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.TRIMOTICON, 680, 220));
			wm.addPossibleBattleEncounter (epl);

			//woodchuck and trimoticon
			epl = new EnemyPartyList (1);
			// Last of the nine parties; the map is complete after this registration.
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.WOODCHUCK, 390, 240));
			epl.Add (new BattleEnemyDictionaryLookup (BattleEnemyDictionary.EnemyID.TRIMOTICON, 670, 220));
			wm.addPossibleBattleEncounter (epl);
			
			// Returns the finished map. Nothing here caches it, so every call builds a new one.
			return wm;
		}
		
		/// <summary>
		/// Builds the small cave between the two route exits. Floor painters define the walkable
		/// area, cliff pieces ring it in, a pushable rock and fixed rocks sit in the middle column,
		/// and two transitions return to the route.
		/// </summary>
		public static WorldMap generateTinyCave()
		{
			// Coordinates used here run x 1–12 and y 1–9.
			WorldMap wm = new WorldMap (14, 11, MusicSongID.OVERWORLD);
			// Called on the map before any layer is created. This is the only factory in this file
			// that calls it, and this map is also the only one with a WorldMapPushableRock.
			wm.setMustRegenerate ();
			
			// Three layers: floor painters on baseLay, plants, stains, lights and transitions on
			// effectLay, and walls and rocks on cliffLay.
			WorldMapLayer baseLay = wm.createLayerForThisMap();
			WorldMapLayer effectLay = wm.createLayerForThisMap();
			WorldMapLayer cliffLay = wm.createLayerForThisMap();
			
			Color floorColour = new Color (100, 90, 90);
			
			Color cliffFaceColour = new Color (70, 60, 60);
			
			// Cave cliffs use cliffFaceColour with Color.Black as the second colour, while the
			// sides and backs use only black.
			new WorldMapCliffFaceFront (cliffLay, 1, 2, 5, cliffFaceColour, Color.Black);
			new WorldMapCliffFaceBottomCorner (cliffLay, 6, 2, false, cliffFaceColour, Color.Black);
			// Sides at x 6 and x 8 on row 1 flank the three-tile floor strip (6, 1, 3, 1), which
			// is the corridor to the upper exit at (7, 1).
			new WorldMapCliffFaceSide (cliffLay, 6, 1, 1, false, Color.Black, 
			                           WorldMapCollision.Type.BLOCKED);
			
			//2nd cliff start
			new WorldMapCliffFaceSide (cliffLay, 8, 1, 1, true, Color.Black, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBottomCorner (cliffLay, 8, 2, true, cliffFaceColour, Color.Black);
			
			// West wall down column 1 and east wall down column 12, both covering rows 2–7, match
			// the left and right edges of the main floor painter (1, 2, 12, 6).
			new WorldMapCliffFaceSide (cliffLay, 1, 2, 6, false, Color.Black, WorldMapCollision.Type.BLOCKED);
			
			// Back pieces on row 8 run x 2–5 and x 9–11, with corners at x 6 and 8, leaving the
			// column-7 gap to the lower exit.
			new WorldMapCliffFaceBack (cliffLay, 2, 8, 4, Color.Black, WorldMapCollision.Type.BLOCKED);

			new WorldMapCliffFaceFront (cliffLay, 9, 2, 4, cliffFaceColour, Color.Black);

			new WorldMapCliffFaceSide (cliffLay, 12, 2, 6, true, Color.Black, WorldMapCollision.Type.BLOCKED);

			new WorldMapCliffFaceTopCorner (cliffLay, 6, 8, false, Color.Black, WorldMapCollision.Type.BLOCKED);
			
			new WorldMapCliffFaceTopCorner (cliffLay, 8, 8, true, Color.Black, WorldMapCollision.Type.BLOCKED);

			new WorldMapCliffFaceBack (cliffLay, 9, 8, 3, Color.Black, WorldMapCollision.Type.BLOCKED);

			// Sides at (6, 9) and (8, 9) flank the lower corridor, mirroring the pair on row 1.
			new WorldMapCliffFaceSide (cliffLay, 6, 9, 1, false, Color.Black, WorldMapCollision.Type.BLOCKED);
			
			new WorldMapCliffFaceSide (cliffLay, 8, 9, 1, true, Color.Black, WorldMapCollision.Type.BLOCKED);
			
			// The pushable rock at (7, 3) and the fixed rocks starting at (7, 5) and (8, 4) all
			// sit in the column that connects the two exits at (7, 1) and (7, 9).
			new WorldMapPushableRock (cliffLay, 7, 3);
			new WorldMapRock (cliffLay, 7, 5, 3, cliffFaceColour);
			new WorldMapRock (cliffLay, 8, 4, 1, cliffFaceColour);
			
			//decorations
			new WorldMapCavePlant (effectLay, 4, 4);
			new WorldMapCavePlant (effectLay, 10, 3);

			// Stain colour is given as raw RGB rather than one of the named colours.
			new WorldMapCaveFloorStain (effectLay, 10, 6, 1, new Color (113, 170, 255));

			// The four floor painters give x 1–12 on rows 2–7, x 2–11 on row 8, and x 6–8 on rows
			// 1 and 9. Every tile outside these rectangles is left unpainted.
			new WorldMapColourPainter (baseLay, new Rectangle (1, 2, 12, 6), floorColour, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (2, 8, 10, 1), floorColour, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (6, 9, 3, 1), floorColour, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (6, 1, 3, 1), floorColour, WorldMapCollision.Type.OPEN);
			
			// h runs 6, 7, 8, matching the three-tile corridors on rows 1 and 9, so each corridor
			// tile gets one light exit pointing out of the cave.
			for(int h = 6; h<9; h ++)
			{
				new WorldMapLightExit (effectLay, h, 1, CharacterMovement.Direction.UP);
				new WorldMapLightExit (effectLay, h, 9, CharacterMovement.Direction.DOWN);
			}
			
			new WorldMapGroundPebbles (effectLay, 3, 6, 2, cliffFaceColour);
			
			// (7, 9) returns to the route at (31, 9) facing down, and (7, 1) returns to (31, 4)
			// facing up. These are the tiles just outside the route's two cave transitions.
			new WorldMapTransition (effectLay, 7, 9, MapID.NERO_TO_OLD_MAN, 31, 9, CharacterMovement.Direction.DOWN);
			new WorldMapTransition (effectLay, 7, 1, MapID.NERO_TO_OLD_MAN, 31, 4, CharacterMovement.Direction.UP);
			return wm;
		}
	
		
		/// <summary>
		/// Builds the exterior of the old man's house: a sky band, a cliff edge, grass, trees, a
		/// graveyard corner, a chest, a sign and exits. Unnumbered loops near the end add exits
		/// along row 16 at x 16–19 back to the route (x 29–32, row 2) and along column 39 at rows
		/// 10–12 to HAUNTED_HOUSE_OUTSIDE. The arrival row there is 3 + h % 2, so h = 0, 1, 2 lands
		/// on rows 3, 4, 3.
		/// </summary>
		public static WorldMap generateOldMansHouseOutside()
		{
			WorldMap wm = new WorldMap (41, 18, MusicSongID.OVERWORLD);
			WorldMapLayer baseLay = wm.createLayerForThisMap();
			WorldMapLayer skyLay = wm.createLayerForThisMap();
			// Sky layer uses a multiplier of 0.6, the only value other than the default set on
			// this map's layers.
			skyLay.setParallaxScrollingMultiplier (0.6f);
			WorldMapLayer cliffLay = wm.createLayerForThisMap();
			WorldMapLayer treeLay = wm.createLayerForThisMap();
			WorldMapLayer houseLay = wm.createLayerForThisMap();
	
			Color grassColor = new Color (65, 135, 65);
			
			//north is sky
			new WorldMapColourPainter (baseLay, new Rectangle (0, 0, 15, 5), Color.SkyBlue, 
			                           WorldMapCollision.Type.BLOCKED);
			// Sky band: x 0–14 on rows 0–4, then x 15–39 on rows 0–2, all BLOCKED.
			new WorldMapColourPainter (baseLay, new Rectangle (15, 0, 15, 3), Color.SkyBlue, 
			                           WorldMapCollision.Type.BLOCKED);
			new WorldMapColourPainter (baseLay, new Rectangle (30, 0, 10, 3), Color.SkyBlue, 
			                           WorldMapCollision.Type.BLOCKED);
			
			// These OPEN sky strips are the rows directly under the cliff back pieces: row 3 for x
			// 15–39 and row 5 for x 0–14, plus the single tile (15, 4) under the side piece.
			new WorldMapColourPainter (baseLay, new Rectangle (15, 3, 15, 1), Color.SkyBlue, 
			                           WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (15, 4, 1, 1), Color.SkyBlue, 
			                           WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (0, 5, 15, 1), Color.SkyBlue, 
			                           WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (30, 3, 10, 1), Color.SkyBlue, 
			                           WorldMapCollision.Type.OPEN);
			
			//half trees in north
			for(int w = 0; w < 2; w ++)
				for(int q = 3; q < 14; q ++)
					new WorldMapRoundTree (treeLay, w*2, q);
			
			//cliff from north to grass
			new WorldMapCliffFaceBack (cliffLay, 0, 5, 15, grassColor, WorldMapCollision.Type.OPEN);
			// The cliff line steps up at x 15. The back piece on row 5 covers x 0–14, then side
			// (15, 4), corner (15, 3) and backs on row 3 continue to x 39. Tree columns x 0 and 2,
			// rows 3–13, come from the loop above.
			new WorldMapCliffFaceSide (cliffLay, 15, 4, 1, true, grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceTopCorner (cliffLay, 15, 3, true, grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceBack (cliffLay, 16, 3, 14, grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceBack (cliffLay, 30, 3, 10, grassColor, WorldMapCollision.Type.OPEN);
			// Tree at (15, 1) sits in the BLOCKED sky band above the step in the cliff.
			new WorldMapRoundTree (treeLay, 15, 1);
			
			//cover up squares that the cliff skipped to avoid overlap
			new WorldMapColourPainter (cliffLay, new Rectangle (16, 4, 14, 1), grassColor, WorldMapCollision.Type.OPEN);
			// Grass strips on cliffLay fill the rows just below the cliff pieces (row 4 for x
			// 16–29, rows 5–6 further west), which the base grass painters below start after.
			new WorldMapColourPainter (cliffLay, new Rectangle (15, 5, 15, 1), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (cliffLay, new Rectangle (0, 6, 15, 1), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (cliffLay, new Rectangle (15, 6, 15, 1), grassColor, WorldMapCollision.Type.OPEN);
			
			//grass below cliff
			new WorldMapColourPainter (baseLay, new Rectangle (0, 7, 10, 10), grassColor, WorldMapCollision.Type.OPEN);
			// Three 10×10 grass blocks cover x 0–29, y 7–16. The east block (30, 4, 10, 13) covers
			// x 30–39 from row 4, because the cliff there is on row 3.
			new WorldMapColourPainter (baseLay, new Rectangle (10, 7, 10, 10), grassColor, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (20, 7, 10, 10), grassColor, WorldMapCollision.Type.OPEN);
			
			new WorldMapColourPainter (baseLay, new Rectangle (30, 4, 10, 13), grassColor, WorldMapCollision.Type.OPEN);
			
			//float clouds in the sky
			new WorldMapClouds (skyLay, 5, 2, 1);
			// The last argument alternates 1 and 0 across the four clouds.
			new WorldMapClouds (skyLay, 9, 3, 0);
			new WorldMapClouds (skyLay, 15, 1, 1);
			new WorldMapClouds (skyLay, 17, 2, 0);
			
			//top part of the house
			new WorldMapBrickHouseRoof (houseLay, 18, 3, new Color (200, 20, 20));
			// Roof and base share the anchor (18, 3) but go on different layers: roof on houseLay,
			// base on treeLay.
			new WorldMapBrickHouseBase (treeLay, 18, 3, true);
			
			//bushes
			new WorldMapBush (treeLay, 18, 5);
			new WorldMapBush (treeLay, 22, 5);
			
			//area scenery
			new WorldMapRock (treeLay, 11, 8, 3, Color.Gray);
			new WorldMapGrassPuffGroup (cliffLay, 24, 4, 2);
			// Fixed seed, so the grass puffs below come out the same on every build. Adding,
			// removing or reordering a rand.Next call shifts every later value.
			Random rand = new Random(5423);
			
			
			// The upper bounds are exclusive: x 4–24, y 5–11, size 1–3. The arguments are
			// evaluated left to right, so each iteration consumes three values in a fixed order.
			for(int h = 0; h < 18; h ++)
				new WorldMapGrassPuffGroup (cliffLay, rand.Next(4,25), rand.Next(5,12), rand.Next(1,4));
			// w * 2 gives even columns 4–14 on rows 11–13.
			for(int w = 2; w < 8; w ++)
				for(int q = 11; q < 14; q ++)
					new WorldMapRoundTree (treeLay, w*2, q);
			// Even columns 20–28 on rows 11–13. Columns 16 and 18 are skipped, leaving a gap below
			// the house.
			for(int w = 10; w < 15; w ++)
				for(int q = 11; q < 14; q ++)
					new WorldMapRoundTree (treeLay, w*2, q);
			
			// Even columns 28–34 on rows 1–7, east of the house.
			for(int w = 14; w < 18; w ++)
				for(int q = 1; q < 8; q ++)
					new WorldMapRoundTree (treeLay, w*2, q);
			// Even columns 30–34 on rows 11–13.
			for(int w = 15; w < 18; w ++)
				for(int q = 11; q < 14; q ++)
					new WorldMapRoundTree (treeLay, w*2, q);
			
			//graveyard
			new WorldMapDeadTree (treeLay, 36, 7);
			// Dead trees in columns 36–38, clustered near the east exits on column 39.
			new WorldMapDeadTree (treeLay, 38, 7);
			new WorldMapDeadTree (treeLay, 36, 11);
			new WorldMapDeadTree (treeLay, 38, 11);
			new WorldMapDeadTree (treeLay, 37, 5);
			new WorldMapGrassPuffGroup (cliffLay, 33, 10, 2);
			
			//chest
			new WorldMapTreasureChest (treeLay, 5, 6, TreasureChestID.NERO_NORTH_MAGIC_CURRY, "magiccurry");
			
			// A sign with no speaker name and a single line of text.
			CutsceneText cstSign = new CutsceneText (TextOverlay.Background.SIGN, null);
			cstSign.addSimpleLine ("- OLD MAN'S HOUSE -");
			// The sign at (19, 6) is one tile left of the door landing (20, 6) used by the
			// interior's exit.
			new WorldMapSign (treeLay, 19, 6, cstSign);
			
			//maps to cave
			for(int q = 0; q < 4; q ++)
				new WorldMapTransition (baseLay, 16 + q, 16, MapID.NERO_TO_OLD_MAN, 29 + q, 2,
				                        CharacterMovement.Direction.DOWN);
			
			//maps to haunted house
			for(int h = 0; h < 3; h ++)
				new WorldMapTransition (baseLay, 39, 10 + h, MapID.HAUNTED_HOUSE_OUTSIDE, 2, 3 + (h%2),
				                        CharacterMovement.Direction.RIGHT);
			
			// Door transition at (20, 5) enters the house at (6, 6). The house's exit at (6, 7)
			// comes back to (20, 6), one row below this tile.
			new WorldMapTransition (cliffLay, 20, 5, MapID.OLD_MAN_HOUSE, 6, 6, CharacterMovement.Direction.UP);
			return wm;
		}	
		
		/// <summary>
		/// Builds the graveyard around the mansion: grass, dead trees, fences, graves with text, a
		/// path, cliffs, a smoke layer and exits. An unnumbered loop adds exits on column 1, rows
		/// 3–5, to OLD_MAN_OUTSIDE at (38, 10 + i % 2), so i = 0, 1, 2 arrives on rows 10, 11, 10,
		/// one column left of that map's column-39 exits.
		/// </summary>
		public static WorldMap generateGraveyardWithMansion()
		{
			// Coordinates used here run x 0–23 and y 0–19.
			WorldMap wm = new WorldMap (25, 20, MusicSongID.OVERWORLD);
			
			// effectLay holds flat items (flowers, graves, path, sandpatch); cliffLay holds trees,
			// rocks, fences, the house and cliffs. A fourth layer for smoke is created later.
			WorldMapLayer baseLay = wm.createLayerForThisMap();
			WorldMapLayer effectLay = wm.createLayerForThisMap();
			WorldMapLayer cliffLay = wm.createLayerForThisMap();
			
			// The three colours are darker greys and greens reused for grass, rocks, flowers and
			// cliff faces.
			Color grassBaseColour = new Color (61, 91, 94);
			Color fenceColour = new Color (49, 72, 74);
			Color groundFlowerColour = new Color (81, 111, 114);
				
			//base pass
			new WorldMapColourPainter (baseLay, new Rectangle (1, 1, 7, 10), grassBaseColour, WorldMapCollision.Type.OPEN);
			// The six base rectangles tile x 1–23, y 1–18, except x 21–23 on rows 17–18. That
			// corner is covered by the BLOCKED cliffLay painters further down.
			new WorldMapColourPainter (baseLay, new Rectangle (1, 11, 7, 8), grassBaseColour, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (8, 1, 13, 10), grassBaseColour, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (8, 11, 13, 8), grassBaseColour, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (21, 1, 3, 10), grassBaseColour, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter (baseLay, new Rectangle (21, 11, 3, 6), grassBaseColour, WorldMapCollision.Type.OPEN);
			
			// Odd columns 1–7 on row 0, then column 1 on rows 4–15.
			for(int i = 1; i < 8; i += 2)
				new WorldMapDeadTree (cliffLay, i, 0);
			for(int i = 4; i < 16; i ++)
				new WorldMapDeadTree (cliffLay, 1, i);
			new WorldMapDeadTree (cliffLay, 5, 5);
			new WorldMapDeadTree (cliffLay, 6, 9);
			new WorldMapDeadTree (cliffLay, 10, 2);
			new WorldMapDeadTree (cliffLay, 12, 12);
			new WorldMapDeadTree (cliffLay, 19, 7);
			
			//rocks
			new WorldMapRock (cliffLay, 8, 4, 1, fenceColour);
			// All three rocks use fenceColour.
			new WorldMapRock (cliffLay, 4, 14, 3, fenceColour);
			new WorldMapRock (cliffLay, 21, 11, 3, fenceColour);
			
			//flowers by NERO exit
			new WorldMapGroundFlowers (effectLay, 4, 15, groundFlowerColour);
			// Five flowers share one colour and are scattered across the yard.
			new WorldMapGroundFlowers (effectLay, 5, 14, groundFlowerColour);
			new WorldMapGroundFlowers (effectLay, 4, 5, groundFlowerColour);
			new WorldMapGroundFlowers (effectLay, 13, 10, groundFlowerColour);
			new WorldMapGroundFlowers (effectLay, 17, 12, groundFlowerColour);
			
			//fences around the mansion
			for(int i = 10; i < 13; i ++)
				new WorldMapHauntedHouseFenceHoriz (cliffLay, i, 14, false, false);
			// Fence row 14: plain pieces at x 10–12 and x 19–21, with end pieces at x 13 and x 18.
			// This leaves x 14–17 open for the path in column 15.
			for(int i = 19; i < 22; i ++)
				new WorldMapHauntedHouseFenceHoriz (cliffLay, i, 14, false, true);
			
			// The first bool marks these as end pieces. The second bool is false on the west half
			// and true on the east half, in both the horizontal and vertical fences.
			new WorldMapHauntedHouseFenceHoriz (cliffLay, 13, 14, true, false);
			new WorldMapHauntedHouseFenceHoriz (cliffLay, 18, 14, true, true);
			
			// Vertical fences down columns 9 and 22, rows 1–13, with end pieces on row 14 where
			// they meet the horizontal row.
			for(int i = 1; i < 14; i ++)
				new WorldMapHauntedHouseFenceVert (cliffLay, 9, i, false, false);
			for(int i = 1; i < 14; i ++)
				new WorldMapHauntedHouseFenceVert (cliffLay, 22, i, false, true);
				
			new WorldMapHauntedHouseFenceVert (cliffLay, 9, 14, true, false);
			new WorldMapHauntedHouseFenceVert (cliffLay, 22, 14, true, true);
			
			//main 2 parts of the house
			new WorldMapHauntedHouse (cliffLay, 11, 0);

			//graves
			CutsceneText ct = new CutsceneText (TextOverlay.Background.SIGN, null);
			// Sign text is added one line at a time, and each addSimpleLine call is one display
			// line.
			ct.addSimpleLine ("- OTHO MANSION -");
			ct.addSimpleLine ("Home of dead things, like ghosts, ghouls and red-ringed");
			ct.addSimpleLine ("consoles");
			new WorldMapSign (cliffLay, 14, 6, ct);
			
			// ct is reassigned with a new CutsceneText for each grave, so every grave keeps its
			// own text object.
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("Renowned poet H. P. Dingleberry rests here.");
			ct.addSimpleLine ("His final work was a short serenade entitled");
			ct.addSimpleLine ("\"A Dragon's Love\".");
			ct.addSimpleLine ("\"Your blood will stay pure,");
			ct.addSimpleLine ("your mind is secure,");
			ct.addSimpleLine ("because of a Dragon's love.\"");
			ct.addSimpleLine ("\"When a deadly blow comes,");
			ct.addSimpleLine ("you will not succumb,");
			ct.addSimpleLine ("because of a Dragon's love.\"");
			ct.addSimpleLine ("\"O Dragon! How misunderstood is thee.");
			ct.addSimpleLine ("Like a watchful parent, you care for me.\"");
			// Graves sit on effectLay at assorted tiles inside the fenced area (x 10–21, rows
			// 6–13).
			new WorldMapHauntedHouseGrave (effectLay, 18, 13, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("Here lies Oswald the Adventurer.");
			ct.addSimpleLine ("R.I.P.");
			ct.addSimpleLine ("");
			ct.addSimpleLine ("His friends say he had a knack for sensing nearby");
			ct.addSimpleLine ("treasure and was obsessed with finding it.");
			ct.addSimpleLine ("");
			ct.addSimpleLine ("He died of a hernia while pushing aside some");
			ct.addSimpleLine ("heavy furniture.");
			new WorldMapHauntedHouseGrave (effectLay, 13, 12, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("Here lies Johnson O'Connell.");
			ct.addSimpleLine ("Shot in the back over a matter of 80 dollars.");
			new WorldMapHauntedHouseGrave (effectLay, 11, 9, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("R.I.P. Bert the Naive Explorer");
			ct.addSimpleLine ("");
			ct.addSimpleLine ("");
			ct.addSimpleLine ("Since he died by falling into lava, there was no body");
			ct.addSimpleLine ("to bury. So instead, we found a homeless man who");
			ct.addSimpleLine ("resembled Bert and buried him instead.");
			new WorldMapHauntedHouseGrave (effectLay, 10, 12, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("R.I.P. James the Immortal");
			ct.addSimpleLine ("\"That nickname never suited me anyway...\"");
			new WorldMapHauntedHouseGrave (effectLay, 14, 10, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("Here lies Jeff.");
			ct.addSimpleLine ("R.I.P.");
			ct.addSimpleLine ("");
			ct.addSimpleLine ("After losing in an online game, he gave himself a");
			ct.addSimpleLine ("heart attack from feverish cussing into voice chat.");
			new WorldMapHauntedHouseGrave (effectLay, 13, 7, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("Sorry, I'm dead.");
			new WorldMapHauntedHouseGrave (effectLay, 11, 6, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("What did the skeleton say to the priest?");
			ct.addSimpleLine ("\"I need to a-bone for my sins...\"");
			new WorldMapHauntedHouseGrave (effectLay, 20, 12, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("What did the skeleton video gamer say to everyone");
			ct.addSimpleLine ("after winning?");
			ct.addSimpleLine ("\"Bowned!\"");
			new WorldMapHauntedHouseGrave (effectLay, 19, 10, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("What do skeletons eat during summer?");
			ct.addSimpleLine ("Ice cream bones!");
			new WorldMapHauntedHouseGrave (effectLay, 18, 9, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("Here lies Mr. Yoohav Singh.");
			ct.addSimpleLine ("Yoohav died of dysentery.");
			new WorldMapHauntedHouseGrave (effectLay, 21, 8, ct);
			
			ct = new CutsceneText (TextOverlay.Background.TOMBSTONE, null);
			ct.addSimpleLine ("Here lies Samuel the Grumpy. R.I.P.");
			ct.addSimpleLine ("\"If you dare put a quote from me on my");
			ct.addSimpleLine ("tombstone, I swear to God...\"");
			new WorldMapHauntedHouseGrave (effectLay, 19, 6, ct);
			
			//path to the mansion
			for(int q = 5; q < 14; q += 2)
				new WorldMapHauntedHousePath (effectLay, 15, q, false);
			new WorldMapHauntedHousePath (effectLay, 15, 15, true);
			
			//cliff to the north and north east
			new WorldMapCliffFaceFront (cliffLay, 1, 1, 23, fenceColour, groundFlowerColour);
			// The back piece from (1, 18) runs 19 tiles to x 19. The corner at (20, 16), the side
			// at (20, 17) and the back from (21, 16) finish the south-east edge.
			new WorldMapCliffFaceBack (cliffLay, 1, 18, 19, groundFlowerColour, 
			                           WorldMapCollision.Type.BLOCKED); //north mid
			new WorldMapCliffFaceTopCorner (cliffLay, 20, 16, true, groundFlowerColour, 
			                                WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide (cliffLay, 20, 17, 1, true, groundFlowerColour, 
			                           WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBack (cliffLay, 21, 16, 3, groundFlowerColour,	
			                           WorldMapCollision.Type.BLOCKED); //north east
			
			// Fills x 21–23 on rows 17–18 as BLOCKED, the part the base grass pass leaves out.
			new WorldMapColourPainter (cliffLay, new Rectangle (21, 17, 3, 2), groundFlowerColour, WorldMapCollision.Type.BLOCKED);
			
			new WorldMapColourPainter (cliffLay, new Rectangle (20, 18, 1, 1), groundFlowerColour, WorldMapCollision.Type.BLOCKED);
			
			// Created after the other three layers and filled only with the mist objects below.
			WorldMapLayer smokeLay = wm.createLayerForThisMap();
			// Multiplier of 1.2 for this layer, where the house-exterior sky used 0.6.
			smokeLay.setParallaxScrollingMultiplier (1.2f);
			
			//smoke, mist etc
			Random rand = new Random (73942);
			// Fixed seed 73942 gives the same 55 mist objects on every build. Ranges: x 1–21, y
			// 1–19, third value 100–119, and a coin-flip bool from Next(2) == 1. Each iteration
			// consumes four values in argument order.
			for(int i = 0; i < 55; i ++)
			new WorldMapHauntedHouseCloud (smokeLay, rand.Next(1, 22), rand.Next(1, 20), 
				                               rand.Next(100, 120), (rand.Next(2) == 1));
			
			//back to old man
			for(int i = 0; i < 3; i ++)
				new WorldMapTransition (baseLay, 1, 3+i, MapID.OLD_MAN_OUTSIDE, 38, 10 + i%2, CharacterMovement.Direction.LEFT);
			
			// Two door tiles at x 15–16 on row 5, at the top of the path, both lead to the same
			// arrival tile (5, 11) in HAUNTED_HOUSE_FIRST_ROOM.
			for(int i = 0; i < 2; i ++)
			new WorldMapTransition (baseLay, 15 + i, 5, MapID.HAUNTED_HOUSE_FIRST_ROOM, 5, 11, CharacterMovement.Direction.UP);
			
			// Chest at (10, 2), just inside the west fence column 9, with its own TreasureChestID
			// and item key string.
			new WorldMapTreasureChest (cliffLay, 10, 2, TreasureChestID.HAUNTED_HOUSE_OUTSIDE_SMALL_POTION, "smallpotion");
			
			new WorldMapSandpatch (effectLay, 17, 7);
			return wm;
		}	
			
		//old man's house
		
		public static WorldMap generateOldMansHouse()
		{
			// Builds the old man's house interior: a wall, a floor, furniture, the old man and one
			// exit. This is the only place the static oldMansSprite is assigned, and each call
			// replaces the sprite kept from the previous call. The floor painter covers x 2–10, y
			// 2–6, and the wall along row 1 starts at x 2 and runs 9 tiles.
			WorldMap wm = new WorldMap (11, 9, MusicSongID.OVERWORLD);
			
			//background layer
			WorldMapLayer backLay = wm.createLayerForThisMap();
			//wall layer
			WorldMapLayer wallLay = wm.createLayerForThisMap();
			//front stuff
			WorldMapLayer frontLay = wm.createLayerForThisMap();
			
			//inner walls
			new WorldMapIndoorWall (wallLay, 2, 1, 9, housewall);
			
			//floor
			new WorldMapColourPainter (backLay, new Rectangle (2, 2, 9, 5), housefloor, WorldMapCollision.Type.OPEN);
			
			//add object to the house
			new WorldMapBed (frontLay, 10, 3);
			// Round table at (2, 5). The cutscenes later line the party up on row 4, starting at x
			// 4.
			new WorldMapRoundTable (frontLay, 2, 5);
			
			// Keeps the sprite in a static field so the nested cutscene classes can turn it. Those
			// classes do not check for null, so this method must run before they play.
			oldMansSprite = new OldManSprite (frontLay, 5, 2);
			
			// One extra floor tile at (6, 7), below the main floor, carries the door transition.
			new WorldMapColourPainter (backLay, new Rectangle (6, 7, 1, 1), housefloor, WorldMapCollision.Type.OPEN);
			
			// Door back to the exterior at (20, 6), one row below that map's entry tile (20, 5).
			new WorldMapTransition (wallLay, 6, 7, MapID.OLD_MAN_OUTSIDE, 20, 6, CharacterMovement.Direction.DOWN);
			return wm;
		}
		
		/// <summary>
		/// Written only by generateOldMansHouse and read by QueryCutscenePreHaunted and
		/// QueryCutscenePostHaunted. It stays null until the interior has been built at least once.
		/// </summary>
		static OldManSprite oldMansSprite = null;
		
		/// <summary>
		/// Floor colour for the interior painter. Static initialisers run before the class's static
		/// members are first used, so its position below the method is not a problem.
		/// </summary>
		static Color housefloor = new Color (177, 144, 101);
		
		/// <summary>
		/// Wall colour passed to the indoor wall.
		/// </summary>
		static Color housewall = new Color (197, 164, 121);
	
			#region cutscene class
		/// <summary>
		/// First cutscene, used while neither the haunted-house flag nor any later flag is set. It
		/// can end early at scene 1 or 2; if it runs through, it sets bHauntedHouseOpen and removes
		/// the key item, which moves later queries on to QueryCutsceneDuringHaunted.
		/// </summary>
		class QueryCutscenePreHaunted : CutsceneCutscene
		{
			/// <summary>
			/// Called with each new scene ID. Every case either adds objects to the scene or calls
			/// setCutsceneDone. IDs above 13 hit the default and add nothing.
			/// </summary>
			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch(newSceneID)
				{
				case 0://introduce bt tonic
					CutsceneText c = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
					                                   "Old Man");
					c.addSimpleLine ("*hack* I'm so sorry, my throat is sore and I've");
					c.addSimpleLine ("nearly lost my voice...");
					c.addSimpleLine ("");
					// A TextWriterLine holds a sequence of coloured fragments. Here the middle
					// fragment is Tomato, and addComplexLine places the whole line among the
					// simple lines.
					TextWriterLine twl = new TextWriterLine ();
					twl.Add (new ColourText (Color.White, "There should be a "));
					twl.Add (new ColourText (Color.Tomato, "drink sold in Nero"));
					twl.Add (new ColourText (Color.White, " that can help,"));
					
					c.addComplexLine (twl);
					
					c.addSimpleLine ("but I don't have the energy to go and buy it...*cough*");
					addToScene (c);
					break;
				case 1://ask if PC has the toinc
					// Scene 1 shows the yes/no prompt only if the key-item list contains
					// "bittertonic". Otherwise the cutscene ends here and scenes 2 onward never
					// run.
					if(StaticGameVariables.variables.getKeyItems().hasItem ("bittertonic"))
					{
						CutsceneTextWithChoice cstc = new CutsceneTextWithChoice (TextOverlay.Background.NORMAL_BG,
						                                                          "Old Man");
						cstc.addSimpleLine ("Oh, Bitter Tonic does wonders for me...");
						cstc.addSimpleLine ("*cough* May I have a little sip?");
						addToScene (cstc);
					}
					else
					{
						//doesn't have the key item, end the cutscene
						setCutsceneDone ();
					}
					break;
				case 2://give him bt tonic
					// Reads the answer from the choice shown in scene 1, so this case depends on
					// scene 1 having added a CutsceneTextWithChoice. Choosing no ends the cutscene
					// without changing any flag or item.
					if(YesNoChoiceBox.getDecision ())
					{
					//give the old man the bittertonic
						//haunted house event is now allowed to start
						StaticGameVariables.variables.bHauntedHouseOpen = true;
						//lose the tonic
						StaticGameVariables.variables.getKeyItems().removeItem ("bittertonic");

						CutsceneText ctz = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
						                                     "Old Man");
						ctz.addSimpleLine ("*snatch* *glug* *glug* Ah, much better.");
						ctz.addSimpleLine ("");
						ctz.addSimpleLine ("");
						ctz.addSimpleLine ("So, young warriors....you came to ask me for help,");
						ctz.addSimpleLine ("didn't you?");
						
						addToScene (ctz);
						
						
					}
					else
					{
						//give bt tonic event failed, end cutscene
						setCutsceneDone ();
					}
					break;
				case 3://your mission....
					// Camera move, sprite turn and walk orders are all added to scene 3. The
					// sprite call goes through the static field, so the interior must already have
					// been generated.
					addToScene (new CutsceneCameraMove (new Point (0, 85), 45));
					
					oldMansSprite.setFaceDirection (CharacterMovement.Direction.DOWN);
					
					//move all the allies to front of table
					for(int i = 0; i < GlobalBattleHandler.getAllyLength(true); i ++)
					{
						// Index 0 is the player object, and index i ≥ 1 is ally i − 1. Each target
						// is (4 + i, 4) facing up: with three members, the player goes to (4, 4),
						// ally 0 to (5, 4) and ally 1 to (6, 4).
						WorldMapCharacterObject obj;
						if(i == 0)
							obj = GlobalWorldMapHandler.getPlayerObject();
						else
							obj = GlobalWorldMapHandler.getAlly (i-1);
						CutsceneCharacterMoveTo ccmt = new CutsceneCharacterMoveTo (obj,
						                                                            new Point ((4+i), 4), 
						                                                            true, CharacterMovement.Direction.UP);
						addToScene (ccmt);
						
					}
					// Runs for ally indexes 0, 1 and 2 regardless of the ally count returned by
					// getAllyLength.
					for(int i = 0; i < 3; i ++)
						GlobalWorldMapHandler.editAllyMovementStack (i, CharacterMovement.Direction.LEFT);
					
					break;
				case 4://explanation, rescue one more ally in the mansion
					CutsceneText cs1 = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
					                                     "Old Man");
					cs1.addSimpleLine ("...Hm, I can see that you're not from anywhere near");
					cs1.addSimpleLine("here. You want to know how you got here and how to");
					cs1.addSimpleLine("get home.");
					cs1.addSimpleLine("I can tell you all of that. But first, you must reunite");
					cs1.addSimpleLine ("with one more familiar face.");
					cs1.addSimpleLine ("");
					
					twl = new TextWriterLine ();
					twl.Add (new ColourText (Color.White, "This person is held captive in "));
					twl.Add (new ColourText (Color.Tomato, "Otho Mansion"));
					twl.Add (new ColourText (Color.White, ", "));
					twl.Add (new ColourText (Color.Tomato, "east"));
					
					cs1.addComplexLine (twl);
					cs1.addSimpleLine ("of here.");
					
					cs1.addSimpleLine ("");
					cs1.addSimpleLine ("But be careful. The mansion has been abandoned for");
					cs1.addSimpleLine ("centuries; it's very old and dangerous. It's also");
					cs1.addSimpleLine ("haunted by ghosts.");
					
					addToScene (cs1);
					break;
				case 5://delay
					// Pause between the warning text and the reaction. The value is passed as is,
					// and 1000 is used at scene 10.
					addToScene (new CutsceneTimeDelay (350));
					break;
				case 6://josh reaction
					// Ally 1 gets the SWEAT bubble here, and scene 8 sets it back to NONE.
					GlobalWorldMapHandler.getAlly (1).setOverheadBubble
						(WorldMapCharacterObject.OverheadBubble.SWEAT);
					
					CutsceneText ci = new CutsceneText (TextOverlay.Background.ALLY2_BG, "Josh");
					ci.addSimpleLine ("G-g-ghosts!?");
					
					addToScene (ci);
					break;
				case 7://liam sweet talk
					GlobalWorldMapHandler.getAlly (0).setFaceDirection (CharacterMovement.Direction.RIGHT);
					
					CutsceneText cj = new CutsceneText (TextOverlay.Background.ALLY1_BG, "Liam");
					cj.addSimpleLine ("Don't be scared, Josh.");
					cj.addSimpleLine ("Everyone knows ghosts only live in closets.");
					addToScene (cj);
					break;
				case 8://old man's warning
					GlobalWorldMapHandler.getAlly (0).setFaceDirection (CharacterMovement.Direction.UP);
					GlobalWorldMapHandler.getAlly (1).setOverheadBubble (WorldMapCharacterObject.OverheadBubble.NONE);
					
					CutsceneText ck = new CutsceneText (TextOverlay.Background.NORMAL_BG, "Old Man");
					ck.addSimpleLine ("Once you have rescued your final ally, return to");
					ck.addSimpleLine ("me, and I will tell you everything.");
					addToScene (ck);
					break;
				case 9://josh wonders who it is
					GlobalWorldMapHandler.getAlly(1).setFaceDirection (CharacterMovement.Direction.LEFT);
					
					CutsceneText cl = new CutsceneText (TextOverlay.Background.ALLY2_BG, "Josh");
					cl.addSimpleLine ("...Wait, who could it be?");
					addToScene (cl);
					break;
				case 10://delay
					addToScene (new CutsceneTimeDelay (1000));
					break;
				case 11://all look, with realisation - get her back
					GlobalWorldMapHandler.getPlayerObject ().setFaceDirection (CharacterMovement.Direction.RIGHT);
					GlobalWorldMapHandler.getAlly (0).setFaceDirection (CharacterMovement.Direction.RIGHT);
					GlobalWorldMapHandler.getAlly (0).setOverheadBubble
						(WorldMapCharacterObject.OverheadBubble.EXCLAM);
					
					// Added to the same scene as the following text. That helper cutscene waits
					// 500 and then clears the EXCLAM bubble set just above on ally 0.
					addToScene (new RemoveExclamScene ());
					
					CutsceneText cm = new CutsceneText (TextOverlay.Background.ALLY1_BG, "Liam");
					twl = new TextWriterLine ();
					twl.Add (new ColourText( GlobalCutsceneHandler.mariaTextColour, "Maria"));
					twl.Add (new ColourText (Color.White, "!"));
					cm.addComplexLine (twl);
					cm.addSimpleLine ("She was with us too, remember?");
					addToScene (cm);
					break;
				case 12://no freaking way
					CutsceneText cn = new CutsceneText (TextOverlay.Background.ALLY2_BG, "Josh");
					cn.addSimpleLine ("What? Why would the ghosts kidnap Maria?");
					cn.addSimpleLine ("They'll get girl germs!");
					addToScene (cn);
					break;
				case 13:
					GlobalWorldMapHandler.getPlayerObject ().setFaceDirection (CharacterMovement.Direction.DOWN);
					GlobalWorldMapHandler.getAlly (0).setFaceDirection (CharacterMovement.Direction.LEFT);
					// Final scene: faces are reset and the cutscene ends. It changes no flags, so
					// afterwards only bHauntedHouseOpen, set in scene 2, decides the next query.
					setCutsceneDone();
					break;
				default:
				// Scene IDs beyond 13 add nothing.
				return;
				}
			}
			
			//temporary scene to remove the exclam mark
			private class RemoveExclamScene : CutsceneCutscene
			{
				/// <summary>
				/// Two-step helper. Scene 0 waits and scene 1 clears ally 0's overhead bubble and
				/// ends the helper. Any other ID adds nothing.
				/// </summary>
				protected override void onCutsceneSceneChange (int newSceneID)
				{
					switch(newSceneID)
					{
					case 0:
						addToScene (new CutsceneTimeDelay (500));
						break;
					case 1:
						GlobalWorldMapHandler.getAlly (0).setOverheadBubble
							(WorldMapCharacterObject.OverheadBubble.NONE);
						
						setCutsceneDone ();
						break;
					default:
						return;
					}
				}
			}
		}
		
		/// <summary>
		/// Shown while bHauntedHouseOpen is set and the later flags are not. It repeats the
		/// directions once and ends at scene 1. It changes no state, so the same query keeps
		/// replaying it.
		/// </summary>
		class QueryCutsceneDuringHaunted : CutsceneCutscene
		{
			protected override void onCutsceneSceneChange (int newSceneID)
			{
				switch(newSceneID)
				{
				case 0://remind where to go
					CutsceneText c = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
					                                   "Old Man");
					TextWriterLine twl = new TextWriterLine ();
					twl.Add (new ColourText (Color.White, "This person is held captive in "));
					twl.Add (new ColourText (Color.Tomato, "Otho Mansion"));
					twl.Add (new ColourText (Color.White, ", "));
					twl.Add (new ColourText (Color.Tomato, "east"));
					
					c.addComplexLine (twl);
					c.addSimpleLine ("of here.");
					
					c.addSimpleLine ("");
					c.addSimpleLine ("But be careful. The mansion has been abandoned for");
					c.addSimpleLine ("centuries; it's very old and dangerous. It's also");
					c.addSimpleLine ("haunted by ghosts.");
					addToScene (c);
					break;
				// This switch has no default, so IDs other than 0 and 1 fall through with nothing
				// added.
				case 1:
					setCutsceneDone ();
					break;
				}
			}
		}
		
		/// <summary>
		/// Shown once bDefeatedObeast is set and bAltoGotKey is not. It lines the party up, plays
		/// the explanation, and at scene 15 runs QueryCutscenePostForestKey, which sets bAltoGotKey
		/// if it is not already set.
		/// </summary>
		class QueryCutscenePostHaunted : CutsceneCutscene
		{
			protected override void onCutsceneSceneChange (int newSceneID)
			{
				switch(newSceneID)
				{
				// Scene 0 queues one step up, with a last argument of 0, for the player and for
				// ally indexes 0–2. Scene 1 then walks everyone to the table line.
				case 0:
					//players move to the front again
					addToScene (new CutsceneCharacterMove (GlobalWorldMapHandler.getPlayerObject (),
					                                       CharacterMovement.Direction.UP, 0));
					for(int i = 0; i < 3; i ++)
					addToScene (new CutsceneCharacterMove (GlobalWorldMapHandler.getAlly (i),
					                                       CharacterMovement.Direction.UP, 0));
					break;
				case 1:
					
					addToScene (new CutsceneCameraMove (new Point (0, 85), 45));
					
					// Same static-field dependency as scene 3 of the pre-haunted cutscene.
					oldMansSprite.setFaceDirection (CharacterMovement.Direction.DOWN);
					
					//move all the allies to front of table
					for(int i = 0; i < GlobalBattleHandler.getAllyLength(true); i ++)
					{
						WorldMapCharacterObject obj;
						if(i == 0)
							obj = GlobalWorldMapHandler.getPlayerObject();
						else
							obj = GlobalWorldMapHandler.getAlly (i-1);
						CutsceneCharacterMoveTo ccmt = new CutsceneCharacterMoveTo (obj,
						                                                            new Point ((4+i), 4), 
						                                                            true, CharacterMovement.Direction.UP);
						addToScene (ccmt);
						
					}
					for(int i = 0; i < 3; i ++)
						GlobalWorldMapHandler.editAllyMovementStack (i, CharacterMovement.Direction.LEFT);
					break;
				case 2:
					CutsceneText c = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
					                                   "Old Man");
					c.addSimpleLine ("I see you've reunited with your special one.");
					addToScene (c);
					break;
				case 3:
					CutsceneText cs = new CutsceneText (TextOverlay.Background.ALLY2_BG, "Josh");
					cs.addSimpleLine ("\"Special one\"? Yuck!");
					addToScene (cs);
					break;
				case 4:
					CutsceneText c3 = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
					                                    "Old Man");
					c3.addSimpleLine ("Yeah, I know. I was just kidding.");
					c3.addSimpleLine ("");
					c3.addSimpleLine ("");
					c3.addSimpleLine ("OK, you want to know what happened to you four...");
					addToScene (c3);
					break;
				case 5:
					addToScene (new CutsceneTimeDelay (750));
					break;
				case 6:
					CutsceneText c2 = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
					                                    "Old Man");
					c2.addSimpleLine ("This world is home to a highly evil being named");
					TextWriterLine twl = new TextWriterLine ();
					twl.Add (new ColourText (Color.Tomato, "Haxor"));
					twl.Add (new ColourText (Color.White, ". He has tried many times to take over the world,"));
					c2.addComplexLine (twl);
					
					c2.addSimpleLine ("but has failed every time.");
					c2.addSimpleLine ("So, he tried something drastic. He attempted to harness");
					c2.addSimpleLine ("the power of the universe. The power beyond this");
					c2.addSimpleLine ("world.");
					c2.addSimpleLine ("But this caused an upset. A strange bond that even I know");
					c2.addSimpleLine ("little about was created between your world and ours.");
					c2.addSimpleLine ("Two bonded realities.");
					c2.addSimpleLine ("The two worlds were easily bonded because they are so");
					c2.addSimpleLine ("incredibly similar in just about every way.");
					c2.addSimpleLine ("");
					c2.addSimpleLine ("And you four, you were exactly at the other end of that");
					c2.addSimpleLine ("bond when it formed. You were sent to this world, in");
					c2.addSimpleLine ("the bodies you have now.");
					c2.addSimpleLine ("So, you were simply at the wrong place at the wrong");
					c2.addSimpleLine ("time! How unfortunate!");
					addToScene (c2);
					break;
				case 7:
					addToScene (new CutsceneTimeDelay (900));
					break;
				case 8:
					GlobalWorldMapHandler.getAlly (1).setFaceDirection (CharacterMovement.Direction.LEFT);
					CutsceneText c4 = new CutsceneText (TextOverlay.Background.ALLY2_BG, "Josh");
					c4.addSimpleLine ("It was Liam's idea to play in the sandpit.");
					addToScene (c4);
					break;
				// Scenes 9 and 11 run the same body, and so do 10 and 12. This gives two rounds of
				// ally 0 turning left with a sweat bubble, then right, each round 320 long.
				case 9:
				case 11:
					GlobalWorldMapHandler.getAlly (2).setFaceDirection (CharacterMovement.Direction.LEFT);
					GlobalWorldMapHandler.getPlayerObject ().setFaceDirection (CharacterMovement.Direction.RIGHT);
					GlobalWorldMapHandler.getAlly (0).setFaceDirection (CharacterMovement.Direction.LEFT);
					GlobalWorldMapHandler.getAlly (0).setOverheadBubble
						(WorldMapCharacterObject.OverheadBubble.SWEAT);
					addToScene (new CutsceneTimeDelay (320));
					break;
				case 10:
				case 12:
					GlobalWorldMapHandler.getAlly (0).setFaceDirection (CharacterMovement.Direction.RIGHT);
					addToScene (new CutsceneTimeDelay (320));
					break;
				// Clears the bubble set in scenes 9 and 11 and turns the player and ally indexes
				// 0–2 up before the line from the third ally.
				case 13:
					GlobalWorldMapHandler.getAlly (0).setOverheadBubble
						(WorldMapCharacterObject.OverheadBubble.NONE);
					GlobalWorldMapHandler.getPlayerObject ().setFaceDirection (CharacterMovement.Direction.UP);
					for(int i = 0; i < 3; i ++)
						GlobalWorldMapHandler.getAlly (i).setFaceDirection (CharacterMovement.Direction.UP);
					
						CutsceneText c5 = new CutsceneText (TextOverlay.Background.ALLY3_BG, "Maria");
						c5.addSimpleLine ("But, how do we get back?");
						addToScene (c5);
					break;
				case 14:
					CutsceneText c6 = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
					                                    "Old Man");
					c6.addSimpleLine ("That's easier said than done. Because, you must");
					c6.addSimpleLine ("defeat Haxor.");
					c6.addSimpleLine ("");
					c6.addSimpleLine ("His power opened the bond, so only his power can");
					c6.addSimpleLine ("use and close it.");
					c6.addSimpleLine ("");
					addToScene (c6);
					break;
				case 15:
					// Runs the key-giving cutscene as one scene of this one. That cutscene sets
					// bAltoGotKey if it is not already set, so any later query goes straight to
					// QueryCutscenePostForestKey.
					addToScene (new QueryCutscenePostForestKey ());
					break;
				case 16:
					setCutsceneDone ();
					break;
				default:
					return;
				}
			}
		}
		
		/// <summary>
		/// Gives directions west and, only the first time, hands over the forest key. It is started
		/// directly once bAltoGotKey is true, and it is also nested inside
		/// QueryCutscenePostHaunted.
		/// </summary>
		class QueryCutscenePostForestKey : CutsceneCutscene
		{
			protected override void onCutsceneSceneChange (int newSceneID)
			{
				switch(newSceneID)
				{
				case 0:
					CutsceneText c = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
					                                   "Old Man");
					TextWriterLine twl = new TextWriterLine ();
					twl.Add (new ColourText (Color.White, "Haxor's lair is on the other side of "));
					twl.Add (new ColourText ( Color.Tomato, "Alto Forest"));
					twl.Add (new ColourText (Color.White, ", "));
					twl.Add (new ColourText (Color.Tomato, "west"));
					c.addComplexLine (twl);
					
					c.addSimpleLine ("of Nero.");
					
					// Scene 0 and scene 1 read the same flag. Nothing between them changes it, so
					// the "here's the key" lines appear exactly when scene 1 gives the key.
					if(StaticGameVariables.variables.bAltoGotKey == false)
					{
						c.addSimpleLine ("");
						c.addSimpleLine ("The gate is locked, but here's the key.");
					}
					
					addToScene (c);
					break;
				case 1:
					// If the key was already given, this scene adds nothing.
					if(StaticGameVariables.variables.bAltoGotKey == false)
					{
						CutsceneText ct = new CutsceneText (TextOverlay.Background.NORMAL_BG, null);
						ct.addSimpleLine ("You were given the Forest Key!");
						addToScene (ct);
						
						// Adds the item first, then sets the flag. The flag keeps a second run
						// from adding "forestkey" again.
						StaticGameVariables.variables.getKeyItems().addItem ("forestkey");
						StaticGameVariables.variables.bAltoGotKey = true;
					}
					break;
				case 2:
					CutsceneText ctn = new CutsceneText (TextOverlay.Background.NORMAL_BG, 
					                                     "Old Man");
					ctn.addSimpleLine ("I wish you the best of luck.");
					addToScene (ctn);
					break;
				case 3:
					setCutsceneDone ();
					break;
				}
			}
		}
		#endregion
		
		#region character class
		/// <summary>
		/// Non-player object for the old man. Querying it starts a cutscene chosen from the story
		/// flags.
		/// </summary>
		public class OldManSprite : WorldMapNonPlayerObject
		{
			/// <summary>
			/// Passes the layer, the top-left tile and the old man's frame set to the base class,
			/// with false as the last argument.
			/// </summary>
			public OldManSprite (WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
				:base (layer, topLeftPtX, topLeftPtY, CharacterFramesRef.oldManFrames, false)
			{
				
			}
			
			/// <summary>
			/// Chooses exactly one top-level cutscene, checking the flags from latest to earliest:
			/// bAltoGotKey, then bDefeatedObeast, then bHauntedHouseOpen, otherwise the pre-haunted
			/// one. For example, once both bDefeatedObeast and bAltoGotKey are true, only the key
			/// cutscene runs.
			/// </summary>
			public override bool doQueryOnTile (int X, int Y, CharacterMovement.Direction queryFrom)
			{
				// If the base query rejects the tile or direction, no cutscene starts and false is
				// returned.
				if(!base.doQueryOnTile (X, Y, queryFrom))
						return false;

				// Checked first, so an existing key overrides every earlier flag.
				if(StaticGameVariables.variables.bAltoGotKey == true)
				{
					GlobalCutsceneHandler.startTopLevelCutscene (new QueryCutscenePostForestKey ());
					
				}
				//are we quering after haunted house event
				else if(StaticGameVariables.variables.bDefeatedObeast == true)
				{
					GlobalCutsceneHandler.startTopLevelCutscene (new QueryCutscenePostHaunted());
				}
				else if(StaticGameVariables.variables.bHauntedHouseOpen == true)
				{
					
					//it's ongoing, tell him where to go
					GlobalCutsceneHandler.startTopLevelCutscene (new QueryCutsceneDuringHaunted ());
				}
				else
				{
					//do the bittertonic event
					GlobalCutsceneHandler.startTopLevelCutscene (new QueryCutscenePreHaunted());
				}
				
				// Returns true whenever a cutscene was started, which is every path past the base
				// check.
				return true;
			}
		}
		#endregion
	}
}
