/*
 * Runs an ordered floor-switch puzzle over the whole map, where subclasses fill
 * switchesToPressInOrder. Stepping on the expected switch advances switchesPressed and turns it
 * green, while a wrong one resets progress to zero. Update ages the feedback for 50 frames, and
 * Draw renders the switches and passes that feedback to the SwitchHUD. Finishing the sequence
 * calls the onPuzzleCompletion hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class OrderedSwitchPuzzleBase : WorldMapObject
    {
        public static Color redColour = new Color(210, 0, 0);
        public static Color greenColour = new Color(100, 255, 100);

        protected List<Point> switchesToPressInOrder;   // points in switch space (not pixel space)
        /// <summary>
        /// Length of the correctly pressed prefix of the list, which is also the index of the
        /// switch expected next.
        /// </summary>
        private int switchesPressed;
        protected bool isAlreadySolved;

        private int switchWithContext;
        /// <summary>
        /// 0 shows no feedback, 1 shows the new count above the switch, and any other value shows
        /// an X.
        /// </summary>
        private byte contextType;
        private int contextFrame;

        private SwitchHUD hud;

        public OrderedSwitchPuzzleBase(WorldMapLayer layer, WorldMapObject hud, bool isAlreadySolved)
            : base(layer, new Rectangle(0, 0, layer.getWorldMap().getMapTileDimensions().X, layer.getWorldMap().getMapTileDimensions().Y))
        {
            this.switchesToPressInOrder = new List<Point>();
            this.switchesPressed = 0;
            this.contextFrame = 0;
            this.contextType = 0;
            this.switchWithContext = 0;
            // A hud of another type makes this cast throw InvalidCastException, while null passes
            // the cast and only throws once Draw shows feedback.
            this.hud = (SwitchHUD)hud;
            this.isAlreadySolved = isAlreadySolved;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.UNDEFINED;
        }

        public override void Update(GameTime gameTime)
        {
            if (this.contextType > 0)
            {
                this.contextFrame++;
                // Feedback lasts 50 Update calls after the latest press, since each press resets
                // contextFrame to 0.
                if (this.contextFrame >= 50)
                {
                    this.contextFrame = 0;
                    this.contextType = 0;
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            for (int i = 0; i < switchesToPressInOrder.Count; i++)
            {
                bool df = (i < switchesPressed) || (isAlreadySolved);
                // Switch coordinates are scaled by 90 pixels across and 95 down, so a switch at
                // (2, 1) is drawn 180 pixels right and 95 down from the bounds' origin.
                int dfX = pixelBounds.X + switchesToPressInOrder[i].X * 90;
                int dfY = pixelBounds.Y + switchesToPressInOrder[i].Y * 95;
                HauntedHouseSwitch.DrawSwitch(sb, dfX, dfY, df ? greenColour : redColour, df);
                if (this.contextType > 0 && i == switchWithContext)
                {
                    if (this.contextType == 1)
                    {
                        hud.setDisplayString(dfX + 35, dfY - 60, switchesPressed.ToString(), greenColour);
                    }
                    else
                    {
                        hud.setDisplayString(dfX + 35, dfY - 60, "X", redColour);
                    }
                }
            }

        }

        public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {
            for (int i = 0; i < switchesToPressInOrder.Count; i++)
            {
                if (X == switchesToPressInOrder[i].X && Y == switchesToPressInOrder[i].Y)
                {
                    // After completion switchesPressed equals the list count, so every switch is
                    // ignored from then on.
                    if ((i < this.switchesPressed) || (isAlreadySolved))
                    {
                        return;
                    }
                    else
                    {
                        this.switchWithContext = i;
                        this.contextFrame = 0;
                        if (i == switchesPressed)
                        {
                            switchesPressed++;
                            this.contextType = 1;
                            audio.MusicHandler.playSoundEffect("switchcorrect");
                            if (switchesPressed == switchesToPressInOrder.Count)
                            {
                                onPuzzleCompletion();
                            }
                        }
                        else
                        {
                            audio.MusicHandler.playSoundEffect("hbincorrect");
                            this.contextType = 2;
                            // With the order A, B, C, pressing A and then C shows an X, and the
                            // next accepted press must be A again.
                            this.switchesPressed = 0;
                        }
                    }
                    return;
                }
            }
        }

        protected virtual void onPuzzleCompletion()
        {
            // does nothing by default
        }
    }
}
