/*
 * Reads one gamepad and offers "held" and "pressed this frame" queries for its buttons, d-pad and
 * left stick. Held queries read the latest polled GamePadState. Pressed queries also check a flag
 * holding what the poll before showed. Update must run once per frame: it rebuilds those flags
 * from the old snapshot, then polls again and clears stopAssertion. stopAssertion must then be set
 * to true before any pressed query, or that query throws. Every query returns false while the pad
 * is disconnected.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace RPGEngine.misc {
    /// <summary>
    /// I am abstracting away the setting of your button preferences from PC keys to Xbox360 controller buttons.
    /// </summary>
    public static class ButtonHandler {
        /// <summary>
        /// The pad that gets polled. It is PlayerIndex.One until controllerIndex is assigned.
        /// </summary>
        private static PlayerIndex controller = PlayerIndex.One;
        // If you only have one controller connected, then it will default to this anyway...
        private static bool controllerIsSet = false;

        public static PlayerIndex controllerIndex {
            // Assigning a controller does not poll it; padState keeps the old pad's state until
            // the next Update.
            set {
                controller = value;
                controllerIsSet = true;
            }
            get { return controller;  }
        }

        /// <summary>
        /// Static fields initialise in declaration order, so controller is already set when this
        /// first snapshot is taken at type initialisation.
        /// </summary>
        private static GamePadState padState = GamePad.GetState(controllerIndex);

        public static bool isRunButtonDown() {
            if (!padState.IsConnected)
                return false;
            // Shares the B button with getIsBHeld but, unlike it, ignores Back.
            return padState.IsButtonDown(Buttons.B);
        }

        private static bool isSmokeBallButtonDown() {
            if (!padState.IsConnected)
                return false;
            // Either the right shoulder or the right trigger counts as the smoke ball button.
            return padState.IsButtonDown(Buttons.RightShoulder) ||
                    padState.IsButtonDown(Buttons.RightTrigger);
        }

        public static bool getIsLeftHeld() {
            if (!padState.IsConnected)
                return false;
            // The stick must be pushed past 0.8 of its range. It is ORed with the d-pad, so either
            // one works. The same threshold is used for all four directions.
            float leftThumbX = padState.ThumbSticks.Left.X;
            return padState.IsButtonDown(Buttons.DPadLeft) ||
                   leftThumbX < -0.8f;
        }

        public static bool getIsRightHeld() {
            if (!padState.IsConnected)
                return false;
            float leftThumbX = padState.ThumbSticks.Left.X;
            return padState.IsButtonDown(Buttons.DPadRight) ||
                   leftThumbX > 0.8f;
        }

        public static bool getIsUpHeld() {
            if (!padState.IsConnected)
                return false;
            float leftThumbY = padState.ThumbSticks.Left.Y;
            return padState.IsButtonDown(Buttons.DPadUp) ||
                   leftThumbY > 0.8f;
        }

        public static bool getIsDownHeld() {
            if (!padState.IsConnected)
                return false;
            float leftThumbY = padState.ThumbSticks.Left.Y;
            return padState.IsButtonDown(Buttons.DPadDown) ||
                   leftThumbY < -0.8f;
        }

        public static bool getIsAHeld() {
            if (!padState.IsConnected)
                return false;
            return padState.IsButtonDown(Buttons.A);
        }

        private static bool getIsBHeld() {
            if (!padState.IsConnected)
                return false;
            // Back counts as B, so both register as a B press.
            return padState.IsButtonDown(Buttons.B)
                    || padState.IsButtonDown(Buttons.Back);
        }

        private static bool getIsXHeld() {
            if (!padState.IsConnected)
                return false;
            return padState.IsButtonDown(Buttons.X);
        }

        private static bool getIsYHeld() {
            if (!padState.IsConnected)
                return false;
            return padState.IsButtonDown(Buttons.Y);
        }

        private static bool getIsLeftStickHeld() {
            if (!padState.IsConnected)
                return false;
            return padState.IsButtonDown(Buttons.LeftStick);
        }

        private static bool getIsStartHeld() {
            if (!padState.IsConnected)
                return false;
            return padState.IsButtonDown(Buttons.Start);
        }
 
        /// <summary>
        /// Each flag holds the button's state in the snapshot before the current one. Only Update
        /// writes these flags.
        /// </summary>
        private static bool isAPressed = false;
        private static bool isBPressed = false;
        private static bool isXPressed = false;
        private static bool isYPressed = false;
        private static bool isLeftStickPressed = false;
        private static bool isLeftPressed = false;
        private static bool isRightPressed = false;
        private static bool isUpPressed = false;
        private static bool isDownPressed = false;
        private static bool isStartPressed = false;
        private static bool isSmokeBallPressed = false;

        /// <summary>
        /// Update clears this at the start of every frame. The pressed queries throw while it is
        /// false, so they only work after it has been set true for the frame.
        /// </summary>
        public static bool stopAssertion = false;

        public static bool getIsAPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsAPressed() during the Update stage");
            // True only on the frame the button goes down. If it was up in the earlier snapshot
            // and down in the latest, this returns true; if it was down in both, it returns false.
            // The other pressed queries follow the same pattern.
            return (!isAPressed && getIsAHeld());
        }

        public static bool getIsBPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsBPressed() during the Update stage");
            return (!isBPressed && getIsBHeld());
        }

        public static bool getIsXPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsXPressed() during the Update stage");
            return (!isXPressed && getIsXHeld());
        }

        public static bool getIsYPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsYPressed() during the Update stage");
            return (!isYPressed && getIsYHeld());
        }

        public static bool getIsLeftStickPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsYPressed() during the Update stage");
            return (!isLeftStickPressed && getIsLeftStickHeld());
        }

        public static bool getIsLeftPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsLeftPressed() during the Update stage");
            return (!isLeftPressed && getIsLeftHeld());
        }

        public static bool getIsRightPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsRightPressed() during the Update stage");
            return (!isRightPressed && getIsRightHeld());
        }

        public static bool getIsUpPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsUpPressed() during the Update stage");
            return (!isUpPressed && getIsUpHeld());
        }

        public static bool getIsDownPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsDownPressed() during the Update stage");
            return (!isDownPressed && getIsDownHeld());
        }

        public static bool getIsStartPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsStartPressed() during the Update stage");
            return (!isStartPressed && getIsStartHeld());
        }

        public static bool getIsSmokeBallPressed() {
            if (!stopAssertion)
                throw new Exception("Not calling getIsSmokeBallPressed() during the Update stage");
            return (!isSmokeBallPressed && isSmokeBallButtonDown());
        }

        /// <summary>
        /// Call once per frame before any input queries. Calling it twice in one frame would move
        /// the old snapshot forward and lose a press.
        /// </summary>
        public static void Update(GameTime gameTime) {
            stopAssertion = false;
            // Each block sets the flag to match the held state of the snapshot taken at the end of
            // the previous Update. The blocks for the other buttons follow the same pattern.
            if (isAPressed == true) {
                if (getIsAHeld() == false) {
                    isAPressed = false;
                }
            } else {
                if (getIsAHeld() == true) {
                    isAPressed = true;
                }
            }

            if (isBPressed == true) {
                if (getIsBHeld() == false) {
                    isBPressed = false;
                }
            } else {
                if (getIsBHeld() == true) {
                    isBPressed = true;
                }
            }

            if (isXPressed == true) {
                if (getIsXHeld() == false) {
                    isXPressed = false;
                }
            } else {
                if (getIsXHeld() == true) {
                    isXPressed = true;
                }
            }

            if (isYPressed == true) {
                if (getIsYHeld() == false) {
                    isYPressed = false;
                }
            } else {
                if (getIsYHeld() == true) {
                    isYPressed = true;
                }
            }

            if (isLeftStickPressed == true) {
                if (getIsLeftStickHeld() == false) {
                    isLeftStickPressed = false;
                }
            } else {
                if (getIsLeftStickHeld() == true) {
                    isLeftStickPressed = true;
                }
            }

            if (isLeftPressed == true) {
                if (getIsLeftHeld() == false) {
                    isLeftPressed = false;
                }
            } else {
                if (getIsLeftHeld() == true) {
                    isLeftPressed = true;
                }
            }

            if (isRightPressed == true) {
                if (getIsRightHeld() == false) {
                    isRightPressed = false;
                }
            } else {
                if (getIsRightHeld() == true) {
                    isRightPressed = true;
                }
            }

            if (isUpPressed == true) {
                if (getIsUpHeld() == false) {
                    isUpPressed = false;
                }
            } else {
                if (getIsUpHeld() == true) {
                    isUpPressed = true;
                }
            }

            if (isDownPressed == true) {
                if (getIsDownHeld() == false) {
                    isDownPressed = false;
                }
            } else {
                if (getIsDownHeld() == true) {
                    isDownPressed = true;
                }
            }

            if (isStartPressed == true) {
                if (getIsStartHeld() == false) {
                    isStartPressed = false;
                }
            } else {
                if (getIsStartHeld() == true) {
                    isStartPressed = true;
                }
            }

            if (isSmokeBallPressed == true) {
                if (isSmokeBallButtonDown() == false) {
                    isSmokeBallPressed = false;
                }
            } else {
                if (isSmokeBallButtonDown() == true) {
                    isSmokeBallPressed = true;
                }
            }
            // Polling last is what makes the edge work: after this line the held queries see the
            // new state, while the flags still describe the previous one.
            padState = GamePad.GetState(controllerIndex);
        }

        public static bool controllerIsConnected() {
            // If no controller was ever assigned this returns true even with no pad plugged in.
            // After an assignment it reports IsConnected from the last poll.
            return (!controllerIsSet || (controllerIsSet && padState.IsConnected));
        }

    }
}
