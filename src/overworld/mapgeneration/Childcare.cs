/*
 * Builds the inside and outside maps of a childcare centre and scripts the opening sequence that
 * plays across them. generateInsideChildcare and generateOutsideChildcare place tiles, props,
 * exits and characters, and store the characters that later cutscenes need in static fields.
 * BeginGameCutscene brings the mother and a new player object in and hands off to name entry, and
 * BeginGameCutscene2 continues once the name is known. Outside, Liam starts CutsceneBeginGame only
 * after Josh and Maria have both been talked to; that cutscene shakes the view and moves the party
 * to the beginning map. The cutscenes read statics set by the generators and by each other, so the
 * maps must be built and the earlier cutscenes run before the later ones.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld.objects;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.audio;
using RPGEngine.battle;
using RPGEngine;
using RPGEngine.overworld;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Everything here is static, so fields keep their values between calls to the generators, and
    /// each generator call overwrites the sprite fields it sets.
    /// </summary>
    public static class Childcare
    {
#region SPRITES
        /// <summary>
        /// Set only by the Josh and Maria query handlers, and only after their base query accepts;
        /// Liam's handler reads both to choose between his hint and CutsceneBeginGame. They are not
        /// tied to a map, so building the outside map again leaves them as they were.
        /// </summary>
        private static bool talkedJosh = false;
        private static bool talkedMaria = false;

        /// <summary>
        /// Flat colours for WorldMapColourPainter; floorColour is also used on the outside map for
        /// the doorway strip at column 2.
        /// </summary>
        private static Color wallColour = new Color(57, 97, 171);
        private static Color floorColour = new Color(115, 160, 191);
        private static Color grassColour = new Color(84, 200, 75);

        /// <summary>
        /// Started in BeginGameCutscene scene 3, stopped in CutsceneBeginGame scene 4, then
        /// disposed and cleared in scene 10, so CutsceneBeginGame needs the first cutscene to have
        /// run.
        /// </summary>
        private static Cue musicCue;

        /// <summary>
        /// Set by generateInsideChildcare to whichever Mrs. Crotchet it places; BeginGameCutscene,
        /// BeginGameCutscene2 and the leave-stopper's cutscene turn and move this object, so the
        /// inside map must be generated first.
        /// </summary>
        public static WorldMapCharacterObject mrsCrotchetSprite;

        /// <summary>
        /// Set by generateOutsideChildcare; CutsceneBeginGame turns these three and sets their
        /// overhead bubbles.
        /// </summary>
        private static WorldMapCharacterObject liamSprite;
        private static WorldMapCharacterObject joshSprite;
        private static WorldMapCharacterObject mariaSprite;

        /// <summary>
        /// Created with the outside map; CutsceneBeginGame starts its shake in scene 12 and removes
        /// it in scene 14.
        /// </summary>
        private static ChildcareMoverAndShaker moverCommand;

        /// <summary>
        /// Created in BeginGameCutscene scene 3 and used by BeginGameCutscene2, which removes the
        /// mother from the map and clears mummy in its scene 4; no later scene uses her.
        /// </summary>
        private static WorldMapNonPlayerObject mummy;
        private static WorldMapPlayerObject you;

        /// <summary>
        /// Josh stands at (12, 5) facing left; querying him marks talkedJosh and shows his line.
        /// </summary>
        private class ChildcareJoshSprite : WorldMapNonPlayerObject
        {
            public ChildcareJoshSprite(WorldMapLayer layer)
                : base(layer, 12, 5, CharacterFramesRef.babyJoshFrames, false)
            {
                setFaceDirection(CharacterMovement.Direction.LEFT);
            }
            public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
            {
                // When the base query rejects, Josh is not marked as talked to; otherwise the flag
                // is set before his cutscene starts, so Liam's next query already sees it.
                if(!base.doQueryOnTile(X,Y,queryFrom))
                    return false;

                talkedJosh = true;

                GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene(this));

                return true;
            }
            /// <summary>
            /// onCutsceneSceneChange builds each scene by ID: scene 0 queues one text box and scene
            /// 1 ends the cutscene. Every query cutscene in this file has this same two-step shape.
            /// </summary>
            private class QueryCutscene : CutsceneWanderingNPCQuery
            {
                public QueryCutscene(WorldMapNonPlayerObject obj)
                    : base(obj)
                {
                }
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        case 0:                            
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Josh");
                                cs.addSimpleLine("I'm playing Sand Dragon! Rawr!");
                                cs.addSimpleLine("He hides in the sand and eats mean grown-ups for");
                                cs.addSimpleLine("dessert!");
                                addToScene(cs);
                            }
                            break;
                        case 1:
                            setCutsceneDone();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Maria stands at (11, 4) facing down and, like Josh, sets her own flag when queried.
        /// </summary>
        private class ChildcareMariaSprite : WorldMapNonPlayerObject
        {
            public ChildcareMariaSprite(WorldMapLayer layer)
                : base(layer, 11, 4, CharacterFramesRef.babyMariaFrames, false)
            {
                setFaceDirection(CharacterMovement.Direction.DOWN);
            }
            public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
            {
                if (!base.doQueryOnTile(X, Y, queryFrom))
                    return false;

                talkedMaria = true;

                GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene(this));

                return true;
            }
            private class QueryCutscene : CutsceneWanderingNPCQuery
            {
                public QueryCutscene(WorldMapNonPlayerObject obj)
                    : base(obj)
                {
                }
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        case 0:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Maria");
                                // The player's name is read when this scene is built, so it shows
                                // whatever name entry stored.
                                cs.addSimpleLine("Hi " + StaticGameVariables.variables.playerName + ".");
                                cs.addSimpleLine("I'm trying to build a sandcastle, but Josh keeps kicking");
                                cs.addSimpleLine("it accidentally.");
                                cs.addSimpleLine("I wish he'd stop thinking he was a dragon, he's");
                                cs.addSimpleLine("so rough...");
                                addToScene(cs);
                            }
                            break;
                        case 1:
                            setCutsceneDone();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Liam stands at (8, 5) facing right; his answer is the only query here that depends on
        /// other state.
        /// </summary>
        private class ChildcareLiamSprite : WorldMapNonPlayerObject
        {
            public ChildcareLiamSprite(WorldMapLayer layer)
                : base(layer, 8, 5, CharacterFramesRef.babyLiamFrames, false)
            {
                setFaceDirection(CharacterMovement.Direction.RIGHT);
            }
            public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
            {
                if (!base.doQueryOnTile(X, Y, queryFrom))
                    return false;

                // Both friends must have been queried, in either order. Example: after talking to
                // Maria only, talkedJosh is false and Liam repeats his hint instead of starting
                // the game.
                if (talkedJosh && talkedMaria)
                {
                    // The flag passed is true only when queryFrom is UP; CutsceneBeginGame then
                    // queues an extra automatic player step to the right before walking the player
                    // to (10, 6).
                    GlobalCutsceneHandler.startTopLevelCutscene(new CutsceneBeginGame(queryFrom == CharacterMovement.Direction.UP));
                }
                else
                {
                    GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutsceneInitial(this));
                }

                return true;
            }
            private class QueryCutsceneInitial : CutsceneWanderingNPCQuery
            {
                public QueryCutsceneInitial(WorldMapNonPlayerObject obj)
                    : base(obj)
                {
                }
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        case 0:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Liam");
                                cs.addSimpleLine("Hi " + StaticGameVariables.variables.playerName + "! We got the sandpit before");
                                cs.addSimpleLine("anybody else!");
                                cs.addSimpleLine("");
                                // TextWriterLine builds one line from segments, so each name can
                                // take its own text colour from GlobalCutsceneHandler while the
                                // rest stays white.
                                TextWriterLine tl = new TextWriterLine();
                                tl.Add(new ColourText(Color.White, "Say hi to "));
                                tl.Add(new ColourText(GlobalCutsceneHandler.joshTextColour, "Josh"));
                                tl.Add(new ColourText(Color.White, " and "));
                                tl.Add(new ColourText(GlobalCutsceneHandler.mariaTextColour, "Maria"));
                                tl.Add(new ColourText(Color.White, " too, then"));
                                cs.addComplexLine(tl);
                                cs.addSimpleLine("come talk with me again!");
                                addToScene(cs);
                            }
                            break;
                        case 1:
                            setCutsceneDone();
                            break;
                    }
                }
            }
        }
#endregion
        /// <summary>
        /// Builds the 23 by 9 interior. With isFinalCutscene the map is flagged to regenerate and
        /// Mrs. Crotchet stands at (13, 2) facing left, with no Ronnie and no leave-stopper;
        /// otherwise she stands at (7, 3) and both are added. Either way mrsCrotchetSprite is
        /// replaced by the new object.
        /// </summary>
        public static WorldMap generateInsideChildcare(bool isFinalCutscene)
        {
            WorldMap map = new WorldMap(23,9, MusicSongID.SILENCE);

            if (isFinalCutscene)
                map.setMustRegenerate();

            // Three layers are created in order; painted tiles go on the first, and most
            // characters and tall props on the third.
            WorldMapLayer BelowLayer = map.createLayerForThisMap();
            WorldMapLayer SameLayer = map.createLayerForThisMap();
            WorldMapLayer AboveLayer = map.createLayerForThisMap();

            // Row 1 is wall from column 0 to 20 and rows 2 to 7 are floor, painted as two blocks
            // that meet at column 15.
            new WorldMapColourPainter(BelowLayer, new Rectangle(0, 1, 15, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(BelowLayer, new Rectangle(0, 2, 15, 6), floorColour, WorldMapCollision.Type.OPEN);

            new WorldMapColourPainter(BelowLayer, new Rectangle(15, 1, 6, 1), wallColour, WorldMapCollision.Type.BLOCKED);
            new WorldMapColourPainter(BelowLayer, new Rectangle(15, 2, 6, 6), floorColour, WorldMapCollision.Type.OPEN);

            // Column 21 is opened only at rows 4 and 5, forming the two-tile doorway that the
            // light exits and the transitions share.
            new WorldMapColourPainter(BelowLayer, new Rectangle(21, 4, 1, 2), floorColour, WorldMapCollision.Type.OPEN);
            new WorldMapLightExit(SameLayer, 21, 4, CharacterMovement.Direction.RIGHT);
            new WorldMapLightExit(SameLayer, 21, 5, CharacterMovement.Direction.RIGHT);

            new WorldMapChildcareToiletDoor(SameLayer, 10, 1, true);
            new WorldMapChildcareToiletDoor(SameLayer, 11, 1, false);
            new WorldMapChildcareHandPoster(SameLayer, 17, 1);
            new WorldMapChildcareTeddyBear(SameLayer, 16, 2);
            new WorldMapChildcareBall(SameLayer, 19, 6);
            new WorldMapChildcareWireToy(SameLayer, 15, 7);
            new WorldMapChildcareBeanbag(SameLayer, 20, 2);

            // Counter pieces start in column 6 at rows 1, 2, 5 and 7, with a mat at row 3; no
            // piece starts at row 6, where the leave-stopper sits in the non-final version.
            new WorldMapCounterTopEnd(AboveLayer, 6, 1, false);
            new WorldMapCounterVertical(SameLayer, 6, 2, 3, false);
            new WorldMapCounterBottomEnd(AboveLayer, 6, 5);

            new WorldMapCounterTopEnd(AboveLayer, 6, 7, false);
            new WorldMapCounterMat(AboveLayer, 6, 3, true);

            // The sign text uses the SIGN background and has no speaker name.
            CutsceneText cs = new CutsceneText(TextOverlay.Background.SIGN, null);
            cs.addSimpleLine("- E.Z. CHILDCARE CENTRE -");
            cs.addSimpleLine("We love your kids so that you don't have to");
            new WorldMapSign(AboveLayer, 9, 3, cs);

            // One transition per doorway tile: i = 0 sends (21, 4) to (3, 13) outside and i = 1
            // sends (21, 5) to (3, 14), keeping the row offset so the player comes out one tile
            // right of the matching outside doorway tile at column 2.
            for (int i = 0; i < 2; i++)
            {
                new WorldMapTransition(SameLayer, 21, 4 + i, MapID.CHILD_CARE_OUTSIDE, 3, 13 + i, CharacterMovement.Direction.RIGHT);
            }

            if (isFinalCutscene)
            {
                mrsCrotchetSprite = new ChildcareMrsCrotchet(AboveLayer, 13, 2);
                mrsCrotchetSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
            }
            else
            {
                mrsCrotchetSprite = new ChildcareMrsCrotchet(AboveLayer, 7, 3);

                new ChildcareRonnie(AboveLayer);

                // Only the non-final interior stops the player at (6, 6).
                new ChildcareLeaveStopper(AboveLayer);
            }

            // These walls block NPCs only (NPC_CANT_WALK); they fence columns 11 and 19 across
            // rows 2 to 7, plus the single tile (17, 2).
            new WorldMapInvisibleWall(SameLayer, new Rectangle(19, 2, 1, 6), WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapInvisibleWall(SameLayer, new Rectangle(11, 2, 1, 6), WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapInvisibleWall(SameLayer, new Rectangle(17, 2, 1, 1), WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapInnPlant(AboveLayer, 5, 1);

            return map;
        }
        /// <summary>
        /// Builds the 20 by 19 playground, creates the three friends and the shaker, and stores
        /// them in the static fields that CutsceneBeginGame reads. Unlike the interior it takes no
        /// flag and sets no regeneration.
        /// </summary>
        public static WorldMap generateOutsideChildcare()
        {
            WorldMap map = new WorldMap(20, 19, MusicSongID.SILENCE);

            WorldMapLayer BelowLayer = map.createLayerForThisMap();
            WorldMapLayer SameLayer = map.createLayerForThisMap();
            WorldMapLayer AboveLayer = map.createLayerForThisMap();

            // Grass covers columns 3 to 17 and rows 1 to 17, in two blocks split at row 10.
            new WorldMapColourPainter(BelowLayer, new Rectangle(3, 1, 15, 9), grassColour, WorldMapCollision.Type.OPEN);
            new WorldMapColourPainter(BelowLayer, new Rectangle(3, 10, 15, 8), grassColour, WorldMapCollision.Type.OPEN);

            // Column 2 at rows 13 and 14 is the doorway back inside.
            new WorldMapColourPainter(BelowLayer, new Rectangle(2, 13, 1, 2), floorColour, WorldMapCollision.Type.OPEN);

            // The friends stand near the sandpit placed at (8, 4): Liam at (8, 5), Maria at (11,
            // 4) and Josh at (12, 5).
            new WorldMapChildcareSandpit(SameLayer, 8, 4);
            new WorldMapChildcareSlide(AboveLayer, 11, 9);

            new WorldMapChildcareTyre(SameLayer, 8, 14);
            new WorldMapChildcareTyre(SameLayer, 9, 15);
            new WorldMapChildcareTyre(SameLayer, 10, 14);
            new WorldMapChildcareTyre(SameLayer, 11, 15);

            new WorldMapChildcareFence(AboveLayer, 3, 0, 15);
            new WorldMapGrassPuffGroup(SameLayer, 6, 3, 2);
            new WorldMapGrassPuffGroup(SameLayer, 7, 11, 1);
            new WorldMapGrassPuffGroup(SameLayer, 13, 14, 2);
            new WorldMapGrassPuffGroup(SameLayer, 15, 7, 1);
            new WorldMapGrassPuffGroup(SameLayer, 6, 16, 1);
            new WorldMapGrassPuffGroup(SameLayer, 3, 8, 3);

            // i = 0 sends (2, 13) to (20, 4) inside and i = 1 sends (2, 14) to (20, 5), one tile
            // left of the inside doorway at column 21, so each map's transitions land beside the
            // other's doorway.
            for (int i = 0; i < 2; i++)
            {
                new WorldMapTransition(SameLayer, 2, 13 + i, MapID.CHILD_CARE_INSIDE, 20, 4 + i, CharacterMovement.Direction.LEFT);
            }

            // Johnny, Bonnie and Connie are added on every build of the outside map.
            new ChildcareJohnny(AboveLayer);
            new ChildcareBonnie(AboveLayer);
            new ChildcareConnie(AboveLayer);

            // NPC-only walls along row 10 from column 3 to 16, and down column 3 from row 11 to
            // 17.
            new WorldMapInvisibleWall(SameLayer, new Rectangle(3, 10, 14, 1), WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapInvisibleWall(SameLayer, new Rectangle(3, 11, 1, 7), WorldMapCollision.Type.NPC_CANT_WALK);

            // These assignments replace the previous sprites each time the outside map is
            // generated, so CutsceneBeginGame acts on the most recently built ones.
            liamSprite = new ChildcareLiamSprite(AboveLayer);
            joshSprite = new ChildcareJoshSprite(AboveLayer);
            mariaSprite = new ChildcareMariaSprite(AboveLayer);

            // Its tile, (9, 5), is fixed by its constructor; its Update changes nothing until
            // startShake is called.
            moverCommand = new ChildcareMoverAndShaker(SameLayer);

            return map;
        }

#region SCENE 1 (Initial)
        /// <summary>
        /// Ronnie appears only in the non-final interior, at (17, 4) facing down.
        /// </summary>
        private class ChildcareRonnie : WorldMapNewNonPlayerObject
        {
            public ChildcareRonnie(WorldMapLayer layer)
                : base(layer, 17, 4, CharacterFramesRef.babyRonnieFrames, true, CharacterMovement.Direction.DOWN, strings)
            {
            }
            /// <summary>
            /// The table starts with the character's name, followed by text lines, as in the other
            /// string tables here. Being static, it is filled before the first constructor runs, so
            /// the base constructor receives the full array even though the field is declared
            /// below.
            /// </summary>
            private static string[] strings = new string[]{"Ronnie", "My favorite toy is the toy gun.", "Bam! You're dead!",
                "", "I heard that toy guns are just real guns that", "failed the tests at the gun factory."};
        }
        private class ChildcareJohnny : WorldMapNewNonPlayerObject
        {
            public ChildcareJohnny(WorldMapLayer layer)
                : base(layer, 6, 11, CharacterFramesRef.babyJohnnyFrames, true, CharacterMovement.Direction.DOWN, strings)
            {
            }
            private static string[] strings = new string[]{"Johnny", "Yesterday I tried on my mom's clothes, but", "she got mad at me.",
                "", "Do you know what a \"bra\" is for? It doesn't", "fit me anywhere..."};
        }
        /// <summary>
        /// Bonnie and Connie load their frames by name rather than from CharacterFramesRef.
        /// </summary>
        private class ChildcareBonnie : WorldMapNewNonPlayerObject
        {
            public ChildcareBonnie(WorldMapLayer layer)
                : base(layer, 14, 14, new WorldMapCharacterFrames("bonnie-left"), false, CharacterMovement.Direction.DOWN, strings)
            {
            }
            private static string[] strings = new string[]{"Bonnie", "Miss Mary Mack, Mack, Mack,", "Bake me a cake as fast as you can..."};
        }
        /// <summary>
        /// Connie uses a query cutscene of her own instead of a string table, so her first line can
        /// mix colours.
        /// </summary>
        private class ChildcareConnie : WorldMapNonPlayerObject
        {
            public ChildcareConnie(WorldMapLayer layer)
                : base(layer, 15, 14, new WorldMapCharacterFrames("connie-left"), false)
            {
            }
            public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
            {
                if (!base.doQueryOnTile(X, Y, queryFrom))
                    return false;

                GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene(this));

                return true;
            }
            private class QueryCutscene : CutsceneWanderingNPCQuery
            {
                public QueryCutscene(WorldMapNonPlayerObject obj)
                    : base(obj)
                {
                }
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        case 0:
                            {
                                CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Connie");
                                TextWriterLine tl = new TextWriterLine();
                                tl.Add(new ColourText(GlobalCutsceneHandler.joshTextColour, "Josh"));
                                tl.Add(new ColourText(Color.White, " and "));
                                tl.Add(new ColourText(GlobalCutsceneHandler.mariaTextColour, "Maria"));
                                tl.Add(new ColourText(Color.White, ", sitting in a tree..."));
                                cs.addComplexLine(tl);
                                cs.addSimpleLine("");
                                cs.addSimpleLine("");
                                cs.addSimpleLine("Uh... what comes next?");
                                addToScene(cs);
                            }
                            break;
                        case 1:
                            setCutsceneDone();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// The caller supplies the tile so the inside generator can place her at (13, 2) or (7, 3);
        /// she starts facing right.
        /// </summary>
        private class ChildcareMrsCrotchet : WorldMapNewNonPlayerObject
        {
            public ChildcareMrsCrotchet(WorldMapLayer layer, int X, int Y)
                : base(layer, X,Y, CharacterFramesRef.mrsCrotchetFrames, false, CharacterMovement.Direction.RIGHT, strings)
            {
            }
            private static string[] strings = new string[]{"Mrs. Crotchet", "Your friends are playing outside. Go and say", "hello to them!"};
        }
#endregion
#region SCENE 2 (Begin Game - Step 1)
        /// <summary>
        /// Opens the game on the inside map: after pauses and a handbrake sound it starts the
        /// toysgarden cue, walks the mother and a new player object in from column 0, has Mrs.
        /// Crotchet greet them, then hands off to name entry. It needs mrsCrotchetSprite from
        /// generateInsideChildcare and leaves musicCue, mummy and you for the later cutscenes.
        /// </summary>
        public class BeginGameCutscene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        // Scene 0 waits 1700, scene 1 plays the handbrake sound and waits 400, and
                        // scene 2 turns Mrs. Crotchet left and waits 1500 before anyone appears.
                        addToScene(new CutsceneTimeDelay(1700));
                        break;
                    case 1:
                        MusicHandler.playSoundEffect("handbrake");
                        addToScene(new CutsceneTimeDelay(400));
                        break;
                    case 2:
                        mrsCrotchetSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(1500));
                        break;
                    case 3:
                        // The cue is kept in musicCue so CutsceneBeginGame can stop and dispose it
                        // later.
                        musicCue = MusicHandler.soundBank.GetCue("toysgarden");
                        musicCue.Play();

                        // Both start on column 0 of the current map, the mother on row 3 and the
                        // player on row 4, and the player object is registered before moving so
                        // later getPlayerObject calls return it.
                        mummy = new WorldMapNonPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 0, 3, CharacterFramesRef.momFrames, false);
                        you = new WorldMapPlayerObject(GlobalWorldMapHandler.getMap().getLayerAt(2), 0, 4, CharacterFramesRef.babyPlayerFrames);
                        GlobalWorldMapHandler.setPlayerObject(you);

                        // Both moves are queued in the same scene, so they form one step; each
                        // walks four tiles to column 4 and ends facing right.
                        addToScene(new CutsceneCharacterMoveTo(mummy, new Point(4, 3), false, CharacterMovement.Direction.RIGHT));
                        addToScene(new CutsceneCharacterMoveTo(you, new Point(4, 4), false, CharacterMovement.Direction.RIGHT));
                        break;
                    case 4:
                        {
                            CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Mrs. Crotchet");
                            cs.addSimpleLine("Good morning, welcome back.");
                            addToScene(cs);
                        }
                        break;
                    case 5:
                        // Mrs. Crotchet steps to (7, 4) and faces left, towards the arrivals.
                        addToScene(new CutsceneCharacterMoveTo(mrsCrotchetSprite, new Point(7, 4), false, CharacterMovement.Direction.LEFT));
                        break;
                    case 6:
                        {
                            CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Mrs. Crotchet");
                            cs.addSimpleLine("And look who it is!");
                            addToScene(cs);
                        }
                        break;
                    case 7:
                        // Name entry is reset before the state switches to NAME_ENTRY; the player
                        // is sent to (2, 2) facing down while CutsceneToNameEntry fades out in the
                        // same step.
                        NameEntry.resetNameEntry();
                        addToScene(new CutsceneCharacterMoveTo(you, new Point(2, 2), false, CharacterMovement.Direction.DOWN));
                        addToScene(new CutsceneToNameEntry());
                        Game1.currentState = Game1.GameState.NAME_ENTRY;
                        break;
                    case 8:
                        // The game state was already switched to NAME_ENTRY in scene 7; this scene
                        // only ends the cutscene.
                        setCutsceneDone();
                        break;
                }
            }
        }
        /// <summary>
        /// Continues the opening once a name exists; nothing in this file starts it. It needs you
        /// and mummy from BeginGameCutscene and mrsCrotchetSprite, registers the player as the
        /// starting ally, sends the mother off and ends with the movement hint.
        /// </summary>
        public class BeginGameCutscene2 : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        // The player walks back to (4, 4), the spot left before name entry.
                        addToScene(new CutsceneCharacterMoveTo(you, new Point(4, 4), true, CharacterMovement.Direction.RIGHT));
                        break;
                    case 1:
                        // The starting ally is added only here, after name entry, so it receives
                        // the chosen playerName.
                        GlobalBattleHandler.addStartingAlly(BattleAlly.AllyType.PLAYER, StaticGameVariables.variables.playerName);
                        {
                            CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Mrs. Crotchet");
                            TextWriterLine tl = new TextWriterLine();
                            tl.Add(new ColourText(Color.White, "Hi "));
                            tl.Add(new ColourText(GlobalCutsceneHandler.playerTextColour, StaticGameVariables.variables.playerName));
                            tl.Add(new ColourText(Color.White, "!"));
                            cs.addComplexLine(tl);
                            cs.addSimpleLine("Your three friends are in the sandpit outside!");
                            addToScene(cs);
                            break;
                        }
                    case 2:
                        // Mother and child turn to face each other: the mother on row 3 faces down
                        // and the player on row 4 faces up.
                        mummy.setFaceDirection(CharacterMovement.Direction.DOWN);
                        you.setFaceDirection(CharacterMovement.Direction.UP);
                        {
                            CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Mom");
                            cs.addSimpleLine("Oooh! Did you hear that!?");
                            TextWriterLine tl = new TextWriterLine();
                            tl.Add(new ColourText(GlobalCutsceneHandler.liamTextColour, "Liam"));
                            tl.Add(new ColourText(Color.White, ", "));
                            tl.Add(new ColourText(GlobalCutsceneHandler.joshTextColour, "Josh"));
                            tl.Add(new ColourText(Color.White, " and "));
                            tl.Add(new ColourText(GlobalCutsceneHandler.mariaTextColour, "Maria"));
                            tl.Add(new ColourText(Color.White, " are already here!"));
                            cs.addComplexLine(tl);
                            cs.addSimpleLine("");
                            cs.addSimpleLine("Bye sweetie!");
                            cs.addSimpleLine("*mwah*");
                            addToScene(cs);
                            break;
                        }
                    case 3:
                        // The mother walks back to column 0 while the player turns left to watch.
                        addToScene(new CutsceneCharacterMoveTo(mummy, new Point(0, 3), false, CharacterMovement.Direction.LEFT));
                        you.setFaceDirection(CharacterMovement.Direction.LEFT);
                        break;
                    case 4:
                        // She is removed only after her walk step has been queued in scene 3, then
                        // the field is cleared so it holds no map object.
                        mummy.removeObjectFromMap();
                        mummy = null;
                        addToScene(new CutsceneTimeDelay(800));
                        break;
                    case 5:
                        mrsCrotchetSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        // The player is walked to (7, 6) facing right while Mrs. Crotchet looks
                        // down.
                        addToScene(new CutsceneCharacterMoveTo(you, new Point(7, 6), true, CharacterMovement.Direction.RIGHT));
                        break;
                    case 6:
                        {
                            // A null speaker gives an unnamed tutorial box.
                            CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                            cs.addSimpleLine("Use the left thumbstick or D-pad to move. Press");
                            cs.addSimpleLine("A to query stuff, talk to people or read signs.");
                            addToScene(cs);
                        }
                        break;
                    case 7:
                        setCutsceneDone();
                        break;
                }
            }
        }
        /// <summary>
        /// Runs one screen transition of 60, then calls NameEntry.endFadeFromOverworld and ends;
        /// BeginGameCutscene queues it alongside the player's move.
        /// </summary>
        private class CutsceneToNameEntry : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        addToScene(new CutsceneScreenTransition(60, true, false));
                        break;
                    case 1:
                        NameEntry.endFadeFromOverworld();
                        setCutsceneDone();
                        break;
                }
            }
        }
#endregion
#region SCENE 3 (Begin Game - Step 2)
        /// <summary>
        /// Shakes the view sideways once started. startShake records the map's screen rectangle,
        /// and each Update after that writes back a copy whose X is offset from that saved value,
        /// so offsets never add up across frames. Nothing stops the shake; it lasts until the
        /// object is removed from the map.
        /// </summary>
        private class ChildcareMoverAndShaker : WorldMapObject
        {
            private bool isShaking;
            private Rectangle origScreenRect;
            /// <summary>
            /// Counts Updates since startShake; it sets both the phase and the size of the offset.
            /// </summary>
            private int frame;

            public ChildcareMoverAndShaker(WorldMapLayer layer)
                : base(layer, new Rectangle(9, 5, 1, 1))
            {
                isShaking = false;
                frame = 0;
            }

            public void startShake()
            {
                // The saved rectangle is the base that every later frame's offset is measured
                // from.
                origScreenRect = GlobalWorldMapHandler.getMap().getScreenRect();
                isShaking = true;
            }
            public override void Update(GameTime gameTime)
            {
                if (isShaking)
                {
                    frame++;

                    Rectangle rect = origScreenRect;
                    // The offset is sin(frame / 2) times (frame / 8 + 2), truncated toward zero.
                    // Example: frame 1 gives sin(0.5) ≈ 0.479 times 2.125 ≈ 1.02, so X moves by 1;
                    // frame 16 gives sin(8) ≈ 0.989 times 4 ≈ 3.96, so 3. The bound grows by 1
                    // every 8 frames.
                    rect.X += (int)(Math.Sin((double)(frame / 2f)) * ((float)frame / 8f + 2f));
                    GlobalWorldMapHandler.getMap().setScreenRect(rect);
                }
            }
        }
        /// <summary>
        /// Sits on (6, 6) in the non-final interior; stepping on it starts WalkCutscene, where Mrs.
        /// Crotchet scolds and the player is pushed one tile right, off the tile.
        /// </summary>
        private class ChildcareLeaveStopper : WorldMapObject
        {
            public ChildcareLeaveStopper(WorldMapLayer layer)
                : base(layer, new Rectangle(6, 6, 1, 1))
            {
            }
            /// <summary>
            /// Fires on every step onto the tile, with no check of direction or of any flag.
            /// </summary>
            public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
            {
                GlobalCutsceneHandler.startTopLevelCutscene(new WalkCutscene());
            }

            private class WalkCutscene : CutsceneCutscene
            {
                protected override void onCutsceneSceneChange(int newSceneID)
                {
                    switch (newSceneID)
                    {
                        case 0:
                            mrsCrotchetSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                            {
                                CutsceneText csText = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Mrs. Crotchet");
                                csText.addSimpleLine("Hey! You can't leave until mommy comes back!");
                                addToScene(csText);
                            }
                            break;
                        case 1:
                            // Moves whichever object is the current player, not the static you.
                            addToScene(new CutsceneCharacterMove(GlobalWorldMapHandler.getPlayerObject(), CharacterMovement.Direction.RIGHT, 1));
                            break;
                        case 2:
                            setCutsceneDone();
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Runs when Liam is queried after Josh and Maria. It walks the player to (10, 6), stops
        /// the music, plays rumbles while everyone glances around, shakes the view and fades to
        /// white, then loads the beginning map and shows the player's changed sprite. It relies on
        /// liamSprite, joshSprite, mariaSprite and moverCommand from generateOutsideChildcare and
        /// on musicCue from BeginGameCutscene.
        /// </summary>
        private class CutsceneBeginGame : CutsceneCutscene
        {
            /// <summary>
            /// True when Liam was queried from the UP direction.
            /// </summary>
            private bool fromTop;

            public CutsceneBeginGame(bool queriedFromTop) { fromTop = queriedFromTop; }

            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        {
                            CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Liam");
                            cs.addSimpleLine("Stay and play with us, "+StaticGameVariables.variables.playerName+"!");
                            addToScene(cs);
                        }
                        break;
                    case 1:
                        liamSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        // Only in the fromTop case is an auto-player step queued first; otherwise
                        // scene 1 only turns Liam and the walk in scene 2 follows.
                        if (fromTop)
                            addToScene(new CutsceneCharacterAutoPlayer(null, CharacterMovement.Direction.RIGHT));
                        break;
                    case 2:
                        // The camera pan over 45 and the walk to (10, 6) are queued in the same
                        // step; the player ends facing up.
                        addToScene(new CutsceneCameraMove(new Point(300, 227), 45));
                        addToScene(new CutsceneCharacterMoveTo(GlobalWorldMapHandler.getPlayerObject(), new Point(10, 6), true, CharacterMovement.Direction.UP));
                        break;
                    case 3:
                        addToScene(new CutsceneTimeDelay(900));
                        break;
                    case 4:
                        MusicHandler.playSoundEffect("brimstonerain_rumble");
                        // The cue is stopped here but only disposed in scene 10, after the
                        // glancing around.
                        musicCue.Stop(AudioStopOptions.AsAuthored);                        
                        // Same rumble as in scene 11: length 160 with both strength arguments at
                        // 0.25; scene 13 uses a shorter, stronger 100 at 0.8.
                        RumbleHandler.startRumble(160, 0.25f, 0.25f);
                        addToScene(new CutsceneTimeDelay(600));
                        break;
                    case 5:
                        // Scenes 5 to 10 show exclamation bubbles for 800, then clear them and
                        // turn all four through four rounds of facings every 500, ending with the
                        // player facing up as Josh speaks.
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        liamSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        joshSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        mariaSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        addToScene(new CutsceneTimeDelay(800));
                        break;
                    case 6:
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        liamSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        joshSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        mariaSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(500));
                        break;
                    case 7:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.RIGHT);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        addToScene(new CutsceneTimeDelay(500));
                        break;
                    case 8:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        addToScene(new CutsceneTimeDelay(500));
                        break;
                    case 9:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(500));
                        break;
                    case 10:
                        // Disposed and cleared here, so musicCue is null after this scene until
                        // BeginGameCutscene sets it again.
                        musicCue.Dispose();
                        musicCue = null;
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.UP);
                        liamSprite.setFaceDirection(CharacterMovement.Direction.RIGHT);
                        joshSprite.setFaceDirection(CharacterMovement.Direction.LEFT);
                        mariaSprite.setFaceDirection(CharacterMovement.Direction.DOWN);
                        {
                            CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Josh");
                            cs.addSimpleLine("Did you hear that!?");
                            addToScene(cs);
                        }
                        break;
                    case 11:
                        MusicHandler.playSoundEffect("brimstonerain_rumble");
                        RumbleHandler.startRumble(160, 0.25f, 0.25f);
                        addToScene(new CutsceneTimeDelay(1200));
                        break;
                    case 12:
                        // From here until scene 14 the view shakes, growing wider each frame.
                        moverCommand.startShake();
                        addToScene(new CutsceneTimeDelay(1100));
                        break;
                    case 13:
                        MusicHandler.playSoundEffect("whitetransition");
                        RumbleHandler.startRumble(100, 0.8f, 0.8f);
                        // The white transition, the strong rumble and the exclamation bubbles all
                        // start in this one step.
                        addToScene(new CutsceneScreenTransition(150, true, true));
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        liamSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        joshSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        mariaSprite.setOverheadBubble(WorldMapCharacterObject.OverheadBubble.EXCLAM);
                        break;
                    case 14:
                        // Removing the shaker ends its Update calls; the field is cleared, so
                        // scene 12 of a later run needs the outside map to have been generated
                        // again.
                        moverCommand.removeObjectFromMap();
                        moverCommand = null;
                        addToScene(new CutsceneTimeDelay(2500));
                        break;
                    case 15:
                        {
                            // The beginning map is fetched from MapGenerator and the party placed
                            // at (15, 6) facing down; setMap switches to it, then the player is
                            // turned right and given special sprite 3 before the fade back in.
                            WorldMap map2 = MapGenerator.getMapForID(MapID.BEGINNING_MAP);
                            GlobalWorldMapDetails newMapDeets = MapGenerator.addPartyToMap(map2.getLayerAt(2), 15, 6, CharacterMovement.Direction.DOWN);

                            GlobalWorldMapHandler.setMap(newMapDeets);

                            GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.RIGHT);
                            GlobalWorldMapHandler.getPlayerObject().setSpecialSprite(3);
                        }                        
                        addToScene(new CutsceneScreenTransition(60, false, true));
                        break;
                    case 16:
                        addToScene(new CutsceneTimeDelay(1300));
                        break;
                    case 17:
                        // The special sprite goes from 3 to 4 here and to 0 in scene 18.
                        GlobalWorldMapHandler.getPlayerObject().setSpecialSprite(4);
                        addToScene(new CutsceneTimeDelay(400));
                        break;
                    case 18:
                        GlobalWorldMapHandler.getPlayerObject().setSpecialSprite(0);
                        addToScene(new CutsceneTimeDelay(900));
                        break;
                    case 19:
                        // Scenes 19 to 23 turn the player left, up, down, right and left, waiting
                        // 300 after each of the first four and 700 after the last, before the
                        // question bubble.
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(300));
                        break;
                    case 20:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.UP);
                        addToScene(new CutsceneTimeDelay(300));
                        break;
                    case 21:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);
                        addToScene(new CutsceneTimeDelay(300));
                        break;
                    case 22:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.RIGHT);
                        addToScene(new CutsceneTimeDelay(300));
                        break;
                    case 23:
                        GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.LEFT);
                        addToScene(new CutsceneTimeDelay(700));
                        break;
                    case 24:
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.QUESTION);
                        addToScene(new CutsceneTimeDelay(900));
                        break;
                    case 25:
                        GlobalWorldMapHandler.getPlayerObject().setOverheadBubble(WorldMapCharacterObject.OverheadBubble.NONE);
                        {
                            // A null speaker makes this an unnamed narration box.
                            CutsceneText cs = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                            cs.addSimpleLine("It seems you've undergone a slight transformation.");
                            cs.addSimpleLine("Quite stylish, actually!");
                            cs.addSimpleLine("");
                            cs.addSimpleLine("Not knowing where you are or what happened in that");
                            cs.addSimpleLine("sandpit, your only option is to search for answers.");
                            addToScene(cs);
                        }
                        break;
                    case 26:
                        setCutsceneDone();
                        break;
                }
            }
        }
#endregion
    }
}
