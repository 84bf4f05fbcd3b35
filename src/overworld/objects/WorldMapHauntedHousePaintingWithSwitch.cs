/*
 * A painting (ID 2) with a switch behind it that opens another map object. The first query runs a
 * cutscene that replays the plain painting text, pans the camera to a given point, opens the door,
 * sets bHauntedHousePaintingSwitch and pans back; after that, queries take the base painting path.
 * The door object and camera target are supplied through the constructor and handed on to each
 * cutscene.
 */
using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
	public class WorldMapHauntedHousePaintingWithSwitch : WorldMapHauntedHousePainting
	{
		private WorldMapObject doorToOpen;
		private Point cameraPos;

		public WorldMapHauntedHousePaintingWithSwitch(WorldMapLayer layer,
							   int topLeftPtX,
							   int topLeftPtY,
							   WorldMapObject doorToOpen,
							   Point cameraPosition) :
			base(layer, topLeftPtX, topLeftPtY, 2)
		{
		    this.doorToOpen = doorToOpen;
		    this.cameraPos = cameraPosition;
		}

	    public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
	    {
			// If the player already checked the switch behind the painting, pull up the standard painting dialog
			if (StaticGameVariables.variables.bHauntedHousePaintingSwitch)
			    return base.doQueryOnTile(X, Y, queryFrom);

			// Otherwise, pull up the standard painting dialog and afterwards, fire off the found-a-switch cutscene
			GlobalCutsceneHandler.startTopLevelCutscene(new SwitchQueryCutscene(cameraPos, doorToOpen));
			return true;
	    }

		private class SwitchQueryCutscene : CutsceneCutscene
		{
			private Point oldPoint;
			private Point newPoint;
		    private WorldMapObject doorToOpen;

			/// <summary>
			/// The return point is read from the map's screen rectangle when this cutscene is
			/// constructed, which happens at query time, so scene 6 pans back to wherever the view
			/// was at that moment.
			/// </summary>
			public SwitchQueryCutscene(Point newPoint, WorldMapObject doorToOpen)
			{
				this.newPoint = newPoint;
				this.oldPoint = new Point();
				this.oldPoint.X = GlobalWorldMapHandler.getMap().getScreenRect().X;
				this.oldPoint.Y = GlobalWorldMapHandler.getMap().getScreenRect().Y;
			    this.doorToOpen = doorToOpen;
			}

			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch (newSceneID)
				{
					case 0:
						this.addToScene(new PaintingQueryCutscene());
						break;

					case 1:
						CutsceneText text1 = new CutsceneText(TextOverlay.Background.NORMAL_BG);
						text1.addSimpleLine("...Hm?");
						this.addToScene(text1);
						break;

					case 2:
						CutsceneText text2 = new CutsceneText(TextOverlay.Background.NORMAL_BG);
						text2.addSimpleLine("There's a switch behind this painting!");
						text2.addSimpleLine("Let's press it.");
						this.addToScene(text2);
						break;

					case 3:
						// Scenes 3 to 6 run in order: pan to newPoint, wait 200, open the door and
						// set the flag, wait 500, then pan back; both camera moves are given 40.
						CutsceneCameraMove move1 = new CutsceneCameraMove(newPoint, 40);
						this.addToScene(move1);
						break;

					case 4:
						CutsceneTimeDelay delay1 = new CutsceneTimeDelay(200);
						this.addToScene(delay1);
						break;

					case 5:
					    ((WorldMapHauntedHouseFrontWallDoor) doorToOpen).setDoorOpen();
						StaticGameVariables.variables.bHauntedHousePaintingSwitch = true;
						CutsceneTimeDelay delay2 = new CutsceneTimeDelay(500);
						this.addToScene(delay2);
						break;

					case 6:
						CutsceneCameraMove move2 = new CutsceneCameraMove(oldPoint, 40);
						this.addToScene(move2);
						break;

					case 7:
						this.setCutsceneDone();
						break;
				}
			}


		}
	}
}
