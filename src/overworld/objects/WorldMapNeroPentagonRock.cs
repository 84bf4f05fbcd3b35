/*
 * A one-tile rock character on the map that runs a cutscene when queried. The cutscene shows a
 * description. If the player holds the pentagonkey key item, it also sets the sixth pentagon door
 * flag, fades the rock out and removes it from the map. The fade works through specialSpriteId:
 * after the cutscene sets special sprite 1, Update lowers alpha each frame and drawCharacterSprite
 * applies that alpha to the tint.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;
using RPGEngine.items;


namespace RPGEngine.overworld.objects
{
    /// <summary>
    /// The "pentagon-hole rock" from Nero Castle Town.
    /// </summary>
    public class WorldMapNeroPentagonRock : WorldMapCharacterObject
    {
        private byte alpha;

        public WorldMapNeroPentagonRock(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1),
            new WorldMapCharacterFrames("pentagonrock"))
        {
            alpha = 255;
        }

        public override void Update(GameTime gameTime)
        {
            if (specialSpriteId == 1)
            {
                // Alpha drops by 6 per update, so it goes from 255 to 0 in 43 updates. The
                // Math.Max clamp keeps the byte cast from wrapping.
                alpha = (byte)Math.Max(alpha - 6, 0);
            }
            base.Update(gameTime);
        }

        protected override void drawCharacterSprite(SpriteBatch sb, Rectangle pixelBounds, Color tint)
        {
            if (specialSpriteId == 1)
            {
                tint.A = alpha;
            }
            base.drawCharacterSprite(sb, pixelBounds, tint);
        }

        /// <summary>
        /// Every tile and facing direction starts a new cutscene instance, so each query begins
        /// again at scene 0.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene(this));
            return true;
        }

        private class QueryCutscene : CutsceneCutscene
        {
            private WorldMapNeroPentagonRock rock;

            public QueryCutscene(WorldMapNeroPentagonRock rock)
            {
                this.rock = rock;
            }

            protected override void onCutsceneSceneChange(int newSceneID)
            {
                // Scenes arrive in order 0 to 3. Without the key, scene 1 ends the cutscene after
                // the intro text and nothing else changes.
                switch (newSceneID)
                {
                    case 0:
                        //intro text
                        CutsceneText text1 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        text1.addSimpleLine("Nothing unusual here, just a big magical rock with a");
                        text1.addSimpleLine("pentagon-shaped hole in it...");

                        addToScene(text1);
                        break;

                    case 1:
                        //have key
                        if (StaticGameVariables.variables.getKeyItems().hasItem("pentagonkey"))
                        {
                            // The door flag is set in the saveable game variables before the fade
                            // starts, so the flag doesn't depend on the later scenes finishing.
                            StaticGameVariables.variables.bPentagonDoors[5] = true;
                            CutsceneText text2 = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                            text2.addSimpleLine("The rock is reacting to your Pentagon Key!");
                            text2.addSimpleLine("It's starting to disappear!");

                            addToScene(text2);
                        }
                        else
                        {
                            setCutsceneDone();
                        }
                        break;

                    case 2:
                        //start badass disappear animation, then delay 750 ms
                        rock.setSpecialSprite(1);
                        // The delay gives the Update fade time to run before scene 3 removes the
                        // rock.
                        addToScene(new CutsceneTimeDelay(750));
                        break;

                    case 3:
                        rock.removeObjectFromMap();
                        // Dropping the reference after removal stops the cutscene from holding
                        // onto the removed object.
                        rock = null;
                        setCutsceneDone();
                        break;
                }
            }
        }
    }
}
