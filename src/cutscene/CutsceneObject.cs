using Microsoft.Xna.Framework;

/*
 * CutsceneObject class.  a cutscene is (for the most part) a broken up list of commands.  each queued 
 * CutsceneObject must expose these 3 methods, execute(), Update(), and isDone().  a way for the Cutscene 
 * list in MapCutscene.cs to differentiate which command it's working with is to have doneQueuing set 
 * prior to extraneous calls to Update.  this allows the list to decide where it currently is in the 
 * sequence, and what to do in the sequence once isDone() returns true.
 */
namespace RPGEngine.cutscene {
    /// <summary>
    /// Base class for cutscene commands 
    /// </summary>
    public interface CutsceneObject {

        /// <summary>
        /// sets any inital conditions for the command, only called when the object is initially
        /// executed by the cutscene.
        /// </summary>
        void execute();

        /// <summary>
        /// Polled by the cutscene list to decide when to move on to the next queued command; once
        /// it returns true the list acts on the next step in the sequence.
        /// </summary>
        bool isDone();
        /// <summary>
        /// Called every frame while this command is the current one, after execute() has set up its
        /// starting conditions.
        /// </summary>
        void Update(GameTime gameTime);
    }
}
