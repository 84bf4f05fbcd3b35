/*
 * Stages a boss encounter. Walking onto the trigger tile loads the boss-area map, places the party
 * on layer 2 and starts LiamSoloBossStartCutscene inside a map transition. The cutscene is a chain
 * of numbered scenes, each case setting up the sprites, camera moves, delays or dialogue for one
 * scene. It starts a battle against EnemyCelestialTeapot; after a win it moves on to dialogue, a
 * full party heal, an item gift and making kingDavidSprite ally 0.
 * StaticGameVariables.variables.bDefeatedCelestialTeapot is checked at the start and after the
 * battle, so the fight is not replayed once won. LiamSoloTeapotSprite draws the hovering boss on
 * the map.
 */
using System;
using System.Linq;
using RPGEngine.audio;
using RPGEngine.battle;
using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using RPGEngine.overworld;
using RPGEngine.misc;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.mapgeneration
{
	public class LiamSoloTransition4a : WorldMapObject
	{
		/// <summary>
		/// The trigger covers one tile at column 1, row 3 of its layer.
		/// </summary>
		public LiamSoloTransition4a(WorldMapLayer layer) : base(layer, new Rectangle(1,3,1,1))
		{
			
		}
		public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
		{
			WorldMap map = MapGenerator.getMapForID(MapID.LIAM_SOLO_BOSS_AREA);
			// The party lands at tile (31,8) facing left. Scene 2 moves the player again, so this
			// is only the arrival point.
			GlobalWorldMapDetails details = MapGenerator.addPartyToMap(map.getLayerAt(2), 31, 8, CharacterMovement.Direction.LEFT);
			// The boss cutscene is handed to the map transition instead of being started directly.
			// Its scenes read the map through GlobalWorldMapHandler.getMap() rather than through
			// map.
			CutsceneMapTransition cutscene = new CutsceneMapTransition(details, new LiamSoloBossStartCutscene());
			GlobalCutsceneHandler.startTopLevelCutscene(cutscene);
		}
	}
	
	public class LiamSoloBossStartCutscene : CutsceneCutscene
	{
		/// <summary>
		/// These are created in one scene and used by later ones. They stay null if scene 0 ends
		/// the cutscene. The teapot and the guards are set back to null after being removed from
		/// the map.
		/// </summary>
		LiamSoloTeapotSprite teapotSprite;
		WorldMapAllyObject kingDavidSprite;
		WorldMapNonPlayerObject guardLeft, guardRight;
		
		protected override void onCutsceneSceneChange(int newSceneID)
		{
			switch (newSceneID)
			{
				case 0:
					// Once the boss has been beaten, entering the area again ends the cutscene at
					// once, and no sprites are created.
					if (StaticGameVariables.variables.bDefeatedCelestialTeapot)
					{
						this.setCutsceneDone();
					}
					else
					{
						CutsceneText g = new CutsceneText(TextOverlay.Background.NORMAL_BG, "???");
						g.addSimpleLine("HEEEEELLP!!!");
						this.addToScene(g);
						// The teapot and the sweating ally sprite go on layer 2, the layer the
						// party was placed on.
						this.teapotSprite = new LiamSoloTeapotSprite(GlobalWorldMapHandler.getMap().getLayerAt(2));
						this.kingDavidSprite = new WorldMapAllyObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 
							12, 8, CharacterFramesRef.kingDavidFrames);
						this.kingDavidSprite.setSpecialSprite(1);
						this.kingDavidSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.SWEAT);
					}
					break;
				
				
				
				case 1:
					this.addToScene(new CutsceneCameraMove(new Point(610, 447), 90));
					break;
					
				case 2: //Liam moves towards King David
					// The player is put at tile (29,9) before walking to (12,9). Speed 8 applies
					// only to this walk; scene 3 sets it back to 5.
					GlobalWorldMapHandler.getPlayerObject().setObjectTileDimensions(new Rectangle(29,9,1,1));
					GlobalWorldMapHandler.getPlayerObject().setMoveSpeed(8);
					this.addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getPlayerObject(), new Point(12, 9), 
						true, CharacterMovement.Direction.UP));
					break;
					
				case 3: //Delay
					GlobalWorldMapHandler.getPlayerObject().setMoveSpeed(5);
					this.addToScene(new CutsceneTimeDelay(400));
					break;
					
				case 4: //King David turns around
					this.kingDavidSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
					this.kingDavidSprite.setSpecialSprite(0);
					this.kingDavidSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
					this.addToScene(new CutsceneTimeDelay(650));
					break;
					
				case 5: //King David moves to the left
					// Speed 15 covers the one-tile step left and the walk in scene 6; scene 7 sets
					// it back to 5.
					this.kingDavidSprite.setMoveSpeed(15);
					this.addToScene(new CutsceneCharacterMove(this.kingDavidSprite, CharacterMovement.Direction.LEFT, 1));
					break;
					
				case 6: //King David moves down
					this.addToScene(new CutsceneTimeDelay(400));
					this.addToScene(new CutsceneCharacterMoveTo(this.kingDavidSprite, new Point(12,10), 
						true, CharacterMovement.Direction.UP));
					break;
					
				case 7: //Delay
					this.kingDavidSprite.setMoveSpeed(5);
					GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);
					this.addToScene(new CutsceneTimeDelay(750));
					break;
					
				case 8: //Both of them face upwards
					GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.UP);
					GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.SWEAT);
					this.addToScene(new CutsceneCameraMove(new Point(610, 547), 50));
					// The camera move and a 1750 ms delay are both added to scene 8. Scene 9 then
					// moves the teapot down one tile.
					this.addToScene(new CutsceneTimeDelay(1750));
					break;
					
				case 9: //The teapot moves down
					this.addToScene(new CutsceneCharacterMove(this.teapotSprite, CharacterMovement.Direction.DOWN, 1));
					break;
					
				case 10: //Battle transition starts
					GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
					this.addToScene(new CutsceneBattleTransition());
					break;
					
				case 11:
					// A new BattleStateMachine gets one EnemyCelestialTeapot at (490,215), and the
					// game state switches to BATTLE.
					GlobalBattleHandler.machine = new BattleStateMachine(false);
					GlobalBattleHandler.machine.enemies.Add(new EnemyCelestialTeapot(490, 215));
					Game1.currentState = Game1.GameState.BATTLE;
					break;
					
				// No case handles scene 12, so it reaches the default branch, which adds nothing.
				// Only a WIN result records the defeat, puts the ally at (12,8) and the player at
				// (14,8), and removes the teapot. For any result, the battle transition is removed
				// and a screen transition is added.
				case 13:
					if (GlobalBattleHandler.battleResult == BattleStateMachine.BattleResult.WIN)
					{
						StaticGameVariables.variables.bDefeatedCelestialTeapot = true;
						this.kingDavidSprite.setObjectTileDimensions(new Rectangle(12,8,1,1));
						GlobalWorldMapHandler.getPlayerObject().setObjectTileDimensions(new Rectangle(14,8,1,1));
						this.teapotSprite.removeObjectFromMap();
						this.teapotSprite = null;
					}
					GlobalWorldMapHandler.removeBattleTransition();
					this.addToScene(new CutsceneScreenTransition(15, false, false));
					break;

				case 14:
					// After any result other than WIN the flag is still false, so the cutscene
					// ends here: the ally sprite stays on the map and no reward scenes run. A win
					// waits 700 ms and goes on.
					if (!StaticGameVariables.variables.bDefeatedCelestialTeapot)
					{
						this.setCutsceneDone();
						break;
					}
					else
					{
						this.addToScene(new CutsceneTimeDelay(700));
					}
					break;
					
				case 15:
					this.kingDavidSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
					GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
					CutsceneText dialogue1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
					dialogue1.addSimpleLine("Phew...");
					dialogue1.addSimpleLine("");
					dialogue1.addSimpleLine("");
					dialogue1.addSimpleLine("What is your name?");
					dialogue1.addSimpleLine("......Liam?");
					dialogue1.addSimpleLine("Liam, I am so grateful for your protection.");
					this.addToScene(dialogue1);
					break;
					
				case 16:
					this.addToScene(new CutsceneCameraMove(new Point(610, 600), 30));
					// Two guards appear at row 16 and walk up at speed 11 to (12,10) and (13,10),
					// below the ally at (12,8).
					this.guardLeft = new WorldMapNonPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2),
						12, 16, CharacterFramesRef.pistrelloGuardFrames, false);
					this.guardRight = new WorldMapNonPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 13, 16,
						CharacterFramesRef.pistrelloGuardFrames, false);
					this.guardLeft.setMoveSpeed(11);
					this.guardRight.setMoveSpeed(11);
					this.addToScene(new CutsceneCharacterMoveTo(this.guardLeft, new Point(12,10), true, CharacterMovement.Direction.UP));
					this.addToScene(new CutsceneCharacterMoveTo(this.guardRight, new Point(13,10), true, CharacterMovement.Direction.UP));
					break;
					
				case 17:
					this.kingDavidSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
					GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);
					CutsceneText dialogue2 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Guard");
					dialogue2.addSimpleLine("Sir! We heard your cry for help, sir,");
					dialogue2.addSimpleLine("and we've arrived!");
					this.addToScene(dialogue2);
					break;
					
				case 18:
					this.addToScene(new CutsceneTimeDelay(100));
					break;
					
				case 19:
					CutsceneText dialogue3 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
					dialogue3.addSimpleLine("You're too late, you slowpokes! Why did");
					dialogue3.addSimpleLine("you even leave me!?");
					this.addToScene(dialogue3);
					break;
					
				case 20:
					this.addToScene(new CutsceneTimeDelay(100));
					break;
					
				case 21:
					CutsceneText dialogue4 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Guard");
					dialogue4.addSimpleLine("Sorry sir, we were separated from you.");
					dialogue4.addSimpleLine("You see, I found this really rare flower, and...-");
					this.addToScene(dialogue4);
					break;
					
				case 22:
					this.kingDavidSprite.setSpecialSprite(2);
					this.addToScene(new CutsceneTimeDelay(1100));
					break;
					
				case 23:
					this.kingDavidSprite.setSpecialSprite(3);
					GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
					GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.SWEAT);
					// The guards back off one row to row 11 while the player and both guards show
					// sweat bubbles; scene 26 clears those bubbles.
					this.addToScene(new CutsceneCharacterMoveTo(this.guardLeft, new Point(12,11), true, CharacterMovement.Direction.UP));
					this.addToScene(new CutsceneCharacterMoveTo(this.guardRight, new Point(13,11), true, CharacterMovement.Direction.UP));
					this.guardLeft.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.SWEAT);
					this.guardRight.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.SWEAT);
					MusicHandler.playSoundEffect("anger_explode");
					CutsceneText dialogue5 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
					dialogue5.addSimpleLine("BLOODY USELESS TWATS!!!!!!!!!");
					dialogue5.addSimpleLine("");
					dialogue5.addSimpleLine("");
					dialogue5.addSimpleLine("Is this what it's come to!!??");
					dialogue5.addSimpleLine("My guards faffing about while I rely on a peasant for");
					dialogue5.addSimpleLine("protection!?");
					this.addToScene(dialogue5);
					break;
					
				case 24:
					this.addToScene(new CutsceneTimeDelay(750));
					break;
					
				case 25:
					this.kingDavidSprite.setSpecialSprite(0);
					this.addToScene(new CutsceneTimeDelay(700));
					break;
					
				case 26:
					GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
					guardLeft.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
					guardRight.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
					this.kingDavidSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
					CutsceneText dialogue6 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
					dialogue6.addSimpleLine("Liam, would you please accompany me back to");
					dialogue6.addSimpleLine("my castle, and be my guest there?");
					this.addToScene(dialogue6);
					break;
					
				case 27:
					this.addToScene(new CutsceneTimeDelay(150));
					break;
					
				case 28:
					this.kingDavidSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
					CutsceneText dialogue7 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
					dialogue7.addSimpleLine("You two! Get lost! I'm staying with someone");
					dialogue7.addSimpleLine("who has more than half a brain!");
					this.addToScene(dialogue7);
					break;
					
				case 29:
					CutsceneText dialogue8 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Guard");
					dialogue8.addSimpleLine("But...");
					this.addToScene(dialogue8);
					break;
					
				case 30:
					CutsceneText dialogue9 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
					dialogue9.addSimpleLine("NOW!!!");
					this.addToScene(dialogue9);
					break;
					
				case 31:
					this.addToScene(new CutsceneTimeDelay(200));
					break;
					
				case 32:
					GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);
					// The guards walk back to their starting tiles at the slower speed 6. Scene 33
					// then removes them from the map and nulls the fields.
					guardLeft.setMoveSpeed(6);
					guardRight.setMoveSpeed(6);
					this.addToScene(new CutsceneCharacterMoveTo(this.guardLeft, new Point(12,16), true, CharacterMovement.Direction.UP));
					this.addToScene(new CutsceneCharacterMoveTo(this.guardRight, new Point(13,16), true, CharacterMovement.Direction.UP));
					break;
					
				case 33:
					this.guardLeft.removeObjectFromMap();
					this.guardLeft = null;
					this.guardRight.removeObjectFromMap();
					this.guardRight = null;
					this.addToScene(new CutsceneCameraMove(new Point(610, 440), 50));
					break;
					
				case 34:
					this.addToScene(new CutsceneCharacterMove(this.kingDavidSprite, CharacterMovement.Direction.RIGHT, 1));
					break;
					
				case 35:
					GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
					CutsceneText dialogue10 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
					// TextWriterLine builds a line from coloured pieces so one word can be shown
					// in Tomato; addComplexLine adds it next to the simple lines.
					TextWriterLine tL = new TextWriterLine();
					tL.Add(new ColourText(Color.White, "Let's go back to "));
					tL.Add(new ColourText(Color.Tomato, "Pistrello"));
					tL.Add(new ColourText(Color.White, "."));
					dialogue10.addComplexLine(tL);
					dialogue10.addSimpleLine("");
					dialogue10.addSimpleLine("");
					dialogue10.addSimpleLine("Huh? \"What's Pistrello?\" Why, it's my kingdom of course!");
					TextWriterLine tB = new TextWriterLine();
					tB.Add(new ColourText(Color.White, "Follow the river "));
					tB.Add(new ColourText(Color.Tomato, "south"));
					tB.Add(new ColourText(Color.White, " of here, and you'll soon find the"));
					dialogue10.addComplexLine(tB);
					dialogue10.addSimpleLine("town entrance. You can't miss it.");
					dialogue10.addSimpleLine("Have a sip of my Royal Potion as my thanks.");
					this.addToScene(dialogue10);
					break;
				
				case 36:
					// The heal is applied before the message that reports it.
					GlobalBattleHandler.doFullPartyHeal();
					CutsceneText HPMPrecover = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
					HPMPrecover.addSimpleLine("Liam's HP and PP were fully restored!");
					this.addToScene(HPMPrecover);
					break;
				
				case 37:
					CutsceneText jug1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
					jug1.addSimpleLine("Here, I'll pour you your own flask, for when");
					jug1.addSimpleLine("you need it later.");
					this.addToScene(jug1);
					break;
					
				case 38:
					CutsceneText jug2 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
					// A null result from addItemToFirstFreeAlly is taken to mean no ally had room,
					// and the text says the inventory is full. In both cases the cutscene goes on.
					if (GlobalBattleHandler.addItemToFirstFreeAlly("royalpotion") == null)
					{
						jug2.addSimpleLine("Your inventory is full, so you can't take it.");
					}
					else
					{
						jug2.addSimpleLine("Liam was given Royal Potion!");
					}
					this.addToScene(jug2);
					break;
				
				case 39:
					CutsceneText jug3 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
					jug3.addSimpleLine("Shall we head off?");
					this.addToScene(jug3);
					// The follow flag is set and kingDavidSprite becomes ally 0, with RIGHT put on
					// its movement stack. This happens in the same scene as the last dialogue.
					StaticGameVariables.variables.bFollowKingDavid = true;
					GlobalWorldMapHandler.setAlly(0, this.kingDavidSprite);
					GlobalWorldMapHandler.editAllyMovementStack(0, CharacterMovement.Direction.RIGHT);
					break;

				case 40:
					// The save point is set to tile (13,8) on the boss map just before the
					// cutscene finishes.
					StaticGameVariables.variables.savedMap = MapID.LIAM_SOLO_BOSS_AREA;
					StaticGameVariables.variables.savedMapX = 13;
					StaticGameVariables.variables.savedMapY = 8;
					this.setCutsceneDone();
					break;
					
				default:
					break;
			}
		}
		
	}
	/// <summary>
	/// The boss sprite spans two tiles from (12,7). It gets null frames and is drawn by its own
	/// override.
	/// </summary>
	public class LiamSoloTeapotSprite : WorldMapCharacterObject
	{
		private int frame;

		public LiamSoloTeapotSprite(WorldMapLayer layer) : base(layer, new Rectangle(12,7,2,1), null)
		{
		}

		public override void Update(GameTime gameTime)
		{
			// frame counts Update calls and drives the bobbing in drawCharacterSprite.
			this.frame++;
			base.Update(gameTime);
		}

		protected override void drawCharacterSprite(SpriteBatch sb, Rectangle pixelBounds, Color tint)
		{
			// The sprite is raised by round(sin(frame/30)*8)+10 pixels, between 2 and 18. At frame
			// 0 the lift is 10; near frame 47, where sin is about 1, it is 18. One full bob takes
			// about 188 updates (2π·30).
			pixelBounds.Y -= (int)(Math.Round(Math.Sin(frame / 30f) * 8) + 10);
			// The texture is drawn at 103x120, 40 pixels right of and 45 pixels above the raised
			// bounds.
			sb.Draw(WorldSpriteHashtable.GetSprite("teapot"), new Rectangle
					(pixelBounds.X + 40, pixelBounds.Y - 45, 103, 120), tint);
		}
	}
}
