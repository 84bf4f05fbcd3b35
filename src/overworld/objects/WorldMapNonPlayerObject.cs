/*
 * Handles a non-player character on a 1×1 tile. While idle and allowed to wander, it counts Update
 * calls until a random limit is reached. It then tries a one-tile step in a random direction, but
 * only if the world map reports that tile as OPEN. A query turns the NPC to face the given
 * direction unless it is mid-move. The subclass starts a text cutscene on each accepted query, and
 * that cutscene's base class pauses wandering until it ends. A special sprite id can replace the
 * normal walking sprite with a fixed image.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.battle;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.overworld.mapgeneration;

namespace RPGEngine.overworld.objects
{
    public class WorldMapNonPlayerObject : WorldMapCharacterObject
    {
        protected bool doesWander;
        private short wanderCounter;
        private short maxWanderCounter;

        // constructor
        public WorldMapNonPlayerObject(WorldMapLayer layer, int tilePosX, int tilePosY, 
            WorldMapCharacterFrames frames, bool wander = false)
            : base(layer, new Rectangle(tilePosX, tilePosY, 1, 1), frames)
        {
            doesWander = wander;
            // Next(150, 450) gives a limit from 150 to 449 calls.
            maxWanderCounter = (short)StaticUtilities.getRNG().Next(150, 450);
        }

        // methods
        public override void Update(GameTime gameTime)
        {
            // The counter advances only at rest, so the wait starts again after each step ends.
            if (!isMoving && doesWander)
            {
                wanderCounter++;
                if (wanderCounter > maxWanderCounter)
                {
                    maxWanderCounter = (short)StaticUtilities.getRNG().Next(150, 450);
                    // The counter resets even if the chosen direction turns out to be blocked, so
                    // a blocked attempt waits a full new interval.
                    wanderCounter = 0;
                    doRandomWander();
                }
            }

            base.Update(gameTime);
        }

        private void doRandomWander()
        {
            // Next(4) returns 0 to 3, so each of the four directions is equally likely.
            CharacterMovement.Direction dir = numberToDirection(StaticUtilities.getRNG().Next(4));
            Rectangle objectDims = getObjectTileDimensions();
            int checkX, checkY;
            WorldMapCollision.Type collType;

            switch (dir)
            {
                case CharacterMovement.Direction.UP:
                    checkX = objectDims.X;
                    checkY = objectDims.Y - 1;
                    collType = mapLayer.getWorldMap().getCollisionOnTile(checkX, checkY);
                    if (collType == WorldMapCollision.Type.OPEN)
                        MoveYPosition(-1, false);
                    break;
                case CharacterMovement.Direction.DOWN:
                    checkX = objectDims.X;
                    checkY = objectDims.Y + 1;
                    collType = mapLayer.getWorldMap().getCollisionOnTile(checkX, checkY);
                    if (collType == WorldMapCollision.Type.OPEN)
                        MoveYPosition(1, false);
                    break;
                case CharacterMovement.Direction.LEFT:
                    checkX = objectDims.X-1;
                    checkY = objectDims.Y;
                    collType = mapLayer.getWorldMap().getCollisionOnTile(checkX, checkY);
                    if (collType == WorldMapCollision.Type.OPEN)
                        MoveXPosition(-1, false);
                    break;
                case CharacterMovement.Direction.RIGHT:
                    checkX = objectDims.X + 1;
                    checkY = objectDims.Y;
                    collType = mapLayer.getWorldMap().getCollisionOnTile(checkX, checkY);
                    if (collType == WorldMapCollision.Type.OPEN)
                        MoveXPosition(1, false);
                    break;
            }
        }

        private CharacterMovement.Direction numberToDirection(int num)
        {
            switch (num)
            {
                case 0:
                    return CharacterMovement.Direction.UP;
                case 1:
                    return CharacterMovement.Direction.DOWN;
                case 2:
                    return CharacterMovement.Direction.LEFT;
                case 3:
                // Any value outside 0 to 2 maps to RIGHT.
                default:
                    return CharacterMovement.Direction.RIGHT;
            }
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // A query is refused while moving. Otherwise the NPC faces the given direction, and
            // the query counts as handled.
            if (isMoving) return false;
            setFaceDirection(queryFrom);
            return true;
        }

        public bool getDoesWander()
        {
            return doesWander;
        }

        public void setDoesWander(bool wander)
        {
            doesWander = wander;
        }

        protected override void drawCharacterSprite(SpriteBatch sb, Rectangle pixelBounds, Color tint)
        {
            // Id 0 draws the normal directional sprite, and ids 1 to 5 draw fixed images. Any
            // other id draws nothing.
            switch (specialSpriteId)
            {
                default:
                    break;
                case 0:
                    base.drawCharacterSprite(sb, pixelBounds, tint);
                    break;
                case 1:
                    // The small 28×26 image is drawn first, so the main sprite appears on top of
                    // it.
                    sb.Draw(WorldSpriteHashtable.GetSprite("rottentomato"), new Rectangle(pixelBounds.X + 64, pixelBounds.Y + 9, 28, 26), Color.White);
                    sb.Draw(WorldSpriteHashtable.GetSprite("kingdavid-throw-1"), pixelBounds, tint);
                    break;
                case 2:
                    sb.Draw(WorldSpriteHashtable.GetSprite("kingdavid-throw-2"), pixelBounds, tint);
                    break;
                case 3:
                    // This image is drawn 6 pixels higher than the normal box.
                    pixelBounds.Y = pixelBounds.Y - 6;
                    sb.Draw(WorldSpriteHashtable.GetSprite("richard-down-1b"), pixelBounds, tint);
                    break;
                case 4:
                    sb.Draw(WorldSpriteHashtable.GetSprite("kingdavid-down-1a"), pixelBounds, tint);
                    break;
                case 5:     // "pistrello-guard" sleeping sprite
                    sb.Draw(WorldSpriteHashtable.GetSprite("pistrello-guard-sleep"), pixelBounds, tint);
                    break;
            }
        }
    }

    public class WorldMapNewNonPlayerObject : WorldMapNonPlayerObject
    {
        /// <summary>
        /// Dialogue for the query cutscene. The first entry opens the text box and the others are
        /// added as extra lines, so at least one string is required.
        /// </summary>
        public string[] textStrings;

        public WorldMapNewNonPlayerObject(WorldMapLayer layer, int X, int Y, WorldMapCharacterFrames frames,
            bool wanders, CharacterMovement.Direction initialFace, string[] strings) :
            base(layer, X, Y, frames, wanders)
        {
            setFaceDirection(initialFace);
            textStrings = strings;
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            if (!base.doQueryOnTile(X, Y, queryFrom)) // this sets facing and checks if moving
                return false;

            // Starts a new top-level cutscene on each accepted query.
            GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene(this));

            return true;
        }

        // ================================================================================================

        private class QueryCutscene : CutsceneWanderingNPCQuery
        {
            public QueryCutscene(WorldMapNonPlayerObject obj)
                : base(obj)
            { }

            protected override void onCutsceneSceneChange(int newSceneID)
            {
                // Scene 0 shows the text, and reaching scene 1 ends the cutscene, which also
                // restores the NPC's wander flag.
                switch (newSceneID)
                {
                    case 0:
                        WorldMapNewNonPlayerObject speaker = (WorldMapNewNonPlayerObject)character;

                        // the first (background) must be set
                        CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, speaker.textStrings[0]);

                        // now add in any additional lines
                        for (int i = 1; i < speaker.textStrings.Length; i++)
                            text.addSimpleLine(speaker.textStrings[i]);

                        addToScene(text);
                        break;
                    case 1: // finished
                        setCutsceneDone();
                        break;
                }
            }
        }
    }
}
