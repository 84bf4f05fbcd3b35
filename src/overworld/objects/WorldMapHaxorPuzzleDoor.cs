/*
 * Doors set into wall tiles, plus a painted-on door that never opens. The haunted-house door is a
 * one-tile front wall with no side borders, and its isOpen flag decides both collision and
 * interaction. When closed it blocks and a query starts its stored prompt cutscene; when open it
 * lets the player through and ignores queries. setDoorOpen sets the flag to true, and nothing here
 * sets it back. The Haxor puzzle door keeps that behaviour but paints its own background, while
 * the fake door always blocks and always answers a query with a short message.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld.mapgeneration;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHouseFrontWallDoor : WorldMapHauntedHouseFrontWall
    {
        protected bool isOpen;
        /// <summary>
        /// Built once in the constructor and started again on every query of a closed door, not
        /// created anew each time.
        /// </summary>
        private WorldMapHauntedHouseFrontWallDoor.DoorQueryCutscene queryScene;

        public WorldMapHauntedHouseFrontWallDoor(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool isInitiallyOpen) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1), false, false)
        {
            isOpen = isInitiallyOpen;
            queryScene = new DoorQueryCutscene();
        }
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            if (isOpen)
                return WorldMapCollision.Type.OPEN;
            return WorldMapCollision.Type.BLOCKED;
        }

        /// <summary>
        /// Returning false while open leaves the query unhandled by this door. A closed door starts
        /// the prompt and reports the query as handled.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            if (isOpen)
                return false;

            cutscene.GlobalCutsceneHandler.startTopLevelCutscene(queryScene);
            return true;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The base draw ensures the white pixel exists, fills the tile with wallColour and
            // adds the bottom border. The open branch below relies on that white pixel.
            base.Draw(gameTime, sb, pixelBounds);

            // The doorway is 70×90 pixels, inset 10 right and 5 down. It is drawn black when open
            // and as the door sprite when closed.
            Rectangle doorRect = new Rectangle(pixelBounds.X + 10, pixelBounds.Y + 5, 70, 90);
            if (isOpen)
                sb.Draw(cutscene.ScreenTransitions.whitePixel, doorRect, Color.Black);
            else
                sb.Draw(WorldSpriteHashtable.GetSprite("ghostpuzzledoor"), doorRect, Color.White);
        }

        public void setDoorOpen()
        {
            // The sound plays on every call, even when the door is already open.
            audio.MusicHandler.playSoundEffect("metaldooropen");
            isOpen = true;
        }

        class DoorQueryCutscene : cutscene.CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                // Scene 0 shows the question, and when the scene ID becomes 1 the cutscene is
                // marked done.
                switch (newSceneID)
                {
                    case 0: // puzzle scene
                        {
                            cutscene.CutsceneText text = new cutscene.CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                            text.addSimpleLine("How does this door open?");
                            addToScene(text);
                        }
                        break;
                    case 1:
                        setCutsceneDone();
                        break;
                }
            }
        }
    }

    public class WorldMapHaxorPuzzleDoor : WorldMapHauntedHouseFrontWallDoor
    {
        public WorldMapHaxorPuzzleDoor(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool isInitiallyOpen) : base(layer, topLeftPtX, topLeftPtY, isInitiallyOpen)
        {
            
        }

        /// <summary>
        /// Replaces the inherited draw entirely, so it must ensure the white pixel itself. It fills
        /// with the Haxor castle colour instead of wallColour and draws no bottom border.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            cutscene.ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            sb.Draw(cutscene.ScreenTransitions.whitePixel, pixelBounds, HaxorCastle.wallColour);

            Rectangle doorRect = new Rectangle(pixelBounds.X + 10, pixelBounds.Y + 5, 70, 90);
            if (isOpen)
                sb.Draw(cutscene.ScreenTransitions.whitePixel, doorRect, Color.Black);
            else
                sb.Draw(WorldSpriteHashtable.GetSprite("ghostpuzzledoor"), doorRect, Color.White);
        }
    }

    public class WorldMapHaxorFakeDoor : WorldMapObject
    {
        class QueryCutscene : RPGEngine.cutscene.CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        {
                            RPGEngine.cutscene.CutsceneText text = new RPGEngine.cutscene.CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                            text.addSimpleLine("This door is painted on...");
                            addToScene(text);
                        }
                        break;
                    case 1:
                        setCutsceneDone();
                        break;
                }
            }
        }

        /// <summary>
        /// Inside this class the name cutscene refers to this field, which is why the namespace is
        /// written out in full as RPGEngine.cutscene.
        /// </summary>
        QueryCutscene cutscene;

        public WorldMapHaxorFakeDoor(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.cutscene = new QueryCutscene();
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            RPGEngine.cutscene.ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            sb.Draw(RPGEngine.cutscene.ScreenTransitions.whitePixel, pixelBounds, HaxorCastle.wallColour);

            // Always a plain black doorway, in the same place and size as an open puzzle door, yet
            // the tile still blocks.
            sb.Draw(RPGEngine.cutscene.ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 10, pixelBounds.Y + 5, 70, 90), Color.Black);
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            RPGEngine.cutscene.GlobalCutsceneHandler.startTopLevelCutscene(cutscene);
            return true;
        }
    }
}
