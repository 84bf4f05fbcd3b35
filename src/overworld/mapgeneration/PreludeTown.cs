/*
 * Sets up the Prelude Town characters, each pairing a map object with a cutscene. When the player
 * queries an NPC, its doQueryOnTile defers to the base query and starts a top-level cutscene only
 * if that succeeds. Each cutscene builds one scene at a time in onCutsceneSceneChange, keyed by
 * scene ID, adding text, movement or delay items, and calls setCutsceneDone on its last ID. A
 * separate trigger object runs the guard's walk cutscene once, the first time the player walks
 * onto it, and records that in a global flag. The demo greeter hands its speech to its base class
 * as a static string array instead of overriding the query.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using RPGEngine.misc;

namespace RPGEngine.overworld.mapgeneration
{
    public class PreludeTownNPCGreeterCutscene : CutsceneCutscene
    {
        /// <summary>
        /// Scene 0 always greets the player. Scene 1 adds its line only while bDefeatedPolarBear is
        /// false, so after that fight the scene adds nothing. Scene 2 ends the cutscene.
        /// </summary>
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0:
                    CutsceneText txtStart = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Prelude Town Resident");
                    txtStart.addSimpleLine("Hi! Welcome to Prelude Town!");
                    addToScene(txtStart);
                    break;
                case 1:
                    if (!StaticGameVariables.variables.bDefeatedPolarBear)
                    {
                        CutsceneText txtGoodLuck = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Prelude Town Resident");
                        txtGoodLuck.addSimpleLine("Oh dear, you look confused. Are you feeling alright?");
                        addToScene(txtGoodLuck);
                    }
                    break;
                case 2:
                    setCutsceneDone();
                    break;
            }
        }
    }
    
    
    public class PreludeTownNPCGreeter : WorldMapNonPlayerObject
    {
        public PreludeTownNPCGreeter(WorldMapLayer layer)
            : base(layer, 13, 12, CharacterFramesRef.preludeTown1Frames, false)
        {
            setFaceDirection(CharacterMovement.Direction.DOWN);
        }

        /// <summary>
        /// Returns false without starting anything when the base query rejects the tile. It returns
        /// true only after the greeting cutscene has been started.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            CutsceneCutscene cs = new PreludeTownNPCGreeterCutscene();
            GlobalCutsceneHandler.startTopLevelCutscene(cs);

            return true;
        }
    }


    // Guard with man mask
    public class PreludeTownNPCNorthGuardWalkCutscene : CutsceneCutscene
    {
        /// <summary>
        /// The guard that this cutscene walks and turns. The trigger passes in the same guard
        /// object it was built with.
        /// </summary>
        private WorldMapNonPlayerObject guard;
        private int tilesToWalk;                        // How far to walk

        public PreludeTownNPCNorthGuardWalkCutscene(WorldMapNonPlayerObject theguard, int numOfTiles)
        {
            guard = theguard;
            tilesToWalk = numOfTiles;
        }

        /// <summary>
        /// Scenes 0 and 4 move the guard the same number of tiles, first right and then left, so he
        /// ends up back where he started. Scene 5 then restores the right-facing direction his
        /// constructor set. Scenes 1 to 3 turn the player to face him, show the warning, raise a
        /// question bubble during an 800 delay, and then clear it.
        /// </summary>
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0:
                    if (tilesToWalk > 0)
                    {
                        CutsceneCharacterMove move = new CutsceneCharacterMove(guard, CharacterMovement.Direction.RIGHT, tilesToWalk);
                        addToScene(move);
                    }
                    else
                    {
                        // With a count of zero or less there is no walk, so only the facing
                        // changes. This keeps the guard pointed at the player for the dialogue.
                        guard.setFaceDirection(CharacterMovement.Direction.RIGHT);
                    }
                    break;
                case 1:
                    GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);

                    CutsceneText txtStart = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Prelude Town Resident");
                    txtStart.addSimpleLine("Whoa there!");
                    txtStart.addSimpleLine("Don't just waltz out into the wilderness!");
                    txtStart.addSimpleLine("");
                    txtStart.addSimpleLine("Lots of weird monsters are out there that will attack");
                    txtStart.addSimpleLine("you at first sight.");
                    txtStart.addSimpleLine("");
                    txtStart.addSimpleLine("They'll rip you apart and...oh?");
                    txtStart.addSimpleLine("");
                    txtStart.addSimpleLine("");
                    txtStart.addSimpleLine("Oh! I didn't notice you were carrying a sword with you!");
                    addToScene(txtStart);
                    break;
                case 2:
                    // The bubble stays up for the whole CutsceneTimeDelay and is cleared at the
                    // start of scene 3.
                    GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.QUESTION);
                    CutsceneTimeDelay delay = new CutsceneTimeDelay(800);
                    addToScene(delay);
                    break;
                case 3:
                    GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                    CutsceneText txtQuestion = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Prelude Town Resident");
                    txtQuestion.addSimpleLine("You never noticed you were carrying a sword?");
                    txtQuestion.addSimpleLine("Well, that makes both of us! Haha!");
                    txtQuestion.addSimpleLine("Good luck out there!");
                    addToScene(txtQuestion);
                    break;
                case 4:
                    // The walk back is skipped under the same condition as in scene 0, so a guard
                    // who never moved is not moved left.
                    if (tilesToWalk > 0)
                    {
                        CutsceneCharacterMove move = new CutsceneCharacterMove(guard, CharacterMovement.Direction.LEFT, tilesToWalk);
                        addToScene(move);
                    }
                    break;
                case 5:
                    guard.setFaceDirection(CharacterMovement.Direction.RIGHT);
                    setCutsceneDone();
                    break;
                
                default:
                    break;
            }
        }
    }


    // Guard with man mask
    public class PreludeTownNPCNorthGuardQueryCutscene : CutsceneCutscene
    {
        /// <summary>
        /// The plain talk shown when the guard is queried directly. This is separate from the walk
        /// cutscene that the trigger starts.
        /// </summary>
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0:
                    CutsceneText txtStart = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Prelude Town Resident");
                    txtStart.addSimpleLine("I'm standing guard to stop any monsters entering the");
                    txtStart.addSimpleLine("town.");
                    txtStart.addSimpleLine("");
                    txtStart.addSimpleLine("We're a very small town, so even a small fry can really");
                    txtStart.addSimpleLine("cause a panic around here.");
                    addToScene(txtStart);
                    break;
                case 1:
                    setCutsceneDone();
                    break;
            }
        }
    }


    // Guard with man mask
    public class PreludeTownNPCNorthGuard : WorldMapNonPlayerObject
    {
        public PreludeTownNPCNorthGuard(WorldMapLayer layer)
            : base(layer, 10, 3, CharacterFramesRef.preludeTownFattyFrames, false)
        {
            setFaceDirection(CharacterMovement.Direction.RIGHT);
        }

        /// <summary>
        /// Works like the greeter's query: the base query must succeed first. It always starts the
        /// standing-guard dialogue, never the walk.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            CutsceneCutscene cs = new PreludeTownNPCNorthGuardQueryCutscene();
            GlobalCutsceneHandler.startTopLevelCutscene(cs);

            return true;
        }
    }


    // Special trigger that makes the guard (mask man) walk over and stop the player leaving town
    public class PreludeTownNPCNorthGuardCutsceneTrigger : WorldMapObject
    {
        private WorldMapNonPlayerObject guard;
        /// <summary>
        /// The XNA rectangle covers three tiles in a row, from x 11 to 13 at y 3. The guard
        /// reference is stored so the walk cutscene can be given the same object.
        /// </summary>
        public PreludeTownNPCNorthGuardCutsceneTrigger(WorldMapLayer layer, WorldMapNonPlayerObject guard)
            : base(layer, new Rectangle(11, 3, 3, 1))
        {
            this.guard = guard;
        }

        // NPCs can't walk over this
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Gives the same answer for every tile, whatever X and Y are, so NPCs are blocked
            // across the whole rectangle.
            return WorldMapCollision.Type.NPC_CANT_WALK;
        }

        // Run the cutscene when the player walks onto the trigger
        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            // Don't rerun this cutscene
            if (StaticGameVariables.variables.bPreludeTownStoppedByTwat)
                return;

            // The X of the tile walked onto becomes tilesToWalk, the distance the guard walks
            // right in scene 0 and back left in scene 4.
            CutsceneCutscene cs = new PreludeTownNPCNorthGuardWalkCutscene(guard, X);
            GlobalCutsceneHandler.startTopLevelCutscene(cs);

            // The flag is set right after the cutscene starts, so later walk-ons return early at
            // the check above.
            StaticGameVariables.variables.bPreludeTownStoppedByTwat = true;
        }
    }



    public class PreludeTownNPCWandererCutscene : CutsceneWanderingNPCQuery
    {
        public PreludeTownNPCWandererCutscene(WorldMapNonPlayerObject man) : base(man)
        {
        }

        /// <summary>
        /// Scene 0 shows two simple lines, then a complex line put together from coloured pieces.
        /// Scene 1 shows a second page, and scene 2 ends the cutscene.
        /// </summary>
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0:
                    CutsceneText txtBody = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Prelude Town Resident");
                    txtBody.addSimpleLine("One time I lost a battle against some tough monsters.");
                    txtBody.addSimpleLine("When I woke up, I was in a totally different spot. I think it");
                    // A complex line is built piece by piece so that only "last saved" is drawn in
                    // Tomato. The pieces before and after it stay white.
                    TextWriterLine txtLine = new TextWriterLine();
                    txtLine.Add(new ColourText(Color.White, "was where I "));
                    txtLine.Add(new ColourText(Color.Tomato, "last saved"));
                    txtLine.Add(new ColourText(Color.White, "..."));
                    txtBody.addComplexLine(txtLine);

                    addToScene(txtBody);
                    break;
                case 1:
                    CutsceneText txtEnd = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Prelude Town Resident");
                    txtEnd.addSimpleLine("The monsters also took some of my experience points!");
                    txtEnd.addSimpleLine("Thieves!");
                    addToScene(txtEnd);
                    break;
                case 2:
                    setCutsceneDone();
                    break;
            }
        }
    }
    public class PreludeTownNPCWanderer : WorldMapNonPlayerObject
    {
        public PreludeTownNPCWanderer(WorldMapLayer layer)
            : base(layer, 6, 7, CharacterFramesRef.preludeTown2Frames, true)
        {
        }
        
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Passes itself in, which the CutsceneWanderingNPCQuery base constructor requires.
            CutsceneCutscene cs = new PreludeTownNPCWandererCutscene(this);
            GlobalCutsceneHandler.startTopLevelCutscene(cs);

            return true;
        }
    }

    /// <summary>
    /// Unlike the other NPCs, this one does not override doQueryOnTile. It passes a facing
    /// direction and its lines of text to the WorldMapNewNonPlayerObject constructor.
    /// </summary>
    public class PreludeTownNPCDemoGreeter : WorldMapNewNonPlayerObject
    {
        public PreludeTownNPCDemoGreeter(WorldMapLayer layer)
            : base(layer, 13, 12, CharacterFramesRef.preludeTown1Frames, false, CharacterMovement.Direction.DOWN, strings)
        {
        }

        /// <summary>
        /// The array is static so the base constructor call can refer to it. A static field
        /// initializer runs before any instance constructor does.
        /// </summary>
        private static string[] strings =
        {
            "Demo Town Resident",
            "Hi! Welcome to Demo Town!",
            "I hope you enjoy your time here.",
            "",
            "If you do, you'll be able to explore much more of this",
            "world for just 80 Points! Dirt cheap!",
            "In fact, dirt is worth more than this game!",
            "Uh, let me re-phrase that...",
        };
    }
}
