/*
 * A haunted-house character built on DonSpriteHauntedHouse that reports BLOCKED on its tile. On
 * query it passes the query direction to setFaceDirection and then starts a new one-line cutscene
 * whose text box is given a name string.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapHauntedHouseSecretDon : DonSpriteHauntedHouse
    {

        public WorldMapHauntedHouseSecretDon(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, topLeftPtX, topLeftPtY)
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        private class QueryCutscene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        CutsceneText ct0 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Don");
                        ct0.addSimpleLine("It's a secret to everybody.");
                        addToScene(ct0);
                        break;
                    // Scene 1 only marks the cutscene done; the single line queued in scene 0 is
                    // the whole exchange.
                    case 1:
                        setCutsceneDone();
                        break;
                }
            }
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // setFaceDirection runs before startTopLevelCutscene, so the facing change is made
            // before the cutscene begins.
            setFaceDirection(queryFrom);
            GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene());
            return true;
        }



    }
}
