using RPGEngine.cutscene;
using RPGEngine.overworld.objects;
using Microsoft.Xna.Framework;
namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Wandering guard starting at tile (6, 14), with the base default facing.
	/// </summary>
	public class CastleWanderGuard4NPC : WorldMapNonPlayerObject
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
        public CastleWanderGuard4NPC(WorldMapLayer layer)
            : base(layer, 6, 14, CharacterFramesRef.pistrelloGuardFrames, true)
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
            // The base decides whether this query reaches this NPC; when it refuses, false is
            // returned and no dialogue starts.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // true signals the query was consumed once the cutscene has started.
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
                // Scene 0 shows the long text and scene 1 ends the cutscene.
                switch (newSceneID)
                {
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");

                        txt.addSimpleLine("Oooooo... woooooooo.....");
						// Pairs of blank lines split the text into three separate remarks.
						txt.addSimpleLine("");
						txt.addSimpleLine("");
						txt.addSimpleLine("I'm practising my sonar skills.");
						txt.addSimpleLine("");
						txt.addSimpleLine("");
                        // The hint is split over three calls because each call adds one row of
                        // text.
                        txt.addSimpleLine("I heard that one form of sonar can heal wounds.");
						txt.addSimpleLine("But you need to be strong in battle and determined to");
						txt.addSimpleLine("help your friends in order to learn it.");
						
						
                        // The box holds nine rows here, blanks included; nothing is shown until
                        // the text is added.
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
