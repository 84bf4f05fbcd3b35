/*
 * Enumerates three battle music kinds: normal, boss and final boss.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace RPGEngine.audio
{
    public enum MusicBattleType { NORMAL_BATTLE, BOSS_BATTLE, FINAL_BOSS_TECHNO }; 
}
