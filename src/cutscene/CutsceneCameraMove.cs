using Microsoft.Xna.Framework;
using RPGEngine.overworld;

namespace RPGEngine.cutscene
{
    /// <summary>
    /// Pans the map camera from where it is when executed to a target point over a fixed number of
    /// frames.
    /// </summary>
    public class CutsceneCameraMove : CutsceneObject
    {
        private Point startLoc, endLoc;
        private int currentFrame, totalFrames;

        public CutsceneCameraMove(Point toPoint, int frameDuration)
        {
            // The start is taken in execute, so a camera move made earlier in the scene is picked
            // up when this pan begins.
            this.endLoc = toPoint;
            this.totalFrames = frameDuration;
        }

        public void Update(GameTime gameTime)
        {
            if (isDone())
            {
                return;
            }

            currentFrame++;

            Rectangle cameraRect = GlobalWorldMapHandler.getMap().getScreenRect();

            // For example, at frame 15 of 30, t is 0.5, halfway along the ease curve.
            float t = (1.0f * currentFrame) / totalFrames;
            cameraRect.X = (int)MathHelper.SmoothStep(startLoc.X, endLoc.X, t);
            cameraRect.Y = (int)MathHelper.SmoothStep(startLoc.Y, endLoc.Y, t);

            GlobalWorldMapHandler.getMap().setScreenRect(cameraRect);
        }

        public bool isDone()
        {
            // Uses exact equality, so a duration of zero or less never finishes: currentFrame
            // starts past the target and only grows.
            return (currentFrame == totalFrames);
        }

        public void execute()
        {
            currentFrame = 0;
            this.startLoc = new Point(GlobalWorldMapHandler.getMap().getScreenRect().X, GlobalWorldMapHandler.getMap().getScreenRect().Y);
        }
    }
}
