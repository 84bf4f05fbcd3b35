/*
 * Adds two characters to the first adventure map, and each starts a cutscene when the player
 * queries its tile. Querying the polar bear starts a cutscene. Its scenes show one line of
 * dialogue, play a battle transition, then set up a new battle against a polar bear enemy and
 * switch the game state to BATTLE. A later scene reads the shared battle result. On a win it
 * records the defeat in the global game variables, removes the bear from the map and heals the
 * party. The demo stopper only shows dialogue, and each cutscene ends by calling setCutsceneDone
 * in its last scene.
 */
using RPGEngine.battle;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.overworld.objects;

namespace RPGEngine.overworld.mapgeneration
{
    /*
     * Defeat the polar bear battle
     */

    public class FirstAdventurePolarBear : WorldMapNonPlayerObject
    {

        public FirstAdventurePolarBear(WorldMapLayer layer) :
            base(layer, 8,4, new WorldMapCharacterFrames("","","","","","","","", "polarbear-up", "polarbear-up", "polarbear-up", "polarbear-up","polarbear-down", "polarbear-down", "polarbear-down", "polarbear-down"), false)
        {
            setFaceDirection(CharacterMovement.Direction.UP);
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // The base query's result is discarded, so every query on the bear starts the fight
            // cutscene and returns true.
            base.doQueryOnTile(X, Y, queryFrom);
            GlobalCutsceneHandler.startTopLevelCutscene(new FirstAdventurePolarBearCutscene(this));
            return true;
        }
    }

    public class FirstAdventurePolarBearCutscene : CutsceneCutscene
    {
        /// <summary>
        /// The bear object that is removed from the map after a win; it is set to null in scene 4
        /// once removed.
        /// </summary>
        private WorldMapObject bossSprite;

        public FirstAdventurePolarBearCutscene(WorldMapObject polarBearSprite) : base()
        {
            bossSprite = polarBearSprite;
        }

        protected override void onCutsceneSceneChange(int newSceneID)
        {

            switch (newSceneID)
            {
                case 0:
                    CutsceneText dlg1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "???");
                    dlg1.addSimpleLine("Silence! I'm doing Maths!");
                    addToScene(dlg1);
                    return;


                case 1:
                    addToScene(new CutsceneBattleTransition());

                    return;

                case 2:
                    // A new machine is stored in the shared handler because scene 4 reads the
                    // outcome back from GlobalBattleHandler.battleResult.
                    GlobalBattleHandler.machine = new BattleStateMachine(false);
                    GlobalBattleHandler.machine.enemies.Add(new EnemyPolarBear(500, 200));
                    Game1.currentState = Game1.GameState.BATTLE;
                    return;

                case 3:

                    return;

                case 4:
                    // Any result other than WIN skips the flag, the removal and the heal, so the
                    // bear stays on the map and can be queried again. The battle transition is
                    // removed and a screen transition is added in either case.
                    if (GlobalBattleHandler.battleResult == BattleStateMachine.BattleResult.WIN)
                    {
                        StaticGameVariables.variables.bDefeatedPolarBear = true;

                        bossSprite.removeObjectFromMap();
                        bossSprite = null;

                        GlobalBattleHandler.doFullPartyHeal();
                    }

                    GlobalWorldMapHandler.removeBattleTransition();

                    addToScene(new CutsceneScreenTransition(15, false, false));
                    return;

                case 5:
                    this.setCutsceneDone();
                    return;
            }
        }


    }

    /*
     * A demo only stopper
     */
    public class FirstAdventureDemoStopper : WorldMapNonPlayerObject
    {

        public FirstAdventureDemoStopper(WorldMapLayer layer) :
            base(layer, 8, 4, CharacterFramesRef.preludeTown2Frames, false)
        {
            setFaceDirection(CharacterMovement.Direction.UP);
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // Unlike the polar bear, the cutscene starts only when the base query succeeds, and a
            // false result is passed back unchanged.
            if (!base.doQueryOnTile(X, Y, queryFrom)) return false;
            CutsceneCutscene qryCutscene = new QueryCutscene();
            GlobalCutsceneHandler.startTopLevelCutscene(qryCutscene);
            return true;
        }


        /// <summary>
        /// Two scenes: scene 0 queues the resident's dialogue and scene 1 ends the cutscene.
        /// </summary>
        private class QueryCutscene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {

                switch (newSceneID)
                {
                    case 0:
                        CutsceneText nvlCutscene = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Demo Town Resident");
                        nvlCutscene.addSimpleLine("Huh?");
                        nvlCutscene.addSimpleLine("......No, I'm not the boss...");
                        nvlCutscene.addSimpleLine("");
                        nvlCutscene.addSimpleLine("He's not here. Maybe he's hiding until you");

                        // The coloured segments make up one line. The sentence from the previous
                        // simple line continues with the highlighted words in Tomato and the rest
                        // in White, then finishes on the next simple line.
                        TextWriterLine line = new TextWriterLine();
                        line.Add(new ColourText(Microsoft.Xna.Framework.Color.Tomato, "buy the full game"));
                        line.Add(new ColourText(Microsoft.Xna.Framework.Color.White, "? Or he went out for"));
                        nvlCutscene.addComplexLine(line);

                        nvlCutscene.addSimpleLine("a cigarette...");

                        addToScene(nvlCutscene);
                        return;


                    case 1:
                        setCutsceneDone();
                        return;
                }
            }
        }

    }

}
