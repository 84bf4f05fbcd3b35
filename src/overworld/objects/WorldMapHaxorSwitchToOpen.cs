/*
 * Places a floor switch that opens a linked door the first time it is walked on. The pressed state
 * is read from a persistent game flag, so the switch stays pressed after a reload. The cutscene
 * pans the camera to a fixed point, opens the door after a pause, waits, and pans back.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
	public class WorldMapHaxorSwitchToOpen : WorldMapObject
	{
		private bool pressed;
		private WorldMapObject doorToOpen;

		public WorldMapHaxorSwitchToOpen(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, WorldMapObject doorToOpen)
			: base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
			// Starting from the saved flag means the switch, once pressed, shows green and never
			// fires its cutscene again.
			pressed = StaticGameVariables.variables.bHaxorPressedSwitch;
			this.doorToOpen = doorToOpen;
		}
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			HauntedHouseSwitch.DrawSwitch(sb, pixelBounds.X, pixelBounds.Y, pressed ? OrderedSwitchPuzzleBase.greenColour : OrderedSwitchPuzzleBase.redColour, pressed);
		}

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}

		public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
		{
			if (!pressed)
			{
				pressed = true;
				// pressed is set before the cutscene starts, so stepping on the switch again
				// during the cutscene does nothing.
				GlobalCutsceneHandler.startTopLevelCutscene(new PuzzleSolveCutscene(doorToOpen));
				StaticGameVariables.variables.bHaxorPressedSwitch = true;
			}
		}

		private class PuzzleSolveCutscene : CutsceneCutscene
		{
			Point oldPoint;
			WorldMapObject doorToOpen;

			public PuzzleSolveCutscene(WorldMapObject doorToOpen)
			{
				oldPoint = new Point();
				// Saves the camera position from when the switch was pressed, so scene 3 can
				// restore it.
				oldPoint.X = GlobalWorldMapHandler.getMap().getScreenRect().X;
				oldPoint.Y = GlobalWorldMapHandler.getMap().getScreenRect().Y;
				this.doorToOpen = doorToOpen;
			}

			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch (newSceneID)
				{
					case 0:
						CutsceneCameraMove ccm = new CutsceneCameraMove(new Point(395, 732), 50);
						this.addToScene(ccm);
						break;

					case 1:
						CutsceneTimeDelay ctd = new CutsceneTimeDelay(200);
						this.addToScene(ctd);
						break;

					case 2:
						((WorldMapHauntedHouseFrontWallDoor)(doorToOpen)).setDoorOpen();
						ctd = new CutsceneTimeDelay(400);
						this.addToScene(ctd);
						break;

					case 3:
						CutsceneCameraMove ccm2 = new CutsceneCameraMove(oldPoint, 50);
						this.addToScene(ccm2);
						break;

					case 4:
						this.setCutsceneDone();
						break;
				}
			}
		}
	}
}
