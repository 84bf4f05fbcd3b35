/*
 * Defines a key item used to open doors, built from an id, a name and two description strings.
 */
using RPGEngine.battle;
using RPGEngine.overworld;

namespace RPGEngine.items
{
    //Key to open doors
    public class ItemKey:ItemBase
    {
        /// <summary>
        /// Fixes every other ItemBase argument: KEY_ITEM action, no battle target, and zero for
        /// both numeric values.
        /// </summary>
        public ItemKey(string id, string name, string description1, string description2)
            :base(id, name, true, false, BattleSpecialAttack.TargetType.NONE_NEEDED, ItemBase.ItemAction.KEY_ITEM, 0, description1, description2, 0)
        {
            
        }
    }
}
