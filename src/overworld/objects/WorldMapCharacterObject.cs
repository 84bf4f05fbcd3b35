/*
 * Handles a map character that moves whole tiles while drawing a smooth, pixel-by-pixel slide
 * between them. A move call stretches the object's tile rectangle over both the start and
 * destination tiles and sets the pixel distance left to travel. Each Update then steps a pixel
 * offset toward the destination by moveSpeed. When the distance runs out, Update shrinks the
 * rectangle back to its cached size at the destination and calls onCharacterChangeTile. Drawing
 * and the screen position add this offset to the rectangle's tile origin. Update also advances the
 * walk-frame and overhead-bubble animations.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.battle;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
    public class WorldMapCharacterObject : WorldMapObject
    {
        protected bool isMoving;
        private bool movesWithScreen;
        protected CharacterMovement.Direction moveDirection;
        protected int moveSpeed;

        /// <summary>
        /// Pixels still to travel in the current move; this is the number of tiles times the pixels
        /// per tile along that axis.
        /// </summary>
        private int movePixelsRemaining;
        /// <summary>
        /// Pixel offset added to the rectangle's origin while moving. For DOWN and RIGHT it grows
        /// from 0 to the full distance, because the origin stays on the start tile. For UP and LEFT
        /// it shrinks from the full distance to 0, because the origin is already on the destination
        /// tile.
        /// </summary>
        private int movePixelsRectOffset;
        /// <summary>
        /// The tile size before the rectangle was stretched for a move, kept so it can be restored
        /// when the move ends.
        /// </summary>
        private int cachedWidthTiles;
        private int cachedHeightTiles;

        public enum OverheadBubble
        {
            NONE,
            DOTDOTDOT,
            QUESTION,
            EXCLAM,
            SWEAT
        };

        private OverheadBubble bubble;
        /// <summary>
        /// Animation step for EXCLAM and SWEAT bubbles; it resets whenever a new bubble is set.
        /// </summary>
        private byte bubbleFrame;

        // dimensions of the image
        private int imgWidth;
        private int imgHeight;

        protected byte specialSpriteId;

        // pointers to graphics
        private WorldMapCharacterFrames images;

        // internal frame sprite counters..
        private int walkFrameCounter;
        private int currentWalkFrame;

        // constructor/destructor
        public WorldMapCharacterObject(WorldMapLayer layer, Rectangle objectDims,
            WorldMapCharacterFrames frames)
            : base(layer, objectDims)
        {
            moveDirection = CharacterMovement.Direction.DOWN;
            isMoving = false;
            movesWithScreen = false;
            movePixelsRemaining = 0;
            movePixelsRectOffset = 0;
            moveSpeed = 5;

            walkFrameCounter = 0;
            currentWalkFrame = 0;

            images = frames;

            bubble = OverheadBubble.NONE;
            bubbleFrame = 0;

            // The sprite's pixel size comes from its size in tiles, measured once here.
            Point tilePixels = layer.getPixelsPerTile();
            imgWidth = objectDims.Width * tilePixels.X;
            imgHeight = objectDims.Height * tilePixels.Y;
        }

        // privileged tweaking methods
        public void setMoveSpeed(int speed)
        {
            moveSpeed = speed;
        }

        /**
         * y-movement, instead of y positioning.
         * 
         * move is based on bounding box starting at an x,y offset.  
         * Move will check if there's collision with the bounds in the direction of movement.
         */
        public void MoveYPosition(int deltaY, bool movesScreen = false)
        {
            // A move is allowed only from rest; callers check getIsMoving first.
            if (isMoving)
                throw new Exception("Attempted to move a sprite while it is already moving");

            Rectangle objDims = getObjectTileDimensions();
            cachedWidthTiles = objDims.Width;
            cachedHeightTiles = objDims.Height;
            Point pixelsPerTile = mapLayer.getPixelsPerTile();

            // For an upward move the origin jumps to the destination at once. Example: Y = 5 with
            // deltaY = -2 gives Y = 3 and height 1 + 2 = 3, covering tiles 3 to 5 while moving.
            if (deltaY<0)
            {
                objDims.Y += deltaY;
                moveDirection = CharacterMovement.Direction.UP;
            } else {
                moveDirection = CharacterMovement.Direction.DOWN;
            }
            // The stretched rectangle covers the start and destination tiles together, so other
            // objects see both tiles as taken for the whole move.
            objDims.Height += Math.Abs(deltaY);

            isMoving = true;
            movesWithScreen = movesScreen;
            setObjectTileDimensions(objDims);
            movePixelsRemaining = Math.Abs(deltaY)*pixelsPerTile.Y;
            // Example with 32-pixel tiles: deltaY = 1 gives 32 pixels remaining and an offset of
            // 0, while deltaY = -1 gives an offset of 32 that counts down to 0.
            if (moveDirection == CharacterMovement.Direction.DOWN)
                movePixelsRectOffset = 0;
            else
                movePixelsRectOffset = movePixelsRemaining;
        }

        public void MoveXPosition(int deltaX, bool movesScreen = false)
        {
            if (isMoving)
                throw new Exception("Attempted to move a sprite while it is already moving");

            Rectangle objDims = getObjectTileDimensions();
            cachedWidthTiles = objDims.Width;
            cachedHeightTiles = objDims.Height;
            Point pixelsPerTile = mapLayer.getPixelsPerTile();

            if (deltaX<0)
            {
                objDims.X += deltaX;
                moveDirection = CharacterMovement.Direction.LEFT;
            } else {
                moveDirection = CharacterMovement.Direction.RIGHT;
            }

            // Same stretching as MoveYPosition, done along the X axis.
            objDims.Width += Math.Abs(deltaX);
            isMoving = true;
            movesWithScreen = movesScreen;
            setObjectTileDimensions(objDims);
            movePixelsRemaining = Math.Abs(deltaX)*pixelsPerTile.X;
            if (moveDirection == CharacterMovement.Direction.RIGHT)
                movePixelsRectOffset = 0;
            else
                movePixelsRectOffset = movePixelsRemaining;
        }

        // accessor methods
        public bool getIsMoving()
        {
            return isMoving;
        }

        public CharacterMovement.Direction getMovementDirection()
        {
            return moveDirection;
        }

        /// <summary>
        /// Every tile the object covers blocks movement, including the stretched area during a
        /// move.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public void setFaceDirection(CharacterMovement.Direction dir)
        {
            moveDirection = dir;
        }

        /// <summary>
        /// Hook called once at the end of each move, with the final tile origin.
        /// </summary>
        protected virtual void onCharacterChangeTile(int newX, int newY)
        { }

        public void setOverheadBubble(OverheadBubble bubble)
        {
            this.bubble = bubble;
            this.bubbleFrame = 0;
        }

        // PlottableObject methods
        public override void Update(GameTime gameTime)
        {
            // bubble anim
            if (bubble == OverheadBubble.EXCLAM)
                bubbleFrame = (byte)((bubbleFrame + 1) % 8);
            else if (bubble == OverheadBubble.SWEAT)
                bubbleFrame = (byte)((bubbleFrame + 1) % 23);

            // The move finishes on the first call where fewer than moveSpeed pixels remain. A
            // distance that is an exact multiple of moveSpeed therefore spends one more call
            // moving 0 pixels.
            if (isMoving)
            {
                int movedThisIteration = 0;

                // update rectangles based on orientation
                if (moveDirection==CharacterMovement.Direction.DOWN
                    || moveDirection==CharacterMovement.Direction.RIGHT)
                {
                    // Example: 32 pixels at speed 5 takes six steps of 5, reaching offset 30 with
                    // 2 remaining, then this branch adds the last 2.
                    if (movePixelsRemaining < moveSpeed)
                    {
                        movePixelsRectOffset += movePixelsRemaining;
                        movedThisIteration = movePixelsRemaining;
                        movePixelsRemaining = 0;

                        isMoving = false;
                        Rectangle objDims = getObjectTileDimensions();
                        // The origin moves to the far end of the stretched rectangle. Example: Y =
                        // 5, height 2, cached height 1 gives Y = 6.
                        objDims.X = objDims.X + objDims.Width - cachedWidthTiles;
                        objDims.Y = objDims.Y + objDims.Height - cachedHeightTiles;
                        objDims.Width = cachedWidthTiles;
                        objDims.Height = cachedHeightTiles;
                        setObjectTileDimensions(objDims);

                        // isMoving is already false here, so the hook sees a character at rest.
                        onCharacterChangeTile(objDims.X, objDims.Y);
                    }
                    else
                    {
                        movePixelsRemaining -= moveSpeed;
                        movePixelsRectOffset += moveSpeed;
                        movedThisIteration = moveSpeed;
                    }
                }
                else
                {
                    if (movePixelsRemaining < moveSpeed)
                    {
                        movePixelsRectOffset -= movePixelsRemaining;
                        movedThisIteration = movePixelsRemaining;
                        movePixelsRemaining = 0;

                        isMoving = false;
                        Rectangle objDims = getObjectTileDimensions();
                        // For UP and LEFT the origin already sits on the destination, so only the
                        // size needs restoring.
                        objDims.Width = cachedWidthTiles;
                        objDims.Height = cachedHeightTiles;
                        setObjectTileDimensions(objDims);

                        onCharacterChangeTile(objDims.X, objDims.Y);
                    }
                    else
                    {
                        movePixelsRemaining -= moveSpeed;
                        movePixelsRectOffset -= moveSpeed;
                        movedThisIteration = moveSpeed;
                    }
                }
                
                // move the screen
                if (movesWithScreen)
                {
                    // The screen rectangle shifts by the same pixels the character moved, which
                    // keeps the view locked to it.
                    Rectangle scrollRect = mapLayer.getWorldMap().getScreenRect();
                    switch (moveDirection)
                    {
                        case CharacterMovement.Direction.DOWN:
                            scrollRect.Y += movedThisIteration;
                            break;
                        case CharacterMovement.Direction.RIGHT:
                            scrollRect.X += movedThisIteration;
                            break;
                        case CharacterMovement.Direction.LEFT:
                            scrollRect.X -= movedThisIteration;
                            break;
                        case CharacterMovement.Direction.UP:
                            scrollRect.Y -= movedThisIteration;
                            break;
                    }
                    mapLayer.getWorldMap().setScreenRect(scrollRect);
                }
            }
            
            // update graphics
            if (isMoving)
            {
                // Frames advance more often at higher speeds. The gap is max(14 - moveSpeed, 4),
                // so at speed 5 the frame changes every 10 calls, and any speed of 10 or more
                // gives every 5 calls.
                if (walkFrameCounter == 0 || walkFrameCounter > Math.Max(14-moveSpeed,4))
                {
                    currentWalkFrame = (currentWalkFrame+1) % 4;
                    walkFrameCounter = 1;
                }
                else
                    walkFrameCounter++;
            }
            else
            {
                // When stopped, frame 1 moves to 2 and frame 3 to 0, so a character at rest always
                // shows frame 0 or 2.
                walkFrameCounter = 0;
                if (currentWalkFrame == 1)
                    currentWalkFrame = 2;
                else if (currentWalkFrame == 3)
                    currentWalkFrame = 0;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Turns the tile-origin pixel rectangle into the sliding position by adding the move
        /// offset along the axis of movement; it has no effect at rest.
        /// </summary>
        protected void addMoveOffsets(ref Rectangle rect)
        {
            if (!isMoving) return;

            if (moveDirection == CharacterMovement.Direction.DOWN
                || moveDirection == CharacterMovement.Direction.UP)
            {
                rect.Y += movePixelsRectOffset;
            }
            else
            {
                rect.X += movePixelsRectOffset;
            }
        }

        /// <summary>
        /// Picks the four-frame set for the facing direction, with DOWN as the default, and draws
        /// frame currentWalkFrame. Each frame array needs at least four entries.
        /// </summary>
        protected virtual void drawCharacterSprite(SpriteBatch sb, Rectangle pixelBounds, Color tint)
        {
            string[] imageArray;

            switch (moveDirection)
            {
                case CharacterMovement.Direction.UP:
                    imageArray = images.up;
                    break;
                case CharacterMovement.Direction.RIGHT:
                    imageArray = images.right;
                    break;
                case CharacterMovement.Direction.LEFT:
                    imageArray = images.left;
                    break;
                default:
                    imageArray = images.down;
                    break;
            }

            sb.Draw(WorldSpriteHashtable.GetSprite(imageArray[currentWalkFrame]),
                pixelBounds, tint);
        }

        /// <summary>
        /// Returns the character's pixel position relative to the top-left of the screen rectangle,
        /// including any slide in progress.
        /// </summary>
        public Point getPreciseCharacterScreenLocation()
        {
            Rectangle objDims = getObjectTileDimensions();
            Point pixPerTile = mapLayer.getWorldMap().getPixelsPerTile();
            Rectangle pixelBounds = new Rectangle(objDims.X * pixPerTile.X,
                objDims.Y * pixPerTile.Y, 0, 0);
            addMoveOffsets(ref pixelBounds);

            Rectangle scrollRect = mapLayer.getWorldMap().getScreenRect();
            return new Point(pixelBounds.X - scrollRect.X, pixelBounds.Y - scrollRect.Y);
        }

        public void setSpecialSprite(byte id)
        {
            specialSpriteId = id;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // draw the character's sprite
            pixelBounds.Width = imgWidth;
            // The box grows by 4 pixels on each side and by 8 pixels upward; its bottom edge stays
            // where it was.
            pixelBounds.Height = imgHeight;
            addMoveOffsets(ref pixelBounds);
            pixelBounds.Y = pixelBounds.Y-8;
            pixelBounds.X = pixelBounds.X-4;
            pixelBounds.Width = pixelBounds.Width+8;
            pixelBounds.Height = pixelBounds.Height+8;


            // shadow the character
            Rectangle shadowRect = new Rectangle(pixelBounds.X+25, pixelBounds.Y + 95, pixelBounds.Width-50, 10);
            // The shadow sits 25 pixels in from each side of the enlarged box, 95 pixels below its
            // top, and is 10 pixels tall. It is drawn before the sprite so the sprite covers it.
            sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"),
                shadowRect, Color.White);

            drawCharacterSprite(sb, pixelBounds, Color.White);


            // overhead bubbler
            if (bubble != OverheadBubble.NONE)
            {
                Texture2D sprite = null;

                switch (bubble)
                {
                    case OverheadBubble.DOTDOTDOT:
                        sprite = WorldSpriteHashtable.GetSprite("charbubble-dotdotdot");
                        break;
                    case OverheadBubble.QUESTION:
                        sprite = WorldSpriteHashtable.GetSprite("charbubble-question");
                        break;
                    case OverheadBubble.EXCLAM:
                        // EXCLAM uses an 8-step cycle: image 1 for steps 0 to 3 and image 2 for
                        // steps 4 to 7.
                        if (bubbleFrame < 4)
                            sprite = WorldSpriteHashtable.GetSprite("charbubble-exclam1");
                        else
                            sprite = WorldSpriteHashtable.GetSprite("charbubble-exclam2");
                        break;
                    case OverheadBubble.SWEAT:
                        // SWEAT uses a 23-step cycle: image 1 for steps 0 to 6, image 2 for 7 to
                        // 13, and no bubble for 14 to 22, so it blinks.
                        if (bubbleFrame < 7)
                            sprite = WorldSpriteHashtable.GetSprite("charbubble-sweat1");
                        else if (bubbleFrame < 14)
                            sprite = WorldSpriteHashtable.GetSprite("charbubble-sweat2");
                        break;
                }

                if (sprite!=null)
                {
                    // The bubble is 60 by 60 pixels and placed above the enlarged sprite box.
                    sb.Draw(sprite, new Rectangle(pixelBounds.X + 15, pixelBounds.Y - 65, 60, 60), Color.White);
                }
            }
        }
    }
}
