/*
 * Checks that the boss area's tile at (8, 4) opens a different speaker in trial mode than in the
 * bought game, and that a frame leaves the device on straight-alpha blending.
 */
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class TrialTests
    {
        readonly GameFixture fixture;

        public TrialTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ThePolarBearsAreaHoldsTheDemoStopperInTheTrialAndTheBearOnceBought()
        {
            StaticGameVariables.variables = new GameVariables();

            Guide.IsTrialMode = true;
            // Each query uses a newly allocated map, so the result depends only on the trial flag.
            MapGenerator.getAllocatedNewMapForID(MapID.FIRST_ADVENTURE_BOSS_AREA).doQueryOnTile(8, 4, CharacterMovement.Direction.UP);
            Assert.Equal("Demo Town Resident", TextOverlay.currentSpeaker);

            Guide.IsTrialMode = false;
            MapGenerator.getAllocatedNewMapForID(MapID.FIRST_ADVENTURE_BOSS_AREA).doQueryOnTile(8, 4, CharacterMovement.Direction.UP);
            Assert.Equal("???", TextOverlay.currentSpeaker);
            // Trial mode is set back on so later tests in the collection see it as before.
            Guide.IsTrialMode = true;
        }

        [Fact]
        public void TheFrameBlendsStraightAlphaAsTheCodeExpects()
        {
            fixture.Frames(1);
            // Same instance: the frame must set the library's NonPremultiplied state itself.
            Assert.Same(BlendState.NonPremultiplied, fixture.Game.GraphicsDevice.BlendState);
        }
    }
}
