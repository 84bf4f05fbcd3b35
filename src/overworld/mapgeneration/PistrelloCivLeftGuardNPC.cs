using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Guard that never moves, at tile (9, 37); the false wander flag keeps it still.
	/// </summary>
	public class PistrelloCivLeftGuardNPC : WorldMapNonPlayerObject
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
        public PistrelloCivLeftGuardNPC(WorldMapLayer layer)
            : base(layer, 9, 37, CharacterFramesRef.pistrelloGuardFrames, false)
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
            // A query the base does not accept for this NPC returns false and opens no dialogue.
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
                // Scene 0 adds the tip and scene 1 ends the cutscene.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");

                        txt.addSimpleLine("Here's a secret tip! If you defeat monsters in battle, you");
						txt.addSimpleLine("get experience points!");
						// The blank row separates the two remarks.
						txt.addSimpleLine("");
                        txt.addSimpleLine("No need to thank me. If you talk to others in the");
						txt.addSimpleLine("town, you may get helpful info from them, too.");
						
						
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
