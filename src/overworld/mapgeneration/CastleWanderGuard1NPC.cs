using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using Microsoft.Xna.Framework;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Wandering guard that starts at tile (11, 6); the true flag lets it roam by the default
	/// wandering algorithm.
	/// </summary>
	public class CastleWanderGuard1NPC : WorldMapNonPlayerObject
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
        public CastleWanderGuard1NPC(WorldMapLayer layer)
            : base(layer, 11, 6, CharacterFramesRef.pistrelloGuardFrames, true)
		{
			// Only the starting facing is set here; once the guard wanders, its movement takes
			// over the facing.
			this.setFaceDirection (CharacterMovement.Direction.LEFT);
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
            // The base rejects queries that do not reach this NPC; in that case false is returned
            // and no cutscene starts.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Each query builds a fresh cutscene, so the dialogue starts from scene 0 every time.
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
                // Scene 0 queues the dialogue and scene 1 ends the cutscene; the order matters
                // because ending first would skip the text.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");

                        txt.addSimpleLine("King David's mother, Queen Julia, was such a nice");
                        txt.addSimpleLine("lady...");
						// An empty line puts a blank row in the box to split the two remarks.
						txt.addSimpleLine("");
                        txt.addSimpleLine("Nonetheless, the kingdom is moving forward under");
						txt.addSimpleLine("her son.");
						
						
                        // Lines appear in the order they were added, so the sentence wrapped over
                        // two calls reads in sequence.
                        this.addToScene(txt);

                        break;
                    // Ends the cutscene after the text so the wandering NPC can carry on and the
                    // player gets control back.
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
