/*
 * Sets up two scripted tile triggers on a river-crossing map. RiverCrossingTransition1 covers two
 * tiles. When one is stepped on, it places the party on the PISTRELLO_OUTSIDE map and starts a
 * map-transition cutscene. RiverCrossingCutscene1 covers one open tile and starts a cutscene that
 * is built one scene at a time in onCutsceneSceneChange. In its first scene that cutscene sets
 * bRockThrownAtPlayersHead, so later steps on the tile return early. Later scenes play the rock
 * throw through the drawer object given to the trigger's constructor, stash the lead ally and
 * money, swap in a new ally and reload onto LIAM_SOLO_STARTING_MAP.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.audio;
using RPGEngine.battle;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.overworld.objects;
using System;
using System.Linq;

namespace RPGEngine.overworld.mapgeneration
{
    public class RiverCrossingTransition1 : WorldMapObject
    {
        /// <summary>
        /// XNA's Rectangle takes x, y, width and height, so this trigger spans columns 30 and 31 of
        /// row 5.
        /// </summary>
        public RiverCrossingTransition1(WorldMapLayer layer) : base(layer, new Rectangle(30, 5, 2, 1))
        {
            
        }

        
        /// <summary>
        /// Only X feeds the destination; Y and walkDirection are ignored. The column is offset by
        /// 11, so X = 30 lands the party at (41, 41) and X = 31 at (42, 41), which keeps which of
        /// the two tiles was used. The row is always 41 and the facing always UP.
        /// </summary>
        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            // The layer comes from getPlayerLayerForMap for the same MapID, so the party goes onto
            // that map's player layer rather than a fixed layer index.
            WorldMap outsidePistrello = MapGenerator.getMapForID(MapID.PISTRELLO_OUTSIDE);

            GlobalWorldMapDetails playerDetails = MapGenerator.addPartyToMap(outsidePistrello.getLayerAt(MapGenerator.getPlayerLayerForMap(MapID.PISTRELLO_OUTSIDE)), 11 + X, 41, CharacterMovement.Direction.UP);

            CutsceneMapTransition cutscene = new CutsceneMapTransition(playerDetails, null);
            
            GlobalCutsceneHandler.startTopLevelCutscene(cutscene);
        }
        
    }

    public class RiverCrossingCutscene1 : WorldMapObject
    {
        /// <summary>
        /// This field is static, so each constructor call overwrites it and the nested cutscene
        /// sees the rockThrow from the most recently built trigger. The nested class reads it
        /// through the class name because it holds no reference to a RiverCrossingCutscene1
        /// instance.
        /// </summary>
        static protected WorldMapObject rockThrowSpriteCommand;
        public RiverCrossingCutscene1(WorldMapLayer layer, WorldMapObject rockThrow) : base(layer, new Rectangle(33, 11, 1, 1))
        {
            rockThrowSpriteCommand = rockThrow;
        }


        /// <summary>
        /// The flag checked here is the one scene 0 sets, so once the cutscene has begun, stepping
        /// on (33, 11) again does nothing.
        /// </summary>
        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            if (StaticGameVariables.variables.bRockThrownAtPlayersHead)
            {
                return;
            }

           

            GlobalCutsceneHandler.startTopLevelCutscene(new CutscenePlayerRiverCrossing1());
        }

        /// <summary>
        /// Returns OPEN for every coordinate, so the trigger tile never blocks the player who has
        /// to step onto it.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        /// <summary>
        /// Each time the scene number advances, this method queues that scene's text and delays
        /// with addToScene, while state changes happen at once in the case body. Scene 28 ends the
        /// cutscene with setCutsceneDone.
        /// </summary>
        private class CutscenePlayerRiverCrossing1 : CutsceneCutscene
        {

            /// <summary>
            /// Both are assigned in scene 13 and read in scenes 15 and 16, and they are null until
            /// scene 13 runs.
            /// </summary>
            WorldMapCharacterObject guard1;
            WorldMapCharacterObject guard2;


            protected override void onCutsceneSceneChange(int newSceneID)
            {
                // The player is fetched afresh on every scene change, so after scene 19 loads a
                // new map, scenes 20 onward act on the player object current at that time.
                WorldMapPlayerObject player = GlobalWorldMapHandler.getPlayerObject();
                switch (newSceneID)
                {
                    //Rock thrown at players head and finger shout
                    case 0:
                        // The flag is set before any text appears, so the early return in
                        // onWalkOnTile already holds while this cutscene is still playing.
                        StaticGameVariables.variables.bRockThrownAtPlayersHead = true;

                        CutsceneText yell = new CutsceneText(TextOverlay.Background.NORMAL_BG, "???");
                        yell.addSimpleLine("HALT!!");

                        addToScene(yell);
                        break;

                    //Pause - look down
                    case 1:
                        // Scenes 1 to 6 turn the player down, up, right, up, down and right, with
                        // delays of 230, 200, 200, 220, 200 and 500, which is 1550 in total. The
                        // player ends facing RIGHT.
                        player.setFaceDirection(CharacterMovement.Direction.DOWN);
                        addToScene(new CutsceneTimeDelay(230));
                        break;

                    //Pause - look up
                    case 2:
                        player.setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(200));
                        break;
                    //Pause - look right
                    case 3:
                        player.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        addToScene(new CutsceneTimeDelay(200));
                        break;
                    //Pause - look up
                    case 4:
                        player.setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(220));
                        break;

                    //Pause - look down
                    case 5:
                        player.setFaceDirection(CharacterMovement.Direction.DOWN);
                        addToScene(new CutsceneTimeDelay(200));
                        break;
                    //Pause - look right
                    case 6:
                        player.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        addToScene(new CutsceneTimeDelay(500));
                        break;

                    //Question mark + pause
                    case 7:
                        player.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.QUESTION);

                        addToScene(new CutsceneTimeDelay(800));
                        break;

                    //Remove overhead
                    case 8:
                        player.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);

                        //Start rock throw and delay for its finish
                        ((RiverCrossingHeadRockDrawer)RiverCrossingCutscene1.rockThrowSpriteCommand).startRockThrow();
                        // The cast just above requires the constructor's rockThrow argument to be
                        // a RiverCrossingHeadRockDrawer. Any other type throws
                        // InvalidCastException, and null throws NullReferenceException on the
                        // startRockThrow call.
                        addToScene(new CutsceneTimeDelay(370));
                        break;

                    //Shove
                    case 10:
                        MusicHandler.playSoundEffect("liampunch");
                        // The speed of 15 applies only to this one-column shove and drops to 5 in
                        // scene 12. Special sprites 1, 2 and 3 follow over scenes 10 to 12, with
                        // delays of 75, 300 and 700.
                        player.setMoveSpeed(15);
                        player.MoveXPosition(1, false);

                        //Punch sprite
                        player.setSpecialSprite(1);
                        addToScene(new CutsceneTimeDelay(75));
                        break;
                    case 11:
                        player.setSpecialSprite(2);
                        addToScene(new CutsceneTimeDelay(300));
                        break;
                    case 12:
                        player.setMoveSpeed(5);
                        player.setSpecialSprite(3);

                        addToScene(new CutsceneTimeDelay(700));
                        break;

                    //Create 2 new guards
                    case 13:
                        // Both guards go onto layer 2 of the current map. They start at (24, 10)
                        // and (22, 11) and move to (34, 10) and (32, 11), ending facing DOWN and
                        // RIGHT.
                        guard1 = new WorldMapNonPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 24, 10, CharacterFramesRef.pistrelloGuardFrames, false);
                        guard2 = new WorldMapNonPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 22, 11, CharacterFramesRef.pistrelloGuardFrames, false);

                        // Both moves are added to the same scene at speed 11, so they are queued
                        // together rather than in separate scenes.
                        guard1.setMoveSpeed(11);
                        guard2.setMoveSpeed(11);

                        //Guards run at player from bridge

                        addToScene(new CutsceneCharacterMoveTo(guard1, new Point(34, 10), false, CharacterMovement.Direction.DOWN));
                        addToScene(new CutsceneCharacterMoveTo(guard2, new Point(32, 11), false, CharacterMovement.Direction.RIGHT));



                        break;

                    //Guard1 speaks
                    case 14:

                        CutsceneText guard1Text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard 1");

                        guard1Text.addSimpleLine("You are under arrest for being on His Majesty's");
                        guard1Text.addSimpleLine("territory as an outsider.");
                        guard1Text.addSimpleLine("");
                        guard1Text.addSimpleLine("You will be escorted forthwith into custody");
                        guard1Text.addSimpleLine("where you will-...");

                        addToScene(guard1Text);
                        break;

                    //Guard2 looks up
                    case 15:
                        // Guard2 faces UP while it speaks and turns back RIGHT in scene 16 when
                        // guard1 answers.
                        guard2.setFaceDirection(CharacterMovement.Direction.UP);

                        CutsceneText guard2Text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard 2");
                        guard2Text.addSimpleLine("Um, you knocked him out. He can't hear you...");

                        addToScene(guard2Text);
                        break;

                    //Guard 2 looks right
                    case 16:
                        guard2.setFaceDirection(CharacterMovement.Direction.RIGHT);

                        CutsceneText guard1TextEnd = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard 1");
                        guard1TextEnd.addSimpleLine("Oh, right...");

                        addToScene(guard1TextEnd);
                        break;

                    //Fade out, save player data and replace the party
                    case 17:
                        // The fade is queued, but the lines below run as soon as this case runs,
                        // not after the fade finishes.
                        addToScene(new CutsceneScreenTransition(60, true, true));
                        MusicHandler.fadeOutOverworldSong();

                        //Save players stats
                        StaticGameVariables.variables.cachedPlayerData = GlobalBattleHandler.getAlly(0);
                        StaticGameVariables.variables.cachedPlayerMoney = StaticGameVariables.variables.money;
                        StaticGameVariables.variables.money = 0;

                        GlobalBattleHandler.removeAlly(0);

                        GlobalBattleHandler.addStartingAlly(BattleAlly.AllyType.LIAM_BATDEMON, "Liam");
                       
                        break;

                    //Pause
                    case 18:
                        addToScene(new CutsceneTimeDelay(900));
                        break;

                
                    //Load new map and fade in
                    case 19:                   

                        // The spawn point (14, 8) is also written to savedMap, savedMapX and
                        // savedMapY just below, so the load call and those three values must
                        // change together.
                        MapGenerator.loadSavedGameMap(MapID.LIAM_SOLO_STARTING_MAP, 14, 8);

                        StaticGameVariables.variables.savedMap = MapID.LIAM_SOLO_STARTING_MAP;
                        StaticGameVariables.variables.savedMapX = 14;
                        StaticGameVariables.variables.savedMapY = 8;

                        // This calls getPlayerObject() again instead of using player, because
                        // player was fetched before loadSavedGameMap in this same call and may
                        // refer to the object from the previous map.
                        GlobalWorldMapHandler.getPlayerObject().setSpecialSprite(5);
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.RIGHT);

                        // The fade-in has the same length of 60 as the fade-out in scene 17, with
                        // the middle flag false instead of true.
                        addToScene(new CutsceneScreenTransition(60, false, true));

                        addToScene(new CutsceneTimeDelay(2200));
                        break;
                    case 20:
                        // Replaces special sprite 5, which scene 19 set after the load, with index
                        // 0.
                        player.setSpecialSprite(0);
                        //Idle
                        addToScene(new CutsceneTimeDelay(500));
                        break;
                    //Player talks
                    case 21:

                        CutsceneText liamText = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");

                        liamText.addSimpleLine("Ow...");

                        addToScene(liamText);
                        break;

                    case 22:
                        player.setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(400));
                        break;
                    case 23:
                        player.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        addToScene(new CutsceneTimeDelay(400));
                        break;

                    case 24:
                        player.setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(400));
                        break;

                    case 25:
                        CutsceneText liamText2 = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");

                        liamText2.addSimpleLine("Wait, what is this place? Is this a...desert?");
                        liamText2.addSimpleLine("");
                        liamText2.addSimpleLine("");
                        // Builds a single line in mixed colours. Each name uses its own
                        // GlobalCutsceneHandler colour and is followed by a white "!? ". The
                        // player's name is read from StaticGameVariables when this scene runs.
                        TextWriterLine liamLine2 = new TextWriterLine();
                        liamLine2.Add(new ColourText(GlobalCutsceneHandler.playerTextColour, StaticGameVariables.variables.playerName));
                        liamLine2.Add(new ColourText(Color.White, "!? "));
                        liamLine2.Add(new ColourText(GlobalCutsceneHandler.joshTextColour, "Josh"));
                        liamLine2.Add(new ColourText(Color.White, "!? "));
                        liamLine2.Add(new ColourText(GlobalCutsceneHandler.mariaTextColour, "Maria"));
                        liamLine2.Add(new ColourText(Color.White, "!? "));
                        liamText2.addComplexLine(liamLine2);

                        liamText2.addSimpleLine("Mrs. Crotchet!?");
                        liamText2.addSimpleLine("....Anybody!?");

                        addToScene(liamText2);
                        break;
                    case 26:
                        addToScene(new CutsceneTimeDelay(650));
                        break;
                    case 27:
                        player.setFaceDirection(CharacterMovement.Direction.DOWN);

                        CutsceneText liamText3 = new CutsceneText(TextOverlay.Background.ALLY1_BG, "Liam");

                        liamText3.addSimpleLine("*sigh*...");
                        liamText3.addSimpleLine("");
                        liamText3.addSimpleLine("");

                        liamText3.addSimpleLine("...Huh? Whiskers? Wings!? What happened to me!?");

                        addToScene(liamText3);
                        break;

                    // This is the last scene number handled, so the cutscene ends after the text
                    // of scene 27.
                    case 28:
                        setCutsceneDone();
                        break;
                }
            }


           
        }
    }
}
