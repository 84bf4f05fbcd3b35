using System;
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

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Game.RunOneFrame();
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
