/*
 * Places a 2-by-1 tile trigger that plays a scripted scene with a guard when the player walks onto
 * it. The cutscene walks the guard up to the player, gives the Smoke Ball key item with an
 * explanation, then walks the guard back. A game-wide flag set as the cutscene begins stops the
 * trigger from firing again. The guard is supplied to the constructor and kept in a static field
 * that the nested cutscene reads.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld.objects;
using RPGEngine.overworld;
using RPGEngine.cutscene;
using RPGEngine.battle;
using RPGEngine.misc;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// An event happens when you walk onto a tile in the game.
    /// </summary>
    public class PistrelloCivRightStarter : WorldMapObject
    {
		/// <summary>
		/// This is static so the nested WalkCutscene, which holds no reference to a starter, can
		/// reach the guard; constructing a second starter would overwrite it.
		/// </summary>
		protected static WorldMapNonPlayerObject guardObj;
		
		
        /// <summary>
        /// Construct a WorldMapObject (which is an Object within the game)
        /// by specifying its layer, and setting its position and size
        /// as a rectangle
        /// </summary>
        /// <param name="layer">layer to add this object to</param>
        /// <param name="guard">The guard who walks up to the player</param>
        public PistrelloCivRightStarter(WorldMapLayer layer, WorldMapNonPlayerObject guard)
            : base(layer, new Rectangle(11, 36, 2, 1))
        {
			guardObj = guard;
            
        }

        /// <summary>
        /// Override to perform some logic when a player walks onto the tile (object).
        /// </summary>
        /// <param name="X">X-position</param>
        /// <param name="Y">Y-position</param>
        /// <param name="walkDirection">Direction of walk</param>
        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
			// Once the smoke ball scene has begun, this flag is true and every later step on the
			// trigger does nothing.
			if (StaticGameVariables.variables.bPistrelloSmokeBall) {
				return;
			}
			// Only the X coordinate is passed on; the cutscene uses it to pick the column the
			// guard walks to.
			GlobalCutsceneHandler.startTopLevelCutscene (new WalkCutscene (X));
        }
		
		
		
		private class WalkCutscene : CutsceneCutscene
		{
			private int playerX;
			
			public WalkCutscene(int playerX)
			{
				this.playerX = playerX;
			}
			
			
			/// <summary>
			/// Scene IDs 0 to 5 script the sequence, and each case adds a single element to its
			/// scene.
			/// </summary>
			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch (newSceneID)
				{
					case 0:
						// The flag is set before anything plays, so stepping on the trigger again,
						// even while this cutscene is running, cannot start a second copy.
						StaticGameVariables.variables.bPistrelloSmokeBall = true;
						
						// The target is column 11 plus playerX on row 37, one row below the
						// trigger's row 36; facing UP turns the guard toward that row.
						this.addToScene(new CutsceneCharacterMoveTo(PistrelloCivRightStarter.guardObj,
							new Point(11 + this.playerX, 37), false,//not wandering 
							CharacterMovement.Direction.UP));
						
						break;
					case 1:
						{
							CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");
							txt.addSimpleLine("Wait, bro!");
							txt.addSimpleLine("");
							txt.addSimpleLine("");
							txt.addSimpleLine("Sorry for throwing the rock at your head earlier.");
							txt.addSimpleLine("Here, take this.");
						
							this.addToScene(txt);
						}
						break;
					case 2:
						// The item is added as this scene starts, before its message is displayed.
						StaticGameVariables.variables.getKeyItems().addItem("smokeball");
						
						{
							// No speaker name is passed here, unlike the guard's texts.
							CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
		
		                    txt.addSimpleLine("You were given the Smoke Ball!");
		                    this.addToScene(txt);
		                }
		                break;
                    case 3:
						{
							CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");
							txt.addSimpleLine("When you use the smoke ball, wild monsters won't");
							txt.addSimpleLine("want to come near you.");
							txt.addSimpleLine("");
							txt.addSimpleLine("To monsters, you'll smell worse than a nursing");
							txt.addSimpleLine("home covered in cowpats!");
							txt.addSimpleLine("");
							
							txt.addSimpleLine("You can use it as much as you want.");
							// This complex line is built from coloured segments so the RT button
							// name shows in Tomato between white text.
							TextWriterLine line = new TextWriterLine();
							line.Add(new ColourText(Color.White, "Press "));
							line.Add(new ColourText(Color.Tomato, "RT"));
							line.Add(new ColourText(Color.White, " to turn it on or off."));
							txt.addComplexLine(line);
						
							txt.addSimpleLine("");
							
							// These lines match the message array of PistrelloCivRightGuardNPC.
							txt.addSimpleLine("When I was a kid, my combat teacher would make");
							txt.addSimpleLine("me fight wild monsters to train me.");
							txt.addSimpleLine("");
							txt.addSimpleLine("When I got badly hurt, he would use the smoke");
							txt.addSimpleLine("ball to repel monsters and carry me home to rest.");
							txt.addSimpleLine("");
							txt.addSimpleLine("But now, I spend my days standing guard here, so");
							txt.addSimpleLine("I don't need that anymore.");
						
			                this.addToScene(txt);
		                }
		                break;
					case 4:
						// Returns the guard to (14, 37) facing DOWN, the same values
						// PistrelloCivRightGuardNPC gives its base.
						this.addToScene(new CutsceneCharacterMoveTo(PistrelloCivRightStarter.guardObj,
							new Point(14, 37), false,//not wandering 
							CharacterMovement.Direction.DOWN));
						break;
					case 5:
						// Ends the cutscene after the guard's walk back.
						this.setCutsceneDone();
						break;
					default:
						break;
				}
			}
		}

    }
}
