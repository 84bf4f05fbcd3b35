/*
 * Shows two lines of text over a screen fade. Scene 0 unlocks world-map movement and adds both a
 * nested fade cutscene and the text box to the same scene. The nested cutscene calls
 * deferredScreenFade with fadeDuration, waits delayInMilliseconds, calls
 * defferedScreenFadeSetUpdate, and finishes on its third scene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.mapgeneration
{
	public class CutsceneTrailerText : RPGEngine.cutscene.CutsceneCutscene
	{
		private CutsceneTrailerScreenTransition fader;
		private String text1, text2;
		public CutsceneTrailerText(String text1, String text2, int delayInMilliseconds, int fadeDuration)
		{
			this.fader = new CutsceneTrailerScreenTransition(delayInMilliseconds, fadeDuration);
			this.text1 = text1;
			this.text2 = text2;
		}
		protected override void onCutsceneSceneChange(int newSceneID)
		{
			switch (newSceneID)
			{
				case 0:
					GlobalWorldMapHandler.setMovementLocked(false);
					// The fader is itself a cutscene, so its delay and fade calls go through its
					// own scene IDs, apart from this cutscene's.
					this.addToScene(fader);
					cutscene.CutsceneText text = new cutscene.CutsceneText(TextOverlay.Background.NORMAL_BG, null);
					text.addSimpleLine(this.text1);
					text.addSimpleLine(this.text2);
					this.addToScene(text);
					break;
				
				// The cutscene is marked done once its first scene has finished.
				case 1:
					this.setCutsceneDone();
					break;
			}
		}
		
		private class CutsceneTrailerScreenTransition : CutsceneCutscene
		{
			/// <summary>
			/// init holds the delay in milliseconds added in scene 0; duration is passed to
			/// deferredScreenFade.
			/// </summary>
			private int duration, init;
			public CutsceneTrailerScreenTransition(int delayInMilliseconds, int fadeDuration)
			{
				this.duration = fadeDuration;
				this.init = delayInMilliseconds;
			}
			protected override void onCutsceneSceneChange(int newSceneID)
			{
				switch (newSceneID)
				{
					case 0:
						GlobalWorldMapHandler.deferredScreenFade(this.duration);
						this.addToScene(new CutsceneTimeDelay(this.init));
						break;
					
					case 1:
						// Reached only after the delay added in scene 0, so this call comes at
						// least init milliseconds after deferredScreenFade.
						GlobalWorldMapHandler.defferedScreenFadeSetUpdate();
						break;
						
					case 2:
						this.setCutsceneDone();
						break;
				}
			}
		}
	}
}
