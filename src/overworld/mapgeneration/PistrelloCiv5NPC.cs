using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Civilian that never moves, at tile (7, 33), using the pistrelloMale3Frames sprites.
	/// </summary>
	public class PistrelloCiv5NPC : WorldMapNonPlayerObject
	{
        /// <summary>
        /// Construct an NPC with the specified frames at the 
        /// specified location.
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
        public PistrelloCiv5NPC(WorldMapLayer layer)
            : base(layer, 7, 33, CharacterFramesRef.pistrelloMale3Frames, false)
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
            // Only a query the base accepts for this NPC opens the dialogue; otherwise false is
            // returned.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Starts a fresh cutscene and returns true.
            GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene(this));
            return true;
        }

        /// <summary>
        /// Cutscene to run when this NPC is queried
        /// </summary>
        private class QueryCutscene : CutsceneWanderingNPCQuery
        {
            /// <summary>
            /// Construct a query cutscene with the specified NPC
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
                // Scene 0 adds the hint and scene 1 finishes.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Civilian");

						// The hint describes an experience rule that is worked out in battle code
						// elsewhere.
						txt.addSimpleLine("Have you ever noticed that when you battle");
						txt.addSimpleLine("the same monsters, you may receive a different");
						txt.addSimpleLine("amount of experience points?");
						txt.addSimpleLine("If you finish battles really quickly, you can get");
						txt.addSimpleLine("extra experience points. Don't dawdle!");
						
						
                        // The text only shows once it is added.
                        this.addToScene(txt);

                        break;
                    // Ends the cutscene.
                    case 1:
                        this.setCutsceneDone();
                        break;
                    // Any other scene ID is ignored.
                    default:
                        break;
                }
            }

        }
    }
}
