/*
 * Drives gamepad vibration for a set number of frames. startRumble stores the motor strengths and
 * the count and starts the motors. Update, called once per frame, counts down and stops the motors
 * at the end. pauseRumble silences the motors without clearing the count, and the next Update
 * turns them back on.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;

namespace RPGEngine.misc
{
    public static class RumbleHandler
    {
        private static float left, right;
        private static bool isActive;
        private static int framesToRumble = 0;

        public static void startRumble(int frames, float leftMotor, float rightMotor)
        {
            framesToRumble = frames;
            left = leftMotor;
            right = rightMotor;

            restartRumble();
        }

        public static void pauseRumble()
        {
            if (!isActive) { return; }

            isActive = false;
            GamePad.SetVibration(ButtonHandler.controllerIndex, 0.0f, 0.0f);
        }

        private static void restartRumble()
        {
            isActive = true;
            GamePad.SetVibration(ButtonHandler.controllerIndex, left, right);
        }

        public static void stopRumble()
        {
            framesToRumble = 0;
            GamePad.SetVibration(ButtonHandler.controllerIndex, 0.0f, 0.0f);
        }

        public static void Update(GameTime gameTime)
        {
            if (framesToRumble == 0) { return; }

            if (!isActive) { restartRumble(); }

            // startRumble(3, ...) counts 3 down to 2, then 2 down to 1, and stops on the third
            // Update.
            if (framesToRumble == 1)
            {
                stopRumble();
            }
            else
            {
                framesToRumble--;
            }
        }
    }
}
