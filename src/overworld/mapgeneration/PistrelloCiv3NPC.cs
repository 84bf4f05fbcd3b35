using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Wandering civilian starting at tile (16, 29), using the pistrelloMaleFrames sprites.
	/// </summary>
	public class PistrelloCiv3NPC : WorldMapNonPlayerObject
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
        public PistrelloCiv3NPC(WorldMapLayer layer)
            : base(layer, 16, 29, CharacterFramesRef.pistrelloMaleFrames, true)
		{
			// Starts facing left; wandering changes the facing afterwards.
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
            // A query the base does not accept for this NPC returns false and opens nothing.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Top-level dialogue per query; true marks the query as handled.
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
                // Scene 0 queues the text and scene 1 finishes.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Civilian");

                        // The text explains the rule on losing a battle; the code that enforces it
                        // is elsewhere.
                        txt.addSimpleLine("If you lose a battle, you don't actually lose your");
						txt.addSimpleLine("progress since you last saved.");
						txt.addSimpleLine("");
                        txt.addSimpleLine("Even though you're plonked back where you last saved,");
						txt.addSimpleLine("anything you did since you last saved is still done,");
						txt.addSimpleLine("if that makes any sense...");
						txt.addSimpleLine("So you only travel through space, not time!");
						
                        // Seven rows including one blank; nothing shows until the text is added.
                        this.addToScene(txt);

                        break;
                    // Ends the cutscene after the text.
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
