/*
 * Plays a scripted cutscene when the player steps onto a two-tile trigger area while the
 * follow-King-David flag is set. The trigger object only checks the flag and starts WalkCutscene,
 * and WalkCutscene's onCutsceneSceneChange is then driven one numbered scene at a time. Those
 * scenes face and walk the current characters, swap to a fresh castle map, and build new guard,
 * prisoner, David and Liam sprites on layer 2. They run dialogue, the tomato throw and the guards
 * fleeing, then hand Liam, the cached money and the cached battle data over to the party. Static
 * sprite fields are shared between WalkCutscene and its nested helper cutscenes, so later scenes
 * rely on objects that earlier scenes or helpers created.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld.objects;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.mapgeneration
{
    /*
     * When the player walks on these tiles (whilst King David is following), the cutscene is triggered
     * where King David and the guard members follow
     */
    public class PistrelloKingDavidStarter : WorldMapObject
    {

        //Reference to the guards that bow the first time King David walks on the tile with them
        protected static WorldMapNonPlayerObject bowGuard1;
        /// <summary>
        /// Both guard fields are static, so every new starter overwrites them and the last
        /// constructed instance decides which two guards WalkCutscene's bow sub-scene animates.
        /// </summary>
        protected static WorldMapNonPlayerObject bowGuard2;

        /// <summary>
        /// The base rectangle starts at (11, 40) and is 2 wide and 1 high, the same two tiles, (11,
        /// 40) and (12, 40), that scene 1 of WalkCutscene walks the player and ally onto.
        /// </summary>
        public PistrelloKingDavidStarter(WorldMapLayer layer, WorldMapNonPlayerObject leftGuard, WorldMapNonPlayerObject rightGuard)
            : base(layer, new Rectangle(11, 40, 2, 1))
        {
            // Stored statically rather than per instance because WalkCutscene is created without a
            // reference to this object and reads them through the class name in scene 4.
            bowGuard1 = leftGuard;
            bowGuard2 = rightGuard;
        }

        /// <summary>
        /// The tile coordinates and walk direction are ignored: any step inside the trigger area
        /// starts the cutscene, and only the flag decides whether it fires.
        /// </summary>
        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            // Scene 0 of WalkCutscene clears this flag, so stepping on the area again later does
            // nothing unless other code sets the flag back to true.
            if (StaticGameVariables.variables.bFollowKingDavid)
            {
                // A new WalkCutscene is built on each trigger, so its instance field
                // guardsThatRunOut starts empty and is only filled in scene 7.
                GlobalCutsceneHandler.startTopLevelCutscene(new WalkCutscene());
            }
        }

        /// <summary>
        /// Each case of onCutsceneSceneChange queues the actions for one scene with addToScene or
        /// changes sprites directly, and the final scene calls setCutsceneDone. Scenes that only
        /// set facing or bubbles queue nothing. The sprite fields below are static and are assigned
        /// partly here and partly inside the nested Scene1DavidWalkin and Scene2LiamWalkIn, which
        /// both need to write kingDavidSprite and liamSprite.
        /// </summary>
        public class WalkCutscene : CutsceneCutscene
        {
            //----------------------------------------------------------------------------
            //All of the sprites for the scene
            //----------------------------------------------------------------------------

            public static WorldMapNonPlayerObject kingDavidSprite;
            /// <summary>
            /// liamSprite is a second WorldMapAllyObject created in scene 8. It is not the ally
            /// fetched from GlobalWorldMapHandler on the old map, and it only becomes ally 0 in
            /// scene 68.
            /// </summary>
            protected static WorldMapAllyObject liamSprite;
            protected static WorldMapNonPlayerObject leftGuardSprite;
            protected static WorldMapNonPlayerObject firstPrisonerSprite;
            protected static WorldMapNonPlayerObject rightGuardSprite;
            /// <summary>
            /// Built on the new map's layer 2 in scene 7; scene 21 only calls startTomato on it,
            /// which relies on scene 7 having run first.
            /// </summary>
            protected static PistrelloTomatoThrowDrawer tomatoThrow;

            //These guards run off when David shouts at them
            private WorldMapNonPlayerObject[] guardsThatRunOut;

            /// <summary>
            /// PlayerObject and FakeLiamObject are fetched again on every call, so after scene 26
            /// replaces the player object, later scenes that use the local PlayerObject get
            /// whatever getPlayerObject returns at that time.
            /// </summary>
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                WorldMapPlayerObject PlayerObject = GlobalWorldMapHandler.getPlayerObject();
                // Ally slot 0 on the original map; it is used only up to scene 5, before the map
                // swap in scene 7.
                WorldMapAllyObject FakeLiamObject = GlobalWorldMapHandler.getAlly(0);
                CutsceneText text;
                TextWriterLine line;
                CutsceneCharacterMove move;
                // Scenes are numbered from 0 to 69 with no gaps, and an ID outside that range
                // falls through the switch without adding anything.
                switch (newSceneID)
                {
                    //Setup
                    case 0:
                        // Cleared first, before any movement is queued, because onWalkOnTile
                        // starts a new cutscene for as long as this flag stays true.
                        StaticGameVariables.variables.bFollowKingDavid = false; //Prevents this from being triggered twice

                        //Face north
                        addToScene(new CutsceneCharacterMove(PlayerObject, CharacterMovement.Direction.UP, 0));
                        // A distance of 0 only turns the ally to face up without moving it,
                        // matching the player's move on the line above.
                        addToScene(new CutsceneCharacterMove(FakeLiamObject, CharacterMovement.Direction.UP, 0));
                        break;

                    //Both walk onto marked tile
                    case 1:
                        // Player and ally end up side by side on the trigger tiles, facing each
                        // other (right and left). This is the pose for the dialogue in scene 2.
                        addToScene(new CutsceneCharacterMoveTo(PlayerObject, new Point(11, 40), false, CharacterMovement.Direction.RIGHT));
                        addToScene(new CutsceneCharacterMoveTo(FakeLiamObject, new Point(12, 40), false, CharacterMovement.Direction.LEFT));
                        break;

                    //King David says thanks, and asks them to go with him.
                    case 2:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("Thanks, Liam. You're a very loyal servant.");
                        text.addSimpleLine("Please, follow me.");
                        addToScene(text);
                        break;

                    //Both walk north one tile.
                    case 3:
                        // Speed 6 is set before the one-tile step and is kept for the 32-step walk
                        // north in scene 4.
                        PlayerObject.setMoveSpeed(6);
                        FakeLiamObject.setMoveSpeed(6);
                        addToScene(new CutsceneCharacterMoveTo(PlayerObject, new Point(11, 39), true, CharacterMovement.Direction.UP));
                        addToScene(new CutsceneCharacterMoveTo(FakeLiamObject, new Point(12, 39), true, CharacterMovement.Direction.UP));
                        break;

                    //Guards bow when David walks past them
                    //Camera follows north
                    case 4:
                        // The bow runs as a nested CutsceneCutscene in the same scene as the walk,
                        // so the guards bow while the pair moves, instead of before or after it.
                        addToScene(new SceneGuardsBow(PistrelloKingDavidStarter.bowGuard1, PistrelloKingDavidStarter.bowGuard2)); //Weird, but cutscenes can hold other ones...
                        // Suppression is switched on before the long walk, and nothing in this
                        // cutscene switches it back off on this object; scene 26 replaces the
                        // player object anyway.
                        PlayerObject.setSuppressChangeTileTrigger(true);
                        move = new CutsceneCharacterMove(PlayerObject, CharacterMovement.Direction.UP, 32);
                        // Only the player's move drags the screen with it; Liam's matching 32-step
                        // move on the next line does not, so the camera follows the player alone.
                        move.setMovesScreen(true);
                        addToScene(move);
                        addToScene(new CutsceneCharacterMove(FakeLiamObject, CharacterMovement.Direction.UP, 32));
                        break;

                    //Screen fade (counter as we need to change maps)
                    case 5:
                        // Fades out with the given duration of 25 before the map is swapped in
                        // scene 7, so the swap happens while the screen is covered.
                        addToScene(new CutsceneScreenTransition(25, true, false));
                        break;

                    //Short delay before fade back in
                    case 6:
                        // Half-second hold on the faded screen between fade out and fade in.
                        addToScene(new CutsceneTimeDelay(500));
                        break;

                    //Fade back in, both characters coming into the torture room.
                    //Set std position
                    case 7:
                        // Builds the cutscene version of the castle map, then renames it to the
                        // regular castle ID so the map reports itself as the ordinary castle map
                        // from then on.
                        WorldMap newMap = MapGenerator.getAllocatedNewMapForID(MapID.PISTRELLO_CASTLE_2_CUTSCENE);
                        newMap.setMapID(MapID.PISTRELLO_CASTLE_2);
                        // Player, all three allies and the camera position are reset here; every
                        // character used in the rest of the cutscene is created fresh on the new
                        // map's layer 2.
                        GlobalWorldMapHandler.setMap(new GlobalWorldMapDetails
                        {
                            map = newMap,
                            playerObject = null,
                            ally1 = null,
                            ally2 = null,
                            ally3 = null,
                            cameraPixelLocation = new Point(0, 0)
                        });
                        // Layer 2 is the layer all the new sprites in this cutscene are placed on,
                        // including those built later through
                        // GlobalWorldMapHandler.getMap().getLayerAt(2).
                        WorldMapLayer layer = newMap.getLayerAt(2);

                        // Six guards placed around the room; all six flee in scene 64, except
                        // index 1, which is a different class and walks to (16, 2) instead of
                        // leaving. Scene 66 removes and nulls every entry except index 1.
                        guardsThatRunOut = new WorldMapNonPlayerObject[6];

                        guardsThatRunOut[0] = new WorldMapNonPlayerObject(layer, 7, 2, CharacterFramesRef.pistrelloGuardFrames);
                        // Index 1 is the only guard built from PistrelloGuardInTortureRoom, and it
                        // is the one the rest of the cutscene treats as staying at his post.
                        guardsThatRunOut[1] = new PistrelloGuardInTortureRoom(layer, 15, 2);
                        guardsThatRunOut[2] = new WorldMapNonPlayerObject(layer, 6, 5, CharacterFramesRef.pistrelloGuardFrames);
                        guardsThatRunOut[2].setFaceDirection(CharacterMovement.Direction.RIGHT);
                        guardsThatRunOut[3] = new WorldMapNonPlayerObject(layer, 8, 6, CharacterFramesRef.pistrelloGuardFrames);
                        guardsThatRunOut[3].setFaceDirection(CharacterMovement.Direction.UP);
                        guardsThatRunOut[4] = new WorldMapNonPlayerObject(layer, 14, 6, CharacterFramesRef.pistrelloGuardFrames);
                        guardsThatRunOut[4].setFaceDirection(CharacterMovement.Direction.UP);
                        guardsThatRunOut[5] = new WorldMapNonPlayerObject(layer, 16, 4, CharacterFramesRef.pistrelloGuardFrames);
                        guardsThatRunOut[5].setFaceDirection(CharacterMovement.Direction.LEFT);

                        // Created during the fade, so it exists on the new map before scene 21
                        // calls startTomato.
                        tomatoThrow = new PistrelloTomatoThrowDrawer(layer);

                        // Fades back in (false as the second argument, against true for the fade
                        // out in scene 5), over a duration of 35.
                        addToScene(new CutsceneScreenTransition(35, false, false));

                        break;

                    //Both characters walk in
                    case 8:
                        // Both sub-cutscenes are added to the same scene so they run side by side.
                        // Liam's 600 ms delay at its start keeps the two from entering together,
                        // since both start on tile (2, 3). Scenes 10 and later use kingDavidSprite
                        // and liamSprite, which only these two nested cutscenes assign.
                        addToScene(new Scene1DavidWalkin());
                        addToScene(new Scene2LiamWalkIn());
                        break;

                    //King David introduces Liam to the guards.
                    case 9:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("This is Liam, and he'll be my guest today.");
                        text.addSimpleLine("He does your job properly!");
                        text.addSimpleLine("");
                        text.addSimpleLine("The poor guy must have been raised by wild beasts.");
                        text.addSimpleLine("He had no idea about me or my kingdom...");
                        addToScene(text);
                        break;

                    //David turns to face left
                    case 10:
                        // Facing changes need no queued action, so the 600 ms delay is the only
                        // thing this scene waits for.
                        kingDavidSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(600));
                        break;

                    //Camera shifts
                    //Characters walk onto the sparring mat in front of the prisoners
                    case 11:
                        // The camera pan and both walks are queued together so they play side by
                        // side. Scene 1DavidWalkin left David at (7, 3) and Liam stopped at (4,
                        // 3); they now meet at (11, 6) and (10, 6), facing each other.
                        addToScene(new CutsceneCameraMove(new Point(390, 200), 110));
                        addToScene(new CutsceneCharacterMoveTo(kingDavidSprite, new Point(11, 6), false, CharacterMovement.Direction.LEFT));
                        addToScene(new CutsceneCharacterMoveTo(liamSprite, new Point(10, 6), false, CharacterMovement.Direction.RIGHT));
                        break;

                    //King David says this is his favourite time of day (throwing rotten food)
                    case 12:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("This is my favorite time of day.");
                        text.addSimpleLine("You're going to love this.");
                        text.addSimpleLine("");
                        text.addSimpleLine("I get to throw rotten food at my");
                        text.addSimpleLine("prisoners.");
                        addToScene(text);
                        break;

                    //Both face up
                    //Short delay
                    case 13:
                        kingDavidSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(300));
                        break;

                    //King David asks who wants to go first
                    case 14:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("Right! Guards, who's first?");
                        addToScene(text);
                        break;

                    //Add the two guards and one prisoner as sprites
                    case 15:
                        // The guard, prisoner and guard start in a row at x = 1, 2 and 3 on row 3,
                        // and scene 24 returns them to exactly these tiles.
                        leftGuardSprite = new WorldMapNonPlayerObject(
                            GlobalWorldMapHandler.getMap().getLayerAt(2),
                            1, 3, CharacterFramesRef.pistrelloGuardFrames);

                        firstPrisonerSprite = new WorldMapNonPlayerObject(
                            GlobalWorldMapHandler.getMap().getLayerAt(2),
                            2, 3, CharacterFramesRef.richardFrames);

                        rightGuardSprite = new WorldMapNonPlayerObject(
                            GlobalWorldMapHandler.getMap().getLayerAt(2),
                            3, 3, CharacterFramesRef.pistrelloGuardFrames);

                        // Each of the three is moved nine tiles right, (1→10, 2→11, 3→12), so the
                        // trio keeps its spacing and the prisoner stays in the middle.
                        addToScene(new CutsceneCharacterMoveTo(leftGuardSprite, new Point(10, 3), false, CharacterMovement.Direction.DOWN));
                        addToScene(new CutsceneCharacterMoveTo(firstPrisonerSprite, new Point(11, 3), false, CharacterMovement.Direction.DOWN));
                        addToScene(new CutsceneCharacterMoveTo(rightGuardSprite, new Point(12, 3), false, CharacterMovement.Direction.DOWN));
                        break;

                    //Introduce richard the prisoner
                    case 16:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");
                        text.addSimpleLine("His name is Richard, sir.");
                        text.addSimpleLine("He was caught stealing food from the market.");
                        addToScene(text);
                        break;

                    //Short delay
                    case 17:
                        addToScene(new CutsceneTimeDelay(600));
                        break;

                    //David turns to face left
                    //Liam turns to face right
                    case 18:
                        kingDavidSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);

                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("That's another reason I enjoy throwing food!");
                        text.addSimpleLine("The occasional moment of irony.");
                        addToScene(text);
                        break;

                    //Both face up
                    //Short delay
                    case 19:
                        kingDavidSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(600));
                        break;

                    //Tomato throw animation
                    case 20:
                        // Special sprite 1 is set immediately and held for the 570 ms delay before
                        // scene 21 switches to frame 2.
                        addToScene(new CutsceneTimeDelay(570));
                        kingDavidSprite.setSpecialSprite(1);
                        break;

                    case 21:
                        // Sound, frame change and tomato start all happen in the same scene. The
                        // 280 ms delay is the gap before scene 22 plays the squish and switches
                        // the prisoner to special sprite 3.
                        audio.MusicHandler.playSoundEffect("tomato_swoosh");
                        addToScene(new CutsceneTimeDelay(280));

                        kingDavidSprite.setSpecialSprite(2);
                        // startTomato only works because scene 7 created tomatoThrow on the
                        // current map.
                        tomatoThrow.startTomato(); //Starts the tomato moving
                        break;

                    // From the swoosh in scene 21 to the squish here, the throw takes 280 ms.
                    // David returns to special sprite 0 while the prisoner shows frame 3 for 160
                    // ms.
                    case 22:
                        audio.MusicHandler.playSoundEffect("tomato_squish");
                        kingDavidSprite.setSpecialSprite(0);
                        firstPrisonerSprite.setSpecialSprite(3);
                        addToScene(new CutsceneTimeDelay(160));
                        break;

                    //Short delay
                    case 23:
                        // Clearing the special sprite comes first, and then the facing is set to
                        // up, which the next scene's comment describes as looking the right way.
                        firstPrisonerSprite.setSpecialSprite(0); //Set looking the right way
                        firstPrisonerSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(600));
                        break;

                    //The prisoner is led away, and Liam is offered the next throw.
                    case 24:
                        // The three walk back to their starting tiles (1, 3), (2, 3) and (3, 3)
                        // while David and Liam turn to face each other for the dialogue queued
                        // below.
                        addToScene(new CutsceneCharacterMoveTo(leftGuardSprite, new Point(1, 3), false, CharacterMovement.Direction.LEFT));
                        addToScene(new CutsceneCharacterMoveTo(firstPrisonerSprite, new Point(2, 3), false, CharacterMovement.Direction.LEFT));
                        addToScene(new CutsceneCharacterMoveTo(rightGuardSprite, new Point(3, 3), false, CharacterMovement.Direction.LEFT));
                        kingDavidSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("I'll never get sick of doing that!");
                        text.addSimpleLine("");
                        text.addSimpleLine("");
                        text.addSimpleLine("Here, you can do the next one.");
                        addToScene(text);
                        break;

                    //Both face up
                    case 25:
                        kingDavidSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.UP);

                        // The prisoner is removed from the map and its static reference is set to
                        // null in the same step, so no later scene touches firstPrisonerSprite.
                        firstPrisonerSprite.removeObjectFromMap(); //Richard is "freed"
                        firstPrisonerSprite = null;

                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("Bring 'em out, guards!");
                        addToScene(text);
                        break;

                    //Camera pans up a bit. The guards bring the player in
                    case 26:
                        // Pans up from the (390, 200) point used in scene 11 to (390, 135), taking
                        // 45 units of the same move-time argument.
                        addToScene(new CutsceneCameraMove(new Point(390, 135), 45));
                        // A new player object is created at (2, 3) and registered as the global
                        // player. Every getPlayerObject call from here on, including the local
                        // PlayerObject at the top of later calls, refers to this object.
                        GlobalWorldMapHandler.setPlayerObject(
                            new WorldMapPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 2, 3, CharacterFramesRef.playerFrames));

                        addToScene(new CutsceneCharacterMoveTo(leftGuardSprite, new Point(9, 3), false, CharacterMovement.Direction.DOWN));
                        // The player is placed between the two guards at (9, 3) and (11, 3), the
                        // same row and spacing the prisoner had in scene 15, one tile further
                        // left.
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getPlayerObject(), new Point(10, 3), false, CharacterMovement.Direction.DOWN));
                        addToScene(new CutsceneCharacterMoveTo(rightGuardSprite, new Point(11, 3), false, CharacterMovement.Direction.DOWN));
                        break;

                    //One guard tells David this outsider was caught loitering
                    case 27:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");
                        text.addSimpleLine("This outsider was caught loitering on kingdom soil.");
                        addToScene(text);
                        break;

                    //David asks for their name
                    case 28:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("I see. And does this dirty creature have a name?");
                        addToScene(text);
                        break;

                    //Guard states the player's name
                    case 29:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");
                        line = new TextWriterLine();
                        // The line is built from three coloured segments so that only the player's
                        // name uses playerTextColour while the words around it stay white.
                        line.Add(new ColourText(Color.White, "Yes, it's "));
                        line.Add(new ColourText(GlobalCutsceneHandler.playerTextColour, StaticGameVariables.variables.playerName));
                        line.Add(new ColourText(Color.White, ", sir."));
                        text.addComplexLine(line);
                        addToScene(text);
                        break;

                    //Liam !!
                    case 30:
                        // The exclamation bubble shows for the 650 ms delay and is cleared at the
                        // start of scene 31.
                        liamSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        addToScene(new CutsceneTimeDelay(650));
                        break;

                    //Liam steps up and recognises the player
                    case 31:
                        // Speed 9 applies to Liam's one-tile step up here and stays in force until
                        // scene 68 sets him back to 5.
                        liamSprite.setMoveSpeed(9);
                        liamSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        addToScene(new CutsceneCharacterMove(liamSprite, CharacterMovement.Direction.UP, 1));
                        text = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                        line = new TextWriterLine();
                        line.Add(new ColourText(GlobalCutsceneHandler.playerTextColour, StaticGameVariables.variables.playerName));
                        line.Add(new ColourText(Color.White, "?"));
                        text.addComplexLine(line);
                        text.addSimpleLine("From childcare?");
                        addToScene(text);
                        break;

                    //Player exclam
                    case 32:
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        addToScene(new CutsceneTimeDelay(650));
                        break;

                    //Player moves down a tile
                    case 33:
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        GlobalWorldMapHandler.getPlayerObject().setMoveSpeed(9);
                        // Player steps one tile down away from the guard row; scene 36 later moves
                        // the player back to (10, 3).
                        addToScene(new CutsceneCharacterMove(GlobalWorldMapHandler.getPlayerObject(), CharacterMovement.Direction.DOWN, 1));
                        break;

                    //Liam is confused at hair colour
                    case 34:
                        text = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                        text.addSimpleLine(StaticGameVariables.variables.playerName + "!! It's me, Liam!");
                        text.addSimpleLine("Boy, am I glad to see you!");
                        text.addSimpleLine("");
                        text.addSimpleLine("Why is your hair blue? Did your daddy spill");
                        text.addSimpleLine("paint on you again?");
                        addToScene(text);
                        break;

                    //Both guards step down a tile
                    case 35:
                        // Both guards step down at speed 10, and scene 36 drops the speed to 5
                        // before returning them and the player to (9, 3), (10, 3) and (11, 3).
                        leftGuardSprite.setMoveSpeed(10);
                        rightGuardSprite.setMoveSpeed(10);
                        addToScene(new CutsceneCharacterMove(leftGuardSprite, CharacterMovement.Direction.DOWN, 1));
                        addToScene(new CutsceneCharacterMove(rightGuardSprite, CharacterMovement.Direction.DOWN, 1));
                        break;

                    //Guards lining up before David
                    case 36:
                        leftGuardSprite.setMoveSpeed(5);
                        rightGuardSprite.setMoveSpeed(5);
                        GlobalWorldMapHandler.getPlayerObject().setMoveSpeed(5);
                        // Returns the guards and player to the exact tiles they reached in scene
                        // 26, undoing the one-tile steps made in scenes 33 and 35.
                        addToScene(new CutsceneCharacterMoveTo(leftGuardSprite, new Point(9, 3), true, CharacterMovement.Direction.DOWN));
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getPlayerObject(), new Point(10, 3), true, CharacterMovement.Direction.DOWN));
                        addToScene(new CutsceneCharacterMoveTo(rightGuardSprite, new Point(11, 3), true, CharacterMovement.Direction.DOWN));
                        break;

                    //David moves up to face audience
                    case 37:
                        // David goes up one tile from (11, 6) to (11, 5) if distance counts tiles,
                        // as scene 31 uses for Liam.
                        addToScene(new CutsceneCharacterMove(kingDavidSprite, CharacterMovement.Direction.UP, 1));
                        break;

                    //David turns to face left
                    case 38:
                        kingDavidSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("You know this outsider!?");
                        addToScene(text);
                        break;

                    //Short delay for dramatic effect
                    case 39:
                        addToScene(new CutsceneTimeDelay(650));
                        break;

                    //Liam explains that he's there under somewhat false pretences.
                    case 40:
                        liamSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        text = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                        text.addSimpleLine("Listen, Mr. King man,");
                        text.addSimpleLine("I'm not really a....whatever I am.");
                        text.addSimpleLine("");
                        text.addSimpleLine("I'm just a boy, and so is " + StaticGameVariables.variables.playerName + ".");
                        text.addSimpleLine("We go to childcare together.");
                        text.addSimpleLine("");
                        text.addSimpleLine("But something happened there and, when I woke up,");
                        text.addSimpleLine("I was here, in this body.");
                        text.addSimpleLine("We just want to go home.");
                        addToScene(text);
                        break;

                    //Short delay for dramatic effect
                    case 41:
                        addToScene(new CutsceneTimeDelay(650));
                        break;

                    //David moves one tile right
                    //Delay
                    case 42:
                        // One tile right, then a 1300 ms pause before the pacing scenes begin.
                        addToScene(new CutsceneCharacterMove(kingDavidSprite, CharacterMovement.Direction.RIGHT, 1));
                        addToScene(new CutsceneTimeDelay(1300));
                        break;

                    //David paces back and forth
                    //OK this thing moves him around a fair bit
                    case 43:
                    case 44:
                    case 45:
                    case 46:
                        // Odd scene IDs (43 and 45) move left and even ones (44 and 46) move
                        // right, each by 2. Two left moves and two right moves cancel, so after
                        // scene 46 David is back where scene 42 left him.
                        addToScene(new CutsceneCharacterMove(kingDavidSprite, (newSceneID % 2 == 1) ? CharacterMovement.Direction.LEFT : CharacterMovement.Direction.RIGHT, 2));
                        break;

                    //David face right
                    case 47:
                        // David turns right and waits 400 ms before the thinking bubble appears in
                        // scene 48.
                        kingDavidSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        addToScene(new CutsceneTimeDelay(400));
                        break;

                    //David ... above head
                    case 48:
                        // The dots bubble stays up for the 1000 ms delay and is cleared in scene
                        // 49, which queues nothing.
                        kingDavidSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.DOTDOTDOT);
                        addToScene(new CutsceneTimeDelay(1000));
                        break;

                    //Clear ... bubble
                    case 49:
                        kingDavidSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        break;

                    //Guard moves right one to next to David
                    case 50:
                        // Only the right guard steps toward David; scene 51 then turns it down
                        // without any delay.
                        addToScene(new CutsceneCharacterMove(rightGuardSprite, CharacterMovement.Direction.RIGHT, 1));
                        break;

                    //Guard face down
                    case 51:
                        rightGuardSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        break;

                    //Guard confusion
                    case 52:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");
                        text.addSimpleLine("What are your orders, sir?");
                        addToScene(text);
                        break;

                    //Short wait
                    case 53:
                        addToScene(new CutsceneTimeDelay(1200));
                        break;

                    //Guard asks again
                    case 54:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");
                        text.addSimpleLine("....Sir? What should we do?");
                        addToScene(text);
                        break;

                    //Linger
                    case 55:
                        addToScene(new CutsceneTimeDelay(600));
                        break;

                    //David pensively wonders whether they've been too harsh on outsiders.
                    case 56:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("....Nothing...");
                        text.addSimpleLine("");
                        text.addSimpleLine("");
                        text.addSimpleLine("Perhaps...we've been too harsh on outsiders...");
                        addToScene(text);
                        break;

                    //David moves back down
                    case 57:
                        addToScene(new CutsceneCharacterMoveTo(kingDavidSprite, new Point(14, 3), false, CharacterMovement.Direction.DOWN));
                        break;

                    //Everyone face right
                    case 58:
                        leftGuardSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        rightGuardSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.RIGHT);

                        // Only guards 0, 2 and 3 are turned; the remaining guards keep their
                        // earlier facing.
                        guardsThatRunOut[0].setFaceDirection(CharacterMovement.Direction.RIGHT);
                        guardsThatRunOut[2].setFaceDirection(CharacterMovement.Direction.RIGHT);
                        guardsThatRunOut[3].setFaceDirection(CharacterMovement.Direction.RIGHT);
                        break;

                    //David talks about king stuff
                    case 59:
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("We should be more welcoming to people who we don't");
                        text.addSimpleLine("know.");
                        text.addSimpleLine("");
                        text.addSimpleLine("We should be a more tolerant society where everyone");
                        text.addSimpleLine("can live in peace together.");
                        text.addSimpleLine("");
                        text.addSimpleLine("To work together, and learn from one another.");
                        text.addSimpleLine("That way, maybe we could all be a little bit happier and");
                        text.addSimpleLine("more prosperous.");
                        addToScene(text);
                        break;

                    //Everyone ... above heads
                    case 60:
                        leftGuardSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.DOTDOTDOT);
                        rightGuardSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.DOTDOTDOT);
                        liamSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.DOTDOTDOT);
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.DOTDOTDOT);

                        // All six array entries are still non-null here, since scene 66 is the
                        // first scene to remove and null any of them.
                        for (int i = 0; i < guardsThatRunOut.Length; i++)
                        {
                            guardsThatRunOut[i].setOverheadBubble(WorldMapCharacterObject.OverheadBubble.DOTDOTDOT);
                        }

                        addToScene(new CutsceneTimeDelay(800));
                        break;

                    //David special pose
                    case 61:
                        // Special sprite 4 is shown for 230 ms before the shout in scene 62; no
                        // later scene in this cutscene resets it.
                        kingDavidSprite.setSpecialSprite(4);
                        addToScene(new CutsceneTimeDelay(230));
                        break;

                    //Clear bubbles and add the SHOO OR ELSE SON
                    case 62:
                        leftGuardSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        rightGuardSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        liamSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);

                        // Clears the same bubbles that scene 60 set, on all characters including
                        // every guard in the array.
                        for (int i = 0; i < guardsThatRunOut.Length; i++)
                        {
                            guardsThatRunOut[i].setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        }

                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
                        text.addSimpleLine("Look, everyone back to your places before I turn");
                        text.addSimpleLine("your intestines into fried noodles!!");
                        addToScene(text);
                        break;

                    //Short pause before the whistle
                    case 63:
                        addToScene(new CutsceneTimeDelay(190));
                        break;

                    //Everyone runs away
                    //Except one guard who stays at his post.
                    case 64:
                        // The whistle plays at the same time the fleeing moves are queued, so
                        // sound and movement start together.
                        audio.MusicHandler.playSoundEffect("cartoonwhistle");

                        leftGuardSprite.setMoveSpeed(16);
                        rightGuardSprite.setMoveSpeed(16);
                        leftGuardSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.SWEAT);
                        rightGuardSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.SWEAT);
                        addToScene(new CutsceneCharacterMoveTo(leftGuardSprite, new Point(1, 3), true, CharacterMovement.Direction.LEFT));
                        addToScene(new CutsceneCharacterMoveTo(rightGuardSprite, new Point(1, 4), true, CharacterMovement.Direction.LEFT));

                        for (int i = 0; i < guardsThatRunOut.Length; i++)
                        {
                            guardsThatRunOut[i].setMoveSpeed(16);
                            guardsThatRunOut[i].setOverheadBubble(WorldMapCharacterObject.OverheadBubble.SWEAT);
                            // Index 1 goes to (16, 2) facing down, next to his post at (15, 2),
                            // and stays on the map after scene 66.
                            if (i == 1)
                            {
                                addToScene(new CutsceneCharacterMoveTo(guardsThatRunOut[i], new Point(16, 2), true, CharacterMovement.Direction.DOWN));
                            }
                            else
                            {
                                // Fleeing guards alternate exits by index parity. Indexes 0, 2 and
                                // 4 go to (1, 3), and indexes 3 and 5 go to (1, 4), the same two
                                // exit tiles the left and right guard sprites use above.
                                addToScene(new CutsceneCharacterMoveTo(guardsThatRunOut[i], new Point(1, 3 + i % 2), true, CharacterMovement.Direction.LEFT));
                            }
                        }


                        // PlayerObject here is the local fetched at the top of this call, so it is
                        // the player object created in scene 26 rather than the one from the
                        // original map.
                        PlayerObject.setFaceDirection(CharacterMovement.Direction.LEFT); //To face the guards
                        liamSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        break;

                    //Small delay
                    case 65:
                        addToScene(new CutsceneTimeDelay(500));
                        break;

                    //The torture room is reset back to the way it should always be
                    //Liam approaches a very sad David
                    case 66:

                        //Remove all guards that run off
                        for (int i = 0; i < guardsThatRunOut.Length; i++)
                        {
                            // Index 1 is skipped, and after this loop it is the only non-null
                            // entry, so any later code looping over guardsThatRunOut must check
                            // for null.
                            if (i != 1)
                            {
                                guardsThatRunOut[i].removeObjectFromMap();
                                guardsThatRunOut[i] = null;
                            }
                        }

                        // Index 1 is still on the map and still shows the sweat bubble set in
                        // scene 64, so it is cleared separately here.
                        guardsThatRunOut[1].setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);

                        //Remove other guards
                        leftGuardSprite.removeObjectFromMap();
                        // Both guard sprites are removed from the map and their static references
                        // are nulled, so any later use would have to create them again.
                        rightGuardSprite.removeObjectFromMap();
                        leftGuardSprite = null;
                        rightGuardSprite = null;

                        // The player turns down while Liam steps one tile up toward David for the
                        // closing lines.
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);
                        addToScene(new CutsceneCharacterMove(liamSprite, CharacterMovement.Direction.UP, 1));
                        break;

                    //Liam wants to leave
                    case 67:
                        text = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");
                        text.addSimpleLine("Lets get out of here...");
                        addToScene(text);
                        break;

                    //Liam is added as an ally
                    case 68:
                        // No speaker name is given, so this text box shows narration rather than a
                        // character's line.
                        text = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        text.addSimpleLine(StaticGameVariables.variables.playerName + " and Liam reunited!");
                        text.addSimpleLine("");
                        text.addSimpleLine("");
                        text.addSimpleLine(StaticGameVariables.variables.playerName + " and Liam combined the money they each");
                        text.addSimpleLine("earned on their solo adventures.");
                        addToScene(text);

                        liamSprite.setMoveSpeed(5);
                        // The liamSprite built in scene 8 becomes ally 0, and its movement stack
                        // is given an UP entry so it follows the player.
                        GlobalWorldMapHandler.setAlly(0, liamSprite);
                        GlobalWorldMapHandler.editAllyMovementStack(0, CharacterMovement.Direction.UP);
                        // The cached money is added to the current total, and the cached battle
                        // data is added to the front of the battle party before the cache is
                        // cleared. Nulling it must come after addAllyToFront, which reads it
                        // first.
                        StaticGameVariables.addMoney(StaticGameVariables.variables.cachedPlayerMoney);
                        battle.GlobalBattleHandler.addAllyToFront(StaticGameVariables.variables.cachedPlayerData);
                        StaticGameVariables.variables.cachedPlayerData = null;
                        break;

                    case 69:
                        // Scene 69 only marks the cutscene done. It is reached after the text in
                        // scene 68 has been queued and the handovers above are done.
                        setCutsceneDone();
                        break;
                }
            }

            /*
             * Cutscene extra handy things useful to this set of cutscene
             */
            #region extra cutscene code

            /*
             * Controls the two guards bowing
             */
            private class SceneGuardsBow : CutsceneCutscene
            {

                //The two bow guards
                private WorldMapNonPlayerObject guard1, guard2;

                /// <summary>
                /// The guards are passed in instead of read from the static fields, so this
                /// sub-cutscene animates whichever two guards scene 4 hands it.
                /// </summary>
                public SceneGuardsBow(WorldMapNonPlayerObject guard1, WorldMapNonPlayerObject guard2)
                {
                    this.guard1 = guard1;
                    this.guard2 = guard2;
                }

                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        // The 150 ms wait lets the outer walk start before the guards bow.
                        case 0:
                            addToScene(new CutsceneTimeDelay(150));
                            break;

                        case 1:
                            // Both guards show special sprite 5 for 400 ms and then return to 0 in
                            // scene 2, which also ends this sub-cutscene.
                            guard1.setSpecialSprite(5);
                            guard2.setSpecialSprite(5);
                            addToScene(new CutsceneTimeDelay(400));
                            break;

                        case 2:
                            guard1.setSpecialSprite(0);
                            guard2.setSpecialSprite(0);
                            setCutsceneDone();
                            break;
                    }
                }
            }

            /*
             * Moves king david into position in front of the prisoners
             */
            private class Scene1DavidWalkin : CutsceneCutscene
            {

                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        //Create a moving king david sprite
                        //Move it in from the left
                        case 0:
                            // Assigns the static kingDavidSprite that WalkCutscene reads from
                            // scene 10 onward. The sprite starts at (2, 3), the same tile Liam
                            // later starts from.
                            kingDavidSprite = new PistrelloKingDavidSprite(
                                GlobalWorldMapHandler.getMap().getLayerAt(2), 2, 3, false);

                            // Walks David five tiles right to (7, 3), leaving room for Liam to
                            // stop at (4, 3).
                            addToScene(new CutsceneCharacterMoveTo(kingDavidSprite,
                                new Point(7, 3), false, CharacterMovement.Direction.UP));
                            break;

                        case 1:
                            setCutsceneDone();
                            break;
                    }
                }
            }

            /*
             * Moves liam into position after king david
             */
            private class Scene2LiamWalkIn : CutsceneCutscene
            {

                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        //Pause before second walkin
                        case 0:
                            // This 600 ms head start lets David move off (2, 3) before Liam is
                            // created on the same tile.
                            addToScene(new CutsceneTimeDelay(600));
                            break;

                        //Face east
                        //Move onto sparring mat
                        case 1:
                            // Assigns the static liamSprite only after the delay, so liamSprite
                            // does not exist during the first 600 ms of scene 8.
                            liamSprite = new WorldMapAllyObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 2, 3, CharacterFramesRef.liamFrames);
                            addToScene(new CutsceneCharacterMoveTo(liamSprite,
                                new Point(4, 3), false, CharacterMovement.Direction.RIGHT));
                            break;

                        // The sub-cutscene ends once Liam's walk to (4, 3) is queued and scene 2
                        // is reached.
                        case 2:
                            setCutsceneDone();
                            break;
                    }
                }
            }

            #endregion
        }
    }
}
