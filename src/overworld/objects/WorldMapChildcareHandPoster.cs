/*
 * A one-tile daycare wall poster that returns BLOCKED for its tile and is drawn stretched to its
 * pixel bounds. On query it starts a new cutscene that shows a short description and then ends.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareHandPoster: WorldMapObject
    {

        public WorldMapChildcareHandPoster(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("daycare-handposter"), pixelBounds, Color.White);
        }


        private class QueryScene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        CutsceneText ct0 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        ct0.addSimpleLine("This hand-painting poster was made on a day you weren't");
                        ct0.addSimpleLine("at child care.");
                        // The empty string puts a blank line between the two parts of the
                        // description.
                        ct0.addSimpleLine("");
                        ct0.addSimpleLine("Good thing, too, because they later found out the paint");
                        ct0.addSimpleLine("had lead in it.");
                        addToScene(ct0);
                        break;
                    case 1:
                        // Scene 1 ends the cutscene after the text from scene 0; no further scene
                        // ids are handled.
                        setCutsceneDone();
                        break;
                }
            }
        }


        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // Each query builds a new QueryScene, starts it as a top-level cutscene and returns
            // true.
            GlobalCutsceneHandler.startTopLevelCutscene(new QueryScene());
            return true;
        }

    }
}
