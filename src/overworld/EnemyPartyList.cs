using System.Collections.Generic;
using RPGEngine.battle;

namespace RPGEngine.overworld
{
    /// <summary>
    /// A list of enemies that can spawn in this area, with their chances.
    /// </summary>
    public class EnemyPartyList : List<BattleEnemyDictionaryLookup> {
        /// <summary>
        /// Counts down from the maximum and can be reset to it. Nothing here prevents it from going
        /// below zero.
        /// </summary>
        int chanceOfAppearing;
        int maxChanceOfAppearing;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="chance">The max chance of this list appearing. The higher the value, the less likely it will be spawned.</param>
        public EnemyPartyList(int chance) {
            this.chanceOfAppearing = this.maxChanceOfAppearing = chance;
        }

        public int getChanceOfAppearing()
        {
            return chanceOfAppearing;
        }

        public void decrementChance()
        {
            chanceOfAppearing--;
        }

        public void resetChance()
        {
            chanceOfAppearing = maxChanceOfAppearing;
        }
    }
}
