using RPGEngine.battle;

namespace RPGEngine.items
{
    /// <summary>
    /// Each construction registers itself in ItemLookupTable, so creating an instance has a global
    /// side effect.
    /// </summary>
    public class ItemBase
    {
        public enum ItemAction { HP_HEAL_ONE, HP_HEAL_ALL, REVIVE, STATUS_HEAL, PP_RESTORE_ONE, PP_RESTORE_ALL, RAISE_ATTACK, RESTORE_EVERYTHING_ONE, RAINBOW_GRENADE, KEY_ITEM,EQUIP_WEAPON, EQUIP_ARMOUR }

        protected string itemName; //how it's displayed to the user
        protected bool useOnOverworld;
        protected bool useInBattle;
        protected BattleSpecialAttack.TargetType battleTarget;
        protected ItemAction itemAction; //how the player uses / how the game interprets it

        protected int data; //healing value, special type, etc.

        protected string descLine1; //used for description of when you've got it in the menu
        protected string descLine2; //used for description of when you've got it in the menu

        /// <summary>
        /// This id is what inventories store and look up, so the display name can change without
        /// breaking saves.
        /// </summary>
        private string itemHash; //unique equipment id that is not tied to the original name displayed to the user
        
        protected int itemBuyPrice;

        /// <summary>
        /// The meaning of specialInt depends on the action type; the constructor stores it without
        /// checking.
        /// </summary>
        public ItemBase(string id, string name, bool usableOverworld, bool usableBattle, BattleSpecialAttack.TargetType battleTargetType, ItemAction action, int specialInt, 
            string description1, string description2, int itemBuy)
        {
            itemHash = id;
            itemName = name;
            useOnOverworld = usableOverworld;
            useInBattle = usableBattle;
            battleTarget = battleTargetType;
            itemAction = action;
            data = specialInt;
            descLine1 = description1;
            descLine2 = description2;
            itemBuyPrice = itemBuy;

            // Registration happens before any subclass constructor body runs, so the table can
            // hold an entry whose subclass fields are not yet set.
            ItemLookupTable.addItem(this);
        }

        //returns the hash and name of the item
        public string getItemHash() { return itemHash; }
        public string getName() { return itemName; }

        public bool canUseInOverworld() { return useOnOverworld; }
        public bool canUseInBattle() { return useInBattle; }
        public BattleSpecialAttack.TargetType targetsWho() { return battleTarget; }
        public ItemAction getActionType() { return itemAction; }
        public int getItemSpecificData() { return data; }

        public string getDescriptionLine1() { return descLine1; }
        public string getDescriptionLine2() { return descLine2; }

        public int getPurchasePrice() { return itemBuyPrice; }
    }
}
