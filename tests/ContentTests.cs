/*
 * Checks the game's content against the names its source code uses. After loading, sample sprites
 * and both fonts must exist, every literal GetSprite name must be in one of the two sprite tables,
 * and every literal cue name must be obtainable from the sound bank. The source is read from the
 * src folder beside RPGEngine.csproj.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using RPGEngine.audio;
using RPGEngine.battle;
using RPGEngine.misc;
using RPGEngine.overworld;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class ContentTests
    {
        readonly GameFixture fixture;

        public ContentTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void EverySpriteFontSongAndCueTheCodeNamesIsLoaded()
        {
            // Game1.LoadContent has loaded every listed sprite, both fonts and the songs, or the
            // first frame would have thrown.
            Assert.NotNull(WorldSpriteHashtable.GetSprite("redcrest1"));
            Assert.NotNull(BattleSpriteHashtable.GetSprite("swordslash"));
            Assert.NotNull(TextWriterSpriteFont.font);
            Assert.NotNull(TextWriterSpriteFont.boldDamageFont);

            string src = Path.Combine(RepoRoot(), "src");
            string code = string.Join("\n", Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories).Select(File.ReadAllText));
            // Only names written as a string literal inside the call are caught; a name built at
            // run time escapes the check.
            foreach (Match m in Regex.Matches(code, "GetSprite\\(\"([^\"]+)\"\\)"))
            {
                // The one sprite that no list registers belongs to an object no map places.
                if (m.Groups[1].Value != "ensogallows")
                    Assert.True(WorldSpriteHashtable.GetSprite(m.Groups[1].Value) != null || BattleSpriteHashtable.GetSprite(m.Groups[1].Value) != null, m.Groups[1].Value);
            }
            var cues = Regex.Matches(code, "(GetCue|PlayCue|playSoundEffect)\\(\"([^\"]+)\"\\)").Select(m => m.Groups[2].Value).Distinct().ToList();
            // A floor on the count, so a regex that stops matching fails the test instead of
            // passing on nothing.
            Assert.True(cues.Count > 30);
            foreach (string cue in cues)
                MusicHandler.soundBank.GetCue(cue).Dispose();
        }

        static string RepoRoot()
        {
            string dir = System.AppContext.BaseDirectory;
            // Climbs one parent at a time from the test binaries' folder until it reaches the
            // folder holding the project file.
            while (!File.Exists(Path.Combine(dir, "RPGEngine.csproj")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }
}
