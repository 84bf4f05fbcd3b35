/*
 * A cutscene step that moves an overworld character a number of tiles in one direction by calling
 * MoveXPosition or MoveYPosition. It reports done once the character is no longer moving. Update
 * does nothing here; the character itself carries out the movement.
 */
using Microsoft.Xna.Framework;
using RPGEngine.overworld.objects;

using Direction = RPGEngine.overworld.CharacterMovement.Direction;

namespace RPGEngine.cutscene
{
    public class CutsceneCharacterMove : CutsceneObject
    {
        private WorldMapCharacterObject man;
        private Direction dir;
        private int tiles;
        /// <summary>
        /// False unless setMovesScreen is called before execute. The value is passed unchanged to
        /// the move call.
        /// </summary>
        private bool movesScreen;

        public CutsceneCharacterMove(WorldMapCharacterObject character, Direction direction, int spaces)
        {
            this.man = character;
            this.dir = direction;
            this.tiles = spaces;
        }

        public void Update(GameTime gameTime)
        {
        }

        public void setMovesScreen(bool moveScreen)
        {
            movesScreen = moveScreen;
        }

        public bool isDone()
        {
            return !man.getIsMoving();
        }

        public void execute()
        {
            // Zero tiles starts no movement, so the step is done as soon as the character is not
            // moving.
            if (tiles == 0)
            {
                return;
            }

            switch (dir)
            {
                // Tiles is a positive count that becomes a signed offset here. UP and LEFT are
                // negative, so moving up 3 passes -3 to MoveYPosition.
                case Direction.UP:
                    man.MoveYPosition(-tiles, movesScreen);
                    break;
                case Direction.DOWN:
                    man.MoveYPosition(tiles, movesScreen);
                    break;
                case Direction.LEFT:
                    man.MoveXPosition(-tiles, movesScreen);
                    break;
                case Direction.RIGHT:
                    man.MoveXPosition(tiles, movesScreen);
                    break;
            }
        }
    }
}
