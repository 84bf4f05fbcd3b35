/*
 * A painting (ID 5) hiding a Royal Potion. Until the shared flag bHauntedHouseRoyalPotion is set,
 * a query runs a longer cutscene that replays the plain painting text, reveals the bottle and
 * tries to give it to an ally. The flag is set only when an ally actually receives the item, so a
 * full inventory leaves the potion for a later query.
 */
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.battle;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
	public class WorldMapHauntedHousePaintingWithRoyalPotion : WorldMapHauntedHousePainting
	{
		public WorldMapHauntedHousePaintingWithRoyalPotion(WorldMapLayer layer,
							   int topLeftPtX,
							   int topLeftPtY) :
			base(layer, topLeftPtX, topLeftPtY, 5)
		{
		    
		}

	    public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
	    {
			// If the player already took the potion, pull up the standard painting dialog
			if (StaticGameVariables.variables.bHauntedHouseRoyalPotion)
			    return base.doQueryOnTile(X, Y, queryFrom);

			// Otherwise, pull up the standard painting dialog and afterwards, fire off the found-a-potion cutscene
			GlobalCutsceneHandler.startTopLevelCutscene(new SwitchQueryCutscene());
			return true;
	    }

		private class SwitchQueryCutscene : CutsceneCutscene
		{
			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch (newSceneID)
				{
					case 0:
						// Adding the inherited PaintingQueryCutscene as a scene element makes the
						// ordinary painting line play before the discovery text.
						this.addToScene(new PaintingQueryCutscene());
						break;

					case 1:
						CutsceneText text1 = new CutsceneText(TextOverlay.Background.NORMAL_BG);
						text1.addSimpleLine("...Hm?");
						this.addToScene(text1);
						break;

					case 2:
						CutsceneText text2 = new CutsceneText(TextOverlay.Background.NORMAL_BG);
						text2.addSimpleLine("There's a bottle of Royal Potion behind this");
                        text2.addSimpleLine("painting!");
						this.addToScene(text2);
						break;

					case 3:
						// A null ally means nobody could take the potion; the flag stays false, so
						// the whole sequence plays again on the next query.
						BattleAlly ally = GlobalBattleHandler.addItemToFirstFreeAlly("royalpotion");
						CutsceneText text3 = new CutsceneText(TextOverlay.Background.NORMAL_BG);
						if (ally == null)
						{
							text3.addSimpleLine("...But you can't fit any more items!");
						}
						else
						{
							text3.addSimpleLine(ally.getName() + " took it.");
							StaticGameVariables.variables.bHauntedHouseRoyalPotion = true;
						}
						this.addToScene(text3);
						break;

					case 4:
						this.setCutsceneDone();
						break;
				}
			}


		}
	}
}
