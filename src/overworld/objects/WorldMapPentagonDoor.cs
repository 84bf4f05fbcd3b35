/*
 * A haunted-house door whose state is the flag
 * StaticGameVariables.variables.bPentagonDoors[doorIndex]. While the flag is false, collision is
 * BLOCKED, Update swings a colour index and Draw adds a pulsing square under a pentagon sprite.
 * Once it is true, collision is OPEN, the animation and overlay stop and queries start nothing. A
 * query runs PentagonQuery, which checks for the key item, asks yes or no, starts a battle against
 * EnemyPentagonDoor and sets the flag only if the battle is won.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.battle;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPentagonDoor : WorldMapHauntedHouseFrontWallDoor
    {
        /// <summary>
        /// doorIndex must be a valid index into bPentagonDoors, since every method reads the flag
        /// through it.
        /// </summary>
        private int doorIndex;

        private static Color firstColour = Color.Green;
        private static Color secondColour = Color.CornflowerBlue;

        private float lerpIndex;
        private bool isDecreasing;

        public WorldMapPentagonDoor(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int doorIndex) : base(layer, topLeftPtX, topLeftPtY, true)
        {
            lerpIndex = 0f;
            isDecreasing = false;
            this.doorIndex = doorIndex;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            if (StaticGameVariables.variables.bPentagonDoors[doorIndex])
            {
                return WorldMapCollision.Type.OPEN;
            }
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (StaticGameVariables.variables.bPentagonDoors[doorIndex])
            {
                return;
            }
            // Starting at 0, lerpIndex rises 0.05 per update and starts falling once it reaches or
            // passes 1, about 20 updates. It rises again at 0, so one green-blue-green cycle takes
            // about 40 updates.
            if (isDecreasing)
            {
                lerpIndex -= 0.05f;
                if (lerpIndex <= 0f)
                {
                    isDecreasing = false;
                }
            }
            else
            {
                lerpIndex += 0.05f;
                if (lerpIndex >= 1f)
                {
                    isDecreasing = true;
                }
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            base.Draw(gameTime, sb, pixelBounds);

            if (StaticGameVariables.variables.bPentagonDoors[doorIndex])
            {
                return;
            }
            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            // A 50 by 50 square at +15, +9, tinted by the interpolated colour. The 70 by 90
            // pentagon sprite at +10, +4 encloses it and is drawn after it.
            sb.Draw(ScreenTransitions.whitePixel, new Rectangle(pixelBounds.X + 15, pixelBounds.Y + 9, 50, 50), StaticUtilities.colourInterpolation(firstColour, secondColour, lerpIndex));

            sb.Draw(WorldSpriteHashtable.GetSprite("ghostpentagondoor"), new Rectangle(pixelBounds.X + 10, pixelBounds.Y + 4, 70, 90), Color.White);
        }

        private class PentagonQuery : CutsceneCutscene
        {
            /// <summary>
            /// The nested class holds no reference to the door, so the index is copied in to set
            /// the right flag after a win.
            /// </summary>
            private int doorIndex;

            public PentagonQuery(int doorIndex)
            {
                this.doorIndex = doorIndex;
            }

            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        CutsceneText ct0 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        ct0.addSimpleLine("This door has an ominous feeling about it...");
                        addToScene(ct0);
                        break;
                    case 1:
                        // Without "pentagonkey" the cutscene ends after the opening line.
                        if (StaticGameVariables.variables.getKeyItems().hasItem("pentagonkey"))
                        {
                            CutsceneTextWithChoice ct1 = new CutsceneTextWithChoice(TextOverlay.Background.NORMAL_BG, null);
                            ct1.addSimpleLine("Use the Pentagon Key?");
                            addToScene(ct1);
                        }
                        else
                        {
                            setCutsceneDone();
                        }
                        break;
                    case 2:
                        // Declining the choice ends the cutscene with the door still closed.
                        if (YesNoChoiceBox.getDecision())
                        {
                            CutsceneText ct2 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                            ct2.addSimpleLine("You approached the door with the Pentagon Key.");
                            ct2.addSimpleLine("The key and the door are both shaking...");
                            ct2.addSimpleLine("");
                            ct2.addSimpleLine("The door suddenly came to life!");
                            addToScene(ct2);
                        }
                        else
                        {
                            setCutsceneDone();
                        }
                        break;
                    case 3:
                        addToScene(new CutsceneBattleTransition());
                        break;
                    case 4:
                        // Scene 4 creates a new battle machine with one EnemyPentagonDoor at (500,
                        // 200), switches Game1 to BATTLE and adds nothing to the scene.
                        GlobalBattleHandler.machine = new BattleStateMachine(true);
                        GlobalBattleHandler.machine.enemies.Add(new EnemyPentagonDoor(500, 200));
                        Game1.currentState = Game1.GameState.BATTLE;
                        break;
                    case 6:
                        // Only a WIN sets the flag; any other result leaves the door closed and
                        // queryable again. The transition is removed either way.
                        if (GlobalBattleHandler.battleResult == BattleStateMachine.BattleResult.WIN)
                        {
                            StaticGameVariables.variables.bPentagonDoors[doorIndex] = true;
                        }
                        GlobalWorldMapHandler.removeBattleTransition();
                        addToScene(new CutsceneScreenTransition(15, false, false));
                        break;
                    case 7:
                        setCutsceneDone();
                        break;
                    // Case 5 does nothing; listing it after case 7 does not change which case
                    // runs.
                    case 5:
                        break;
                }
            }
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // An opened door returns false without starting a cutscene.
            if (StaticGameVariables.variables.bPentagonDoors[doorIndex])
            {
                return false;
            }
            GlobalCutsceneHandler.startTopLevelCutscene(new PentagonQuery(doorIndex));
            return true;
        }

    }
}
