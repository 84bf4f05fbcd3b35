using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;

namespace RPGEngine
{
    /// <summary>
    /// Lets the player spell their name after the drop-off. The overworld keeps updating and
    /// drawing while it fades out and again while it fades back in; the letter grid is shown in
    /// between, on black.
    /// </summary>
    public static class NameEntry
    {
        private enum State { FADE_OUT_OVERWORLD, ENTERING, FADE_IN_OVERWORLD };

        private const int maxNameLength = 6;
        private const int columns = 13;
        private const string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        private static State currentState = State.FADE_OUT_OVERWORLD;
        private static string name = "";
        private static int selectedIndex = 0;

        /// <summary>
        /// Must be called before switching to NAME_ENTRY, so a previous entry does not carry over.
        /// </summary>
        public static void resetNameEntry()
        {
            currentState = State.FADE_OUT_OVERWORLD;
            name = "";
            selectedIndex = 0;
        }

        /// <summary>
        /// Called by the overworld cutscene once the screen is black; the letter grid takes over.
        /// </summary>
        public static void endFadeFromOverworld()
        {
            currentState = State.ENTERING;
        }

        public static void Update(GameTime gameTime)
        {
            // The drop-off cutscene may still be walking the player behind the black screen; the
            // overworld keeps running until that cutscene ends and unlocks movement.
            if (currentState != State.ENTERING || GlobalWorldMapHandler.getMovementLocked())
                GlobalWorldMapHandler.Update(gameTime);
            if (currentState != State.ENTERING)
            {
                // The finished fade-in is removed here, since nothing in the overworld removes a
                // fade started directly with startScreenFade.
                if (currentState == State.FADE_IN_OVERWORLD && ScreenFade.isDone)
                {
                    GlobalWorldMapHandler.removeScreenFade();
                    Game1.currentState = Game1.GameState.OVERWORLD;
                }
                return;
            }

            int rows = letters.Length / columns;
            int col = selectedIndex % columns;
            int row = selectedIndex / columns;
            // The cursor wraps around in both directions.
            if (ButtonHandler.getIsLeftPressed())
                col = (col + columns - 1) % columns;
            else if (ButtonHandler.getIsRightPressed())
                col = (col + 1) % columns;
            else if (ButtonHandler.getIsUpPressed())
                row = (row + rows - 1) % rows;
            else if (ButtonHandler.getIsDownPressed())
                row = (row + 1) % rows;
            selectedIndex = row * columns + col;

            if (ButtonHandler.getIsAPressed() && name.Length < maxNameLength)
            {
                name += letters[selectedIndex];
            }
            else if (ButtonHandler.getIsBPressed() && name.Length > 0)
            {
                name = name.Substring(0, name.Length - 1);
            }
            else if (ButtonHandler.getIsStartPressed() && name.Length > 0 && !GlobalWorldMapHandler.getMovementLocked())
            {
                // An empty name is not accepted; Start does nothing until a letter is added, nor
                // before the drop-off cutscene has ended.
                StaticGameVariables.variables.playerName = name;
                GlobalWorldMapHandler.startScreenFade(30, false, false);
                // The cutscene locks movement, so the overworld ignores input during the fade-in.
                GlobalCutsceneHandler.startTopLevelCutscene(new Childcare.BeginGameCutscene2());
                currentState = State.FADE_IN_OVERWORLD;
            }
        }

        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            if (currentState != State.ENTERING)
            {
                GlobalWorldMapHandler.Draw(gameTime, sb);
                return;
            }

            string title = "What is your name?";
            sb.DrawString(TextWriterSpriteFont.font, title, new Vector2((1280 - TextWriterSpriteFont.font.MeasureString(title).X) / 2, 100), Color.White);

            // One slot per character, with an underscore for each slot still free.
            for (int i = 0; i < maxNameLength; i++)
            {
                string c = i < name.Length ? name[i].ToString() : "_";
                sb.DrawString(TextWriterSpriteFont.font, c, new Vector2(520 + i * 40, 180), Color.White);
            }

            // 13 columns of 60 pixels, centred on the 1280-pixel-wide screen.
            for (int i = 0; i < letters.Length; i++)
            {
                Rectangle cell = new Rectangle(250 + (i % columns) * 60, 290 + (i / columns) * 60, 50, 50);
                if (i == selectedIndex)
                {
                    sb.Draw(WorldSpriteHashtable.GetSprite("nameentrycircle"), cell, Color.White);
                }
                string letter = letters[i].ToString();
                Vector2 size = TextWriterSpriteFont.font.MeasureString(letter);
                sb.DrawString(TextWriterSpriteFont.font, letter, new Vector2(cell.X + (cell.Width - size.X) / 2, cell.Y + (cell.Height - size.Y) / 2), Color.White);
            }

            sb.Draw(WorldSpriteHashtable.GetSprite("nameentry-stickpush"), new Rectangle(250, 600, 40, 40), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Choose", new Vector2(300, 600), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("nameentry-buttoncircle"), new Rectangle(470, 600, 40, 40), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "A", new Vector2(480, 600), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Add", new Vector2(520, 600), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("nameentry-buttoncircle"), new Rectangle(650, 600, 40, 40), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "B", new Vector2(660, 600), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Delete", new Vector2(700, 600), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("nameentry-startbutton"), new Rectangle(880, 600, 60, 40), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Done", new Vector2(950, 600), Color.White);
        }
    }
}
