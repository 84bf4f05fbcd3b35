/*
 * Small value type that pairs an enemy ID with two integer sprite coordinates. It has no behaviour
 * of its own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using RPGEngine.misc;

namespace RPGEngine.battle
{
    public struct BattleEnemyDictionaryLookup
    {
        public BattleEnemyDictionary.EnemyID id;
        /// <summary>
        /// Held as given by the constructor. Nothing here checks their range.
        /// </summary>
        public int spriteX, spriteY;

        public BattleEnemyDictionaryLookup(BattleEnemyDictionary.EnemyID id, int spriteX, int spriteY)
        {
            this.id = id;
            this.spriteX = spriteX;
            this.spriteY = spriteY;
        }
    }
}
