/*
 * Moves a character to a target tile as a small cutscene of its own. It makes one straight move
 * along one axis, then one along the other, then an optional facing change. The start tile is read
 * when execute runs, and onCutsceneSceneChange adds a CutsceneCharacterMove for each scene, sized
 * from the difference between start and end.
 */
using System;
using Microsoft.Xna.Framework;
using RPGEngine.overworld.objects;

using Direction = RPGEngine.overworld.CharacterMovement.Direction;

namespace RPGEngine.cutscene
{
    public class CutsceneCharacterMoveTo : CutsceneCutscene
    {
        private WorldMapCharacterObject man;
        private Point startPoint, endPoint;
        private bool verticalFirst;
        private Direction face;

        public CutsceneCharacterMoveTo(WorldMapCharacterObject character, Point endPoint, bool moveVerticallyFirst, Direction finishFaceDir)
        {
            this.man = character;
            this.endPoint = endPoint;
            this.verticalFirst = moveVerticallyFirst;
            this.face = finishFaceDir;
        }

        public override void execute()
        {
            // Read here rather than in the constructor, so moves made earlier in a cutscene are
            // counted. It is assigned before base.execute is called.
            startPoint = new Point(man.getObjectTileDimensions().X, man.getObjectTileDimensions().Y);

            base.execute();
        }

        private void addMoveVertical()
        {
            int dif = endPoint.Y - startPoint.Y;

            // An axis with no difference adds nothing to its scene.
            if (dif == 0) { return; }

            CutsceneCharacterMove move = new CutsceneCharacterMove(man, ((dif < 0) ? Direction.UP : Direction.DOWN), Math.Abs(dif));
            addToScene(move);
        }

        private void addMoveHorizontal()
        {
            int dif = endPoint.X - startPoint.X;

            if (dif == 0) { return; }

            CutsceneCharacterMove move = new CutsceneCharacterMove(man, ((dif < 0) ? Direction.LEFT : Direction.RIGHT), Math.Abs(dif));
            addToScene(move);
        }

        /// <summary>
        /// For example, going from (3,5) to (7,2) with verticalFirst set, scene 0 adds a 3-tile UP
        /// move and scene 1 a 4-tile RIGHT move. Scene 2 then sets the facing and ends the
        /// cutscene.
        /// </summary>
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0:
                    if (verticalFirst)
                    {
                        addMoveVertical();
                    }
                    else
                    {
                        addMoveHorizontal();
                    }
                    break;
                case 1:
                    if (verticalFirst)
                    {
                        addMoveHorizontal();
                    }
                    else
                    {
                        addMoveVertical();
                    }
                    break;
                case 2:
                    // Direction.NONE keeps whatever facing the last move left.
                    if (face != Direction.NONE)
                    {
                        man.setFaceDirection(face);
                    }
                    setCutsceneDone();
                    break;
            }
        }
    }
}
