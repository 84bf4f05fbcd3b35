/*
 * Builds three overworld maps in code: the starting clearing, the outdoor town and a house
 * interior. Each generator makes a WorldMap with a tile size and a music track, creates its layers
 * in turn and constructs map objects on them; the objects are never stored, so the layer passed in
 * is their only link to the map. WorldMapTransition objects join the maps by MapID, target tile
 * and facing direction. Trial mode and a game-state flag are read when a map is generated, so the
 * result depends on the state at that moment.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld.objects;
using RPGEngine.overworld;

namespace RPGEngine.overworld.mapgeneration {
    public static class BeginningMap {
        public static WorldMap generateBeginningMap() {
            // The clearing is 22 tiles wide and 11 tall; every object placed below stays inside X
            // 0–21 and Y 0–10.
            WorldMap beginning_map = new WorldMap(22,11,RPGEngine.audio.MusicSongID.BIRDSONG);

            WorldMapLayer ground_layer = beginning_map.createLayerForThisMap();
            // Only rows 2–10 are painted as open grass; rows 0–1 are left unpainted and lie under
            // the top tree rows.
            new WorldMapColourPainter(ground_layer,new Rectangle(0,2,22,9),new Color(55,135,75),WorldMapCollision.Type.OPEN);

            WorldMapLayer ground_object_layer = beginning_map.createLayerForThisMap();

            WorldMapLayer layer_2 = beginning_map.createLayerForThisMap();

            // Trees go on every even column in rows 0–2 except X=6, which leaves the gap where the
            // two exit transitions at (6,2) and (7,2) sit.
            for (int Y=0; Y<3; Y++) {
                for (int X=0; X<22; X+=2) {
                    if (X != 6) {
                        new WorldMapStandardTree(layer_2,X,Y);
                    }
                }
            }

            // X takes only 0 and 2, giving a two-tree-deep western border in rows 3–7.
            for (int X=0; X<=2; X+=2) {
                for (int Y=3; Y<8; Y++) {
                    new WorldMapStandardTree(layer_2,X,Y);
                }
            }


            // A single eastern border column at X=20, rows 3–7.
            for (int Y=3; Y<8; Y++) {
                new WorldMapStandardTree(layer_2,20,Y);
            }


            // Row 8 gets a full line of trees on even columns 0–20, closing the south edge.
            for (int X=0; X<22; X+=2) {
                new WorldMapStandardTree(layer_2,X,8);
            }

            new WorldMapGrassPuffGroup(ground_object_layer,17,6,2);

            new WorldMapGrassPuffGroup(ground_object_layer,14,5,1);

            new WorldMapGrassPuffGroup(ground_object_layer,12,8,1);

            new WorldMapGroundFlowers(ground_object_layer,9,6,Color.RoyalBlue);

            new WorldMapGroundFlowers(ground_object_layer, 8,6,Color.Salmon);

            new WorldMapGroundFlowers(ground_object_layer, 7,6,Color.RoyalBlue);

            new WorldMapGrassPuffGroup(ground_object_layer,10,6,1);

            new WorldMapGrassPuffGroup(ground_object_layer,6,7,3);

            // Creates exits at (6,2) and (7,2) that lead to town tiles (10,16) and (11,16), facing
            // up. The town's return tiles are one row further south at Y=17, so arriving here does
            // not land on an exit.
            for (int i = 0; i < 2; i++) {
                new WorldMapTransition(layer_2,6+i,2,MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS,10+i,16,CharacterMovement.Direction.UP);
            }

            new WorldMapSandpatch(ground_object_layer,15,6);



            // The sign's text is built line by line; the trial-mode notice is added only when the
            // console reports trial mode.
            RPGEngine.cutscene.CutsceneText text_scene = new RPGEngine.cutscene.CutsceneText(TextOverlay.Background.SIGN, null);
            // A complex line joins coloured segments into one printed line, so "Game Menu" and
            // "START" stand out against the white text.
            misc.TextWriterLine line1 = new misc.TextWriterLine();
            line1.Add(new misc.ColourText(Color.White,"Open the "));
            line1.Add(new misc.ColourText(Color.Tomato,"Game Menu"));
            line1.Add(new misc.ColourText(Color.White," by pressing "));
            line1.Add(new misc.ColourText(Color.Tomato,"START"));
            line1.Add(new misc.ColourText(Color.White,"."));
            text_scene.addComplexLine(line1);
            text_scene.addSimpleLine("Most of your management happens through there.");
            text_scene.addSimpleLine("");
            text_scene.addSimpleLine("Make sure to explore each option carefully and");
            text_scene.addSimpleLine("thoroughly.");
            if(GlobalWorldMapHandler.consoleInTrialMode()) {
                text_scene.addSimpleLine("");
                text_scene.addSimpleLine("Note that in the trial, the \"Save\" option is replaced");
                text_scene.addSimpleLine("with \"Purchase Game\". You must buy the game before");
                text_scene.addSimpleLine("you can save.");
            }
            // The finished text scene is handed to the sign at (9,5), next to the flowers at
            // (7–9,6).
            new WorldMapSign(layer_2,9,5,text_scene);

            return beginning_map;
        }

        public static WorldMap generatePreludeTownOutdoors() {
            // The town map is 20×20 and reuses the TOWN music track that the house interior also
            // uses.
            WorldMap prelude_outside = new WorldMap(20,20,RPGEngine.audio.MusicSongID.TOWN);

            WorldMapLayer ground_layer = prelude_outside.createLayerForThisMap();
            // Grass covers rows 1–18; rows 0 and 19 are left unpainted.
            new WorldMapColourPainter(ground_layer,new Rectangle(0,1,20,18),new Color(55,135,75),WorldMapCollision.Type.OPEN);

            // South exit back to the clearing: (10,17) leads to (6,3) and (11,17) leads to (7,3),
            // one row below the clearing's own exits.
            for (int i = 0; i < 2; i++) {
                new WorldMapTransition(ground_layer,10+i,17,MapID.BEGINNING_MAP,6+i,3,CharacterMovement.Direction.DOWN);
            }

            // All four north tiles, X 10–13 on row 1, lead to the same arrival tile (8,48), so it
            // does not matter which column the player crosses on.
            for (int i = 0; i < 4; i++) {
                new WorldMapTransition(ground_layer,10+i,1,MapID.FIRST_ADVENTURE_MAP_1,8,48,CharacterMovement.Direction.UP);
            }

            WorldMapLayer sand_layer = prelude_outside.createLayerForThisMap();
            // The main sand area spans columns 4–13 and rows 5–11; the grass-to-sand edge and
            // corner pieces that follow line its border, and a notch of further sand and edges
            // continues at columns 14–16.
            new WorldMapColourPainter(sand_layer,new Rectangle(4,5,10,7),new Color(196,183,111),WorldMapCollision.Type.OPEN);
            new WorldMapGrassToSandNS(sand_layer,4,12,12,false);
            new WorldMapGrassToSandCorner(sand_layer,16,12,WorldMapGrassToSandCorner.CornerType.BOTTOM_RIGHT);
            new WorldMapGrassToSandCorner(sand_layer,3,12,WorldMapGrassToSandCorner.CornerType.BOTTOM_LEFT);
            new WorldMapGrassToSandNS(sand_layer,4,4,10,true);
            new WorldMapGrassToSandCorner(sand_layer,14,4,WorldMapGrassToSandCorner.CornerType.TOP_RIGHT);
            new WorldMapGrassToSandEW(sand_layer,14,5,1,false);
            new WorldMapColourPainter(sand_layer,new Rectangle(14,6,1,1),new Color(196,183,111),WorldMapCollision.Type.OPEN);
            new WorldMapGrassToSandNS(sand_layer,15,6,1,true);
            new WorldMapGrassToSandCorner(sand_layer,16,6,WorldMapGrassToSandCorner.CornerType.TOP_RIGHT);
            new WorldMapColourPainter(sand_layer,new Rectangle(14,7,2,5),new Color(196,183,111),WorldMapCollision.Type.OPEN);
            new WorldMapGrassToSandEW(sand_layer,16,7,5,false);
            new WorldMapGrassToSandCorner(sand_layer,3,4,WorldMapGrassToSandCorner.CornerType.TOP_LEFT);
            new WorldMapGrassToSandEW(sand_layer,3,5,7,true);

            WorldMapLayer sand_pebbles_layer = prelude_outside.createLayerForThisMap();
            new WorldMapGroundPebbles(sand_pebbles_layer,8,7,3,Color.SandyBrown);
            new WorldMapGroundPebbles(sand_pebbles_layer,9,9,2,Color.SandyBrown);
            new WorldMapGroundPebbles(sand_pebbles_layer,4,6,1,Color.SandyBrown);
            new WorldMapGroundPebbles(sand_pebbles_layer,12,6,2,Color.SandyBrown);
            new WorldMapGroundPebbles(sand_pebbles_layer,4,11,2,Color.SandyBrown);
            new WorldMapGroundPebbles(sand_pebbles_layer,14,11,1,Color.SandyBrown);
            new WorldMapGroundPebbles(sand_pebbles_layer,11,9,2,Color.SandyBrown);


            WorldMapLayer layer_2 = prelude_outside.createLayerForThisMap();
            // Rows 13–15 carry trees on even columns except X=10, leaving columns 10–11 open for
            // the south exit at Y=17.
            for (int Y=13; Y<=15; Y++) {
                for (int X=0; X<20; X+=2) {
                    if (X != 10) {
                        new WorldMapStandardTree(layer_2,X,Y);
                    }
                }
            }

            // Stepping X by 18 gives exactly two columns, 0 and 18, as side walls for rows 0–12.
            for (int X=0; X<20; X+=18) {
                for (int Y=0; Y<13; Y++) {
                    new WorldMapStandardTree(layer_2,X,Y);
                }
            }

            // Rows 0–1 fill even columns 2–16 but skip 10 and 12, opening columns 10–13 for the
            // four north exits.
            for (int Y=0; Y<2; Y++) {
                for (int X=2; X<18; X+=2) {
                    if (X != 10 && X != 12) {
                        new WorldMapStandardTree(layer_2,X,Y);
                    }
                }
            }


            //the gate
            new WorldMapPreludeTownGate(layer_2,9,10);

            // Only one greeter exists per generation: the demo version in trial mode, the normal
            // one otherwise.
            if (GlobalWorldMapHandler.consoleInTrialMode())
                new PreludeTownNPCDemoGreeter(layer_2);
            else
                new PreludeTownNPCGreeter(layer_2);

            //north guard NPC and cutscene
            PreludeTownNPCNorthGuard north_guard = new PreludeTownNPCNorthGuard(layer_2);
            // The trigger gets the same guard instance that was just placed, tying the cutscene to
            // that NPC on this map.
            new PreludeTownNPCNorthGuardCutsceneTrigger(layer_2,north_guard);

            new PreludeTownNPCWanderer(layer_2);

            WorldMapLayer layer_3 = prelude_outside.createLayerForThisMap();

            // Each building pairs a base on layer_2 with a roof on layer_3 at the same anchor
            // tile.
            new WorldMapBrickHouseBase(layer_2,11,7,true);
            new WorldMapBrickHouseRoof(layer_3,11,7,Color.DarkGreen);

            new WorldMapBrickHouseBase(layer_2,4,8,true);
            new WorldMapBrickHouseRoof(layer_3,4,8,Color.DarkGreen);
            new WorldMapRoofSign(layer_3,5,8,true);
            // The inn door is (6,10); the tile just below it, (6,11), is marked NPC_CANT_WALK.
            new WorldMapTransition(layer_2,6,10,MapID.INN_PRELUDE,7,9,CharacterMovement.Direction.UP);
            new WorldMapInvisibleWall(layer_2,new Rectangle(6,11,1,1),WorldMapCollision.Type.NPC_CANT_WALK);

            new WorldMapBrickHouseBase(layer_2,5,3,true);
            new WorldMapBrickHouseRoof(layer_3,5,3,Color.DarkGreen );
            new WorldMapRoofSign(layer_3,6,3,false);
            // The shop door is (7,5), with the NPC_CANT_WALK tile below it at (7,6).
            new WorldMapTransition(layer_2,7,5,MapID.SHOP_PRELUDE,6,9,CharacterMovement.Direction.UP);
            new WorldMapInvisibleWall(layer_2,new Rectangle(7,6,1,1),WorldMapCollision.Type.NPC_CANT_WALK);

            // The house door is (13,9); returning from the house puts the player on (13,10), the
            // NPC_CANT_WALK tile created below.
            new WorldMapTransition(layer_2,13,9,MapID.PRELUDE_HOUSE,6,6,CharacterMovement.Direction.UP);
            new WorldMapInvisibleWall(layer_2,new Rectangle(7,6,1,1),WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapInvisibleWall(layer_2,new Rectangle(6,11,1,1),WorldMapCollision.Type.NPC_CANT_WALK);
            new WorldMapInvisibleWall(layer_2,new Rectangle(13,10,1,1),WorldMapCollision.Type.NPC_CANT_WALK);

            return prelude_outside;
        }

        public static WorldMap generatePreludeTownHouse() {
            // The interior is 11×9 and shares the town's music track.
            WorldMap prelude_house = new WorldMap(11,9,RPGEngine.audio.MusicSongID.TOWN);

            WorldMapLayer ground_layer = prelude_house.createLayerForThisMap();
            WorldMapLayer otherground_layer = prelude_house.createLayerForThisMap();
            WorldMapLayer house_layer = prelude_house.createLayerForThisMap();

            // A wall strip on row 1, starting at column 2 and nine tiles long, runs along the top
            // of the floor.
            new WorldMapIndoorWall(otherground_layer,2,1,9,new Color(207,181,131));
            // The floor covers columns 2–10 and rows 2–6, the area that holds the furniture and
            // chest.
            new WorldMapColourPainter(ground_layer,new Rectangle(2,2,9,5),new Color(182,148,82),WorldMapCollision.Type.OPEN);

            new WorldMapBed(house_layer,10,2);
            new WorldMapCastleDrawers(house_layer,3,2);
            // The chest carries its own TreasureChestID together with the "tinypotion" string.
            new WorldMapTreasureChest(house_layer,10,5,TreasureChestID.PRELUDE_HOUSE_TINYPOTION,"tinypotion");

            // A single floor tile at (6,7) extends the room down to the doorway so the exit
            // transition stands on open ground.
            new WorldMapColourPainter(ground_layer,new Rectangle(6,7,1,1),new Color(182,148,82),WorldMapCollision.Type.OPEN);
            // Leaving arrives at town tile (13,10), just below the house door, facing down.
            new WorldMapTransition(otherground_layer,6,7,MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS,13,10,CharacterMovement.Direction.DOWN);

            // The flag is read once per generation: while bDefeatedPolarBear is false the
            // backpacker and the backpack at (5,4) are added, otherwise the room has neither.
            if (StaticGameVariables.variables.bDefeatedPolarBear == false) {
                new PreludeTownBackpacker(house_layer);
                new WorldMapBackpack(house_layer,5,4);
            }

            return prelude_house;
        }

        /// <summary>
        /// An NPC in the house whose interaction plays a fixed dialogue cutscene.
        /// </summary>
        public class PreludeTownBackpacker : RPGEngine.overworld.objects.WorldMapNonPlayerObject {
            public PreludeTownBackpacker(WorldMapLayer layer) : base(layer,4,4,RPGEngine.overworld.objects.CharacterFramesRef.backpackerFrames,false) {

            }

            /// <summary>
            /// The base check comes first; when it returns false the NPC does nothing and reports
            /// false, and no cutscene starts.
            /// </summary>
            public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom) {
                if ( ! base.doQueryOnTile(X,Y,queryFrom)) {
                    return false;
                }

                // Each successful query builds a new QueryCutscene, so the dialogue starts from
                // scene 0 every time.
                RPGEngine.cutscene.CutsceneCutscene temp_cutscene = new QueryCutscene();
                RPGEngine.cutscene.GlobalCutsceneHandler.startTopLevelCutscene(temp_cutscene);

                return true;
            }

            private class QueryCutscene : RPGEngine.cutscene.CutsceneCutscene {
                /// <summary>
                /// Scene 0 queues the Adventurer's text; on reaching scene 1 the cutscene marks
                /// itself done. Any other scene ID does nothing.
                /// </summary>
                protected override void onCutsceneSceneChange(int newSceneID) {
                    switch(newSceneID) {
                        case 0:
                            RPGEngine.cutscene.CutsceneText scene1 = new RPGEngine.cutscene.CutsceneText(TextOverlay.Background.NORMAL_BG,"Adventurer");
                            scene1.addSimpleLine("My backpack and I were in a really tough battle, just");
                            scene1.addSimpleLine("the two of us.");
                            scene1.addSimpleLine("");
                            scene1.addSimpleLine("I drank as many potions in my backpack as I could, but");
                            scene1.addSimpleLine("I still lost.");
                            scene1.addSimpleLine("");
                            scene1.addSimpleLine("But when I woke up, all the items I used during that");
                            scene1.addSimpleLine("battle were in my backpack again!");
                            scene1.addSimpleLine("I knew my backpack and I had a special friendship!");
                            this.addToScene(scene1);
                        break;
                        case 1:
                            this.setCutsceneDone();
                        break;
                    }
                }
            }
        }
    }
}
