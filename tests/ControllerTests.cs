/*
 * Checks the controller path end to end: a Start press on the virtual pad takes the title screen
 * from waiting to pressed and then to its main menu, and the game takes player one as its
 * controller.
 */
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using RPGEngine.misc;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class ControllerTests
    {
        readonly GameFixture fixture;

        public ControllerTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void StartOnTheVirtualPadLeadsFromPressStartToTheMainMenu()
        {
            VirtualGamePad pad = fixture.Game.Components.OfType<VirtualGamePad>().Single();
            Game1.softReset();
            // The credits, the blackness and the fade-in take about 330 frames.
            fixture.Frames(400);
            Assert.Equal("WAIT_FOR_PRESS_START", TitleState());

            // Held for exactly one frame, a single tap.
            pad.Hold(Buttons.Start);
            fixture.Frames(1);
            pad.Release(Buttons.Start);
            Assert.Equal("PRESSED_START", TitleState());
            // The pad that pressed Start becomes the game's controller.
            Assert.Equal(PlayerIndex.One, ButtonHandler.controllerIndex);

            fixture.Frames(61);
            Assert.Equal("MAIN_MENU", TitleState());
            Assert.Equal(Game1.GameState.TITLESCREEN, Game1.currentState);
        }

        static string TitleState()
        {
            // The title screen keeps its state in a private static field, read here by reflection
            // and compared by name.
            return typeof(TitleScreen).GetField("currentState", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null).ToString();
        }
    }
}
