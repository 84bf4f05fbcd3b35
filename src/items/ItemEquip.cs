/*
 * Equipment item: fixed base settings (usable from the overworld, not in battle, no target, zero
 * item data) plus five stat modifiers and four per-wearer flags. Like any ItemBase it registers
 * itself in ItemLookupTable when built; canBeWornBy maps an ally type to its flag, and the
 * read-only properties expose the modifiers.
 */
using System.Linq;
using RPGEngine.battle;

namespace RPGEngine.items
{
    public class ItemEquip : ItemBase
    {
        private int attack;
        private int defence;
        private int speed;
        private int hp;
        private int pp;

        /// <summary>
        /// One flag per wearer, read only by canBeWornBy.
        /// </summary>
        private bool player, liam, josh, maria;
        //the usage flags keep equipment from being worn by certain wearers
        public ItemEquip(string id, string name, ItemAction action, string desc1, string desc2, int itemBuy, 
            int atkModifier, int defModifier, int speedModifier, int hpModifier, int ppModifier, bool playerUses, bool liamUses, bool joshUses, bool mariaUses)
            : base(id, name, true, false, BattleSpecialAttack.TargetType.NONE_NEEDED, action, 0, desc1, desc2, itemBuy)
        {
            attack = atkModifier;
            defence = defModifier;
            speed = speedModifier;
            hp = hpModifier;
            pp = ppModifier;

            player = playerUses;
            liam = liamUses;
            josh = joshUses;
            maria = mariaUses;
        }

        public bool canBeWornBy(BattleAlly.AllyType ally)
        {
            //certain equipment should not be wearable by certain battle characters!
            switch (ally)
            {
                case BattleAlly.AllyType.LIAM_BATDEMON:
                    return liam;
                case BattleAlly.AllyType.JOSH_DRAGON:
                    return josh;
                case BattleAlly.AllyType.MARIA_HEALER:
                    return maria;
                // Any AllyType other than the three named here falls back to the player flag.
                default:
                    return player;
            }
        }

        /// <summary>
        /// Read-only: the modifiers are fixed once the constructor has run.
        /// </summary>
        public int attackMod { get { return attack; } }
        public int defenceMod { get { return defence; } }
        public int speedMod { get { return speed; } }
        public int hpMod { get { return hp; } }
        public int ppMod { get { return pp; } }
    }
}
