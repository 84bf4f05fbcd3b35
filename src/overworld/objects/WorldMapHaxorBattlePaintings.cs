/*
 * Places three painting tiles across a 5-wide row, at columns 0, 2 and 4. Interacting with a
 * painting that is still hanging starts a cutscene that fights it. The cutscene keeps a reference
 * to the owning object and marks that painting done when the battle is won. After the third win it
 * sets a persistent flag, pans the camera to open the linked door, and pans back. Passing
 * alreadyDone skips all three paintings and hides them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.battle;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
	public class WorldMapHaxorBattlePaintings : WorldMapObject
	{
		/// <summary>
		/// A painting that is done is no longer drawn and no longer starts a battle.
		/// </summary>
		protected bool painting1Done, painting2Done, painting3Done;
		WorldMapObject doorToOpen;

		/// <summary>
		/// lockedDoor must be a WorldMapHaxorPuzzleDoor, because setDoorOpen casts to that type and
		/// would throw otherwise.
		/// </summary>
		public WorldMapHaxorBattlePaintings(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool alreadyDone, WorldMapObject lockedDoor)
			: base(layer, new Rectangle(topLeftPtX, topLeftPtY, 5, 1))
		{
			painting1Done = painting2Done = painting3Done = alreadyDone;
			doorToOpen = lockedDoor;
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			// The pixel offsets 0, 180 and 360 line up with tile columns 0, 2 and 4, which implies
			// 90 pixels per tile.
			if (!painting1Done)
				sb.Draw(WorldSpriteHashtable.GetSprite("haxorpainting-battle1"),
						new Rectangle(pixelBounds.X, pixelBounds.Y, 90, 95), Color.White);
			if (!painting2Done)
				sb.Draw(WorldSpriteHashtable.GetSprite("haxorpainting-battle2"),
						new Rectangle(pixelBounds.X+180, pixelBounds.Y, 90, 95), Color.White);
			if (!painting3Done)
				sb.Draw(WorldSpriteHashtable.GetSprite("haxorpainting-battle1"),
						new Rectangle(pixelBounds.X+360, pixelBounds.Y, 90, 95), Color.White);
		}

		public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
		{
			if (X == 0 && !painting1Done)
			{
				GlobalCutsceneHandler.startTopLevelCutscene(new PaintingBattleCutscene(1, this));
			}
			else if (X == 2 && !painting2Done)
			{
				GlobalCutsceneHandler.startTopLevelCutscene(new PaintingBattleCutscene(2, this));
			}
			else if (X == 4 && !painting3Done)
			{
				GlobalCutsceneHandler.startTopLevelCutscene(new PaintingBattleCutscene(3, this));
			}

			// Returns false on every path, including when a battle has just started.
			return false;
		}

		protected void setDoorOpen()
		{
			((WorldMapHaxorPuzzleDoor)doorToOpen).setDoorOpen();
		}

		private class PaintingBattleCutscene : CutsceneCutscene
		{
			int painting;
			WorldMapHaxorBattlePaintings self;
			Point currentCameraPt;

			public PaintingBattleCutscene(int paintingIndex, WorldMapHaxorBattlePaintings self)
			{
				painting = paintingIndex;
				this.self = self;
				// Captures the camera position when the cutscene is made, so scene 7 can pan back
				// to where the player was looking.
				currentCameraPt = new Point(GlobalWorldMapHandler.getMap().getScreenRect().X, GlobalWorldMapHandler.getMap().getScreenRect().Y);
			}

			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch (newSceneID)
				{
					case 0:
						CutsceneText cst = new CutsceneText(TextOverlay.Background.NORMAL_BG);
						if (painting == 2)
							cst.addSimpleLine("It's a painting of an aggressive lizard.");
						else
							cst.addSimpleLine("It's a painting of a strange man.");
						cst.addSimpleLine("Whoa! The painting came to life!");
						this.addToScene(cst);
						break;

					case 1:
						this.addToScene(new CutsceneBattleTransition());
						break;

					case 2:
						// Painting 2 gets EnemyPainting2. Paintings 1 and 3 both get
						// EnemyPainting1.
						GlobalBattleHandler.machine = new BattleStateMachine(true);
						if (painting == 2)
							GlobalBattleHandler.machine.enemies.Add(new EnemyPainting2(500, 190));
						else
							GlobalBattleHandler.machine.enemies.Add(new EnemyPainting1(500, 190));
						Game1.currentState = Game1.GameState.BATTLE;
						break;

					case 4:
						// Only a win marks the painting done. Any other result leaves it hanging,
						// so it can be fought again.
						if (GlobalBattleHandler.battleResult == BattleStateMachine.BattleResult.WIN)
						{
							switch (painting)
							{
								case 1:
									self.painting1Done = true;
									break;

								case 2:
									self.painting2Done = true;
									break;

								case 3:
									self.painting3Done = true;
									break;
							}
						}
						GlobalWorldMapHandler.removeBattleTransition();
						this.addToScene(new CutsceneScreenTransition(15));
						break;

					case 5:
						// Scenes 5 to 7 each check that all three paintings are done, so the door
						// sequence plays only after the final win. Earlier wins add nothing to
						// these scenes.
						if (self.painting1Done && self.painting2Done && self.painting3Done)
						{
							StaticGameVariables.variables.bHaxorBattledPaintings = true;
							CutsceneCameraMove ccm = new CutsceneCameraMove(new Point(0, 570), 30);
							this.addToScene(ccm);
						}
						break;

					case 6:
						if (self.painting1Done && self.painting2Done && self.painting3Done)
						{
							self.setDoorOpen();
							CutsceneTimeDelay ctd = new CutsceneTimeDelay(400);
							this.addToScene(ctd);
						}
						break;

					case 7:
						if (self.painting1Done && self.painting2Done && self.painting3Done)
						{
							CutsceneCameraMove ccm2 = new CutsceneCameraMove(currentCameraPt, 30);
							this.addToScene(ccm2);
						}
						break;

					case 8:
						this.setCutsceneDone();
						break;
				}
			}
		}
	}
}
