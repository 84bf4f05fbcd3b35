using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Wandering civilian starting at tile (9, 28), using the pistrelloFemale2Frames sprites.
	/// </summary>
	public class PistrelloCiv2NPC : WorldMapNonPlayerObject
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
        public PistrelloCiv2NPC(WorldMapLayer layer)
            : base(layer, 9, 28, CharacterFramesRef.pistrelloFemale2Frames, true)
		{
			// Starts facing right; wandering changes the facing afterwards.
			this.setFaceDirection (CharacterMovement.Direction.RIGHT);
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
            // Only a query the base accepts for this NPC leads on; otherwise false is returned.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Starts a fresh cutscene and returns true to mark the query as handled.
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
                // Scene 0 shows the advice and scene 1 ends the cutscene.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Civilian");

                        // One sentence over three rows, each call adding one row.
                        txt.addSimpleLine("I highly suggest shopping for some healing items before");
						txt.addSimpleLine("setting off. Whatever you find on your journey won't");
						txt.addSimpleLine("be enough when you face a really tough opponent...");
						
						
                        // The text only shows once it is added.
                        this.addToScene(txt);

                        break;
                    // Marks the cutscene done.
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
