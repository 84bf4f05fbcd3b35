/*
 * A blocking 1x1 painting whose sprite name is built from a numeric ID and which answers any query
 * by starting a short cutscene with one line of text. The nested PaintingQueryCutscene is
 * protected so that subclasses can reuse this plain dialog as the first scene of their own
 * cutscenes.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

// Base class for the haunted house paintings

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHousePainting : WorldMapObject
    {
        private string paintIDString;
        public WorldMapHauntedHousePainting(WorldMapLayer layer,
                                   int topLeftPtX,
                                   int topLeftPtY,
                                   byte paintingID) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            // For example, paintingID 2 gives "ghostpainting2"; the name is built once here and
            // reused on every Draw.
            paintIDString = "ghostpainting" + paintingID;
        }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.BLOCKED;
		}


        public override void Draw(GameTime gameTime,
                                  SpriteBatch sb,
                                  Rectangle pixelBounds)
        {
			sb.Draw(WorldSpriteHashtable.GetSprite(paintIDString),
						pixelBounds,
						Color.White);
        }

	    /// <summary>
	    /// X, Y and the facing direction are ignored: every query starts a fresh cutscene and
	    /// returns true.
	    /// </summary>
	    public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
	    {
			GlobalCutsceneHandler.startTopLevelCutscene(new PaintingQueryCutscene());
	        return true;
	    }


		protected class PaintingQueryCutscene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    // Scene 0 holds the only content, and scene 1 ends the cutscene.
                    case 0:
                        CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG);
                        text.addSimpleLine("What a lovely painting.");
                        addToScene(text);
                     break;

                    case 1:
                        setCutsceneDone();
                        break;
                }
            }
        }
    }
}
