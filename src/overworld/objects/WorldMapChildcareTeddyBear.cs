/*
 * A one-tile daycare teddy bear that returns BLOCKED for its tile and draws a shadow under its
 * sprite. On query it starts a new cutscene whose second line mixes coloured text segments.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareTeddyBear: WorldMapObject
    {

        public WorldMapChildcareTeddyBear(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The 60 by 20 shadow sits 20 right and 70 down within the bounds. It is drawn before
            // the bear so it lies beneath it when the batch keeps call order.
            sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(pixelBounds.X + 20, pixelBounds.Y + 70, 60, 20), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("daycare-ted"), pixelBounds, Color.White);
        }


        private class QueryScene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        CutsceneText ct0 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        ct0.addSimpleLine("This teddy bear still has bite marks from when");
                        // The second line is built from segments: a name in
                        // GlobalCutsceneHandler.joshTextColour followed by the rest of the
                        // sentence in white. It is added with addComplexLine because addSimpleLine
                        // takes only a plain string.
                        TextWriterLine twl = new TextWriterLine();
                        twl.Add(new ColourText(GlobalCutsceneHandler.joshTextColour, "Josh"));
                        twl.Add(new ColourText(Color.White, " pretended to be a dragon and mauled it."));
                        ct0.addComplexLine(twl);
                        addToScene(ct0);
                        break;
                    case 1:
                        // Scene 1 only marks the cutscene done.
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
