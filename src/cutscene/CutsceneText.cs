/*
 * Cutscene steps that show dialogue through the shared TextOverlay. A step collects lines into its
 * own TextWriter, execute hands that writer to the overlay, and Update polls the overlay until the
 * text has been dismissed, after which isDone reports true. The choice variant instead opens the
 * yes/no box once the text is written or dismissed, and it finishes only when a decision has been
 * made.
 */
using Microsoft.Xna.Framework;
using RPGEngine.misc;
using RPGEngine.overworld;

namespace RPGEngine.cutscene
{
    public class CutsceneText : CutsceneObject
    {
        protected TextWriter writer;
        protected bool done;
        protected TextOverlay.Background textBg;
        protected string speaker;

        public CutsceneText(TextOverlay.Background bg, string speakerName = null)
        {
            writer = new TextWriter();
            done = false;
            textBg = bg;
            speaker = speakerName;
        }

        public void addSimpleLine(string line)
        {
            writer.addLine(TextWriterLine.simpleLine(line));
        }

        public void addComplexLine(TextWriterLine line)
        {
            writer.addLine(line);
        }

        public void execute()
        {
            // Rewinding the writer and clearing done lets the same step be executed again.
            writer.reset();
            done = false;
            TextOverlay.setCurrentWriter(writer, textBg, speaker);
        }

        public virtual void Update(GameTime gameTime)
        {
            if (done) { return; }

            // Polls the writer the overlay currently holds, which is this step's writer as long as
            // no other step has replaced it since execute.
            if (TextOverlay.getCurrentWriter().getIsDismissed())
            {
                TextOverlay.Dismiss();
                done = true;
            }
        }

        public bool isDone()
        {
            return done;
        }
    }


    public class CutsceneTextWithChoice : CutsceneText
    {
        public CutsceneTextWithChoice(TextOverlay.Background bg, string speakerName) : base(bg, speakerName)
        {
        }

        public override void Update(GameTime gameTime)
        {
            if (TextOverlay.getYesNoBoxActive())
            {
                if (YesNoChoiceBox.getHasMadeDecision())
                {
                    TextOverlay.setYesNoBoxActive(false);
                    TextOverlay.Dismiss();
                    done = true;
                }
            }
            else
            {
                // Opens the box as soon as the text is fully written, without waiting for a
                // dismissal.
                if (TextOverlay.getCurrentWriter().getIsDismissed() || TextOverlay.getCurrentWriter().getIsDone())
                {
                    YesNoChoiceBox.resetForDisplay(true, 900, 320);
                    TextOverlay.setYesNoBoxActive(true);
                }
            }
        }
    }
}
