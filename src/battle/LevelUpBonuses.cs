/*
 * Groups five integer stat amounts: HP, PP, attack, defence and speed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.overworld;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    public struct LevelUpBonuses
    {
        public int HP, PP, attack, defence, speed;
    }
}
