using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Wandering civilian starting at tile (15, 34); it uses the pistrelloMale2Frames sprites, not
	/// guard sprites.
	/// </summary>
	public class PistrelloCiv1NPC : WorldMapNonPlayerObject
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
        public PistrelloCiv1NPC(WorldMapLayer layer)
            : base(layer, 15, 34, CharacterFramesRef.pistrelloMale2Frames, true)
		{
			// Only the starting facing is set to up; the wandering algorithm takes over
			// afterwards.
			this.setFaceDirection (CharacterMovement.Direction.UP);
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
            // The base rejects queries that do not reach this NPC; then false is returned and no
            // cutscene starts.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Starts the dialogue and returns true to mark the query as consumed.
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
                // Scene 0 fills the text and scene 1 finishes.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Civilian");

                        txt.addSimpleLine("I once met a horrible creature that tried to inject");
						txt.addSimpleLine("poison into me!");
						// No blank row here, so the three lines read as one block.
						txt.addSimpleLine("Luckily, I defended myself against it.");
						
						
                        // The text only shows once it is added.
                        this.addToScene(txt);

                        break;
                    // Ends the cutscene so the NPC and the player can move again.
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
