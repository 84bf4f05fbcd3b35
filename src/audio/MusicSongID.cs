/*
 * Song identifiers numbered from 0; MAX_MUSIC equals 5, the count before it, and SILENCE follows
 * at 6.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace RPGEngine.audio
{
    public enum MusicSongID 
    { DESERT,
        DUNGEON,
        OVERWORLD,
        TOWN,
        BIRDSONG,
        MAX_MUSIC,
        SILENCE
    };
}
