/*
 * Plays the one-time scene in which King David stops the party and points them to the old man.
 * Stepping onto this object's area starts a top-level cutscene, unless the hint flag is already
 * set. The cutscene then runs scenes 0 to 4, adding each scene's steps when the scene ID changes.
 * It ends after handing off to the king's query cutscene.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using RPGEngine.misc;

namespace RPGEngine.overworld.mapgeneration {
	public class PistrelloKingDavidHintGiver : WorldMapObject {
		/// <summary>
		/// Static, so every instance and the nested cutscene share one reference, and each
		/// constructor call replaces it.
		/// </summary>
		protected static WorldMapNonPlayerObject kingDavid;
		
		
		public PistrelloKingDavidHintGiver(WorldMapLayer layer, WorldMapNonPlayerObject david) :
				base(layer, new Rectangle(3, 3, 1, 2)) {
			
			kingDavid = david;
		}
		
		public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection) {
			// The flag is set at the start of the cutscene's scene 0, so later steps onto these
			// tiles do nothing.
			if(!StaticGameVariables.variables.bPistrelloHintFromKing) {
				GlobalCutsceneHandler.startTopLevelCutscene(new WalkCutscene());
			}

		}
		
		private class WalkCutscene : CutsceneCutscene {

			protected override void onCutsceneSceneChange(int newSceneID) {
				switch(newSceneID) {
					case 0:
						if(kingDavid == null) {
							// Falls back to the sprite held by the starter cutscene when no
							// instance has supplied one.
							kingDavid = PistrelloKingDavidStarter.WalkCutscene.kingDavidSprite;
						}
						
						// Set before any dialogue runs, so the scene cannot be retriggered while
						// it plays or afterwards.
						StaticGameVariables.variables.bPistrelloHintFromKing = true;
						
						kingDavid.setSpecialSprite(0);
						
						kingDavid.setFaceDirection(
							CharacterMovement.Direction.LEFT
						);
						
						var hintCutscene = new CutsceneText(
							TextOverlay.Background.NORMAL_BG, "King David"
						);
						
						hintCutscene.addSimpleLine("...Wait!!!");
						
						addToScene(hintCutscene);
					break;
					
					// The player and the first ally move to neighbouring tiles (4, 3) and (4, 4)
					// facing right, while the king walks to (6, 3) facing left, so the two sides
					// face each other.
					case 1:
						addToScene(new CutsceneCharacterMoveTo(
							GlobalWorldMapHandler.getPlayerObject(),
							new Point(4, 3),
							false,
							CharacterMovement.Direction.RIGHT
						));
						
						addToScene(new CutsceneCharacterMoveTo(
							GlobalWorldMapHandler.getAlly(0),
							new Point(4, 4),
							false,
							CharacterMovement.Direction.RIGHT
						));
						
						GlobalWorldMapHandler.editAllyMovementStack(
							0, CharacterMovement.Direction.UP);
						
						addToScene(new CutsceneCharacterMoveTo(
							kingDavid,
							new Point(6, 3),
							true,
							CharacterMovement.Direction.LEFT
						));
					break;
					
					case 2:
						var hintDavidCutscene = new CutsceneText(
							TextOverlay.Background.NORMAL_BG, "King David"
						);
						
						// The player's chosen name is spliced into the greeting.
						hintDavidCutscene.addSimpleLine(
							"Liam and... " + StaticGameVariables.variables.playerName + ", "
							+ "was it?"
						);
						
						hintDavidCutscene.addSimpleLine("I'm so sorry about all this.");
						hintDavidCutscene.addSimpleLine("");
						hintDavidCutscene.addSimpleLine(
							"I don't know where you came from, or how to"
						);
						hintDavidCutscene.addSimpleLine(
							"help you, but I know someone who might."
						);
						// A complex line lets the words "old man" be drawn in a different colour
						// from the text around them.
						var oldManLine = new TextWriterLine();
						oldManLine.Add(new ColourText(Color.White, "The "));
						oldManLine.Add(new ColourText(Color.Tomato, "old man"));
						oldManLine.Add(new ColourText(Color.White, "."));
						
						hintDavidCutscene.addComplexLine(oldManLine);
						
						hintDavidCutscene.addSimpleLine(
							"I sometimes ask him for advice."
						);
						hintDavidCutscene.addSimpleLine(
							"The old man is super wise and is always learning."
						);
						hintDavidCutscene.addSimpleLine(
							"The exact opposite of a regular old person."
						);
						

						addToScene(hintDavidCutscene);
					break;
					
					case 3:
						// Hands the conversation over to the king's own query cutscene, and scene
						// 4 then ends this one.
						addToScene(
							new PistrelloKingDavidSprite.QueryCutscene(
								kingDavid
							)
						);
					break;
					
					case 4:
						setCutsceneDone();
					break;
				}
			}	

		}
	}
}
