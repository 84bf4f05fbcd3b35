/*
 * Runs a cutscene as a series of numbered scenes. execute resets to scene 0, and startScene lets
 * the subclass fill currentSceneObjects through onCutsceneSceneChange and addToScene, then starts
 * each object. Update moves to the next scene once every object reports done. The cutscene ends
 * only when a subclass calls setCutsceneDone.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RPGEngine.overworld;

namespace RPGEngine.cutscene
{
    public class CutsceneCutscene : CutsceneObject
    {
        private bool cutsceneDone;
        private int currentScene;

        // contains the cutscene objects that make up the current scene
        private List<CutsceneObject> currentSceneObjects;

        public CutsceneCutscene()
        {
            // initialise
            currentSceneObjects = new List<CutsceneObject>();
        }

        public bool isDone()
        {
            return cutsceneDone;
        }

        public void Update(GameTime gameTime)
        {
            if (cutsceneDone) return;

            // check if all objects are done
            bool allDone = true;
            foreach (CutsceneObject o in currentSceneObjects)
            {
                o.Update(gameTime);
                if(!(o.isDone()))
                {
                    allDone = false;
                }
            }

            // An empty scene counts as finished, so if onCutsceneSceneChange adds nothing and does
            // not call setCutsceneDone, the scene number rises again on the next Update.
            if(allDone)
            {
                // if so change to next scene
                currentSceneObjects.Clear();
                currentScene++;
                startScene();
            }
        }

        public virtual void execute()
        {
            // reset state
            currentScene = 0;
            cutsceneDone = false;
            
            startScene();
        }

        private void startScene()
        {
            // The hook must add its objects before the loop below runs, because only objects
            // already in the list get execute called.
            onCutsceneSceneChange(currentScene);
            foreach (CutsceneObject o in currentSceneObjects)
            {
                o.execute();
            }
        }

        protected virtual void onCutsceneSceneChange(int newSceneID)
        {

        }

        protected void addToScene(CutsceneObject obj)
        {
            currentSceneObjects.Add(obj);
        }

        protected virtual void setCutsceneDone()
        {
            cutsceneDone = true;
        }

    }
}
