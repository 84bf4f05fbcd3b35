/*
 * Acts as a cutscene base that stops an NPC from wandering while the cutscene runs. execute saves
 * the NPC's current wander flag and then turns wandering off. setCutsceneDone puts the saved flag
 * back, so an NPC that never wandered stays still afterward.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using RPGEngine.overworld.objects;

namespace RPGEngine.cutscene
{
    public class CutsceneWanderingNPCQuery : CutsceneCutscene
    {
        protected WorldMapNonPlayerObject character;
        private bool wandering;

        public CutsceneWanderingNPCQuery(WorldMapNonPlayerObject obj)
            : base()
        {
            character = obj;
        }

        public override void execute()
        {
            // The flag has to be read before it is cleared, or the restore would always write
            // false.
            wandering = character.getDoesWander();
            character.setDoesWander(false);

            base.execute();
        }

        protected override void setCutsceneDone()
        {
            character.setDoesWander(wandering);

            base.setCutsceneDone();
        }
    }
}
