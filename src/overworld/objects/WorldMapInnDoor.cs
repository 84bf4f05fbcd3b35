/*
 * A one-tile inn door that blocks movement and, when queried, shows a sign-style notice about
 * reservations instead of opening. Each query builds a new notice cutscene that shows its text in
 * scene 0 and is marked done when the scene ID reaches 1. The query is always reported as handled.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapInnDoor : WorldMapObject
    {
        class QueryCutscene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        { // Display information.
                            CutsceneText text = new CutsceneText(TextOverlay.Background.SIGN, null);
                            text.addSimpleLine("Please make reservations for this room at the");
                            text.addSimpleLine("front counter.");
                            text.addSimpleLine("Everyone is welcome (except health inspectors).");

                            addToScene(text);
                        }
                        break;
                    case 1:
                        setCutsceneDone();
                        break;
                }
            }
        }

        public WorldMapInnDoor(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {

        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The sprite is stretched to fill the whole pixel bounds.
            sb.Draw(WorldSpriteHashtable.GetSprite("inndoor"), pixelBounds, Color.White);
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // A fresh cutscene is made per query, so no scene state carries over from one query to
            // the next.
            GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene());
            return true;
        }
    }
}
