// Stand-in for the Xbox 360 controller, a device these machines do not have. It is a virtual pad
// the keyboard drives: an SDL virtual game controller, attached through the SDL library MonoGame
// has loaded, so GamePad.GetState(PlayerIndex.One) reports it connected with the buttons set here.
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace RPGEngine
{
    /// <summary>
    /// Each frame, presses on the pad every button the keyboard or a Hold call holds.
    /// </summary>
    public class VirtualGamePad : GameComponent
    {
        /// <summary>
        /// Arrows: d-pad; Z: A; X: B; Enter: Start; Backspace: Back; A: X; S: Y; Q/W: left/right
        /// shoulder; E/R: left/right trigger; I/J/K/L: right stick up/left/down/right.
        /// </summary>
        static readonly Keys[] keys = { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.Z, Keys.X, Keys.Enter, Keys.Back, Keys.A, Keys.S, Keys.Q, Keys.W, Keys.E, Keys.R, Keys.I, Keys.J, Keys.K, Keys.L };
        static readonly Buttons[] keyButtons = { Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight, Buttons.A, Buttons.B, Buttons.Start, Buttons.Back, Buttons.X, Buttons.Y, Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.LeftTrigger, Buttons.RightTrigger, Buttons.RightThumbstickUp, Buttons.RightThumbstickLeft, Buttons.RightThumbstickDown, Buttons.RightThumbstickRight };

        /// <summary>
        /// Indexed by SDL's game controller button number.
        /// </summary>
        static readonly Buttons[] sdlButtons = { Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start, Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder, Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight };

        IntPtr joystick;
        int deviceIndex;
        Buttons held;

        /// <summary>
        /// Attaches the pad. The game's constructor has started SDL, and the game takes in the new
        /// device when it reads SDL's events before Initialize, so the pad is connected from the
        /// first frame.
        /// </summary>
        public VirtualGamePad(Game game)
            : base(game)
        {
            Connect();
        }

        /// <summary>
        /// Plugs the pad in again after Disconnect; the game sees it when it next reads SDL's events.
        /// </summary>
        public void Connect()
        {
            SDL_VirtualJoystickDesc desc = new SDL_VirtualJoystickDesc();
            desc.version = 1;
            desc.type = 1;
            desc.naxes = 6;
            desc.nbuttons = 15;
            desc.vendor_id = 0x045E;
            desc.product_id = 0x028E;
            desc.button_mask = 0x7FFF;
            desc.axis_mask = 0x3F;
            deviceIndex = SDL_JoystickAttachVirtualEx(ref desc);
            joystick = SDL_JoystickOpen(deviceIndex);
        }

        /// <summary>
        /// Pulls the pad out, as a cable or a flat battery would; the game sees it when it next
        /// reads SDL's events.
        /// </summary>
        public void Disconnect()
        {
            SDL_JoystickClose(joystick);
            joystick = IntPtr.Zero;
            SDL_JoystickDetachVirtual(deviceIndex);
        }

        /// <summary>
        /// Holds the buttons down until Release, as if their keys were held.
        /// </summary>
        public void Hold(Buttons buttons)
        {
            held |= buttons;
        }

        public void Release(Buttons buttons)
        {
            held &= ~buttons;
        }

        public override void Update(GameTime gameTime)
        {
            KeyboardState keyboard = Keyboard.GetState();
            Buttons down = held;
            for (int i = 0; i < keys.Length; i++)
            {
                if (keyboard.IsKeyDown(keys[i]))
                    down |= keyButtons[i];
            }

            for (int i = 0; i < sdlButtons.Length; i++)
                SDL_JoystickSetVirtualButton(joystick, i, (byte)((down & sdlButtons[i]) != 0 ? 1 : 0));
            // SDL's stick Y grows downwards; a trigger's axis rests at its minimum, as 0 reads as
            // half pressed.
            SDL_JoystickSetVirtualAxis(joystick, 2, Axis(down, Buttons.RightThumbstickLeft, Buttons.RightThumbstickRight));
            SDL_JoystickSetVirtualAxis(joystick, 3, Axis(down, Buttons.RightThumbstickUp, Buttons.RightThumbstickDown));
            SDL_JoystickSetVirtualAxis(joystick, 4, (down & Buttons.LeftTrigger) != 0 ? short.MaxValue : short.MinValue);
            SDL_JoystickSetVirtualAxis(joystick, 5, (down & Buttons.RightTrigger) != 0 ? short.MaxValue : short.MinValue);
            // Applies the values now, so GamePad.GetState reads them later in this frame; a game
            // stepped with RunOneFrame reads no SDL events, which would otherwise apply them.
            SDL_JoystickUpdate();
            base.Update(gameTime);
        }

        static short Axis(Buttons down, Buttons negative, Buttons positive)
        {
            return (short)(((down & positive) != 0 ? short.MaxValue : 0) + ((down & negative) != 0 ? short.MinValue : 0));
        }

        [StructLayout(LayoutKind.Sequential)]
        struct SDL_VirtualJoystickDesc
        {
            public ushort version, type, naxes, nbuttons, nhats, vendor_id, product_id, padding;
            public uint button_mask, axis_mask;
            public IntPtr name, userdata, Update, SetPlayerIndex, Rumble, RumbleTriggers, SetLED, SendEffect;
        }

        const string sdl = "libSDL2-2.0.so.0";

        [DllImport(sdl)]
        static extern int SDL_JoystickAttachVirtualEx(ref SDL_VirtualJoystickDesc desc);

        [DllImport(sdl)]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);

        [DllImport(sdl)]
        static extern void SDL_JoystickClose(IntPtr joystick);

        [DllImport(sdl)]
        static extern int SDL_JoystickDetachVirtual(int deviceIndex);

        [DllImport(sdl)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        [DllImport(sdl)]
        static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        [DllImport(sdl)]
        static extern void SDL_JoystickUpdate();
    }
}
