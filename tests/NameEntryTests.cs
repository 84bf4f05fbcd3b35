/*
 * Plays a new game's name entry through the pad: an empty name is refused with Start, and a typed
 * name becomes both the stored player name and the name of the single ally the new game adds.
 */
using Microsoft.Xna.Framework.Input;
using RPGEngine.battle;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class NameEntryTests
    {
        readonly GameFixture fixture;

        public NameEntryTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ANewGameTakesTheTypedNameForThePlayerAndRefusesAnEmptyOne()
        {
            fixture.StartNewGameFromTitle();
            Assert.True(fixture.RunUntil(() => Game1.currentState == Game1.GameState.NAME_ENTRY, Buttons.A));
            // The fade to black and the walk behind it end before the letters take input.
            fixture.Frames(200);

            fixture.Press(Buttons.Start);
            fixture.Frames(60);
            Assert.Equal(Game1.GameState.NAME_ENTRY, Game1.currentState);

            // The result should be "AB": A enters the first letter, the right press moves to the
            // next letter, two A presses enter it twice, and B takes one back.
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadRight);
            fixture.Press(Buttons.A, 2);
            fixture.Press(Buttons.B);
            fixture.Press(Buttons.Start);

            Assert.True(fixture.RunUntil(() => Game1.currentState == Game1.GameState.OVERWORLD));
            Assert.Equal("AB", StaticGameVariables.variables.playerName);
            Assert.True(fixture.RunUntil(() => GlobalBattleHandler.getAllyLength(true) == 1));
            Assert.Equal("AB", GlobalBattleHandler.getAlly(0).getName());
        }
    }
}
