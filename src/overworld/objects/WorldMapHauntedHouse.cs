/*
 * Builds a haunted house as a 10x6 tile object whose drawing, collision and query handling all
 * read the shared flag StaticGameVariables.variables.bHauntedHouseOpen. Draw builds the facade,
 * the door pair and the torch glows by mirroring each left-hand sprite about X+450. It then
 * restarts the sprite batch with additive blending for the glows. While the flag is false, a query
 * on the two middle tiles of the bottom row starts DoorQueryCutscene; once it is true, those same
 * tiles become walkable instead.
 */
using System;

using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHouse : WorldMapObject
    {

        public WorldMapHauntedHouse(WorldMapLayer layer,
                                       int topLeftPtX,
                                       int topLeftPtY) :
            base(layer, new Rectangle(topLeftPtX,
                                      topLeftPtY,
                                      10,
                                      6))
        {
        }

        // Draw the house, its doors and the torch glow.
        public override void Draw(GameTime gameTime,
                                  SpriteBatch sb,
                                  Rectangle pixelBounds)
        {
            // The left half spans X+49 to X+450 (49 + 401), and the next draw places a
            // horizontally flipped copy starting at X+450, so the facade is symmetric about that
            // line.
            sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse"),
                    new Rectangle(pixelBounds.X + 49,
                                  pixelBounds.Y + 30,
                                  401,
                                  540),
                    Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse"),
                    new Rectangle(pixelBounds.X + 450,
                                  pixelBounds.Y + 30,
                                  401,
                                  540),
                    null,
                    Color.White,
                    0f,
                    Vector2.Zero,
                    SpriteEffects.FlipHorizontally,
                    0f);

		    if (StaticGameVariables.variables.bHauntedHouseOpen)
		    {
				// Open doors sit at X+307..374 and X+526..593, mirror images of each other about
				// X+450, with a gap between them.
				sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse-opendoor"),
						new Rectangle(pixelBounds.X + 307,
									  pixelBounds.Y + 451,
									  67,
									  116),
						Color.White);
				sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse-opendoor"),
						new Rectangle(pixelBounds.X + 526,
									  pixelBounds.Y + 451,
									  67,
									  116),
						null,
						Color.White,
						0f,
						Vector2.Zero,
						SpriteEffects.FlipHorizontally,
						0f);
		    }
			else
			{
				// The closed halves meet at X+450 (373 + 77), and the flipped right half continues
				// from there.
				sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse-closeddoor"),
						new Rectangle(pixelBounds.X + 373,
									  pixelBounds.Y + 454,
									  77,
									  97),
						Color.White);
				sb.Draw(WorldSpriteHashtable.GetSprite("hauntedhouse-closeddoor"),
						new Rectangle(pixelBounds.X + 450,
									  pixelBounds.Y + 454,
									  77,
									  97),
						null,
						Color.White,
						0f,
						Vector2.Zero,
						SpriteEffects.FlipHorizontally,
						0f);
			}


		    // End previous draw routine and set up additive draw routine for the glow
		    sb.End();
		    // Ending the batch first flushes everything drawn so far, so the glows are blended
		    // additively over the house and doors; the glow rectangles X+285..385 and X+515..615
		    // are again mirrored about X+450.
		    sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
            sb.Draw(WorldSpriteHashtable.GetSprite("torchflameglow"),
                    new Rectangle(pixelBounds.X + 285,
                                  pixelBounds.Y + 380,
                                  100,
                                  100),
                    Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("torchflameglow"),
                    new Rectangle(pixelBounds.X + 515,
                                  pixelBounds.Y + 380,
                                  100,
                                  100),
                    Color.White);
		    // Restore previous draw routine
		    sb.End();
		    // The batch is restarted as Deferred with NonPremultiplied blending, so the caller
		    // must already have begun it, and any later draws in the frame run with these
		    // settings.
		    sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
        }



        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // This check comes first, so the outer columns 0 and 9 are walkable on every row
            // whatever the flag says.
            if (X == 0 || X == 9) // Left or Right edge
                return WorldMapCollision.Type.OPEN;

            // Rows 0 to 3 are walkable across the full width; only rows 4 and 5 of columns 1 to 8
            // can block.
            if (Y <= 3)
                return WorldMapCollision.Type.OPEN;

            if (StaticGameVariables.variables.bHauntedHouseOpen)
            {
                // When the house is open, only tiles (4,5) and (5,5) open up, and row 4 above them
                // stays blocked; for example, (4,4) still falls through to BLOCKED.
                if (Y == 5)
                {
                    if (X == 4 || X == 5)
                        return WorldMapCollision.Type.OPEN;
                }
            }

            return WorldMapCollision.Type.BLOCKED;
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // Matches the tiles that getCollisionOnTile opens: while the house is closed, these
            // two tiles answer with the locked-door text, and once it is open the query returns
            // false.
            if (!StaticGameVariables.variables.bHauntedHouseOpen && Y == 5)
            {
                if (X == 4 || X == 5)
                {
                    GlobalCutsceneHandler.startTopLevelCutscene(new DoorQueryCutscene());
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Scene 0 shows the two lines of text, and scene 1 marks the cutscene done.
    /// </summary>
    public class DoorQueryCutscene : CutsceneCutscene
    {
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0:
                    CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG);
                    text.addSimpleLine("The door won't open...");
                    text.addSimpleLine("Does anyone live here?");
                    addToScene(text);
                    break;

                case 1:
                    setCutsceneDone();
                    break;
            }
        }
    }
}
