/*
 * Builds three overworld maps in code: a town, a fight clearing and the outside of a castle. Each
 * generator creates a WorldMap, creates its layers in a fixed order, then constructs scenery,
 * transitions, signs, chests and NPCs against those layers and returns the map. The created
 * objects are never kept in locals, so each must attach itself through the layer passed to its
 * constructor. The maps link through WorldMapTransition tiles whose destination coordinates mirror
 * the exits on the other side. The clearing holds a tile trigger that plays a scripted cutscene,
 * which sets up a battle and records a win in StaticGameVariables so it stops firing once won.
 */
using System;
using RPGEngine.overworld.objects;
using RPGEngine.cutscene;
using RPGEngine.battle;
using RPGEngine.audio;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.mapgeneration
{
	public static class ZombieCity
	{
		
		#region Zombie City
		
		public static WorldMap generateCityOutdoor()
		{
			// The map is 40 tiles wide and 17 high, and every rectangle and object position below
			// has to fit inside that. The four layers are created in the order ground, front,
			// objects, roof, and anything that looks a layer up by index depends on that order.
			WorldMap map = new WorldMap(40, 17, MusicSongID.DESERT);
			WorldMapLayer layer0 = map.createLayerForThisMap();
			WorldMapLayer layerObjectsFront = map.createLayerForThisMap();
			WorldMapLayer layerObjects = map.createLayerForThisMap();
			WorldMapLayer layerObjectsRoof = map.createLayerForThisMap();
			
			// Plain RGB values shared by the painters and props below. generateSpinningJennyFight
			// repeats the ground and rock values in its own locals, so changing them here does not
			// change that map.
			Color c_ground = new Color(179,122,65);
			Color c_cliff = new Color(212,164,88);
			Color c_brickHouse = new Color(145,106,81);
			Color c_rock = new Color(149,92,35);
			
			new WorldMapEnsoHouse(layerObjects, 4, 8, false, false);
			// Rectangle takes x, y, width and height, so (1,1, 8,3) paints columns 1 to 8 and rows
			// 1 to 3. The eight OPEN rectangles together tile the walkable floor and leave column
			// 1 from row 4, and columns 32 to 34 from row 11, for the BLOCKED cliff paint.
			new WorldMapColourPainter(layer0, new Rectangle(1,1, 8,3), c_ground, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle(2,4, 7,12), c_ground, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle(9,1, 11,7), c_ground, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle(9,8, 11,8), c_ground, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle(20,1, 12,7), c_ground, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle(20,8, 12,8), c_ground, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle(32,1, 3,10), c_ground, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle(35,1, 4,15), c_ground, WorldMapCollision.Type.OPEN);
			
			//another cliff
			new WorldMapColourPainter(layer0, new Rectangle(32,11, 3,5), c_cliff, WorldMapCollision.Type.BLOCKED);
			// Blocks the single tile at column 31, row 15, past the ends of the side face that
			// starts at (31,11) with length 4 and the back face that starts at (15,15) with length
			// 16. The tile at (2,15) is filled the same way for the western cliff.
			new WorldMapColourPainter(layerObjects, new Rectangle(31,15, 1,1), c_cliff, WorldMapCollision.Type.BLOCKED);
			
			//cliff for fight with walls
			new WorldMapColourPainter(layer0, new Rectangle(1,4, 1,12), c_cliff, WorldMapCollision.Type.BLOCKED);
			new WorldMapColourPainter(layerObjects, new Rectangle(2,15, 1,1), c_cliff, WorldMapCollision.Type.BLOCKED);
			
			new WorldMapCliffFaceBack(layerObjectsFront, 1,3, 1, c_cliff, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner(layerObjectsFront, 2,3, false, c_cliff, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide(layerObjectsFront, 2,4, 11, false, c_cliff, WorldMapCollision.Type.BLOCKED);
			
			new WorldMapCliffFaceBack(layerObjectsFront, 3,15, 12, c_cliff, WorldMapCollision.Type.BLOCKED);
			
			new WorldMapCliffFaceBack(layerObjectsFront, 15,15, 16, c_cliff, WorldMapCollision.Type.BLOCKED);
			
			new WorldMapCliffFaceSide(layerObjectsFront, 31,11, 4, true, c_cliff, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner(layerObjectsFront, 31,10, true, c_cliff, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceBack(layerObjectsFront, 32,10, 3, c_cliff, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceTopCorner(layerObjectsFront, 35,10, false, c_cliff, WorldMapCollision.Type.BLOCKED);
			new WorldMapCliffFaceSide(layerObjectsFront, 35,11, 5, false, c_cliff, WorldMapCollision.Type.BLOCKED);
			
			
			new WorldMapEnsoHouse(layerObjects, 9, 5, true);
			new WorldMapBrickHouseRoof(layerObjectsRoof, 9,5, c_brickHouse);
			new WorldMapEnsoRoofSign(layerObjectsRoof, 10,5, false);
			
			new WorldMapEnsoHouse(layerObjects, 8, 11, false, true);
			
			new WorldMapDeadTree(layerObjects, 4, 10);
			
			new WorldMapCavePlant(layerObjectsFront, 7, 6);
			new WorldMapRock(layerObjects, 5, 7, 3, c_rock);
			new WorldMapDeadTree(layerObjects, 6, 0);
			
			//### haunted house
			for (int i = 0; i < 13; i++)
				new WorldMapHauntedHouseFenceHoriz(layerObjects, 4+i, 3, false);
			new WorldMapHauntedHouseFenceHoriz(layerObjects, 3, 3, true, true);
			new WorldMapHauntedHouseFenceHoriz(layerObjects, 17, 3, true);
			new WorldMapDeadTree(layerObjects, 16, 1);
			new WorldMapDeadTree(layerObjects, 16, 0);
			
			//### fight house
			new WorldMapHauntedHouseFenceHoriz(layerObjects, 21, 3, true, true);
			new WorldMapDeadTree(layerObjects, 21, 1);
			new WorldMapDeadTree(layerObjects, 21, 0);
			for (int i = 0; i < 13; i++)
				new WorldMapHauntedHouseFenceHoriz(layerObjects, 22+i, 3, false, true);
			new WorldMapHauntedHouseFenceHoriz(layerObjects, 35, 3, true);
			
			new WorldMapEnsoHouse(layerObjects, 23, 4, true);
			new WorldMapBrickHouseRoof(layerObjectsRoof, 23,4, c_brickHouse);
			new WorldMapEnsoRoofSign(layerObjectsRoof, 25,4, true);
			
			new WorldMapEnsoHouse(layerObjects, 25, 10, false);
			
			new WorldMapDeadTree(layerObjects, 23,9);
			new WorldMapRock(layerObjects, 21, 13, 1, c_rock);
			
			new WorldMapCavePlant(layerObjectsFront, 30, 10);
			new WorldMapRock(layerObjects, 28, 5, 3, c_rock);
			
			new WorldMapEnsoHouse(layerObjects, 30, 4, true, true);
			new WorldMapBrickHouseRoof(layerObjectsRoof, 30,4, c_brickHouse);
			
			// The two tree columns at column 36 cover rows 0 to 4 and 8 to 12 and leave rows 5 to
			// 7 free. The eastern exit tiles are at column 38 on rows 7 to 9.
			for (int i = 0; i < 5; i++)
				new WorldMapDeadTree(layerObjects, 36, i);
			
			for (int i = 8; i < 13; i++)
				new WorldMapDeadTree(layerObjects, 36, i);
			
			new WorldMapDeadTree(layerObjects, 33, 9);
			new WorldMapCavePlant(layerObjectsFront, 13, 13);
			new WorldMapDeadTree(layerObjects, 14,4);
			
			// Each transition gives the source tile, the destination map, the tile to place the
			// player on there and the facing on arrival. These two lead into INN_ENSO and
			// SHOP_ENSO.
			new WorldMapTransition(layerObjectsFront, 25,6, MapID.INN_ENSO, 7,9, CharacterMovement.Direction.UP);
			new WorldMapTransition(layerObjectsFront, 11,7, MapID.SHOP_ENSO, 6,9, CharacterMovement.Direction.UP);
			
			CutsceneText signText = new CutsceneText(TextOverlay.Background.SIGN, null);
			signText.addSimpleLine("- ENSO -");
			signText.addSimpleLine("Braaaaaiiinnnsss...");
			new WorldMapSign(layerObjects, 29,6, signText);
			
			// All three rows, 7 to 9 on column 38, send the player to the same tile (2,22) in
			// FOREST_WATER_MAZE_OVER, so stepping on any of them exits.
			for (int i = 0; i < 3; i++)
				new WorldMapTransition(layerObjectsFront, 38,7+i, MapID.FOREST_WATER_MAZE_OVER, 2,22, CharacterMovement.Direction.RIGHT);
			
			// Columns 18 to 20 on row 1 lead to columns 7 to 9 of row 25 in ZOMBIE_BOSS_FIGHT,
			// keeping the player's offset within the three-tile exit. The exits at columns 7 to 9
			// of row 26 in generateSpinningJennyFight come back to columns 18 to 20 on row 2, one
			// row below these tiles.
			for (int i = 0; i < 3; i++)
				new WorldMapTransition(layerObjectsFront, 18+i,1, MapID.ZOMBIE_BOSS_FIGHT, 7+i,25, CharacterMovement.Direction.UP);
			
			new WorldMapTreasureChest(layerObjects, 4,5, TreasureChestID.ZOMBIE_MAGICMEAT, "chickenparmigiana");
			
			new Zombie1NPC(layerObjects);
			new Zombie2NPC(layerObjects);
			new Zombie3NPC(layerObjects);
			new ZombieSleepNPC(layerObjects);
			
			// These four walls use NPC_CANT_WALK rather than the BLOCKED type used for cliffs.
			// They lie along column 13, row 6, column 24 and row 13, around the tiles where
			// Zombie1NPC, Zombie2NPC and Zombie3NPC stand: (22,8), (19,11) and (14,10).
			new WorldMapInvisibleWall(layerObjects, new Rectangle(13,5, 1,11), WorldMapCollision.Type.NPC_CANT_WALK);
			new WorldMapInvisibleWall(layerObjects, new Rectangle(16,6, 9,1), WorldMapCollision.Type.NPC_CANT_WALK);
			new WorldMapInvisibleWall(layerObjects, new Rectangle(24,7, 1,9), WorldMapCollision.Type.NPC_CANT_WALK);
			new WorldMapInvisibleWall(layerObjects, new Rectangle(13,13, 9,1), WorldMapCollision.Type.NPC_CANT_WALK);
			
			return map;
		}
		
		/// <summary>
		/// Each zombie class fixes its tile, frames, flag, facing and dialogue in the base
		/// constructor call, so the generator only passes a layer. strings is static, and its
		/// initializer runs before the base call first reads it, so it is already filled even
		/// though it is declared after the constructor.
		/// </summary>
		private class Zombie1NPC : WorldMapNewNonPlayerObject
		{
			public Zombie1NPC(WorldMapLayer layer) : base(layer, 22,8, CharacterFramesRef.zombieMaleFrames, true, CharacterMovement.Direction.DOWN, strings) {}
			
			private static String[] strings = {"Zombie",
								"Some idiot tried to feed me fish, telling me it",
								"was brain food.",
								"",
								"Braaaaaiiinnnsss..."};
		}
		
		private class Zombie2NPC : WorldMapNewNonPlayerObject
		{
			public Zombie2NPC(WorldMapLayer layer) : base(layer, 19,11, CharacterFramesRef.zombieFemaleFrames, true, CharacterMovement.Direction.LEFT, strings) {}
			
			private static String[] strings = {"Zombie",
								"We recently had a brain storm.",
								"There wasn't any lightning or thunder, though.",
								"",
								"Braaaaaiiinnnsss..."};
		}
		
		private class Zombie3NPC : WorldMapNewNonPlayerObject
		{
			public Zombie3NPC(WorldMapLayer layer) : base(layer, 14,10, CharacterFramesRef.zombieMaleFrames, true, CharacterMovement.Direction.RIGHT, strings) {}
			
			private static String[] strings = {"Zombie",
								"I don't eat white bread. I prefer wholebrain, myself.",
								"", "", "Braaaaaiiinnnsss..."};
		}
		
		private class ZombieSleepNPC : WorldMapNewNonPlayerObject
		{
			/// <summary>
			/// This class builds a new WorldMapCharacterFrames from a name on every construction
			/// instead of using a shared CharacterFramesRef entry. It also passes false for the
			/// flag that Zombie1NPC to Zombie3NPC pass as true.
			/// </summary>
			public ZombieSleepNPC(WorldMapLayer layer) : base(layer, 6,5, new WorldMapCharacterFrames("ensozombie1-sleep"), false, CharacterMovement.Direction.DOWN, strings) {}
			
			private static String[] strings = {"Zombie",
								"....Zzzz....",
								"I feel so tired and lazy... so very lazy...",
								"",
								"It's like I could fall asleep at any moment, if",
								"someone wanted to put me to sleep....",
								"BrainZzzzzzz......"};
		}
		
		#endregion
		
		#region Spinning Jenny Fight
		public static WorldMap generateSpinningJennyFight()
		{
			// The map is 16 wide and 28 high. WalkCutscene later reaches this map's objects layer
			// with getLayerAt(2), which matches the creation order below if indices start at zero.
			// Reordering these three lines would therefore move the cutscene sprites to another
			// layer.
			WorldMap map = new WorldMap(16, 28, MusicSongID.DESERT);
			WorldMapLayer layer0 = map.createLayerForThisMap();
			WorldMapLayer layerObjectsFront = map.createLayerForThisMap();
			WorldMapLayer layerObjects = map.createLayerForThisMap();
			
			Color c_ground = new Color(179,122,65);
			Color c_rock = new Color(149,92,35);
			
			// The two rectangles cover columns 1 to 14 over rows 1 to 13 and rows 14 to 26. The
			// tree loop then lines columns 1 and 13 from row 0 to 23.
			new WorldMapColourPainter(layer0, new Rectangle(1,1, 14,13), c_ground, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle(1,14, 14,13), c_ground, WorldMapCollision.Type.OPEN);
			for (int i = 0; i < 24; i++)
			{
				new WorldMapDeadTree(layerObjects, 1,i);
				new WorldMapDeadTree(layerObjects, 13,i);
			}
			Random r = new Random(40295); //want the exact same arrangement of rocks every time, so generate with seed
			new WorldMapRock(layerObjects, 8,14, (byte)r.Next(1,4), c_rock);
			for (int i = 0; i < 3; i++)
				new WorldMapRock(layerObjects, 10,14+i, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 9,16, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 7,15, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 7,16, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 11,16, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 12,16, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 10,19, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 11,19, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 6,17, (byte)r.Next(1,4), c_rock);
			for (int i = 0; i < 3; i++)
				new WorldMapRock(layerObjects, 4,18+i, (byte)r.Next(1,4), c_rock);
			for (int i = 0; i < 3; i++)
			{
				new WorldMapRock(layerObjects, 7+i,18, (byte)r.Next(1,4), c_rock);
				new WorldMapRock(layerObjects, 3+i,16, (byte)r.Next(1,4), c_rock);
				new WorldMapRock(layerObjects, 5+i,20, (byte)r.Next(1,4), c_rock);
				new WorldMapRock(layerObjects, 10+i,21, (byte)r.Next(1,4), c_rock);
			}
			for (int i = 0; i < 4; i++)
				new WorldMapRock(layerObjects, 3+i,22, (byte)r.Next(1,4), c_rock);
			
			new WorldMapDeadTree(layerObjects, 8,19);
			new WorldMapDeadTree(layerObjects, 5,13);
			new WorldMapDeadTree(layerObjects, 3,23);
			new WorldMapDeadTree(layerObjects, 5,23);
			new WorldMapDeadTree(layerObjects, 11,23);
			
			new WorldMapRock(layerObjects, 12,9, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 3,5, (byte)r.Next(1,4), c_rock);
			new WorldMapRock(layerObjects, 10,25, (byte)r.Next(1,4), c_rock);
			
			new WorldMapGroundPebbles(layerObjectsFront, 5,11,2, c_rock);
			new WorldMapGroundPebbles(layerObjectsFront, 8,3,1, c_rock);
			
			for (int i = 0; i < 3; i++)
				new WorldMapTransition(layerObjectsFront, 7+i,26, MapID.ZOMBIE_CITY, 18+i,2, CharacterMovement.Direction.DOWN);
			
			// Columns 3 to 12 of row 1 lead to columns 2 to 11 of row 22 in ZOMBIE_TO_HAXOR, one
			// column to the left. generateHaxorOutside maps its columns 2 to 11 back to columns 3
			// to 12, so the offset round-trips.
			for (int i = 0; i < 10; i++)
				new WorldMapTransition(layerObjectsFront, 3+i,1, MapID.ZOMBIE_TO_HAXOR, 2+i,22, CharacterMovement.Direction.UP);
		
			new Zombie4NPC(layerObjects);
			
			new ZombieSpinningJennyStart(layerObjectsFront);
			
			return map;
		}
		
		private class Zombie4NPC : WorldMapNewNonPlayerObject
		{
			public Zombie4NPC(WorldMapLayer layer) : base(layer, 10,24, CharacterFramesRef.zombieMaleFrames, false, CharacterMovement.Direction.LEFT, strings) {}
			
			private static String[] strings = {"Zombie",
								"Saaaaaave....",
								"Uh, I mean braaaaaiiinnnsss..."};
		}
		
		/// <summary>
		/// This trigger covers Rectangle(3,9, 10,1), which is columns 3 to 12 on row 9, between the
		/// two tree columns. Stepping on any of those tiles starts WalkCutscene while
		/// bDefeatedSpinningJenny is false. After a win the row does nothing; after any other
		/// result it fires again.
		/// </summary>
		private class ZombieSpinningJennyStart : WorldMapObject
		{
			public ZombieSpinningJennyStart(WorldMapLayer layer) : base(layer, new Rectangle(3,9, 10,1)) {}
			
			public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
			{
				if (!StaticGameVariables.variables.bDefeatedSpinningJenny)
					GlobalCutsceneHandler.startTopLevelCutscene(new WalkCutscene());
			}
			
			private class WalkCutscene : CutsceneCutscene
			{
				private ZombieSpinningJennySprite jennySprite;
				private WorldMapNonPlayerObject susanSprite;
				
				/// <summary>
				/// Each scene ID queues that step's actions with addToScene. Later scenes rely on
				/// earlier ones: scene 2 creates the sprites used in scenes 4 to 6 and 12, and
				/// scene 11 starts the battle whose result scene 13 reads. An ID with no case
				/// queues nothing.
				/// </summary>
				protected override void onCutsceneSceneChange(int newSceneID)
				{
					switch (newSceneID)
					{
						case 0:
							CutsceneText speech0 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "???");
							speech0.addSimpleLine("Stop right there!");
							addToScene(speech0);
							break;
						case 1:
							GlobalWorldMapHandler.getPlayerObject().setSuppressChangeTileTrigger(true); //playing the cutscene when the player is touching the trigger, so don't start it again
							addToScene(new CutsceneCameraMove(new Point(160,440), 35));
							// Index 0 is the player and any higher index i is ally i-1. Each
							// character walks to column 7+i on row 9 facing up, so a party of four
							// lines up on columns 7 to 10. Row 9 is the trigger row, which is why
							// suppression stays on until scene 3.
							for (int i = 0; i < GlobalBattleHandler.getAllyLength(true); i++)
							{
								WorldMapCharacterObject character;
								if (i == 0) //player
									character = GlobalWorldMapHandler.getPlayerObject();
								else //ally
									character = GlobalWorldMapHandler.getAlly(i-1);
								CutsceneCharacterMoveTo move = new CutsceneCharacterMoveTo(character, new Point(7+i,9), true, CharacterMovement.Direction.UP);
								addToScene(move);
							}
							break;
						case 2:
							// Jenny starts at (8,3) and Susan at (10,2), and each moves down 4.
							// Both are placed on the layer at index 2 of the current map, not on a
							// layer held by this class.
							jennySprite = new ZombieSpinningJennySprite(GlobalWorldMapHandler.getMap().getLayerAt(2), 8,3);
							susanSprite = new WorldMapNonPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 10,2, CharacterFramesRef.lazySusanFrames, false);
							susanSprite.setMoveSpeed(4);
							addToScene(new CutsceneCharacterMove(jennySprite, CharacterMovement.Direction.DOWN, 4));
							addToScene(new CutsceneCharacterMove(susanSprite, CharacterMovement.Direction.DOWN, 4));
							break;
						case 3:
							GlobalWorldMapHandler.getPlayerObject().setSuppressChangeTileTrigger(false);
							CutsceneText speech1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Jenny");
							speech1.addSimpleLine("If you want to see Master Haxor, you have to get");
							speech1.addSimpleLine("through us first!");
							addToScene(speech1);
							break;
						case 4:
							// Speed 8 applies to Jenny's next three moves: right 2, left 3, right
							// 1. These sum to zero horizontal change, so she ends in the column
							// she started from.
							jennySprite.setMoveSpeed(8);
							addToScene(new CutsceneCharacterMove(jennySprite, CharacterMovement.Direction.RIGHT, 2));
							break;
						case 5:
							addToScene(new CutsceneCharacterMove(jennySprite, CharacterMovement.Direction.LEFT, 3));
							break;
						case 6:
							addToScene(new CutsceneCharacterMove(jennySprite, CharacterMovement.Direction.RIGHT, 1));
							break;
						case 7:
							CutsceneText speech2 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Jenny");
							speech2.addSimpleLine("Let's get 'em, Susan!");
							addToScene(speech2);
							break;
						case 8:
							addToScene(new CutsceneTimeDelay(600));
							break;
						case 9:
							CutsceneText speech3 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Susan");
							speech3.addSimpleLine("...Zzzz...");
							addToScene(speech3);
							break;
						case 10:
							addToScene(new CutsceneBattleTransition());
							break;
						case 11:
							// Replaces GlobalBattleHandler.machine with a new battle holding the
							// two enemies and switches Game1 to BATTLE. The map sprites are only
							// removed in scene 12, and the outcome is read from
							// GlobalBattleHandler.battleResult in scene 13.
							GlobalBattleHandler.machine = new BattleStateMachine(false);
							GlobalBattleHandler.machine.enemies.Add(new EnemySpinningJenny(380, 190));
							GlobalBattleHandler.machine.enemies.Add(new EnemyLazySusan(700, 192));
							Game1.currentState = Game1.GameState.BATTLE;
							break;
						case 12:
							// Both sprites are removed and their fields cleared whatever the
							// outcome, so a later run of the cutscene creates fresh ones in scene
							// 2.
							jennySprite.removeObjectFromMap();
							susanSprite.removeObjectFromMap();
							jennySprite = null;
							susanSprite = null;
							break;
						case 13:
							// Only a WIN sets bDefeatedSpinningJenny and heals the party; any
							// other result skips both and leaves the trigger armed. In every case
							// the battle transition is removed and a screen transition runs before
							// scene 14 ends the cutscene.
							if (GlobalBattleHandler.battleResult == BattleStateMachine.BattleResult.WIN)
							{
								StaticGameVariables.variables.bDefeatedSpinningJenny = true;
								GlobalBattleHandler.doFullPartyHeal();
								
								for (int i = 0; i < 3; i++)
									GlobalWorldMapHandler.editAllyMovementStack(i, CharacterMovement.Direction.LEFT); //restore ally to being positioned left of the player
							}
							GlobalWorldMapHandler.removeBattleTransition();
							addToScene(new CutsceneScreenTransition(15, false, false));
							break;
						case 14:
							setCutsceneDone();
							break;
					}
				}
			}
		}
		#endregion
		
		#region Haxor's Haunted Castle
		
		public static WorldMap generateHaxorOutside()
		{
			// The map is 14 wide and 25 high and uses its own sand and rock colours. The cliff
			// faces here sit on layer0 with OPEN collision, so unlike the BLOCKED faces in
			// generateCityOutdoor they can be walked on.
			WorldMap map = new WorldMap(14, 25, MusicSongID.DESERT);
			WorldMapLayer layer0 = map.createLayerForThisMap();
			WorldMapLayer layerObjectsFront = map.createLayerForThisMap();
			WorldMapLayer layerObjects = map.createLayerForThisMap();
			
			Color c_sand = new Color(179,92,35);
			Color c_rock = new Color(149,62,5);
			
			new WorldMapHaxorCastle(layerObjects, 4,2);
			
			new WorldMapCliffFaceTopCorner(layer0, 3,3, true, c_sand, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceBack(layer0, 4,3, 7, c_sand, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceTopCorner(layer0, 11,3, false, c_sand, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide(layer0, 3,4, 7, true, c_sand, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide(layer0, 11,4, 7, false, c_sand, WorldMapCollision.Type.OPEN);
			
			new WorldMapCliffFaceBottomCorner(layer0, 3,11, true, c_rock, c_sand);
			new WorldMapCliffFaceBottomCorner(layer0, 11,11, false, c_rock, c_sand);
			
			new WorldMapCliffFaceFront(layer0, 4,11,2, c_rock, c_sand);
			new WorldMapCliffFaceFront(layer0, 9,11,2, c_rock, c_sand);
			
			new WorldMapCliffShadow(layerObjectsFront, 3,11, 3);
			new WorldMapCliffShadow(layerObjectsFront, 9,11, 3);
			
			new WorldMapCliffFaceSide(layer0, 6,11,9, true, c_sand, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceSide(layer0, 8,11,9, false, c_sand, WorldMapCollision.Type.OPEN);
			
			// The sand fills the shapes the cliff faces outline. (4,4, 7,7) covers columns 4 to 10
			// and rows 4 to 10, between the side faces at columns 3 and 11. (7,11, 1,9) covers
			// column 7 on rows 11 to 19, between the side faces at columns 6 and 8.
			new WorldMapColourPainter(layer0, new Rectangle (4,4, 7,7), c_sand, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle (7,11, 1,9), c_sand, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle (6,20, 3,1), c_sand, WorldMapCollision.Type.OPEN);
			new WorldMapColourPainter(layer0, new Rectangle (0,21, 14,4), c_sand, WorldMapCollision.Type.OPEN);
			
			new WorldMapCliffFaceBack(layer0, 0,20, 6, c_sand, WorldMapCollision.Type.OPEN);
			new WorldMapCliffFaceBack(layer0, 9,20, 5, c_sand, WorldMapCollision.Type.OPEN);
			
			for (int i = 0; i < 5; i++)
			{
				new WorldMapDeadTree(layerObjects, 0, 18+i);
				new WorldMapDeadTree(layerObjects, 12, 18+i);
			}
			
			// Columns 2 to 11 of row 23 lead to columns 3 to 12 of row 2 in ZOMBIE_BOSS_FIGHT,
			// reversing the one-column shift of that map's exits.
			for (int i = 0; i < 10; i++)
				new WorldMapTransition(layerObjectsFront, 2+i,23, MapID.ZOMBIE_BOSS_FIGHT, 3+i,2, CharacterMovement.Direction.DOWN);
			// The single castle entry, at (7,9), leads to tile (6,11) of HAXOR_FIRST_ROOM.
			new WorldMapTransition(layerObjectsFront, 7,9, MapID.HAXOR_FIRST_ROOM, 6,11, CharacterMovement.Direction.UP);
			
			new WorldMapRock(layerObjects, 5,21, 3, c_rock);
			
			CutsceneText speech = new CutsceneText(TextOverlay.Background.SIGN, null);
			speech.addSimpleLine("- HAXOR'S ULTIMATE EVIL LAIR OF DOOM -");
			speech.addSimpleLine("Please wipe your feet");
			new WorldMapSign(layerObjects, 6,11, speech);
			
			// The stairs object and the DRAGON_ROAD transition share tile (11,20). The transition
			// is what carries the player to (5,4) facing down.
			new WorldMapStairsDown(layerObjectsFront, 11,20);
			new WorldMapTransition(layerObjectsFront, 11,20, MapID.DRAGON_ROAD, 5,4, CharacterMovement.Direction.DOWN);
			
			return map;
		}
		#endregion
	}
}
