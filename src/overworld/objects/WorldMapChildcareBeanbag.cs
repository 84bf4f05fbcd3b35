/*
 * A one-tile daycare beanbag that returns BLOCKED for its tile and draws a shadow beneath its
 * sprite. On query it starts a new cutscene that shows one line of text and then ends.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareBeanbag : WorldMapObject
    {

        public WorldMapChildcareBeanbag(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The shadow is 70 by 15, offset 10 right and 83 down, so it is wider and lower than
            // the ball's 50 by 15 strip. It is drawn before the beanbag so it sits underneath when
            // the batch keeps call order.
            sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(pixelBounds.X+10, pixelBounds.Y+83, 70, 15), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("daycare-beanbag"), pixelBounds, Color.White);
        }


        private class QueryScene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    // Scene 0 queues the single text line; when scene 1 comes, the cutscene marks
                    // itself done without adding anything.
                    case 0:
                        CutsceneText ct0 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        ct0.addSimpleLine("This beanbag looks like someone heavy has just sat in it.");
                        addToScene(ct0);
                        break;
                    case 1:
                        setCutsceneDone();
                        break;
                }
            }
        }


        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            GlobalCutsceneHandler.startTopLevelCutscene(new QueryScene());
            return true;
        }

    }
}
