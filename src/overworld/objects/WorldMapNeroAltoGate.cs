/*
 * Builds a 1x4 gate whose drawing, collision and query all turn on the shared flag
 * bAltoOpenedGate. Before the flag is set, every tile blocks and a query picks one of two
 * cutscenes by checking for the "forestkey" key item. The key cutscene sets the flag after its
 * text scene; from then on the bars are no longer drawn, every tile is walkable and queries return
 * false. The pole is drawn in both states.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

// Object class for a locked gate.  This object includes the static drawing logic, as well
// as a query function that either opens the gate with the key or reports that it is locked.

namespace RPGEngine.overworld.objects
{
    public class WorldMapNeroAltoGate : WorldMapObject
    {
        public WorldMapNeroAltoGate(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 4))
        {
        }


        // Draw the gate and its pole.
        public override void Draw(GameTime gameTime,
                                  SpriteBatch sb,
                                  Rectangle pixelBounds)
        {
            // Only the bars depend on the flag; the pole is drawn afterwards, so it sits on top
            // where the two overlap (Y+245 to Y+289).
            if (!StaticGameVariables.variables.bAltoOpenedGate)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("altogate-gate"),
                        new Rectangle(pixelBounds.X + 35, 
                                      pixelBounds.Y + 68,
                                      21, 
                                      221),
                        Color.White);
            }
            sb.Draw(WorldSpriteHashtable.GetSprite("altogate-pole"),
                    new Rectangle(pixelBounds.X + 28, 
						          pixelBounds.Y + 245,
                                  29, 
						          114),
                    Color.White);
        }


        /// <summary>
        /// All four tiles share a single answer, so the gate never opens partway.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            if (StaticGameVariables.variables.bAltoOpenedGate)
                return WorldMapCollision.Type.OPEN;
            else
                return WorldMapCollision.Type.BLOCKED;
        }


        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // Once the gate is open, a query returns false and starts no cutscene.
            if (StaticGameVariables.variables.bAltoOpenedGate)
                return false;

            // The key is only looked up with hasItem; nothing in this class removes it from the
            // key items.
            if (StaticGameVariables.variables.getKeyItems().hasItem("forestkey"))
            {
                GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutsceneKey());
            }
            else
            {
                GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutsceneNoKey());
            }
            return true;
        }


        // Cutscene shown when the gate is checked without the key
        private class QueryCutsceneNoKey : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG);
                        text.addSimpleLine("The gate is locked.");
                        // The two empty lines separate the locked message from the remark that
                        // follows.
                        text.addSimpleLine("");
						text.addSimpleLine("");
                        text.addSimpleLine("Of course, you can probably break it with your");
						text.addSimpleLine("attacks, but with so many people watching, you");
						text.addSimpleLine("probably shouldn't.");
                        addToScene(text);
                        break;

                    case 1:
                        setCutsceneDone();
                        break;
                }
            }
        }

        // Cutscene shown when the gate is opened with the key
        private class QueryCutsceneKey : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG);
                        text.addSimpleLine("You opened the gate with the Forest Key.");
                        addToScene(text);
                        break;

                    case 1:
						// The flag is set in scene 1, after the text scene, so collision and
						// drawing switch to the open state only then, in the same step that ends
						// the cutscene.
						StaticGameVariables.variables.bAltoOpenedGate = true;
                        setCutsceneDone();
                        break;
                }
            }
        }
    }
}
