using System;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.overworld;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RPGEngine.Tests
{
    /// <summary>
    /// One Game1 for the whole test run, created as Program.Main creates it and stepped a frame
    /// at a time; it needs a display (the README's test command runs under Xvfb).
    /// </summary>
    public sealed class GameFixture : IDisposable
    {
        public Game1 Game { get; private set; }

        public GameFixture()
        {
            Game = new Game1();
            Game.RunOneFrame();
        }

        public VirtualGamePad Pad
        {
            get { return Game.Components.OfType<VirtualGamePad>().Single(); }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
        }

        /// <summary>
        /// Presses and releases the buttons on the controller stand-in, a frame each.
        /// </summary>
        public void Press(Buttons buttons, int times = 1)
        {
            for (int i = 0; i < times; i++)
            {
                Pad.Hold(buttons);
                Frames(1);
                Pad.Release(buttons);
                Frames(1);
            }
        }

        /// <summary>
        /// Runs frames until the condition holds, pressing the buttons (if any) every few frames;
        /// false if it never holds within the frame limit.
        /// </summary>
        public bool RunUntil(Func<bool> condition, Buttons pressing = 0, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames && !condition(); i += 2)
            {
                if (pressing != 0 && i % 8 == 0)
                    Press(pressing);
                else
                    Frames(2);
            }
            return condition();
        }

        /// <summary>
        /// Ends what an earlier test may have left running on the overworld (a cutscene holding
        /// the player, its text and boxes, a fade or battle transition, the smoke ball) and lets go
        /// of the pad; a freshly loaded game has none of them.
        /// </summary>
        public void EndLeftoverScenes()
        {
            Pad.Release(Buttons.A | Buttons.B | Buttons.Start | Buttons.RightShoulder | Buttons.LeftTrigger | Buttons.RightTrigger | Buttons.DPadUp | Buttons.DPadDown | Buttons.DPadLeft | Buttons.DPadRight);
            GlobalCutsceneHandler.startTopLevelCutscene(new EndedScene());
            GlobalCutsceneHandler.Update(new GameTime());
            TextOverlay.Dismiss();
            TextOverlay.setYesNoBoxActive(false);
            TextOverlay.setMoneyBoxActive(false);
            GlobalWorldMapHandler.removeBattleTransition();
            GlobalWorldMapHandler.removeScreenFade();
            GlobalWorldMapHandler.smokeBallOn = false;
        }

        class EndedScene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                setCutsceneDone();
            }
        }

        /// <summary>
        /// From the title screen, as a player starts one: Start, down to New Game, A.
        /// </summary>
        public void StartNewGameFromTitle()
        {
            Game1.softReset();
            RunUntil(() => false, 0, 400);
            Press(Buttons.Start);
            Frames(61);
            Press(Buttons.DPadDown);
            Press(Buttons.A);
            RunUntil(() => Game1.currentState == Game1.GameState.OVERWORLD);
        }

        /// <summary>
        /// Lands every roll of the game's generator at the same fraction of its range, so a
        /// fraction picks the branch: 0.7 turns Next(3) into 2 and Next(100) into 70.
        /// </summary>
        public sealed class FixedRoll : Random
        {
            readonly double fraction;

            public FixedRoll(double fraction)
            {
                this.fraction = fraction;
            }

            public override int Next(int maxValue) { return (int)(fraction * maxValue); }
            public override int Next(int minValue, int maxValue) { return minValue + (int)(fraction * (maxValue - minValue)); }
            public override double NextDouble() { return fraction; }
        }

        // The generator is a private field behind StaticUtilities.getRNG(); there is no other way to seed it.
        public static void SetRng(Random rng)
        {
            typeof(StaticUtilities).GetField("rng", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, rng);
        }

        public void Dispose()
        {
            Game.Dispose();
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
