/*
 * A one-tile daycare beach ball that returns BLOCKED for its tile and draws a shadow under its
 * sprite. When queried, it starts a fresh cutscene that shows a three-line description and then
 * finishes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareBall: WorldMapObject
    {

        public WorldMapChildcareBall(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The shadow is a 50 by 15 strip placed 20 right and 77 down inside the pixel bounds.
            // It is drawn first so that, when the batch keeps call order, the ball covers it.
            sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(pixelBounds.X + 20, pixelBounds.Y + 77, 50, 15), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("daycare-beachball"), pixelBounds, Color.White);
        }


        private class QueryScene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        CutsceneText ct0 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        ct0.addSimpleLine("It's a beach ball. It always gets hit over the fence");
                        ct0.addSimpleLine("though, and Mrs. Crotchet has to go outside and");
                        ct0.addSimpleLine("get it.");
                        addToScene(ct0);
                        break;
                    // Scene 1 only marks the cutscene done after the text queued in scene 0.
                    case 1:
                        setCutsceneDone();
                        break;
                }
            }
        }


        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // A new QueryScene is built for every query, so its instance fields never carry over
            // from an earlier interaction.
            GlobalCutsceneHandler.startTopLevelCutscene(new QueryScene());
            return true;
        }

    }
}
