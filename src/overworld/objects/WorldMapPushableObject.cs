using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPushableObject : WorldMapCharacterObject
    {
        //can only push in 4 directions; pushes across a square breaks roughly 6 frames
        public WorldMapPushableObject(WorldMapLayer layer, Rectangle rect, string image)
            : base(layer, rect, new WorldMapCharacterFrames(image))
        {
        }

        public override WorldMapObject.objectTypes GetObjectType() { return WorldMapObject.objectTypes.PUSHABLE_ROCK; }

        //pushing the rock from a specific direction
        public void pushRockIfPossible(CharacterMovement.Direction direction)
        {
            // A new push is ignored while a move is in progress, so each push moves the rock at
            // most one tile.
            if (isMoving)
                return; //don't push if still in the middle of another motion
            
            //if pushing to the new index, then the block acts as if it were in that new spot right away
            Rectangle rockPosition = getObjectTileDimensions();
            switch (direction)
            {
                case CharacterMovement.Direction.UP:
                    int frontRockTileX = rockPosition.X;
                    // The tile ahead is checked against the bottom row of the object rectangle, so
                    // a taller object only tests its footprint row.
                    int frontRockTileY = rockPosition.Y + rockPosition.Height - 2;

                    // Only BLOCKED stops the rock; any other collision type lets it move.
                    if (mapLayer.getWorldMap().getCollisionOnTile(frontRockTileX, frontRockTileY) != WorldMapCollision.Type.BLOCKED) //rock can move
                    {
                        // The false argument is passed through unchanged to MoveYPosition.
                        MoveYPosition(-1, false);
                    }
                    break;
                case CharacterMovement.Direction.DOWN:
                    frontRockTileX = rockPosition.X;
                    frontRockTileY = rockPosition.Y + rockPosition.Height;

                    if (mapLayer.getWorldMap().getCollisionOnTile(frontRockTileX, frontRockTileY) != WorldMapCollision.Type.BLOCKED) //rock can move
                    {
                        MoveYPosition(1, false);
                    }
                    break;
                case CharacterMovement.Direction.LEFT:
                    frontRockTileX = rockPosition.X-1;
                    frontRockTileY = rockPosition.Y + rockPosition.Height-1;

                    if (mapLayer.getWorldMap().getCollisionOnTile(frontRockTileX, frontRockTileY) != WorldMapCollision.Type.BLOCKED) //rock can move
                    {
                        MoveXPosition(-1, false);
                    }
                    break;
                case CharacterMovement.Direction.RIGHT:
                    frontRockTileX = rockPosition.X+ rockPosition.Width;
                    frontRockTileY = rockPosition.Y + rockPosition.Height - 1;

                    if (mapLayer.getWorldMap().getCollisionOnTile(frontRockTileX, frontRockTileY) != WorldMapCollision.Type.BLOCKED) //rock can move
                    {
                        MoveXPosition(1, false);
                    }
                    break;
            }
        }
    }

    
}
