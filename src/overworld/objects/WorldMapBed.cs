/*
 * Bed furniture for the overworld. WorldMapBed is a plain obstacle drawn with the "bed" sprite.
 * WorldMapSleepableBed adds an interaction: its query handler passes a shared BedQuery to the
 * global cutscene handler. That cutscene's scene callback then queues a text box for scene 0, a
 * CutsceneInnHeal for scene 1, and marks itself done at scene 2.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
    public class WorldMapBed : WorldMapObject
    {
        /// <summary>
        /// The rectangle passed to the base starts at the given top-left point and is one column
        /// wide and two rows tall.
        /// </summary>
        public WorldMapBed(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("bed"), pixelBounds, Color.White);
        }
    }

    public class WorldMapSleepableBed : WorldMapBed
    {
        public WorldMapSleepableBed(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, topLeftPtX, topLeftPtY)
        {
        }

        private class BedQuery : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        CutsceneText ct0 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        ct0.addSimpleLine("These beds look very comfortable!");
                        ct0.addSimpleLine("Maybe you can just rest your eyes here...");
                        addToScene(ct0);
                        break;
                    case 1:
                        addToScene(new CutsceneInnHeal());
                        break;
                    case 2:
                        setCutsceneDone();
                        break;
                }
            }
        }

        /// <summary>
        /// One static instance is shared by every sleepable bed and reused on each query, unlike
        /// the daycare props, which build a new scene per query.
        /// </summary>
        private static BedQuery sleepScene = new BedQuery();

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            GlobalCutsceneHandler.startTopLevelCutscene(sleepScene);
            return true;
        }


    }
}
