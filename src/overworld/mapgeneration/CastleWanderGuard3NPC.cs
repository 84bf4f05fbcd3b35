using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using Microsoft.Xna.Framework;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Wandering guard starting at tile (25, 16) under the default wandering algorithm.
	/// </summary>
	public class CastleWanderGuard3NPC : WorldMapNonPlayerObject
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
        public CastleWanderGuard3NPC(WorldMapLayer layer)
            : base(layer, 25, 16, CharacterFramesRef.pistrelloGuardFrames, true)
		{
			// Only the starting facing is set to up; wandering changes it later.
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
            // A query the base does not accept for this NPC returns false and opens no dialogue.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Builds a new cutscene on every query, so the dialogue always starts from scene 0.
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
                // Scene 0 adds the dialogue and scene 1 finishes; swapping them would end the
                // cutscene before any text.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");

                        txt.addSimpleLine("Damn it, Ted's fallen asleep again...");
						// Two blank lines put a pause in the box before the next remark.
						txt.addSimpleLine("");
						txt.addSimpleLine("");
                        txt.addSimpleLine("Honestly, it seems like everyone else who works here is");
						txt.addSimpleLine("either lazy or easily distrac-... Ooh! A butterfly!");
						
						
                        // The text only shows once it is added.
                        this.addToScene(txt);

                        break;
                    // Without this the cutscene would never finish.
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
