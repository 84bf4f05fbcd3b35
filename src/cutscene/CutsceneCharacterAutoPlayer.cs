/*
 * A cutscene step that moves a player sprite one step in a given direction, using the same
 * TryToMove calls as normal movement. It counts as finished once the sprite is no longer moving.
 */
using Microsoft.Xna.Framework;
using RPGEngine.overworld.objects;
using RPGEngine.overworld;

using Direction = RPGEngine.overworld.CharacterMovement.Direction;

namespace RPGEngine.cutscene
{
    public class CutsceneCharacterAutoPlayer : CutsceneObject
    {
        private WorldMapPlayerObject playerSprite;
        private Direction dir;

        public CutsceneCharacterAutoPlayer(WorldMapPlayerObject playerSprite, Direction direction)
        {
            // A null sprite means the global player object, which is fetched here at construction
            // rather than when the step runs.
            if (playerSprite == null)
            {
                this.playerSprite = GlobalWorldMapHandler.getPlayerObject();
            }
            else
            {
                this.playerSprite = playerSprite;
            }
            this.dir = direction;
        }

        public void Update(GameTime gameTime)
        {
        }

        public bool isDone()
        {
            return !playerSprite.getIsMoving();
        }

        /// <summary>
        /// Direction.NONE does not start a move, and neither does any other value not listed, so
        /// isDone then depends only on whether the sprite was already moving.
        /// </summary>
        public void execute()
        {
            switch (dir)
            {
                case Direction.UP:
                    playerSprite.TryToMoveUp();
                    break;
                case Direction.DOWN:
                    playerSprite.TryToMoveDown();
                    break;
                case Direction.LEFT:
                    playerSprite.TryToMoveLeft();
                    break;
                case Direction.RIGHT:
                    playerSprite.TryToMoveRight();
                    break;
            }
        }
    }
}
