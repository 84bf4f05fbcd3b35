/*
 * A one-tile NPC blocks movement on every tile it covers and draws a shadow, a body and one of two
 * top sprites. The sprite, and the cutscene started when the NPC is queried, are both chosen by
 * StaticGameVariables.variables.bDefeatedCelestialTeapot. CactusCutscene1 counts ally 0's
 * "biscuit" items and adds one only when fewer than two are held. CactusCutscene2 asks a yes/no
 * question and, on yes, switches the shared CactusRumbleApp on. While on, that object turns
 * thumbstick input into controller vibration and two level bars until B switches it off, which
 * stops vibration and starts CactusCutsceneMassageEnd, and that cutscene heals the whole party.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.battle;
using RPGEngine.items;

namespace RPGEngine.overworld.objects {
    public class WorldMapCactusChef : WorldMapObject {
        /// <summary>
        /// Static so the nested cutscene classes, which hold no chef instance, can reach it; each
        /// constructor overwrites it, so the most recently built chef's app is the one
        /// CactusCutscene2 switches on.
        /// </summary>
        protected static CactusRumbleApp rumble;

        public WorldMapCactusChef(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, CactusRumbleApp rumbleApp)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) {
            rumble = rumbleApp;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime,
                                    SpriteBatch sb,
                                    Rectangle pixelBounds) {
            // The sprites are larger than the tile: they start 6 px left of and 15 px above the
            // tile bounds and are 102 px wide, with the shadow placed 81 px down near the base;
            // the shadow and body are drawn before the top layer so it sits over them.
            sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(pixelBounds.X + 10, pixelBounds.Y + 81, 65, 14), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("cactuschefunder"), new Rectangle(pixelBounds.X - 6, pixelBounds.Y - 15, 102, 107), Color.White);
            // After the flag is set, the top layer uses a different sprite that is 65 px tall
            // instead of 71.
            if (StaticGameVariables.variables.bDefeatedCelestialTeapot)
                sb.Draw(WorldSpriteHashtable.GetSprite("cactuschefover2"), new Rectangle(pixelBounds.X - 6, pixelBounds.Y - 15, 102, 65), Color.White);
            else
                sb.Draw(WorldSpriteHashtable.GetSprite("cactuschefover"), new Rectangle(pixelBounds.X - 6, pixelBounds.Y - 15, 102, 71), Color.White);
        }

        /// <summary>
        /// The coordinates and the facing direction are ignored: every query starts a fresh
        /// cutscene object and returns true.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom) {
            if (StaticGameVariables.variables.bDefeatedCelestialTeapot)
                GlobalCutsceneHandler.startTopLevelCutscene(new CactusCutscene2());
            else
                GlobalCutsceneHandler.startTopLevelCutscene(new CactusCutscene1());
            return true;
        }

        /// <summary>
        /// Scene 0 greets and scene 1 only counts biscuits, adding nothing to the scene. Scene 2
        /// gives a biscuit or refuses, scene 3 says goodbye or ends, and scene 4 ends.
        /// </summary>
        public class CactusCutscene1 : CutsceneCutscene {
            private int hasBiscuits;
            protected override void onCutsceneSceneChange(int newSceneID) {
                switch (newSceneID) {
                    case 0:
                        {
                            CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Cactus Chef");
                            text.addSimpleLine("Ah! 'ello, my friend!");
                            text.addSimpleLine("I am ze master of tiny baked treats. Try one!");
                            addToScene(text);
                            break;
                        }
                    case 1:
                        {
                            // Recomputed here so scenes 2 and 3 both read the count taken before
                            // any biscuit is given.
                            hasBiscuits = 0;
                            PlayerItemList list = GlobalBattleHandler.getAlly(0).getItemList();
                            // Each list entry whose hash equals "biscuit" adds one, so a list
                            // holding two biscuit entries gives a count of 2.
                            for (int i = 0; i < list.getItemCount(); i++) {
                                if (list.getItemAtIndex(i).getItemHash() == "biscuit")
                                    hasBiscuits++;
                            }
                            break;
                        }
                    case 2:
                        {
                            // With 0 or 1 biscuit held, one more is added: a player holding 1 ends
                            // with 2 and is refused on the next visit, because the count is then
                            // 2.
                            if (hasBiscuits < 2) {
                                GlobalBattleHandler.getAlly(0).getItemList().addItem("biscuit");
                                CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                                text.addSimpleLine("Liam was given one biscuit.");
                                addToScene(text);
                            }
                            else {
                                CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Cactus Chef");
                                text.addSimpleLine("Hm? You already 'ave plenty of my delicacies!");
                                text.addSimpleLine("Please sample zose first, my friend!");
                                text.addSimpleLine("'ave a nice day!");
                                addToScene(text);
                            }
                            break;
                        }
                    case 3:
                        {
                            // Uses the count from scene 1, not updated by the add, so a player who
                            // was refused ends the cutscene here and only the given path reaches
                            // scene 4.
                            if (hasBiscuits < 2) {
                                CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Cactus Chef");
                                text.addSimpleLine("You will love zees bikkies!");
                                text.addSimpleLine("'ave a nice day!");
                                addToScene(text);
                            }
                            else {
                                setCutsceneDone();
                            }
                            break;
                        }
                    case 4:
                        setCutsceneDone();
                        break;
                }
            }
        }

        public class CactusCutscene2 : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        {
                            // Scenes 1 and 2 both call YesNoChoiceBox.getDecision() and rely on it
                            // still holding the answer to this question.
                            CutsceneTextWithChoice text = new CutsceneTextWithChoice(TextOverlay.Background.NORMAL_BG, "Cactus Chiropractor");
                            text.addSimpleLine("Hi there!");
                            text.addSimpleLine("I will relieve you of stress with a soothing massage!");
                            text.addSimpleLine("I'll do it for free! Wanna try?");
                            addToScene(text);
                            break;
                        }
                    case 1:
                        {
                            if (YesNoChoiceBox.getDecision())
                            {
                                CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Cactus Chiropractor");
                                text.addSimpleLine("OK! Let's get ready to rumble...");
                                addToScene(text);
                            }
                            else
                            {
                                CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Cactus Chiropractor");
                                text.addSimpleLine("Awww, you're no fun...");
                                addToScene(text);
                            }
                            break;
                        }
                    case 2:
                        {
                            if (YesNoChoiceBox.getDecision())
                            {
                                // From its next Update, the app takes thumbstick input and
                                // vibrates the controller; this cutscene ends on either answer.
                                rumble.setInRumble(true);
                            }
                            setCutsceneDone();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Started by CactusRumbleApp.setInRumble(false) when the massage is left.
        /// </summary>
        public class CactusCutsceneMassageEnd : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        {
                            CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Cactus Chiropractor");
                            text.addSimpleLine("Going so soon? Come again!");
                            addToScene(text);
                            break;
                        }
                    case 1:
                        {
                            CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                            text.addSimpleLine("The relaxation from the massages fully healed your");
                            text.addSimpleLine("party!");
                            addToScene(text);
                            // The heal runs when scene 1 is entered, at the same time its message
                            // is queued.
                            GlobalBattleHandler.doFullPartyHeal();
                            break;
                        }
                    case 2:
                        setCutsceneDone();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Covers a 1-by-28 tile strip at column 14; Draw and Update return at once unless rumbleOn is
    /// set.
    /// </summary>
    public class CactusRumbleApp : WorldMapObject
    {
        /// <summary>
        /// Motor strengths kept in 0..1 by the clamps in Update; setInRumble(true) resets both to
        /// 0.5, replacing these starting values.
        /// </summary>
        private float leftRumble = 0.5f, rightRumble = 0.25f;
        private bool rumbleOn;
        /// <summary>
        /// Counts updates modulo 230 and shows a new comment whenever it wraps to 0, so once every
        /// 230 updates.
        /// </summary>
        private int commentFrame;
        /// <summary>
        /// Shared by all instances and built on the first Draw that runs with rumble on.
        /// </summary>
        private static Texture2D instructionsBg=null;
        private static string[] comments = { "Can't you just feel that stress melt right off?",
                "Turn it up to eleven! Twelve, even!", "Relax, empty your mind, focus on the rumble...",
                "Feel the rumble, let the rumble do its magic...", "Think happy thoughts... relaxing thoughts...",
                "The muscle pain, it's all going away...", "Brrrrrrrrrr... that's the magic sound of rumble...",
                "Push out those stress demons! Let your body free!", "Aaaah, doesn't this feel heavenly?",
                "OK, now try for a low intensity rumble massage...", 
                "Higher, higher! The rumble is screaming for more power!",
                "Put the rumble on those sore spots, let it work its magic...", "The rumble senses your pain, the rumble can help...",
                "Try turning it down a bit, for a gentler massage."};

        public CactusRumbleApp(WorldMapLayer layer)
            : base(layer, new Rectangle(14, 0, 1, 28)) {
            rumbleOn = false;
        }

        public void setInRumble(bool inRumble) {
            rumbleOn = inRumble;
            if(inRumble) {
                commentFrame = 0;
                leftRumble = 0.5f;
                rightRumble = 0.5f;
            } else {
                // Turning off always starts the end cutscene and zeroes both motors, even when
                // rumble was already off.
                GlobalCutsceneHandler.startTopLevelCutscene(new WorldMapCactusChef.CactusCutsceneMassageEnd());
                GamePad.SetVibration(ButtonHandler.controllerIndex, 0,0);
            }
        }

        public override void Draw(GameTime gameTime,
                                    SpriteBatch sb,
                                    Rectangle pixelBounds) {
            if(!rumbleOn)
                return;

            if(instructionsBg==null)
                instructionsBg=GlobalBattleHandler.generateBoxTexture(sb.GraphicsDevice, 500, 200);
            sb.Draw(instructionsBg, new Rectangle(385,140,500,200), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Thumbsticks: Intensity", new Vector2(450, 150), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "B: Back", new Vector2(560, 210), Color.White);

            ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
            // i = 0 draws the left bar at x 250 and i = 1 the right bar 650 px further right. Each
            // is a white 120x265 frame with a black inner area inset 3 px and a green fill rising
            // from y 372. A level of 0.5 gives height (int)(259 * 0.5) = 129, so the fill top is
            // at 243.
            for (int i = 0; i < 2; i++) {
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(250 + 650 * i, 110, 120, 265), Color.White);
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(253 + 650 * i, 113, 114, 259), Color.Black);
                int height = (int)(259 * (i == 0 ? leftRumble : rightRumble));
                sb.Draw(ScreenTransitions.whitePixel, new Rectangle(254 + 650 * i, 372 - height, 112, height), new Color(164, 250, 120));
            }
            sb.DrawString(TextWriterSpriteFont.font, "L", new Vector2(300, 65), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "R", new Vector2(950, 65), Color.White);
        }

        public override void Update(GameTime gameTime) {
            if(!rumbleOn)
                return;

            // Checked first, so on the frame B is pressed the levels are not changed and vibration
            // is not set again.
            if(ButtonHandler.getIsBPressed()) {
                setInRumble(false);
                return;
            }

            // setInRumble(true) zeroes the counter, so a comment appears on the first update after
            // rumble starts.
            if(commentFrame==0)
                setNewComment();
            commentFrame = (commentFrame + 1) % 230;
            // Re-applied on every update while rumble is on, so movement stays locked even if
            // something else unlocks it.
            if(!GlobalWorldMapHandler.getMovementLocked())
                GlobalWorldMapHandler.setMovementLocked(true);

            GamePadThumbSticks ts = GamePad.GetState(ButtonHandler.controllerIndex).ThumbSticks;
            // Stick Y (-1..1) times 0.02 is added on each update: holding fully up raises 0.5 to
            // 0.52, and going from 0 to 1 takes 50 updates.
            leftRumble += ts.Left.Y * 0.02f;
            rightRumble += ts.Right.Y * 0.02f;
            leftRumble = MathHelper.Clamp(leftRumble, 0.0f, 1.0f);
            rightRumble = MathHelper.Clamp(rightRumble, 0.0f, 1.0f);
            GamePad.SetVibration(ButtonHandler.controllerIndex, leftRumble, rightRumble);
        }

        private void setNewComment() {
            TextWriter writer = new TextWriter();
            writer.setPlayerControl(false);
            // Next(comments.Length) returns 0..Length-1, so any of the 14 lines can be picked, and
            // repeats are possible; player control is turned off on this writer.
            writer.addLine(TextWriterLine.simpleLine(comments[StaticUtilities.getRNG().Next(comments.Length)]));
            TextOverlay.setCurrentWriter(writer, TextOverlay.Background.NORMAL_BG, "Cactus Chiropractor");
        }
    }
}
