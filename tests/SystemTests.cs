/*
 * Drives the running game through the shared "game" fixture to check whole-game behaviour: the
 * credits ending, losing and regaining the pad, map and battle music, and pad rumble. Each test
 * sets the static game state it needs, steps frames with the fixture, and reads private statics of
 * MusicHandler, RumbleHandler and the platform by reflection. The RunUntil calls pass a button, or
 * 0 for none, and a frame limit.
 */
using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using RPGEngine.audio;
using RPGEngine.battle;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class SystemTests : IDisposable
    {
        readonly GameFixture fixture;

        public SystemTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        public void Dispose()
        {
            // xUnit makes a new instance for each test and disposes it after that test, so this
            // puts a fresh random source back. A FixedRoll set by one test then never steers the
            // tests that follow in the shared collection.
            GameFixture.SetRng(new Random());
        }

        [Fact]
        public void TheCreditsEndOnThePhotoAndAPressReturnsToTheTitle()
        {
            // Fresh variables, so story flags left by earlier tests cannot change which song or
            // scene plays.
            StaticGameVariables.variables = new GameVariables();
            // As the ending cutscene's last scene starts them.
            Game1.currentState = Game1.GameState.CREDITS;
            CreditsScreen.resetCredits();
            // Waits up to 60 frames for the credits song to become the queue's active song.
            Assert.True(fixture.RunUntil(() => MediaPlayer.Queue.ActiveSong != null && MediaPlayer.Queue.ActiveSong.Name == "Magic Park-Edited", 0, 60));

            // The right trigger scrolls them faster; A is taken only once the photo shows.
            fixture.Pad.Hold(Buttons.RightTrigger);
            // Up to 2000 frames, pressing A, until the credits hand back to the title screen.
            Assert.True(fixture.RunUntil(() => Game1.currentState == Game1.GameState.TITLESCREEN, Buttons.A, 2000));
            // Released so the held trigger does not carry into the next test on the shared pad.
            fixture.Pad.Release(Buttons.RightTrigger);
        }

        [Fact]
        public void PullingOutThePadShowsTheDisconnectedScreenAndPlayResumesWhenItIsBack()
        {
            PlayOn(MapID.BEGINNING_MAP, 10, 5, new BattleAlly("Ann", 30, 40, 10, 10, 10, 1, 0, BattleAlly.AllyType.PLAYER, 5, 5));
            // As Start on the title chooses the pad; until then no pad counts as lost.
            ButtonHandler.controllerIndex = PlayerIndex.One;

            fixture.Pad.Disconnect();
            // Without this the disconnect stays queued in SDL and the game never sees it.
            ReadSdlEvents();
            fixture.Frames(2);
            Assert.Equal(Game1.GameState.DISCONNECTED_CONTROLLER, Game1.currentState);
            // The state to return to is recorded, so reconnecting can restore the overworld.
            Assert.Equal(Game1.GameState.OVERWORLD, DisconnectedController.stateToReturn);

            fixture.Pad.Connect();
            ReadSdlEvents();
            fixture.Frames(2);
            Assert.Equal(Game1.GameState.OVERWORLD, Game1.currentState);
            // Start opening the game menu shows that input works again after the reconnect.
            fixture.Press(Buttons.Start);
            Assert.Equal(Game1.GameState.GAMEMENU, Game1.currentState);
        }

        [Fact]
        public void WalkingIntoTheTownSwitchesFromTheMeadowSongToTheTownSong()
        {
            PlayOn(MapID.BEGINNING_MAP, 6, 3, new BattleAlly("Ann", 30, 40, 10, 10, 10, 1, 0, BattleAlly.AllyType.PLAYER, 5, 5));
            // Forty frames give the meadow map's song time to become the active one.
            fixture.Frames(40);
            Assert.Equal("Birds", MediaPlayer.Queue.ActiveSong.Name);

            fixture.Pad.Hold(Buttons.DPadUp);
            // Holding up walks north until the map switches to the town, within 200 frames.
            Assert.True(fixture.RunUntil(() => GlobalWorldMapHandler.getMap().getMapID() == MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS, 0, 200));
            fixture.Pad.Release(Buttons.DPadUp);
            Assert.True(fixture.RunUntil(() => MediaPlayer.Queue.ActiveSong.Name == "Banana Republic-Edited", 0, 100));
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
        }

        [Fact]
        public void AnEncounterPlaysTheBattleCueAndAWinTheVictoryCueThenTheMapSongReturns()
        {
            // Stats of 999 let the A presses below win the fight.
            StartEncounter(new BattleAlly("Ann", 300, 300, 999, 999, 999, 1, 0, BattleAlly.AllyType.PLAYER, 5, 5));
            fixture.Frames(1);
            Assert.Equal("get-up-and-go-loop02", BattleCue().Name);
            Assert.True(BattleCue().IsPlaying);

            // Pressing A through the battle until the victory cue replaces the battle cue.
            Assert.True(fixture.RunUntil(() => BattleCue() != null && BattleCue().Name == "victorious", Buttons.A));
            Assert.True(BattleCue().IsPlaying);
            Assert.True(fixture.RunUntil(() => Game1.currentState == Game1.GameState.OVERWORLD, Buttons.A));
            fixture.Frames(40);
            // Once back on the map the battle cue field is cleared, and the map's song plays
            // again.
            Assert.Null(BattleCue());
            Assert.Equal("Magic Park-Edited", MediaPlayer.Queue.ActiveSong.Name);
            Assert.Equal(MediaState.Playing, MediaPlayer.State);
        }

        [Fact]
        public void BossesAndTheFinalFightHaveTheirOwnCuesAndStoppingCutsThemOff()
        {
            GlobalBattleHandler.resetAllyList();
            GlobalBattleHandler.addAlly(new BattleAlly("Ann", 30, 40, 10, 10, 10, 1, 0, BattleAlly.AllyType.PLAYER, 5, 5));
            GlobalBattleHandler.addAlly(new BattleAlly("Liam", 30, 40, 10, 10, 10, 1, 0, BattleAlly.AllyType.LIAM_BATDEMON, 5, 5));

            // Each new machine replaces the old one, so the next frame picks the cue from the new
            // fight.
            GlobalBattleHandler.machine = new BattleStateMachine(false);
            GlobalBattleHandler.machine.enemies.Add(BattleEnemyDictionary.createNewEnemy(BattleEnemyDictionary.EnemyID.TAPEWORM, 500, 175));
            Game1.currentState = Game1.GameState.BATTLE;
            fixture.Frames(1);
            Assert.Equal("boss-battle", BattleCue().Name);

            GlobalBattleHandler.machine = new BattleStateMachine(false);
            GlobalBattleHandler.machine.enemies.Add(BattleEnemyDictionary.createNewEnemy(BattleEnemyDictionary.EnemyID.TAPEWORM, 500, 175));
            // With the player removed, the same tapeworm fight takes the final-fight cue instead
            // of the boss cue.
            GlobalBattleHandler.machine.setRemovePlayer();
            fixture.Frames(1);
            Cue finalFight = BattleCue();
            Assert.Equal("power_surge_loop", finalFight.Name);
            Assert.True(finalFight.IsPlaying);

            MusicHandler.stopBattleMusic();
            // Stopping acts on the cue at once, not on the next frame.
            Assert.True(finalFight.IsStopped);
            fixture.Frames(1);
            // Only the next frame clears the field.
            Assert.Null(BattleCue());
        }

        [Fact]
        public void ASwordStrikeRumblesThePadUntilItsFramesRunOut()
        {
            StartEncounter(new BattleAlly("Ann", 300, 300, 999, 999, 999, 1, 0, BattleAlly.AllyType.PLAYER, 5, 5));
            // Half way up every roll: the attack's Next(11) lands on 5, not the miss at 3.
            GameFixture.SetRng(new GameFixture.FixedRoll(0.5));
            // Pressing A until a strike sets the rumble counter.
            Assert.True(fixture.RunUntil(() => RumbleFrames() > 0, Buttons.A));
            Assert.InRange(RumbleFrames(), 1, 13);
            // Running exactly the counted frames brings the counter to zero, which shows one count
            // is used per frame.
            fixture.Frames(RumbleFrames());
            Assert.Equal(0, RumbleFrames());
        }

        static void PlayOn(MapID map, int x, int y, BattleAlly ally)
        {
            StaticGameVariables.variables = new GameVariables();
            GlobalBattleHandler.resetAllyList();
            GlobalBattleHandler.addAlly(ally);
            // A map left behind without a player object is flagged to regenerate before the
            // saved-game load below.
            if (GlobalWorldMapHandler.getPlayerObject() == null && GlobalWorldMapHandler.getMap() != null)
                GlobalWorldMapHandler.getMap().setMustRegenerate();
            MapGenerator.loadSavedGameMap(map, x, y);
            // Unlocked and with the smoke ball off, so the test's held direction moves the player.
            GlobalWorldMapHandler.setMovementLocked(false);
            GlobalWorldMapHandler.smokeBallOn = false;
            Game1.currentState = Game1.GameState.OVERWORLD;
        }

        /// <summary>
        /// Walks one step on the first adventure's map with the next step due to meet enemies.
        /// </summary>
        void StartEncounter(BattleAlly ally)
        {
            PlayOn(MapID.FIRST_ADVENTURE_MAP_1, 8, 48, ally);
            fixture.Frames(40);
            // With one tile left and no ticks to wait, the next step on this map starts a battle.
            GlobalWorldMapHandler.tilesToWalkBeforeEnemy = 1;
            GlobalWorldMapHandler.ticksBeforeEnemy = 0;
            fixture.Pad.Hold(Buttons.DPadUp);
            Assert.True(fixture.RunUntil(() => Game1.currentState == Game1.GameState.BATTLE, 0, 200));
            fixture.Pad.Release(Buttons.DPadUp);
        }

        /// <summary>
        /// Reads SDL's queued events as the game's run loop does before each frame; stepping the
        /// game with RunOneFrame leaves them queued.
        /// </summary>
        void ReadSdlEvents()
        {
            // Game keeps its platform in a non-public field, so its SDL loop is reached by
            // reflection.
            object platform = typeof(Game).GetField("Platform", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fixture.Game);
            platform.GetType().GetMethod("SdlRunLoop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(platform, null);
        }

        /// <summary>
        /// Reads MusicHandler's private battle cue, which is null when no battle music is held.
        /// </summary>
        static Cue BattleCue()
        {
            return (Cue)typeof(MusicHandler).GetField("battleMusic", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        /// <summary>
        /// Reads RumbleHandler's private count of frames left to rumble.
        /// </summary>
        static int RumbleFrames()
        {
            return (int)typeof(RumbleHandler).GetField("framesToRumble", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }
    }
}
