/*
 * A statue object two tiles wide and three tall. Only row 2 blocks movement and responds to a
 * query, where it shows a fixed sign-style text cutscene. The statue builds one PenQueryCutscene
 * in its constructor and starts that same instance on every query.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;


namespace RPGEngine.overworld.objects
{
    /// <summary>
    /// The statue of Reggie Jones, the pen-clicking champion.
    /// </summary>
    public class WorldMapPenStatue : WorldMapObject
    {
        private PenQueryCutscene query;

        public WorldMapPenStatue(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 3))
        {
            query = new PenQueryCutscene();
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Only row 2 is solid. Rows 0 and 1 stay open, so characters can walk behind the upper
            // part of the statue.
            if (Y == 2)
            {
                return WorldMapCollision.Type.BLOCKED;
            }
            else
            {
                return WorldMapCollision.Type.OPEN;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("penstatue"), pixelBounds, Color.White);
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // Queries on the open rows return false and do nothing.
            if (Y == 2)
            {
                GlobalCutsceneHandler.startTopLevelCutscene(query);
                return true;
            }

            return false;
        }
    }

    public class PenQueryCutscene : CutsceneCutscene
    {
        private CutsceneText text;

        /// <summary>
        /// The text is built once and reused each time this cutscene runs.
        /// </summary>
        public PenQueryCutscene()
        {
            text = new CutsceneText(TextOverlay.Background.SIGN, null);
            text.addSimpleLine("This statue is dedicated to our greatest athlete, Reginald");
            text.addSimpleLine("Jones.");
            text.addSimpleLine("");
            text.addSimpleLine("Born here in Nero, he became the world champion of");
            text.addSimpleLine("pen-clicking.");
            text.addSimpleLine("His personal best is 22Hz.");
        }

        /// <summary>
        /// Scene 0 shows the text. Scene 1 comes after it and ends the cutscene.
        /// </summary>
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0:
                    addToScene(text);
                    break;
                case 1:
                    setCutsceneDone();
                    break;
            }
        }
    }
}
