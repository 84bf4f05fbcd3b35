/*
 * Scripts the dragon cave's story events as map objects that react to the party stepping on tiles.
 * DragonCaveTransition1a moves the party into the meeting-room map through a map-transition
 * cutscene. DragonCaveJoshStarter starts a numbered cutscene the first time its trigger strip is
 * crossed. That cutscene, WalkCutscene, builds each scene in onCutsceneSceneChange from moves,
 * text boxes and delays, and shares one static sprite across its scenes. It nests FadeCutscene
 * inside scene 15, then switches to the city map and adds the new ally. A StaticGameVariables flag
 * gates the trigger and is set by the cutscene itself.
 */
using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.misc;
using RPGEngine.battle;
using RPGEngine.audio;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Occupies the single tile at column 7, row 1 of its layer.
    /// </summary>
    public class DragonCaveTransition1a : WorldMapObject
    {
        public DragonCaveTransition1a(WorldMapLayer layer)
            : base(layer, new Rectangle(7, 1, 1, 1))
        {

        }

        /// <summary>
        /// Looks up the meeting-room map, places the party on its layer 2 at tile (8, 19) facing
        /// up, and hands the result to a CutsceneMapTransition run as the top-level cutscene; the
        /// walked-on coordinates and direction are not used.
        /// </summary>
        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            WorldMap map = MapGenerator.getMapForID(MapID.DRAGON_CAVE_JOSH_MEETING_ROOM);
            GlobalWorldMapDetails globalMapDetails = MapGenerator.addPartyToMap(map.getLayerAt(2), 8, 19, CharacterMovement.Direction.UP);
            CutsceneMapTransition cutscene = new CutsceneMapTransition(globalMapDetails, null);
            GlobalCutsceneHandler.startTopLevelCutscene(cutscene);
        }
    }

    /// <summary>
    /// Trigger strip one row high and six tiles wide, covering columns 4 to 9 of row 13, so a step
    /// onto any of those tiles fires it.
    /// </summary>
    public class DragonCaveJoshStarter : WorldMapObject
    {
        public DragonCaveJoshStarter(WorldMapLayer layer)
            : base(layer, new Rectangle(4, 13, 6, 1))
        {
        }

        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            // Gated by the flag that scene 0 of WalkCutscene sets, so the cutscene plays once and
            // later steps on the strip do nothing.
            if (!StaticGameVariables.variables.bDragonCaveGotJosh)
            {
                GlobalCutsceneHandler.startTopLevelCutscene(new WalkCutscene());
            }
        }

        private class WalkCutscene : CutsceneCutscene
        {
            /// <summary>
            /// Static, so it is shared by every WalkCutscene instance; it is created in scene 2,
            /// used by scenes 6 to 13, then removed from the map and nulled in scene 14, so those
            /// scenes rely on scene 2 having run first.
            /// </summary>
            private static WorldMapAllyObject joshSprite;

            /// <summary>
            /// Each case fills one numbered scene through addToScene, and case 19 ends the cutscene
            /// with setCutsceneDone; an ID with no case adds nothing.
            /// </summary>
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        {
                            // Set in the first scene rather than the last, so stepping on further
                            // tiles of the six-tile strip while the cutscene runs does not start a
                            // second copy.
                            StaticGameVariables.variables.bDragonCaveGotJosh = true;
                            CutsceneText text = new CutsceneText(TextOverlay.Background.ALLY2_BG, "???");
                            text.addSimpleLine("STOP, DRAGON HUNTERS!!");
                            addToScene(text);
                            break;
                        }
                    case 1:
                        {
                            // Lines the player up at (8, 13) and the first ally beside it at (7,
                            // 13), both facing up toward the spot the new sprite walks to.
                            addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getPlayerObject(), new Point(8, 13), true, CharacterMovement.Direction.UP));
                            addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getAlly(0), new Point(7, 13), false, CharacterMovement.Direction.UP));
                            break;
                        }
                    case 2:
                        {
                            // Spawned on layer 2 of the current map at (20, 11), then walked left
                            // along row 11 to (8, 11), two rows above the player.
                            joshSprite = new WorldMapAllyObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 20, 11, CharacterFramesRef.joshFrames);
                            joshSprite.setMoveSpeed(12);
                            addToScene(new CutsceneCharacterMoveTo(joshSprite, new Point(8, 11), false, CharacterMovement.Direction.DOWN));
                            break;
                        }
                    case 3:
                        {
                            CutsceneText text1 = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                            TextWriterLine line = new TextWriterLine();
                            line.Add(new ColourText(GlobalCutsceneHandler.joshTextColour, "Josh the magic dragon"));
                            line.Add(new ColourText(Color.White, ", living by the mountains,"));
                            text1.addComplexLine(line);
                            text1.addSimpleLine("is here to save the day!");
                            addToScene(text1);
                            break;
                        }
                    case 4:
                        {
                            // Both exclamation bubbles stay up for this scene's delay and are
                            // cleared at the start of scene 5.
                            GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                            GlobalWorldMapHandler.getAlly(0).setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                            addToScene(new CutsceneTimeDelay(500));
                            break;
                        }
                    case 5:
                        {
                            GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                            GlobalWorldMapHandler.getAlly(0).setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                            CutsceneText text1 = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                            text1.addSimpleLine("You're Josh!? You're here too?");
                            text1.addSimpleLine("I'm Liam, and that's " + StaticGameVariables.variables.playerName + "!");
                            addToScene(text1);
                            break;
                        }
                    case 6:
                        {
                            joshSprite.setMoveSpeed(7);
                            // One step down takes the sprite from (8, 11) to (8, 12), directly
                            // above the player at (8, 13).
                            addToScene(new CutsceneCharacterMove(joshSprite, CharacterMovement.Direction.DOWN, 1));
                            break;
                        }
                    case 7:
                        {
                            CutsceneText text1 = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                            text1.addSimpleLine("Really? Wow! You look so old!");
                            text1.addSimpleLine("You must be at least 10!");
                            addToScene(text1);
                            break;
                        }
                    case 8:
                        {
                            CutsceneText text1 = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                            text1.addSimpleLine("And you... you turned into a dragon!?");
                            addToScene(text1);
                            break;
                        }
                    case 9:
                        {
                            CutsceneText text1 = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                            text1.addSimpleLine("That's right! See? My psychiatrist was wrong!");
                            text1.addSimpleLine("I really AM a dragon, not a human!");
                            text1.addSimpleLine("");
                            text1.addSimpleLine("Wanna team up? We can save the world together!");
                            text1.addSimpleLine("We'll call ourselves \"Dragons United\"! How about it?");
                            addToScene(text1);
                            break;
                        }
                    case 10:
                        {
                            addToScene(new CutsceneTimeDelay(500));
                            break;
                        }
                    case 11:
                        {
                            CutsceneText text1 = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                            text1.addSimpleLine("Actually... we were going to see the old man to");
                            text1.addSimpleLine("find out what happened to-....");
                            addToScene(text1);
                            break;
                        }
                    case 12:
                        {
                            joshSprite.setMoveSpeed(12);
                            joshSprite.setFaceDirection(CharacterMovement.Direction.UP);
                            CutsceneText text1 = new CutsceneText(TextOverlay.Background.ALLY2_BG, "Josh");
                            text1.addSimpleLine("Great! Dragons United, GO!!!");
                            addToScene(text1);
                            break;
                        }
                    case 13:
                        {
                            // Walks the sprite up column 8 to row 0, the top edge, before scene 14
                            // removes it from the map.
                            addToScene(new CutsceneCharacterMoveTo(joshSprite, new Point(8, 0), true, CharacterMovement.Direction.UP));
                            break;
                        }
                    case 14:
                        {
                            joshSprite.removeObjectFromMap();
                            joshSprite = null;
                            // With the player at (8, 13) and the ally at (7, 13), facing left and
                            // right turns them toward each other.
                            GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
                            GlobalWorldMapHandler.getAlly(0).setFaceDirection(CharacterMovement.Direction.RIGHT);
                            CutsceneText text1 = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                            text1.addSimpleLine("I don't know why the grown-ups call him");
                            text1.addSimpleLine("\"special\". He's not that smart...");
                            addToScene(text1);
                            break;
                        }
                    case 15:
                        {
                            // Both characters walk six tiles up, from row 13 to row 7, and
                            // FadeCutscene is added to the same scene as those walks.
                            addToScene(new CutsceneCharacterMove(GlobalWorldMapHandler.getPlayerObject(), CharacterMovement.Direction.UP, 6));
                            addToScene(new CutsceneCharacterMove(GlobalWorldMapHandler.getAlly(0), CharacterMovement.Direction.UP, 6));
                            addToScene(new FadeCutscene());
                            break;
                        }
                    case 16:
                        {
                            CutsceneText text1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                            text1.addSimpleLine("Josh joined your party!");
                            addToScene(text1);
                            // The ally is registered with the battle handler here, in the same
                            // scene as the announcement text.
                            GlobalBattleHandler.addStartingAlly(BattleAlly.AllyType.JOSH_DRAGON, "Josh");
                            MusicHandler.fadeOutOverworldSong();
                            break;
                        }
                    case 17:
                        {
                            addToScene(new CutsceneTimeDelay(600));
                            break;
                        }
                    case 18:
                        {
                            WorldMap map = MapGenerator.getMapForID(MapID.NERO_CITY);
                            GlobalWorldMapDetails gmap = MapGenerator.addPartyToMap(map.getLayerAt(2), 24, 50, CharacterMovement.Direction.UP);
                            // Switches the map directly with setMap instead of starting a
                            // CutsceneMapTransition as DragonCaveTransition1a does; the party
                            // lands at (24, 50) on layer 2, facing up.
                            GlobalWorldMapHandler.setMap(gmap);
                            addToScene(new CutsceneScreenTransition(30, false, false));
                            break;
                        }
                    case 19:
                        {
                            setCutsceneDone();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Nested cutscene that waits, then adds a screen transition whose second argument is true,
        /// unlike the false used after the map switch in scene 18, and finishes once that
        /// transition is done.
        /// </summary>
        private class FadeCutscene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        {
                            addToScene(new CutsceneTimeDelay(750));
                            break;
                        }
                    case 1:
                        {
                            addToScene(new CutsceneScreenTransition(30, true, false));
                            break;
                        }
                    case 2:
                        {
                            setCutsceneDone();
                            break;
                        }
                }
            }
        }
    }
}
