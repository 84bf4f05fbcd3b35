/*
 * A 1x2 grave whose top tile blocks movement and starts a text cutscene when queried, while the
 * bottom tile is walkable and ignores queries. The cutscene is built once in the constructor from
 * the CutsceneText passed in, and that same instance is started on each query.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHouseGrave : WorldMapObject
    {
		private SignQueryCutscene cutscene;

		public WorldMapHauntedHouseGrave(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, CutsceneText signQueryText) :
			base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        {
				this.cutscene = new SignQueryCutscene(signQueryText);
        }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			// This is the reverse of the fences: here the upper tile is the solid one.
			if (Y == 0)
				return WorldMapCollision.Type.BLOCKED;
			else
				return WorldMapCollision.Type.OPEN;
		}

		public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
		{
			// Only the solid top tile reacts; a query on row 1 returns false.
			if (Y == 0)
			{
				GlobalCutsceneHandler.startTopLevelCutscene(cutscene);
			    return true;
			}
		    else
		        return false;
		}


		public override void Draw(GameTime gameTime,
								  SpriteBatch sb,
								  Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite("grave"),
						new Rectangle(pixelBounds.X + 9,
									  pixelBounds.Y + 15,
									  72,
									  145),
						Color.White);
		}
    }
}
