/*
 * WorldMapHauntedHousePuzzle.cs
 * Description: These are all the implementations, classes, and functions that went into the haunted house puzzles.
 */

using System;
using System.Linq;
using Microsoft.Xna.Framework;
using RPGEngine.cutscene;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPGEngine.overworld;
using RPGEngine.battle;
using RPGEngine.audio;
using RPGEngine.overworld.objects;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
    /// <summary>
    /// Builds the haunted house's interactive objects: two ordered-switch puzzles and a right/wrong
    /// switch pair that open a front-wall door, plus scenery objects that each report per-tile
    /// collision and draw sprites relative to their pixel bounds. Each puzzle lists its switch
    /// points, overrides the completion hook, and starts a cutscene that pans the camera to the
    /// door, opens it and pans back to where the screen was. Progress is kept in
    /// StaticGameVariables flags: the ghost puzzles set theirs inside the solve cutscene, the Mr.
    /// Maloo right switch sets its flag before its cutscene starts, and the wrong switch checks
    /// that flag to decide whether to start a battle. There are also a bobbing ally sprite that
    /// fades out, a fly-covered carcass, and a painting that each open a text cutscene when
    /// queried.
    /// </summary>
    public class WorldMapGhost3SwitchPuzzle : OrderedSwitchPuzzleBase
    {
        /// <summary>
        /// Handed to the solve cutscene, which casts it to WorldMapHauntedHouseFrontWallDoor, so it
        /// must be that type or the cast throws InvalidCastException when scene 2 runs.
        /// </summary>
        private WorldMapObject doorToOpen;

        /// <summary>
        /// The saved flag's current value is read once here and passed to the base as a bool, while
        /// the three switch points are appended in argument order, which is the order they must be
        /// pressed.
        /// </summary>
        public WorldMapGhost3SwitchPuzzle(WorldMapLayer layer, WorldMapObject hud, WorldMapObject doorToOpen, Point switch1, Point switch2, Point switch3)
            : base(layer, hud, StaticGameVariables.variables.bHauntedHouse3SwitchPuzzle)
        {
            this.doorToOpen = doorToOpen;

            switchesToPressInOrder.Add(switch1);
            switchesToPressInOrder.Add(switch2);
            switchesToPressInOrder.Add(switch3);
        }

        /// <summary>
        /// Only starts the cutscene; the door and the saved flag are both changed later, in scene 2
        /// of that cutscene.
        /// </summary>
        protected override void onPuzzleCompletion()
        {
            GlobalCutsceneHandler.startTopLevelCutscene(new Puzzle3SolveCutscene(doorToOpen));
        }

        /// <summary>
        /// Scene-by-scene sequence: pan the camera to the door, wait, open the door and save the
        /// flag, wait, pan back, then finish.
        /// </summary>
        private class Puzzle3SolveCutscene : CutsceneCutscene
        {
            private Point oldPoint;
            private WorldMapObject doorToOpen;

            public Puzzle3SolveCutscene(WorldMapObject doorToOpen)
                : base()
            {
                // The screen rectangle's top-left is captured when the cutscene object is built,
                // which happens at puzzle completion, so scene 3 can return the camera to exactly
                // where the player was looking.
                oldPoint = new Point();
                oldPoint.X = GlobalWorldMapHandler.getMap().getScreenRect().X;
                oldPoint.Y = GlobalWorldMapHandler.getMap().getScreenRect().Y;
                this.doorToOpen = doorToOpen;
            }

            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        // Pans the camera to screen position (180, 0), where the door is shown,
                        // with a duration argument of 40.
                        CutsceneCameraMove cameraMove1 = new CutsceneCameraMove(new Point(180, 0), 40);
                        this.addToScene(cameraMove1);
                        break;
                    case 1:
                        // Pause of 200 after the pan so the view settles before the door changes.
                        CutsceneTimeDelay delay = new CutsceneTimeDelay(200);
                        this.addToScene(delay);
                        break;
                    case 2:
                        ((WorldMapHauntedHouseFrontWallDoor)doorToOpen).setDoorOpen();
                        // The door opens and the solved flag is saved in the same scene, once the
                        // camera is already on the door.
                        StaticGameVariables.variables.bHauntedHouse3SwitchPuzzle = true;
                        // Longer pause of 500 so the opened door stays on screen before the camera
                        // leaves.
                        CutsceneTimeDelay delay2 = new CutsceneTimeDelay(500);
                        this.addToScene(delay2);
                        break;
                    case 3:
                        // Returns the camera to the position captured in the constructor, at the
                        // same duration of 40 as the outward pan.
                        CutsceneCameraMove cameraMove2 = new CutsceneCameraMove(oldPoint, 40);
                        this.addToScene(cameraMove2);
                        break;
                    case 4:
                        // Ending at scene 4 hands control back to the world map.
                        this.setCutsceneDone();
                        break;
                }
            }
        }
    }

    public class WorldMapGhost5SwitchPuzzle : OrderedSwitchPuzzleBase
    {
        private WorldMapObject doorToOpen;

        /// <summary>
        /// Unlike the three-switch puzzle, the switch positions here are fixed in code rather than
        /// passed in by the caller.
        /// </summary>
        public WorldMapGhost5SwitchPuzzle(WorldMapLayer layer, WorldMapObject hud, WorldMapObject doorToOpen)
            : base(layer, hud, StaticGameVariables.variables.bHauntedHouse5SwitchPuzzle)
        {
            this.doorToOpen = doorToOpen;

            // Five tile points in the order they must be pressed: (22,21) first and (21,11) last;
            // changing the order changes the solution.
            switchesToPressInOrder.Add(new Point(22, 21));
            switchesToPressInOrder.Add(new Point(24, 6));
            switchesToPressInOrder.Add(new Point(23, 16));
            switchesToPressInOrder.Add(new Point(12, 9));
            switchesToPressInOrder.Add(new Point(21, 11));
        }
         
        /// <summary>
        /// Starts the solve cutscene; the flag is saved inside it, in scene 2, together with
        /// opening the door.
        /// </summary>
        protected override void onPuzzleCompletion()
        {
            GlobalCutsceneHandler.startTopLevelCutscene(new Puzzle5SolveCutscene(doorToOpen));
        }

        private class Puzzle5SolveCutscene : CutsceneCutscene
        {
            private Point oldPoint;
            private WorldMapObject doorToOpen;

            public Puzzle5SolveCutscene(WorldMapObject doorToOpen)
                : base()
            {
                oldPoint = new Point();
                oldPoint.X = GlobalWorldMapHandler.getMap().getScreenRect().X;
                oldPoint.Y = GlobalWorldMapHandler.getMap().getScreenRect().Y;
                this.doorToOpen = doorToOpen;
            }

            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        // Same sequence as the three-switch cutscene, but the pan targets (900,
                        // 0), further across the map where this puzzle's door is.
                        CutsceneCameraMove cameraMove1 = new CutsceneCameraMove(new Point(900, 0), 40);
                        this.addToScene(cameraMove1);
                        break;
                    case 1:
                        CutsceneTimeDelay delay = new CutsceneTimeDelay(200);
                        this.addToScene(delay);
                        break;
                    case 2:
                        ((WorldMapHauntedHouseFrontWallDoor)doorToOpen).setDoorOpen();
                        // Door opening and flag saving happen together once the camera has reached
                        // the door.
                        StaticGameVariables.variables.bHauntedHouse5SwitchPuzzle = true;
                        CutsceneTimeDelay delay2 = new CutsceneTimeDelay(500);
                        this.addToScene(delay2);
                        break;
                    case 3:
                        // Pans back to the screen position captured when the cutscene object was
                        // built.
                        CutsceneCameraMove cameraMove2 = new CutsceneCameraMove(oldPoint, 40);
                        this.addToScene(cameraMove2);
                        break;
                    case 4:
                        this.setCutsceneDone();
                        break;
                }
            }
        }
    }

    public class WorldMapHauntedHouseWindow : WorldMapObject
    {
        /// <summary>
        /// Occupies a 2 by 2 tile area and keeps the collision of the WorldMapObject base, since it
        /// does not override it.
        /// </summary>
        public WorldMapHauntedHouseWindow(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 2))
        {

        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The curtain sprite is drawn 10 px in from the left edge at a fixed 156 by 95 size
            // rather than stretched to the bounds.
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostcurtains"), new Rectangle(pixelBounds.X + 10, pixelBounds.Y, 156, 95), Color.White);
            // The light patch sits 115 px below the top with alpha 70 of 255, so it draws mostly
            // transparent over the floor.
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostcurtainslight"), new Rectangle(pixelBounds.X + 57, pixelBounds.Y + 115, 61, 76), new Color(255, 255, 255, 70));
        }
    }
    public class WorldMapTimberFloor : WorldMapObject
    {
        public WorldMapTimberFloor(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 3, 2))
        {

        }

        /// <summary>
        /// Every tile is open, so the floor is drawn without stopping movement.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("ghosttimberfloor"), pixelBounds, Color.White);
        }
    }
    public class WorldMapHauntedHouseBath : WorldMapObject
    {
        public WorldMapHauntedHouseBath(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 3, 2))
        {

        }

        /// <summary>
        /// All six tiles of the 3 by 2 area block movement.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostbath"), pixelBounds, Color.White);
        }
    }
    public class WorldMapHauntedHouseSink : WorldMapObject
    {
        public WorldMapHauntedHouseSink(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {

        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostsink"), pixelBounds, Color.White);
        }
    }
    public class WorldMapHauntedHouseBathmat : WorldMapObject
    {
        public WorldMapHauntedHouseBathmat(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 3, 2))
        {

        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Drawn at a fixed 194 by 95 size, offset 25 px right and 45 px down inside its
            // bounds, instead of filling them.
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostbathmat"), new Rectangle(pixelBounds.X + 25, pixelBounds.Y + 45, 194, 95), Color.White);
        }
    }
    public class WorldMapHauntedHouseTowelRack : WorldMapObject
    {
        public WorldMapHauntedHouseTowelRack(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {

        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Shifted 40 px down at a fixed 90 by 51 size so the rack sits lower inside its single
            // tile.
            sb.Draw(WorldSpriteHashtable.GetSprite("ghosttowelrack"), new Rectangle(pixelBounds.X, pixelBounds.Y + 40, 90, 51), Color.White);
        }
    }
    public class WorldMapMrMalooWrongSwitch : WorldMapObject
    {
        /// <summary>
        /// Colour passed to the shared switch drawing; the switch is always drawn unpressed.
        /// </summary>
        private Color tint;
        /// <summary>
        /// Cast from the WorldMapObject passed in, so the constructor throws if that object is not
        /// a SwitchHUD.
        /// </summary>
        private SwitchHUD hud;
        /// <summary>
        /// Zero means no red X is shown; stepping on the switch sets it to 1, and Update counts it
        /// up until it resets.
        /// </summary>
        private int contextFrame;

        public WorldMapMrMalooWrongSwitch(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, Color tint, WorldMapObject switchHud)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.tint = tint;
            this.hud = (SwitchHUD)switchHud;
            contextFrame = 0;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        /// <summary>
        /// Once triggered, the counter rises each update and resets to 0 after passing 50, so the X
        /// stays visible for about 50 updates after a step.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (contextFrame > 0)
            {
                contextFrame++;
                if (contextFrame > 50)
                {
                    contextFrame = 0;
                }
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            HauntedHouseSwitch.DrawSwitch(sb, pixelBounds.X, pixelBounds.Y, tint, false);
            if (contextFrame > 0)
            {
                // Asks the HUD to draw a red "X" 35 px right of and 60 px above the switch on
                // every draw while the counter is running.
                hud.setDisplayString(pixelBounds.X + 35, pixelBounds.Y - 60, "X", new Color(210, 0, 0));
            }
        }

        /// <summary>
        /// After the Mr. Maloo puzzle is solved, stepping here does nothing; before that, each step
        /// shows the X and starts a new battle cutscene.
        /// </summary>
        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            if (StaticGameVariables.variables.bHauntedHouseMrMalooSolved)
            {
                return;
            }
            contextFrame = 1;
            GlobalCutsceneHandler.startTopLevelCutscene(new StartBattle());
        }

        /// <summary>
        /// Plays the wrong-answer sound and text, runs a battle transition, switches the game into
        /// battle, then fades back to the map.
        /// </summary>
        private class StartBattle : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch(newSceneID)
                {
                    case 0:
                        MusicHandler.playSoundEffect("hbincorrect");
                        CutsceneText firstText = new CutsceneText(TextOverlay.Background.NORMAL_BG);
                        firstText.addSimpleLine("WRONG!!!");
                        this.addToScene(firstText);
                        break;
                    case 1:
                        this.addToScene(new CutsceneBattleTransition()); //battle transition
                        break;
                    // A new BattleStateMachine replaces any earlier one, gets two enemies at fixed
                    // screen positions (350,210) and (650,210), and the game state is switched to
                    // BATTLE.
                    case 2: //load battle
                        GlobalBattleHandler.machine = new BattleStateMachine(true);
                        GlobalBattleHandler.machine.enemies.Add(new EnemyBalloonGhost(350, 210));
                        GlobalBattleHandler.machine.enemies.Add(new EnemyGhostDuster(650, 210));
                        Game1.currentState = Game1.GameState.BATTLE;
                        break;
                    // Case 4 is listed before case 3 but switch order has no effect; this scene
                    // removes the battle transition overlay and adds a screen transition before
                    // scene 5 ends the cutscene.
                    case 4:
                        GlobalWorldMapHandler.removeBattleTransition();
                        this.addToScene(new CutsceneScreenTransition(15, false, false));
                        break;
                    // No element is added for this scene.
                    case 3: //battle ended
                        break;
                    case 5:
                        this.setCutsceneDone();
                        break;
                }
            }
        }
    }
    public class WorldMapMrMalooRightSwitch : WorldMapObject
    {
        private WorldMapObject doorToOpen;

        public WorldMapMrMalooRightSwitch(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, WorldMapObject doorToOpen)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.doorToOpen = doorToOpen;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        /// <summary>
        /// Drawn CornflowerBlue and unpressed until solved, then green and pressed, all decided by
        /// the saved flag on every draw.
        /// </summary>
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            Color tint = Color.CornflowerBlue;
            if (StaticGameVariables.variables.bHauntedHouseMrMalooSolved)
            {
                tint = new Color(100, 255, 100);
            }
            HauntedHouseSwitch.DrawSwitch(sb, pixelBounds.X, pixelBounds.Y, tint, StaticGameVariables.variables.bHauntedHouseMrMalooSolved);
        }

        /// <summary>
        /// Only the first step counts: the flag is set before the cutscene starts, so further steps
        /// return early and no second cutscene can start.
        /// </summary>
        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            if (StaticGameVariables.variables.bHauntedHouseMrMalooSolved)
            {
                return;
            }
            StaticGameVariables.variables.bHauntedHouseMrMalooSolved = true;
            GlobalCutsceneHandler.startTopLevelCutscene(new PuzzleSolveCutscene(doorToOpen));
        }

        /// <summary>
        /// Same door-opening sequence as the ghost puzzles, but the camera moves only if the view
        /// is not already at the door.
        /// </summary>
        private class PuzzleSolveCutscene : CutsceneCutscene
        {
            private Point oldPoint;
            private WorldMapObject doorToOpen;
            /// <summary>
            /// Decided in scene 0 and read in scenes 1 and 3, so the pause and the return pan are
            /// skipped together with the outward pan.
            /// </summary>
            private bool isMovingCamera;

            public PuzzleSolveCutscene(WorldMapObject doorToOpen)
                : base()
            {
                oldPoint = new Point();
                oldPoint.X = GlobalWorldMapHandler.getMap().getScreenRect().X;
                oldPoint.Y = GlobalWorldMapHandler.getMap().getScreenRect().Y;
                this.doorToOpen = doorToOpen;
                isMovingCamera = false;
            }

            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        // If the screen is already at (610, 0) the camera stays put; for example a
                        // view at (610, 0) skips scenes 0, 1 and 3 and only opens the door and
                        // waits 500.
                        if (oldPoint.X != 610 || oldPoint.Y != 0)
                        {
                            isMovingCamera = true;
                        }
                        if (isMovingCamera)
                        {
                            CutsceneCameraMove cameraMove1 = new CutsceneCameraMove(new Point(610, 0), 30);
                            this.addToScene(cameraMove1);
                        }
                        break;
                    case 1:
                        if (isMovingCamera)
                        {
                            CutsceneTimeDelay delay = new CutsceneTimeDelay(200);
                            this.addToScene(delay);
                        }
                        break;
                    // The door always opens here; the solved flag was already saved in
                    // onWalkOnTile, so it is not set again.
                    case 2:
                        ((WorldMapHauntedHouseFrontWallDoor)doorToOpen).setDoorOpen();
                        CutsceneTimeDelay delay2 = new CutsceneTimeDelay(500);
                        this.addToScene(delay2);
                        break;
                    case 3:
                        if (isMovingCamera)
                        {
                            CutsceneCameraMove cameraMove2 = new CutsceneCameraMove(oldPoint, 30);
                            this.addToScene(cameraMove2);
                        }
                        break;
                    case 4:
                        this.setCutsceneDone();
                        break;
                }
            }
        }
    }
    public class WorldMapMalooPainting : WorldMapObject
    {
        /// <summary>
        /// One cutscene instance is made in the constructor and that same object is started on
        /// every query.
        /// </summary>
        private StartLimerick query;
        public WorldMapMalooPainting(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.query = new StartLimerick();
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostpaintingmaloo"), pixelBounds, Color.White);
        }

        /// <summary>
        /// Answers a query on any of its tiles and always returns true.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            GlobalCutsceneHandler.startTopLevelCutscene(this.query);
            return true;
        }

        private class StartLimerick : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    // Plain text first, then the caption in a separate scene drawn with the SIGN
                    // background.
                    case 0:
                        CutsceneText maloo1 = new CutsceneText(TextOverlay.Background.NORMAL_BG);
                        maloo1.addSimpleLine("It's a portrait of a man.");
                        maloo1.addSimpleLine("Hey, there's a limerick caption underneath it...");
                        this.addToScene(maloo1);
                        break;
                    case 1:
                        CutsceneText maloo2 = new CutsceneText(TextOverlay.Background.SIGN);
                        maloo2.addSimpleLine("His name was Mr. Maloo.");
                        maloo2.addSimpleLine("He married a girl named Sue.");
                        maloo2.addSimpleLine("");
                        maloo2.addSimpleLine("He divorced later on,");
                        maloo2.addSimpleLine("She thought it was wrong,");
                        maloo2.addSimpleLine("And his favorite color is...not orange."); 
                        this.addToScene(maloo2);
                        break;
                    case 2:
                        // Scene 2 ends the cutscene after both text boxes.
                        this.setCutsceneDone();
                        break;
                }
            }
        }
    }

    public class DonSpriteHauntedHouse : WorldMapAllyObject
    {
        /// <summary>
        /// Counts updates and drives the vertical bob in drawCharacterSprite.
        /// </summary>
        private int frame;
        /// <summary>
        /// Stays at 255 until specialSpriteId becomes 1, then falls toward 0.
        /// </summary>
        private byte alpha;

        public DonSpriteHauntedHouse(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, topLeftPtX, topLeftPtY, null)
        {
            frame = 0;
            alpha = 255;
        }

        /// <summary>
        /// The frame counter advances before the base update, and the fade is applied after it, so
        /// a change of specialSpriteId made by the base shows up in the same update.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            frame++;
            base.Update(gameTime);
            if (specialSpriteId == 1) //our sprite in this map disappears when given the dogsnack item.
            {
                // Drops 8 per update and clamps at 0: 255, 247, … 7, then 0, so the sprite is
                // fully transparent after 32 updates.
                alpha = (byte)Math.Max(alpha - 8, 0);
            }
        }

        protected override void drawCharacterSprite(SpriteBatch sb, Rectangle pixelBounds, Color tint)
        {
            // Raises the sprite by round(sin(frame/30)*8)+10, which ranges from 2 to 18 px,
            // repeating about every 188 frames.
            pixelBounds.Y = pixelBounds.Y - ((int)Math.Round(Math.Sin(frame / 30f) * 8) + 10);
            if (specialSpriteId == 1) //our sprite in this map disappears when given the dogsnack item.
            {
                // The fade only replaces the alpha of the tint passed in, keeping its colour
                // channels.
                tint.A = alpha;
            }
            // No left-facing sprite is used; the right-facing one is flipped horizontally instead.
            if (this.moveDirection == CharacterMovement.Direction.LEFT)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("don-right"), pixelBounds, null, tint, 0f, Vector2.Zero, SpriteEffects.FlipHorizontally, 0f);
            }
            else
            {
                String spriteName;
                switch (this.moveDirection)
                {
                    case CharacterMovement.Direction.DOWN:
                        spriteName = "don-down";
                        break;
                    case CharacterMovement.Direction.RIGHT:
                        spriteName = "don-right";
                        break;
                    case CharacterMovement.Direction.UP:
                    // UP and any other direction fall back to the up-facing sprite.
                    default:
                        spriteName = "don-up";
                        break;
                }
                sb.Draw(WorldSpriteHashtable.GetSprite(spriteName), pixelBounds, tint);
            }
        }
    }

    public class DonCarcassHauntedHouse : WorldMapObject
    {
        /// <summary>
        /// Used both to size the array and as the loop bound in Update and Draw.
        /// </summary>
        private const int numOfFlies = 6;
        /// <summary>
        /// Pixel offsets of each fly from the top-left of the object's bounds, changed every
        /// update.
        /// </summary>
        private Point[] fliesList;
        private int frame;
        private QueryBody query;

        public DonCarcassHauntedHouse(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 2))
        {
            frame = 0;
            query = new QueryBody();
            this.fliesList = new Point[numOfFlies];
            // Starting offsets in pixels, all within the 122 by 174 px area the carcass sprite
            // covers.
            fliesList[0] = new Point(80, 60);
            fliesList[1] = new Point(30, 70);
            fliesList[2] = new Point(40, 90);
            fliesList[3] = new Point(50, 110);
            fliesList[4] = new Point(100, 110);
            fliesList[5] = new Point(50, 55);
        }

        /// <summary>
        /// Only tile (0,1) blocks movement; the rest of the 2 by 2 area is open.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            if (X == 0 && Y == 1 )
            {
                return WorldMapCollision.Type.BLOCKED;
            }
            return WorldMapCollision.Type.OPEN;
        }

        /// <summary>
        /// Each update adds a rounded sine step to every fly, so the sine acts as a velocity and
        /// each fly moves back and forth around its start point instead of jumping.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            frame++;
            for (int i = 0; i < numOfFlies; i++)
            {
                // The phase is offset by the fly's index so flies are out of step; for fly 0 at
                // frame 1, moveX is round(sin(1/7)*4) = 1, and moveY is round(sin(1/7+5)*3) = -3.
                int moveX = (int)Math.Round(Math.Sin(frame / 7.0 + i) * 4);
                int moveY = (int)Math.Round(Math.Sin(frame / 7.0 + 5 + i) * 3);
                // Even-numbered flies mirror the horizontal step, so fly 0 in the example above
                // moves by -1 and goes from (80,60) to (79,57).
                if (i % 2 == 0) 
                {
                    moveX *= -1;
                }
                fliesList[i].X += moveX;
                fliesList[i].Y += moveY;
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The carcass sprite is drawn 107 px below the top of the bounds at a fixed 122 by 67
            // size.
            sb.Draw(WorldSpriteHashtable.GetSprite("deadganglandlizard"), new Rectangle(pixelBounds.X, pixelBounds.Y + 107, 122, 67), Color.White);
            for (int i = 0; i < numOfFlies; i++)
            {
                // Each fly is a 7 by 7 circle sprite tinted black at its current offset.
                sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(pixelBounds.X + fliesList[i].X, pixelBounds.Y + fliesList[i].Y, 7, 7), Color.Black);
            }
        }

        /// <summary>
        /// Only the blocked tile (0,1) answers a query and starts the cutscene; any other tile
        /// returns false.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            if (X == 0 & Y == 1)
            {
                GlobalCutsceneHandler.startTopLevelCutscene(this.query);
                return true;
            }
            return false;
        }
        
        private class QueryBody : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        CutsceneText text1 = new CutsceneText(TextOverlay.Background.NORMAL_BG);
                        text1.addSimpleLine("Woah! A corpse!");
                        text1.addSimpleLine("It smells awful...");
                        text1.addSimpleLine("");
                        text1.addSimpleLine("What an unnerving sight...");
                        // Last line built from coloured pieces so the middle phrase shows in
                        // Tomato while the rest stays white.
                        TextWriterLine line7 = new TextWriterLine();
                        line7.Add(new ColourText(Color.White, "Perhaps "));
                        line7.Add(new ColourText(Color.Tomato, "saving your game"));
                        line7.Add(new ColourText(Color.White, " will help you feel better?"));
                        text1.addComplexLine(line7);
                        this.addToScene(text1);
                        break;
                    case 1:
                        this.setCutsceneDone();
                        break;
                }
            }
        }
    }

    public class WorldMapGhostStageCurtainsOverhead : WorldMapObject
    {
        public WorldMapGhostStageCurtainsOverhead(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 10, 1))
        {

        }

        /// <summary>
        /// All tiles are open, so the player can walk under the overhead curtain.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Five strips of 180 px cover 900 px, the same width as the ten 90 px pieces of the
            // stage edge.
            for (int i = 0; i < 5; i++)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("ghostcurtain2"), new Rectangle(pixelBounds.X + i * 180, pixelBounds.Y, 180, 78), Color.White);
            }
        }
    }
    public class WorldMapGhostStageCurtainsSide : WorldMapObject
    {
        public WorldMapGhostStageCurtainsSide(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 10, 4))
        {

        }

        /// <summary>
        /// Only the bottom row blocks, and only its two leftmost and two rightmost columns (0, 1,
        /// 8, 9), leaving columns 2 to 7 open between the curtains.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            if (Y == 3)
            {
                if (X < 2 || X > 7)
                {
                    return WorldMapCollision.Type.BLOCKED;
                }
            }
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The left curtain is the flipped copy, and the right one is drawn 700 px across, so
            // the pair spans 900 px with a gap between them.
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostcurtain3"), new Rectangle(pixelBounds.X, pixelBounds.Y + 60, 200, 300), null, Color.White, 0, Vector2.Zero, SpriteEffects.FlipHorizontally, 0);
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostcurtain3"), new Rectangle(pixelBounds.X + 700, pixelBounds.Y + 60, 200, 300), Color.White);
        }
    }
    public class WorldMapGhostStageCurtainsBack: WorldMapObject
    {
        public WorldMapGhostStageCurtainsBack(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 10, 3))
        {

        }

        /// <summary>
        /// The top two rows block, and the bottom row of the 10 by 3 area stays open.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            if (Y < 2)
            {
                return WorldMapCollision.Type.BLOCKED;
            }
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            for (int i = 0; i < 5; i++)
            {
                // Five 180 by 210 px strips side by side span the width of the stage.
                sb.Draw(WorldSpriteHashtable.GetSprite("ghostcurtain4"), new Rectangle(pixelBounds.X + i * 180, pixelBounds.Y, 180, 210), Color.White);
            }
        }
    }
    public class WorldMapGhostStageEdge : WorldMapObject
    {
        public WorldMapGhostStageEdge(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 10, 1))
        {

        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Every tile along the stage edge blocks movement.
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Ten 90 px pieces, one per tile of the 10-tile width.
            for (int i = 0; i < 10; i++)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("ghoststageedge"), new Rectangle(pixelBounds.X + i*90, pixelBounds.Y, 90, 75), Color.White);
            }
        }
    }
}
