/*
 * Builds a silent 2x2 map for a trailer intro. It holds a black blocked background, a trigger
 * object and an object that fades a crest image in and out. AnIndieRPGText counts Update calls up
 * from -150. At 125 it queries the trigger, which starts a cutscene that shows a block of intro
 * text and ends on its next scene.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine;
using RPGEngine.audio;
using RPGEngine.cutscene;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.overworld.objects;

namespace RPGEngine.overworld.mapgeneration
{
	public static class TrailerItems
	{
		public static WorldMap generateTrailerInitialText()
		{
			
			WorldMap map = new WorldMap(2, 2, MusicSongID.SILENCE);

			map.createLayerForThisMap();
			map.createLayerForThisMap();
			// Three layers are created; only the third one gets objects.
			WorldMapLayer layer = map.createLayerForThisMap();

			WorldMapObject blankMapObj = new WorldMapColourPainter(layer, new Rectangle(0,0,2,2), Color.Black, WorldMapCollision.Type.BLOCKED);
			// The variable is reused. The TrailerCutsceneObj passed into AnIndieRPGText is the
			// object it later queries.
			blankMapObj = new TrailerCutsceneObj(layer);
			blankMapObj = new AnIndieRPGText(layer, blankMapObj);

			return map;
		}

		private class AnIndieRPGText : WorldMapObject
		{
			private WorldMapObject textObj;
			private int thingFrame;
			public AnIndieRPGText(WorldMapLayer layer, WorldMapObject realTextObject) : base(layer, new Rectangle(0,0,1,1))
			{
				this.thingFrame = -150;
				textObj = realTextObject;
			}

			/// <summary>
			/// Alpha is 0 below frame 0. It then rises as 255*frame/40 through frame 39 (frame 20
			/// gives 127), holds at 255 through frame 115, and falls by 255/37 per frame, reaching
			/// 0 at frame 152.
			/// </summary>
			private int getAlphaForFrame(int frame)
			{
				if (frame < 0) return 0;
				if (frame < 40) return (int)(40 * (255f / 40) * frame * (1f / 40));
				if (frame > 115) return (int)Math.Max(-(255f / 37) * (frame - 115) + 255, 0);
				return 255;
			}

			public override void Update(GameTime gameTime)
			{
				this.thingFrame++;
				// The query fires at frame 125, ten frames into the fade-out. The equality test
				// makes it fire once as the counter passes.
				if (this.thingFrame == 125)
				{
					this.textObj.doQueryOnTile(0, 0, CharacterMovement.Direction.UP);
				}
				base.Update(gameTime);
			}

			public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
			{
				// While the counter is at or below -80, its value is drawn in red at (20,500).
				if (this.thingFrame <= -80) 
				{
					sb.DrawString(TextWriterSpriteFont.font, thingFrame.ToString(), new Vector2(20, 500), Color.Red);
				}

				sb.Draw(WorldSpriteHashtable.GetSprite("redcrest1"), new Rectangle(441,130,397,300), 
						new Color((byte)255, (byte)255, (byte)255, (byte)getAlphaForFrame(this.thingFrame)));
			}
		}

		private class TrailerCutsceneObj : WorldMapObject
		{
			
			public TrailerCutsceneObj(WorldMapLayer layer) : base(layer, new Rectangle(0,1,1,1))
			{
			}

			public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
			{
				GlobalCutsceneHandler.startTopLevelCutscene(new TheCutscene());
				
				return true;
			}

			private class TheCutscene : RPGEngine.cutscene.CutsceneCutscene
			{
				protected override void onCutsceneSceneChange(int newSceneID)
				{
					switch (newSceneID)
					{
						case 0:
							cutscene.CutsceneText text = new cutscene.CutsceneText(TextOverlay.Background.NORMAL_BG, null);
							text.addSimpleLine("...     ");
							text.addSimpleLine("....");
							text.addSimpleLine("");
							text.addSimpleLine("What would you do if you were suddenly dropped in a");
							text.addSimpleLine("different land?");
							text.addSimpleLine("");
							text.addSimpleLine("Lost and confused....");
							text.addSimpleLine("Where are you?");
							text.addSimpleLine("What happened to your friends?");
							text.addSimpleLine("And why do you have a sword?....");
							this.addToScene(text);
							break;
							
						case 1:
							this.setCutsceneDone();
							break;
					}
				}
			}
		}
	}
}
