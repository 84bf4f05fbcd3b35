/*
 * Holds the falling sequence's pieces along with a glass floor. The fall hole starts the fall
 * cutscene when its upper tile is walked on. Two sprite-command objects draw the shaft: a black
 * backdrop with a background that scrolls upward, and four party characters who drop while
 * spinning. They ignore tile placement and draw at fixed screen positions. The glass floor blocks
 * its top six rows except for the middle column.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.overworld.mapgeneration;

namespace RPGEngine.overworld.objects
{
	/// <summary>
	/// A trapdoor/hole in the floor we fall through
	/// </summary>
	public class WorldMapHaxorFallHole : WorldMapObject
	{
		public WorldMapHaxorFallHole(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
			: base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2)) { }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}
		public override void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
		{
			// Only the upper tile (Y 0) starts the fall. The lower tile of this 1×2 object can be
			// walked on without triggering it.
			if (Y == 0)
				GlobalCutsceneHandler.startTopLevelCutscene(new HaxorCastle.FallHoleCutscene());
		}
		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite("haxor-fallhole"), new Rectangle(pixelBounds.X + 3, pixelBounds.Y + 59, 84, 65), Color.White);
		}
	}

	/// <summary>
	/// Sprite command class for drawing the bottom of the shaft
	/// </summary>
	public class WorldMapSpriteCommandFallBackground : WorldMapObject
	{
		int frame;

		public WorldMapSpriteCommandFallBackground(WorldMapLayer layer)
			: base(layer, new Rectangle(0, 0, 1, 1))
		{
			frame = 0;
		}

		public override void Update(GameTime gameTime)
		{
			// Loops through 20 frames, and each step moves the background 60 pixels.
			frame = (frame + 1) % 20;
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			ScreenTransitions.ensureWhitePixel(sb.GraphicsDevice);
			// Blacks out a fixed 1300×750 screen area no matter where the object is placed.
			sb.Draw(ScreenTransitions.whitePixel, new Rectangle(0, 0, 1300, 750), Color.Black);

			// Tiles three 495-pixel strips at X 0, 495 and 990 to cover the 1300-pixel width.
			for (int X = 0; X < 1300; X += 495)
				sb.Draw(WorldSpriteHashtable.GetSprite("haxor-fallbg"), new Rectangle(
							pixelBounds.X + X, pixelBounds.Y + 800 - frame * 60, 495, 303), Color.White);
		}
	}

	public partial class WorldMapSpriteCommandFallCharacters : WorldMapObject
	{
		int frame;
		int[] faceDirs, yOffsets;
		string[] spriteNames;

		public WorldMapSpriteCommandFallCharacters(WorldMapLayer layer)
			: base(layer, new Rectangle(0, 0, 1, 1))
		{
			faceDirs = new int[4];
			yOffsets = new int[4];
			spriteNames = new string[4];
			for (int i = 0; i < 4; ++i)
			{
				// Each character starts with a random facing from 0 to 3, so the spins are out of
				// step with each other.
				faceDirs[i] = StaticUtilities.getRNG().Next(4);
				// The characters are staggered 80 pixels apart above the screen, at −100, −180,
				// −260 and −340.
				yOffsets[i] = -100 - i * 80;
				setDirectionForInt(i);
			}
			frame = 0;
		}

		public override void Update(GameTime gameTime)
		{
			frame = (frame + 1) % 5;
			// Every 5 updates, each character turns to the next facing, so one full spin takes 20
			// updates.
			if (frame == 0)
				for (int i = 0; i < 4; ++i)
				{
					faceDirs[i] = (faceDirs[i] + 1) % 4;
					setDirectionForInt(i);
				}

			for (int i = 0; i < 4; ++i)
				yOffsets[i] += 3;
		}

		/// <summary>
		/// Picks character i's standing sprite for its current facing (0 down, 1 left, 2 up,
		/// 3 right), so the four facings in turn make a full spin.
		/// </summary>
		private void setDirectionForInt(int i)
		{
			spriteNames[i] = new string[] { "player", "liam", "josh", "maria" }[i] + "-"
				+ new string[] { "down", "left", "up", "right" }[faceDirs[i]] + "-1";
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite(spriteNames[0]),
					new Rectangle(400, yOffsets[0], 90, 95), Color.White);
			sb.Draw(WorldSpriteHashtable.GetSprite(spriteNames[1]),
					new Rectangle(700, yOffsets[1], 90, 95), Color.White);
			sb.Draw(WorldSpriteHashtable.GetSprite(spriteNames[2]),
					new Rectangle(580, yOffsets[2], 90, 95), Color.White);
			sb.Draw(WorldSpriteHashtable.GetSprite(spriteNames[3]),
					new Rectangle(940, yOffsets[3], 90, 95), Color.White);

		}

	}

	public class WorldMapHaxorGlassFloor : WorldMapObject
	{
		public WorldMapHaxorGlassFloor(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
			: base(layer, new Rectangle(topLeftPtX, topLeftPtY, 5, 12)) { }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			// Rows 0–5 are blocked except for column 2, which leaves a one-tile corridor. Rows
			// 6–11 are fully open. Example: (1, 3) is blocked, (2, 3) is open, and (0, 7) is open.
			if (Y < 6 && X != 2)
				return WorldMapCollision.Type.BLOCKED;
			return WorldMapCollision.Type.OPEN;
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			// Moves the sprite 20 pixels down, using a local copy of the rectangle.
			pixelBounds.Y = pixelBounds.Y + 20;
			sb.Draw(WorldSpriteHashtable.GetSprite("haxor-glassfloor"), pixelBounds, Color.White);
		}
	}
}
