/*
 * Controls the player character on the world map: it turns and steps the player one tile at a
 * time, queries the tile in front of it, fires walk-on-tile triggers, and draws either the normal
 * character frames or one of several special poses. Each TryToMove method sets the facing first,
 * then asks the map to push a rock on the target tile, tests collision, moves allies and finally
 * steps; requests made while a step is in progress are ignored. Update advances a frame counter
 * that drawCharacterSprite reads for animated poses. A nested static helper animates smoke while
 * GlobalWorldMapHandler.smokeBallOn is set.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.misc;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPlayerObject : WorldMapCharacterObject
    {
        /// <summary>
        /// Holds the pixel bounds from the most recent Draw call, and reallyDraw repeats the draw
        /// there. Until Draw has run once, it is an empty rectangle at 0,0.
        /// </summary>
        Rectangle oldSpriteBounds;
        /// <summary>
        /// When true, moving onto a new tile does not call the map's onWalkOnTile. It is set
        /// through setSuppressChangeTileTrigger.
        /// </summary>
        bool suppressChange;
        /// <summary>
        /// Frame counter for the animated special poses (ids 6, 8 and 10). Update wraps it for each
        /// pose, and it keeps its value across pose changes until resetSpecialSpriteFrame is
        /// called.
        /// </summary>
        int frameSprite;

        public WorldMapPlayerObject(WorldMapLayer layer, int tileLocationX, int tileLocationY, WorldMapCharacterFrames frames)
            : base(layer, new Rectangle(tileLocationX, tileLocationY, 1, 1), frames)
        {
            this.specialSpriteId = 0;
            this.suppressChange = false;
        }

        public override WorldMapObject.objectTypes GetObjectType()
        {
            return WorldMapObject.objectTypes.PLAYER;
        }

        public void TryToMoveLeft()
        {
            if (this.isMoving)
            {
                return;
            }

            // The facing changes even when the step turns out to be blocked, so a blocked key
            // press still turns the player.
            setFaceDirection(CharacterMovement.Direction.LEFT);

            Rectangle tileRect = this.getObjectTileDimensions();
            // The push is attempted before the collision test, so the test sees the target tile as
            // it is after any push.
            mapLayer.getWorldMap().pushRockOnTile(tileRect.X - 1, tileRect.Y, CharacterMovement.Direction.LEFT);
            if (mapLayer.getWorldMap().getCollisionOnTile(tileRect.X - 1, tileRect.Y) == WorldMapCollision.Type.BLOCKED)
            {
                return;
            }
            
            // Allies are moved only once the step is known to be unblocked.
            GlobalWorldMapHandler.moveAlliesWithPlayer(CharacterMovement.Direction.LEFT);

            Microsoft.Xna.Framework.Point point = mapLayer.getWorldMap().getTopLeftTile();
            bool scootDown = false;
            // The flag passed to MoveXPosition is true when the player's column lies left of the
            // screen's middle column. Example: top-left tile X 10 and a screen 14 tiles wide give
            // 10 + 7 = 17, so a player at column 16 sets the flag and one at 17 does not.
            if (tileRect.X < point.X + mapLayer.pixelsToTiles(mapLayer.getWorldMap().getScreenRect().Width, 0).X / 2)
            {
                scootDown = true;
            }
            MoveXPosition(-1, scootDown);
        }

        public void TryToMoveRight()
        {
            if (this.isMoving)
            {
                return;
            }

            setFaceDirection(CharacterMovement.Direction.RIGHT);
            
            Rectangle tileRect = this.getObjectTileDimensions();
            mapLayer.getWorldMap().pushRockOnTile(tileRect.X + 1, tileRect.Y, CharacterMovement.Direction.RIGHT);
            if (mapLayer.getWorldMap().getCollisionOnTile(tileRect.X + 1, tileRect.Y) == WorldMapCollision.Type.BLOCKED)
            {
                return;
            }
            
            GlobalWorldMapHandler.moveAlliesWithPlayer(CharacterMovement.Direction.RIGHT);

            Microsoft.Xna.Framework.Point point = mapLayer.getWorldMap().getTopLeftTile();
            bool scootUp = false;
            // Mirror of the left case: the flag is true when the column is right of the middle.
            // With top-left X 10 and a screen 14 tiles wide, column 18 sets it and column 17 does
            // not.
            if (tileRect.X > point.X + mapLayer.pixelsToTiles(mapLayer.getWorldMap().getScreenRect().Width, 0).X / 2)
            {
                scootUp = true;
            }
            MoveXPosition(1, scootUp);
        }

        public void TryToMoveUp()
        {
            if (this.isMoving)
            {
                return;
            }

            setFaceDirection(CharacterMovement.Direction.UP);

            Rectangle tileRect = this.getObjectTileDimensions();
            mapLayer.getWorldMap().pushRockOnTile(tileRect.X, tileRect.Y - 1, CharacterMovement.Direction.UP);
            if (mapLayer.getWorldMap().getCollisionOnTile(tileRect.X, tileRect.Y - 1) == WorldMapCollision.Type.BLOCKED)
            {
                return;
            }

            GlobalWorldMapHandler.moveAlliesWithPlayer(CharacterMovement.Direction.UP);

            Microsoft.Xna.Framework.Point point = mapLayer.getWorldMap().getTopLeftTile();
            bool scootLeft = false;
            // The vertical checks use <= and >= rather than strict comparisons, so on the exact
            // middle row the flag is set for both up and down moves.
            if (tileRect.Y <= point.Y + mapLayer.pixelsToTiles(0, mapLayer.getWorldMap().getScreenRect().Height).Y / 2)
            {
                scootLeft = true;
            }
            MoveYPosition(-1, scootLeft);
        }

        public void TryToMoveDown()
        {
            if (this.isMoving)
            {
                return;
            }

            setFaceDirection(CharacterMovement.Direction.DOWN);

            Rectangle tileRect = this.getObjectTileDimensions();
            mapLayer.getWorldMap().pushRockOnTile(tileRect.X, tileRect.Y + 1, CharacterMovement.Direction.DOWN);
            if (mapLayer.getWorldMap().getCollisionOnTile(tileRect.X, tileRect.Y + 1) == WorldMapCollision.Type.BLOCKED)
            {
                return;
            }

            GlobalWorldMapHandler.moveAlliesWithPlayer(CharacterMovement.Direction.DOWN);

            Microsoft.Xna.Framework.Point point = mapLayer.getWorldMap().getTopLeftTile();
            bool scootRight = false;
            if (tileRect.Y >= point.Y + mapLayer.pixelsToTiles(0, mapLayer.getWorldMap().getScreenRect().Height).Y / 2)
            {
                scootRight = true;
            }
            MoveYPosition(1, scootRight);
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Draw records its bounds so that reallyDraw can repeat the draw at the same place
            // without being given bounds.
            this.oldSpriteBounds = pixelBounds;
            base.Draw(gameTime, sb, pixelBounds);
        }

        public void reallyDraw(GameTime gameTime, SpriteBatch sb)
        {
            base.Draw(gameTime, sb, oldSpriteBounds);
        }

        public bool doPlayerQuery()
        {
            // No query is made while a step is in progress.
            if (this.isMoving)
            {
                return false;
            }

            int queryTileX = 0;
            int queryTileY = 0;
            Rectangle tileRect = this.getObjectTileDimensions();
            // The queried tile is the neighbour in moveDirection.
            switch (moveDirection)
            {
                case CharacterMovement.Direction.UP:
                    queryTileX = tileRect.X;
                    queryTileY = tileRect.Y - 1;
                    break;
                case CharacterMovement.Direction.LEFT:
                    queryTileX = tileRect.X - 1;
                    queryTileY = tileRect.Y;
                    break;
                case CharacterMovement.Direction.RIGHT:
                    queryTileX = tileRect.X + 1;
                    queryTileY = tileRect.Y;
                    break;
                case CharacterMovement.Direction.DOWN:
                // Any other direction value falls through to the tile below.
                default:
                    queryTileX = tileRect.X;
                    queryTileY = tileRect.Y + 1;
                    break;
            }
            return mapLayer.getWorldMap().doQueryOnTile(queryTileX, queryTileY, StaticUtilities.getOppositeDirection(this.moveDirection));
        }

        public void setSuppressChangeTileTrigger(bool suppress)
        {
            this.suppressChange = suppress;
        }

        protected override void onCharacterChangeTile(int newX, int newY)
        {
            // While suppressed, tile changes trigger nothing here.
            if (!this.suppressChange)
            {
                mapLayer.getWorldMap().onWalkOnTile(newX, newY, moveDirection);
            }
        }

        protected override void drawCharacterSprite(SpriteBatch sb, Rectangle pixelBounds, Color tint)
        {
            // Ids 1 to 10 each replace the normal frames with a specific sprite at its own offset
            // and size. Any other id, including the 0 set by the constructor, falls to the base
            // drawing with optional smoke.
            if (this.specialSpriteId == 1)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("player-ko-1"), new Rectangle(pixelBounds.X + 12, pixelBounds.Y + 5, 76, 93), Color.White);
            }
            else if (this.specialSpriteId == 2)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("player-ko-2"), new Rectangle(pixelBounds.X + 3, pixelBounds.Y + 57, 106, 53), Color.White);
            }
            else if (this.specialSpriteId == 3)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("player-ko-3"), new Rectangle(pixelBounds.X - 6, pixelBounds.Y + 57, 114, 53), Color.White);
            }
            else if (this.specialSpriteId == 4)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("player-ko-4"), new Rectangle(pixelBounds.X + 21, pixelBounds.Y + 18, 83, 84), Color.White);
            }
            else if (this.specialSpriteId == 5)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("liam-ko-1"), new Rectangle(pixelBounds.X - 8, pixelBounds.Y + 57, 110, 53), Color.White);
            }
            else if (this.specialSpriteId == 6)
            {
                // Id 6 cycles over 20 Update ticks: counts 0 to 9 show player-cape-1 and counts 10
                // to 19 show player-cape-2.
                if (frameSprite < 10)
                {
                    sb.Draw(WorldSpriteHashtable.GetSprite("player-cape-1"), pixelBounds, Color.White);
                }
                else
                {
                    sb.Draw(WorldSpriteHashtable.GetSprite("player-cape-2"), pixelBounds, Color.White);
                }
            }
            else if (this.specialSpriteId == 7)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("player-cape-3"), pixelBounds, Color.White);
            }
            else if (this.specialSpriteId == 8)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("player-cape-panic-body"), pixelBounds, Color.White);
                // The id 8 counter runs 0 to 9. The head is drawn 3 pixels left for counts 0 to 4
                // and 3 pixels right for counts 5 to 9, shaking it against the body. pixelBounds
                // is a struct parameter, so this shift stays local to the call.
                if (frameSprite < 5)
                {
                    pixelBounds.X -= 3;
                }
                else
                {
                    pixelBounds.X += 3;
                }
                sb.Draw(WorldSpriteHashtable.GetSprite("player-cape-panic-head"), pixelBounds, Color.White);
            }
            else if (this.specialSpriteId == 9)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("player-cape-floor-transition"), pixelBounds, Color.White);
            }
            else if (this.specialSpriteId == 10)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("player-cape-floor-body"), pixelBounds, Color.White);
                // The id 10 counter runs 0 to 59. The head drops 4 pixels for counts 0 to 5 and 13
                // to 17 and sits level otherwise, giving two short bobs per 60-tick cycle.
                if (frameSprite < 6 || (frameSprite > 12 && frameSprite < 18))
                {
                    pixelBounds.Y += 4;
                }
                sb.Draw(WorldSpriteHashtable.GetSprite("player-cape-floor-head"), pixelBounds, Color.White);
            }
            else
            {
                // With the smoke ball on, the tint passed to the base drawing is replaced by a
                // fixed purple, and the smoke is drawn before the character.
                if (GlobalWorldMapHandler.smokeBallOn)
                {
                    tint = new Color(220, 140, 245);
                    PlayerSmokeBallSmoke.Draw(sb, pixelBounds);
                }
                base.drawCharacterSprite(sb, pixelBounds, tint);
            }
        }

        public override void Update(GameTime gameTime)
        {
            // Only the animated poses advance the counter; ids 6, 8 and 10 wrap it at 20, 10 and
            // 60 ticks.
            if (this.specialSpriteId == 6)
            {
                this.frameSprite++;
                frameSprite = frameSprite % 20;
            }
            else if (this.specialSpriteId == 8)
            {
                this.frameSprite++;
                frameSprite = frameSprite % 10;
            }
            else if (this.specialSpriteId == 10)
            {
                this.frameSprite++;
                frameSprite = frameSprite % 60;
            }
            // The smoke updates on every tick whatever the pose, so its frame returns to 0 as soon
            // as the smoke ball is off.
            PlayerSmokeBallSmoke.Update(gameTime);
            base.Update(gameTime);
        }

        /// <summary>
        /// Call this when switching to an animated pose to start it from its first frame; otherwise
        /// the counter carries over from the previous pose.
        /// </summary>
        public void resetSpecialSpriteFrame()
        {
            this.frameSprite = 0;
        }

        /// <summary>
        /// The state is static, so all player objects share one smoke animation and every call to
        /// Update advances it.
        /// </summary>
        static class PlayerSmokeBallSmoke
        {
            /// <summary>
            /// Smoke frame from 0 to 59, advanced once per Update while smokeBallOn is set.
            /// </summary>
            static int frame;
            static float smallRotation;
            static float bigRotation;

            public static void Draw(SpriteBatch sb, Rectangle pixelBounds)
            {
                // The small cloud sits 40 pixels right and rises 3 pixels and grows 1 pixel per
                // frame. Its alpha, 255 - 10*frame, is clamped at 0: at frame 20 the alpha is 55,
                // and from frame 26 the cloud is invisible.
                sb.Draw(WorldSpriteHashtable.GetSprite("smokeballcloud1"),
                    new Rectangle(pixelBounds.X + 40, pixelBounds.Y - frame * 3, 5 + frame, 5 + frame),
                    null,
                    new Color(220, 70, 245, (int)(byte)Math.Max(0, 255 - frame * 10)),
                    smallRotation,
                    new Vector2(10, 10), SpriteEffects.None, 0);

                // A second cloud starts after frame 30. frameRed runs 1 to 29 and follows the same
                // rise and fade, starting 15 pixels square and 65 pixels right.
                if (frame > 30)
                {
                    int frameRed = frame - 30;
                    sb.Draw(WorldSpriteHashtable.GetSprite("smokeballcloud2"),
                        new Rectangle(pixelBounds.X + 65, pixelBounds.Y - frameRed * 3, 15 + frameRed, 15 + frameRed),
                        null,
                        new Color(220, 70, 245, (int)(byte)Math.Max(0, 255 - frameRed * 10)),
                        bigRotation,
                        new Vector2(25, 25), SpriteEffects.None, 0);
                }
            }

            public static void Update(GameTime gameTime)
            {
                if (GlobalWorldMapHandler.smokeBallOn)
                {
                    frame++;
                    frame = frame % 60;

                    // Both rotations are re-rolled each time the frame wraps back to 0, each to a
                    // whole degree from 0 to 359.
                    if (frame == 0)
                    {
                        smallRotation = MathHelper.ToRadians(StaticUtilities.getRNG().Next(360));
                        bigRotation = MathHelper.ToRadians(StaticUtilities.getRNG().Next(360));
                    }
                }
                else
                {
                    // Turning the smoke off rewinds it, so the next use starts from frame 0.
                    frame = 0;
                }
            }
        }
    }
}
