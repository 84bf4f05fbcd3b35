using Microsoft.Xna.Framework;

namespace RPGEngine.cutscene
{
    //cutscene uses a stack of scenes rather than a list of objects because code for specific scene actions will likely have to do stuff with the currently running scene
    public class CutsceneBattleTransition : CutsceneObject
    {
        public CutsceneBattleTransition() { }

        public void execute()
        {
            RPGEngine.overworld.GlobalWorldMapHandler.startBattleTransition();
        }
        public void Update(GameTime gameTime)
        {
            //nothin' to do
        }
        /// <summary>
        /// Completion is read from the shared static transition, so only one battle transition can
        /// run at a time.
        /// </summary>
        public bool isDone() { return ScreenBattleTransition.isDone; }
    }

    public class CutsceneScreenTransition : CutsceneObject
    {
        private int duration;
        private bool fadeOut;
        private bool isWhite;

        public CutsceneScreenTransition(int frameDuration, bool isFadeOut = false, bool isWhite = false)
        {
            duration = frameDuration;
            this.fadeOut = isFadeOut;
            this.isWhite = isWhite;
        }

        public void execute()
        {
            RPGEngine.overworld.GlobalWorldMapHandler.startScreenFade(duration, fadeOut, isWhite);
        }
        public void Update(GameTime gameTime)
        {
            //nothin' to do
        }
        public bool isDone() {
            // After a fade-in finishes, the overlay is removed here, so callers polling isDone
            // also clear it as a side effect.
            if (ScreenFade.isDone && !fadeOut)
            {
                RPGEngine.overworld.GlobalWorldMapHandler.removeScreenFade();
            }

            return ScreenFade.isDone; }
    }

    //after this is done, the screen fade must be undone
    public class CutsceneMapTransition : CutsceneCutscene //this specific type of cutscene cannot be nested, like other types of cutscenes, not a problem it was created for
    {
        private overworld.GlobalWorldMapDetails details;
        private CutsceneObject onChangeMap;

        public CutsceneMapTransition(overworld.GlobalWorldMapDetails newMap, CutsceneObject onChangeMapCutscene)
        {
            details = newMap;
            onChangeMap = onChangeMapCutscene;
        }

        /// <summary>
        /// Each scene number is reached after the objects added in the previous scene finish; this
        /// order is fade out, swap the map while black, fade in, then follow-up.
        /// </summary>
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0: //fade to black
                    CutsceneScreenTransition transOut = new CutsceneScreenTransition(20, true, false);
                    addToScene(transOut);
                    break;
                case 1: //map change
                    // The map is swapped only after the fade-out is complete, so the change is
                    // never visible.
                    RPGEngine.overworld.GlobalWorldMapHandler.setMap(details);
                    CutsceneScreenTransition transIn = new CutsceneScreenTransition(20, false, false);
                    addToScene(transIn);
                    break;
                case 2: //remove the post-transition black image, then play the other cutscene if applicable (like the player moving to where it should be after map change)
                    RPGEngine.overworld.GlobalWorldMapHandler.removeScreenFade();
                    // A null follow-up adds nothing, and the next scene change ends the cutscene.
                    if (onChangeMap != null)
                        addToScene(onChangeMap);
                    break;
                case 3:
                    setCutsceneDone();
                    break;
                
            }
        }
    }
}
