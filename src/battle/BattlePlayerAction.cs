namespace RPGEngine.battle
{
    // player chooses an action for his turn, then a target, then it calls setTarget.
    public class BattlePlayerAction
    {
        /// <summary>
        /// The five actions match the five rows of the battle action menu, in the same order.
        /// </summary>
        public enum ActionType
        {
            NORMAL_ATTACK,
            SPECIAL_ATTACK,
            ITEM,
            RUN,
            DEFEND
        }

        // define what action we will take for our turn.
        public BattleCombatant target;
        public ActionType action;
        public BattleSpecialAttack specialAttack;
        public items.ItemBase item;

        /// <summary>
        /// Starts as a plain attack with no target, ability or item; the menu fills these in as the
        /// player picks.
        /// </summary>
        public BattlePlayerAction()
        {
            target = null;
            specialAttack = null;
            action = ActionType.NORMAL_ATTACK;
            item = null;
        }

        /// <summary>
        /// Casts the target to BattleEnemy, so call this only when the target is an enemy or null;
        /// the battle machine may hand back a different enemy.
        /// </summary>
        public void ensureEnemyTarget()
        {
            target = GlobalBattleHandler.machine.ReviewEnemyTarget((BattleEnemy)target);
        }
    }
}
