/*
 * Defines three wall paintings that are each one blocked tile. Interacting with one shows its
 * caption as sign-style text, whichever tile or direction the query came from. Each class has its
 * own private PaintingQuery cutscene. Scene 0 shows the caption, and when the scene advances,
 * scene 1 ends the cutscene. The three classes differ only in the sprite they draw and the caption
 * lines.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
	public class WorldMapHaxorsArtwork1 : WorldMapObject
	{
		public WorldMapHaxorsArtwork1(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
			: base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite("haxorpainting1"), pixelBounds, Color.White);
		}

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			// Blocks movement, so the painting can only be read from a neighbouring tile.
			return WorldMapCollision.Type.BLOCKED;
		}

		public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
		{
			GlobalCutsceneHandler.startTopLevelCutscene(new PaintingQuery());
			// Returns true every time, after starting the caption cutscene.
			return true;
		}

		/// <summary>
		/// This cutscene is private and nested, so it does not clash with the other paintings'
		/// cutscenes of the same name.
		/// </summary>
		private class PaintingQuery : CutsceneCutscene
		{
			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch (newSceneID)
				{
					case 0:
						CutsceneText cst = new CutsceneText(TextOverlay.Background.SIGN);
						cst.addSimpleLine("Tree of Pain");
						cst.addSimpleLine("   - M. H. 'Haxor'");
						this.addToScene(cst);
						break;

					case 1:
						this.setCutsceneDone();
						break;
				}
			}
		}
	}

	public class WorldMapHaxorsArtwork2 : WorldMapObject
	{
		public WorldMapHaxorsArtwork2(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
			: base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite("haxorpainting2"), pixelBounds, Color.White);
		}

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			// Blocks movement, just like the other two paintings.
			return WorldMapCollision.Type.BLOCKED;
		}

		public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
		{
			GlobalCutsceneHandler.startTopLevelCutscene(new PaintingQuery());
			return true;
		}

		/// <summary>
		/// The same two-scene pattern: the caption first, then the end of the cutscene.
		/// </summary>
		private class PaintingQuery : CutsceneCutscene
		{
			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch (newSceneID)
				{
					case 0:
						CutsceneText cst = new CutsceneText(TextOverlay.Background.SIGN);
						cst.addSimpleLine("Despair");
						cst.addSimpleLine("   - M. H. 'Haxor'");
						this.addToScene(cst);
						break;

					case 1:
						this.setCutsceneDone();
						break;
				}
			}
		}
	}

	public class WorldMapHaxorsArtwork3 : WorldMapObject
	{
		public WorldMapHaxorsArtwork3(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
			: base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
		{
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
			sb.Draw(WorldSpriteHashtable.GetSprite("haxorpainting3"), pixelBounds, Color.White);
		}

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			// Blocks movement, just like the other paintings.
			return WorldMapCollision.Type.BLOCKED;
		}

		public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
		{
			GlobalCutsceneHandler.startTopLevelCutscene(new PaintingQuery());
			return true;
		}

		/// <summary>
		/// This caption is longer than the others and has several lines, but it still shows in one
		/// scene before the cutscene ends.
		/// </summary>
		private class PaintingQuery : CutsceneCutscene
		{
			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch (newSceneID)
				{
					case 0:
						CutsceneText cst = new CutsceneText(TextOverlay.Background.SIGN);
						cst.addSimpleLine("This figure appeared before me in a dream.");
						cst.addSimpleLine("I have never met him, yet I felt I knew precisely why");
						cst.addSimpleLine("he came to me.");
						cst.addSimpleLine("I couldn't stop thinking about it the next morning.");
						cst.addSimpleLine("Even my painting of him makes me nervous.");
						cst.addSimpleLine("");
						cst.addSimpleLine("Could the rumors be true...?");
						cst.addSimpleLine("    - M. H. 'Haxor'");
						this.addToScene(cst);
						break;

					case 1:
						this.setCutsceneDone();
						break;
				}
			}
		}
	}
}
