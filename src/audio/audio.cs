/*
 * Plays looping background songs through MediaPlayer, and battle, victory and effect cues through
 * an XACT sound bank, while MusicFade ramps the MediaPlayer volume between songs. LoadContent
 * fills the song table and Initialize builds the XACT engine and banks. Both must run before
 * Update, which must then run every frame. An overworld song change sets a pending flag and starts
 * a fade-out, and Update starts the new song once MusicFade reports done. Update also records when
 * the game loses media control; the next song request or fade-in then restarts the song at once
 * instead of fading.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.audio
{
	public static class MusicHandler
	{
		public const float MAX_VOLUME = 0.9f;
		
		private static AudioEngine audioEngine;
		private static WaveBank streamingWaveBank;
		private static WaveBank waveBank;
		public static SoundBank soundBank;
		
		private static Cue battleMusic = null;
		
		private static bool playKnock = false;
		
		private static ContentManager songLoader;
		/// <summary>
		/// Indexed by casting a MusicSongID. loadSongs fills all five slots, and SILENCE is never
		/// used as an index because startSong returns before it would play.
		/// </summary>
		private static Song[] songData = new Song[5];
		private static Song ld(string asset) { return songLoader.Load<Song>(asset); }
		private static void loadSongs() {
			songData[(int)MusicSongID.DESERT] = ld("Audio/Eastern Nights-Edited");
			songData[(int)MusicSongID.DUNGEON] = ld("Audio/Eden-Edited");
			songData[(int)MusicSongID.OVERWORLD] = ld("Audio/Magic Park-Edited");
			songData[(int)MusicSongID.TOWN] = ld("Audio/Banana Republic-Edited");
			songData[(int)MusicSongID.BIRDSONG] = ld("Audio/Birds");
		}
		//Resource loading
		public static void LoadContent(ContentManager contentMan) {
			songLoader = contentMan;
			loadSongs();
			// songLoader is set only while loadSongs runs, so ld works only when called from
			// inside LoadContent.
			songLoader = null;
		}
		
		public static void Initialize()
		{
			audioEngine = new AudioEngine(@"Content\Audio\MyGameAudio.xgs");
            // Opened as a streaming bank at offset 0 with a packet size of 16.
            streamingWaveBank = new WaveBank(audioEngine, @"Content\Audio\Streaming Wave Bank.xwb", 0, 16);
            waveBank = new WaveBank(audioEngine, @"Content\Audio\Wave Bank.xwb");
            soundBank = new SoundBank(audioEngine, @"Content\Audio\Sound Bank.xsb");
		}
		
		//Music control
		private static MusicSongID currentSong = MusicSongID.MAX_MUSIC;
		private static bool switchingOverworldSong = false;
		private static bool mediaControlLost = false;
		public static void setOverworldSong(MusicSongID song)
		{
			// Once control is back, the requested song restarts directly at MAX_VOLUME with no
			// fade, even if it is the current song.
			if(mediaControlLost && MediaPlayer.GameHasControl){
				mediaControlLost = false;
				currentSong = song;
				startSong();
				return;
			}
			// A repeated request for the current song is ignored, so calling this every frame does
			// not restart the song.
			if(song == currentSong) return;
			currentSong = song;
			switchingOverworldSong = true;
			fadeOutOverworldSong();
		}
		
		private static void startSong() {
            if (!MediaPlayer.GameHasControl) return;
			MediaPlayer.Stop();
			// Resets any volume left over from a fade. For SILENCE, playback stays stopped.
			MediaPlayer.Volume = MAX_VOLUME;
			if(currentSong == MusicSongID.SILENCE) return;
			MediaPlayer.Play(songData[(int)currentSong]);
			MediaPlayer.IsRepeating = true;
		}
		
		//Battle Song control
		public static void startBattleMusic(MusicBattleType type)
		{
			if (!MediaPlayer.GameHasControl) return;
			switch(type)
			{
				case MusicBattleType.NORMAL_BATTLE:
					battleMusic = soundBank.GetCue("get-up-and-go-loop02");
					break;
				case MusicBattleType.BOSS_BATTLE:
					battleMusic = soundBank.GetCue("boss-battle");
					break;
				case MusicBattleType.FINAL_BOSS_TECHNO:
					battleMusic = soundBank.GetCue("power_surge_loop");
					break;
			}
			battleMusic.Play();
		}
		
		public static void startVictoryMusic()
		{
			// Any battle cue is stopped and disposed before the victory cue takes over the single
			// battleMusic slot.
			if(battleMusic != null) {
				stopBattleMusic();
				disposeBattleMusic();
			}
			if (!MediaPlayer.GameHasControl) return;
			battleMusic = soundBank.GetCue("victorious");
			battleMusic.Play();
		}
		
		private static void disposeBattleMusic() { battleMusic.Dispose(); battleMusic = null; }
		
		public static void stopBattleMusic()
		{
			if(battleMusic != null) {
				AudioStopOptions options = AudioStopOptions.Immediate;
				// Only the victory cue stops AsAuthored, so it ends the way the sound bank
				// defines. Every other cue is cut off at once.
				if(battleMusic.Name == "victorious")
					options = AudioStopOptions.AsAuthored;
				battleMusic.Stop(options);
			}
		}
		
		//Should only be called once when the overworld song should change
		public static void fadeOutOverworldSong()
		{
			MusicFade.startFade(true);
		}
		
		//Should only be called once to return to the overworld song
		public static void fadeInOverworldSong()
		{
			if(currentSong == MusicSongID.SILENCE) return;
			if(mediaControlLost && MediaPlayer.GameHasControl){
				mediaControlLost = false;
				startSong();
				return;
			}
			MusicFade.startFade(false);
		}
		
		//Plays the sound effect for battle
		public static void playBattleImpact()
		{
			playKnock = true;
		}
		
		public static void playSoundEffect(string name)
		{
			soundBank.PlayCue(name);
		}
		
		#region update
		//Updates the music control class
		public static void Update(GameTime gameTime)
		{
			// isDone returns true while the game lacks media control, so a pending switch still
			// clears then, and startSong returns early.
			if(switchingOverworldSong && MusicFade.isDone())
			{
				switchingOverworldSong = false;
				startSong();
			}
			
			//Check if the media control was lost (e.g. player loses focus on game in background)
			if(!mediaControlLost && !MediaPlayer.GameHasControl) mediaControlLost = true;
			
			MusicFade.Update(gameTime);
			// XACT cues only advance and report IsStopped through this per-frame engine update, so
			// the dispose check below comes after it.
			audioEngine.Update();
			if(battleMusic != null && battleMusic.IsStopped)
				disposeBattleMusic();
			
			//Knock on wood play
			if(playKnock)
			{
				// Several playBattleImpact calls in one frame collapse into a single cue.
				playKnock = false;
				soundBank.PlayCue("yourknock");
			}
		}
		#endregion
	}

	public static class MusicFade
	{
		private static float currentVolume;
		private static float volumeDelta = 0;
		private static bool done = true;
		
		//Call this once to initiate a music fade
		//args: isFadingOut if true, fade out, if false, fade in
		public static void startFade(bool isFadingOut)
		{
			if (!MediaPlayer.GameHasControl) return;
			if(isFadingOut && MediaPlayer.State != MediaState.Playing)
				return;
			// This is read before the zeroing below, so a fade-in counts up from the volume the
			// last fade left behind, which is 0 after a completed fade-out.
			currentVolume = MediaPlayer.Volume;
			// The step is fixed per Update call and is not scaled by gameTime. Starting from
			// MAX_VOLUME 0.9, a fade-out reaches 0 after about 30 calls.
			volumeDelta = isFadingOut ? -0.03f : 0.03f;
			if(!isFadingOut) {
				MediaPlayer.Resume();
				MediaPlayer.Volume = 0;
			}
			done = false;
		}
		
		//Call this once per game loop to update the fade
		public static void Update(GameTime gameTime)
		{
			if(done) return;
			currentVolume += volumeDelta;
			if(volumeDelta > 0 && currentVolume >= MusicHandler.MAX_VOLUME) {
				currentVolume = MusicHandler.MAX_VOLUME;
				done = true;
			}
			else if(volumeDelta < 0 && currentVolume <= 0) {
				currentVolume = 0;
				// A finished fade-out pauses rather than stops, so a later fade-in can Resume the
				// same song.
				MediaPlayer.Pause();
				done = true;
			}
			MediaPlayer.Volume = currentVolume;
		}
		
		//Returns true if the last call to startFade() is done fading.
		public static bool isDone() {
			if (!MediaPlayer.GameHasControl) return true;
			return done;
		}
	}
}
