using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld.objects;
using RPGEngine.overworld;
using RPGEngine.cutscene;
using RPGEngine.battle;

namespace RPGEngine.overworld.mapgeneration
{
    /// <summary>
    /// Guard that stands still beside the staircase to the dungeon at tile (4, 2); the false flag
    /// passed to the base constructor is the wander flag, so it never moves on its own.
    /// </summary>
    public class CastleDungeonGuardNPC : WorldMapNonPlayerObject
    {
        /// <summary>
        /// Construct an NPC with the specified frames at the specified location.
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
        public CastleDungeonGuardNPC(WorldMapLayer layer)
            : base(layer, 4, 2, CharacterFramesRef.pistrelloGuardFrames, false)
		{
			// Without this the guard would show the base default facing; facing right points it at
			// the staircase it blocks.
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
            // The base decides whether this query actually targets this NPC; when it refuses, no
            // cutscene may start, and false tells the caller the tile was not handled here.
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            // Returning true after starting the cutscene marks the query as consumed, so nothing
            // else reacts to the same button press.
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
                // Scene IDs arrive in order: scene 0 shows the text and scene 1 follows once that
                // text is dismissed.
                switch (newSceneID)
                {
                    // The text only shows if it is added to the scene; a CutsceneText built but
                    // not added would never appear.
                    case 0:
                        //the first time the cutscene is run, this state occurs: display a message.
                        CutsceneText txt = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Pistrello Guard");

                        txt.addSimpleLine("This staircase leads to the dungeon.");
                        txt.addSimpleLine("Sorry, but I can't let you down there.");
                        this.addToScene(txt);

                        break;
                    // Without this case the cutscene would never finish and the player would stay
                    // locked in it.
                    case 1:
                        this.setCutsceneDone();
                        break;
                    // Any other scene ID does nothing, so extra calls past the end are harmless.
                    default:
                        break;
                }
            }
        }
    }
}
