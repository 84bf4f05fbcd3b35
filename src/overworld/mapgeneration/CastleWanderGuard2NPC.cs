using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using Microsoft.Xna.Framework;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Wandering guard starting at tile (20, 4); no facing is set, so it starts with whatever
	/// facing the base uses by default.
	/// </summary>
	public class CastleWanderGuard2NPC : WorldMapNonPlayerObject
	{
        /// <summary>
        /// Construct an NPC with the specified frames at the 
        /// specified location. Set the NPC to wander using the
        /// default wandering algorithm.
        /// 
        /// A frame must have 12 movement frames, and two battle frames.
        /// 
        /// Movement Frames (look straight, facing):
        /// - Down, stand
        /// - Down, walk 1
        /// - Down, walk 2
        /// - Up, stand
        /// - Up, walk 1
        /// - Up, walk 2
        /// - Left, stand
        /// - Left, walk 1
        /// - Left, walk 2
        /// - Right, stand
        /// - Right, walk 1
        /// - Right, walk 2
        /// 
        /// Battle Frames:
        /// - Idle, battle
        /// - Hit, battle
        /// </summary>
        /// <param name="layer">Layer to add this NPC to</param>
        public CastleWanderGuard2NPC(WorldMapLayer layer)
            : base(layer, 20, 4, CharacterFramesRef.pistrelloGuardFrames, true)
		{
        }
		
		/// <summary>
        /// Override to perform necessary logic for when a player attempts to "talk" with an NPC.
        /// 
        /// Will start a cutscene as a response to the query.
        /// </summary>
        /// <param name="X">X-coordinate of the tile the player is querying</param>
        /// <param name="Y">Y-coordinate of the tile the player is querying</param>
        /// <param name="queryFrom">Direction from which the query
        /// was facing</param>
        public override bool doQueryOnTile(int X, int Y,
            CharacterMovement.Direction queryFrom)
        {
            // Only a query the base accepts for this NPC opens the dialogue; otherwise false goes
            // back to the caller.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Started as a top-level cutscene, and true tells the caller the query was handled.
            GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene(this));
            return true;
        }

        /// <summary>
        /// Cutscene to run when this NPC is queried
        /// </summary>
        private class QueryCutscene : CutsceneWanderingNPCQuery
        {
            /// <summary>
            /// Construct a guard query cutscene with the specified guard NPC
            /// </summary>
            public QueryCutscene(WorldMapNonPlayerObject obj)
                : base(obj)
            {

            }

            /// <summary>
            /// Override to set up a message and end the cutscene
            /// </summary>
            /// <param name="newSceneID">Scene whose logic should run</param>
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                // Scene 0 fills the box and scene 1 closes the cutscene once the text is done.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");

                        txt.addSimpleLine("Ugh... bored bored bored bored...");
						// The two empty lines give a longer pause in the box before the second
						// remark.
						txt.addSimpleLine("");
						txt.addSimpleLine("");
                        txt.addSimpleLine("I wish life was more interesting, like it was");
						txt.addSimpleLine("part of a game or something...");
						
						
                        // The text is only shown once it is added to the scene.
                        this.addToScene(txt);

                        break;
                    // Without this the cutscene would never be marked done.
                    case 1:
                        this.setCutsceneDone();
                        break;
                    // Scene IDs other than 0 and 1 do nothing.
                    default:
                        break;
                }
            }

        }
    }
}
