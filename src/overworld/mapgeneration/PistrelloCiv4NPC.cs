using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Wanders from tile (21, 31) using guard sprites, and its dialogue is labelled as a guard even
	/// though the class is named as a civilian.
	/// </summary>
	public class PistrelloCiv4NPC : WorldMapNonPlayerObject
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
        public PistrelloCiv4NPC(WorldMapLayer layer)
            : base(layer, 21, 31, CharacterFramesRef.pistrelloGuardFrames, true)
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
            // The base rejects queries that do not reach this NPC; then false is returned and no
            // cutscene starts.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Starts the dialogue and returns true.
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
                // Scene 0 shows the text and scene 1 ends the cutscene.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");

                        txt.addSimpleLine("If you enjoy playing Bonded Realities, remember to");
						txt.addSimpleLine("rate it and tell your friends!");
						// The blank row separates the two sentences.
						txt.addSimpleLine("");
                        txt.addSimpleLine("... I have no idea what that means, but I have the");
						txt.addSimpleLine("urge to say it to everyone I meet.");
						
						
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
