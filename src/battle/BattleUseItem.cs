/*
 * Plays out one item use in battle as a small state machine. initItemUse stores the user and the
 * chosen action, resets state, and removes the item from the user's list unless its hash is
 * "cornucopia". On its first Update call it creates a TextWriter, installs it as the battle
 * commentary, writes the opening line and applies the effect. It then waits until that commentary
 * is dismissed before itemIsDone returns true. Draw does nothing, since all output goes through
 * the commentary.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.misc;
using RPGEngine.save;
using RPGEngine.shop;
using RPGEngine.overworld;
using RPGEngine.audio;
using Microsoft.Xna.Framework.Audio;
using RPGEngine.items;

namespace RPGEngine.battle
{
    /// <summary>
    /// Helper class to aid with the use of items in battle.
    /// </summary>
    public static class BattleUseItem
    {
        /// <summary>
        /// The ally using the item and the chosen action; both are set by initItemUse and read by
        /// Update.
        /// </summary>
        static BattleAlly user;
        static BattlePlayerAction action;

        /// <summary>
        /// 0 means the effect is not yet applied, 1 means waiting for the text to be dismissed, and
        /// -1 means finished.
        /// </summary>
        static int state;

        /// <summary>
        /// Must be called before Update. The item is consumed here, before its effect runs, so it
        /// is used up even when the effect turns out to be "nothing happened".
        /// </summary>
        public static void initItemUse(BattleAlly attacker, BattlePlayerAction turnAction)
        {
            user = attacker;
            action = turnAction;
            resetState();

            // An item with this hash is never removed, so it can be used again.
            if (action.item.getItemHash() != "cornucopia")
            {
                user.getItemList().removeItem(action.item);
            }
        }

        public static void resetState()
        {
            state = 0;
        }

        /// <summary>
        /// Callers poll this each update to learn when the item turn has ended.
        /// </summary>
        public static bool itemIsDone()
        {
            return state == -1;
        }

        public static void Update(GameTime gameTime)
        {
            // The whole effect is applied in this single update.
            if (state == 0)
            {
                TextWriter tw = new TextWriter();
                GlobalBattleHandler.machine.setTextCommentary(tw);

                // The ALLIES target check comes first. Self-use reads "got out", and giving to
                // another ally takes two lines. Otherwise, the heal-all and restore-all types read
                // "shared" and everything else reads "used".
                if (action.item.targetsWho() == BattleSpecialAttack.TargetType.ALLIES)
                {
                    if (user == action.target)
                    {
                        tw.addLine(TextWriterLine.simpleLine(user.getName() + " got out the " + action.item.getName() + "."));
                    }
                    else
                    {
                        tw.addLine(TextWriterLine.simpleLine(user.getName() + " gave the " + action.item.getName()));
                        tw.addLine(TextWriterLine.simpleLine("to " + action.target.getName() + "."));
                    }
                }
                else if (action.item.getActionType() == ItemBase.ItemAction.HP_HEAL_ALL || action.item.getActionType() == ItemBase.ItemAction.PP_RESTORE_ALL)
                {
                    tw.addLine(TextWriterLine.simpleLine(user.getName() + " shared the " + action.item.getName() + "."));
                }
                else
                {
                    tw.addLine(TextWriterLine.simpleLine(user.getName() + " used the " + action.item.getName() + "."));
                }

                // index is used only by the two whole-party loops; at most one of them runs per
                // call.
                int index = 0;
                BattleAlly a;
                switch (action.item.getActionType())
                {
                    case ItemBase.ItemAction.HP_HEAL_ONE:
                        if (action.target.isDead())
                        {
                            tw.addLine(TextWriterLine.simpleLine("But nothing happened."));
                        }
                        else
                        {
                            // The item-specific data is the HP amount; for example, data 50 adds
                            // 50 to the current HP.
                            action.target.currentHP += action.item.getItemSpecificData();
                            tw.addLine(TextWriterLine.simpleLine(action.target.getName() + " recovered " + action.item.getItemSpecificData() + "HP!"));
                        }
                        break;
                    case ItemBase.ItemAction.HP_HEAL_ALL:
                        // Walks ally slots from index 0 until the lookup returns null, adding the
                        // same amount to each ally found.
                        while (GlobalBattleHandler.getValidAllyForIndex(index, false) != null)
                        {
                            a = GlobalBattleHandler.getValidAllyForIndex(index, false);
                            a.currentHP += action.item.getItemSpecificData();
                            index++;
                        }
                        tw.addLine(TextWriterLine.simpleLine("The party recovered " + action.item.getItemSpecificData() + "HP each."));
                        break;
                    case ItemBase.ItemAction.PP_RESTORE_ONE:
                        if (action.target.isDead())
                        {
                            tw.addLine(TextWriterLine.simpleLine("But nothing happened."));
                        }
                        else
                        {
                            // The cast is needed to reach currentPP; it throws
                            // InvalidCastException if the target is not a BattleAlly.
                            BattleAlly ttt = (BattleAlly)action.target;
                            ttt.currentPP += action.item.getItemSpecificData();
                            tw.addLine(TextWriterLine.simpleLine(action.target.getName() + " recovered " + action.item.getItemSpecificData() + "PP!"));
                        }
                        break;
                    case ItemBase.ItemAction.PP_RESTORE_ALL:
                        while (GlobalBattleHandler.getValidAllyForIndex(index, false) != null)
                        {
                            a = GlobalBattleHandler.getValidAllyForIndex(index, false);
                            // The chosen target gets the item's full amount and every other ally
                            // gets 15; for example, data 40 gives the target +40 and each other
                            // ally +15.
                            if (a == action.target)
                            {
                                a.currentPP += action.item.getItemSpecificData();
                            }
                            else
                            {
                                a.currentPP += 15;
                            }
                            index++;
                        }
                        tw.addLine(TextWriterLine.simpleLine("The party recovered some PP!"));
                        break;
                    case ItemBase.ItemAction.REVIVE:
                        // Revive works only on a dead target; on a living one it reports "nothing
                        // happened".
                        if (!action.target.isDead())
                        {
                            tw.addLine(TextWriterLine.simpleLine("But nothing happened."));
                        }
                        else
                        {
                            // Negative data means "revive to half max HP" using integer division,
                            // so max 75 gives 37; otherwise the HP is set to exactly the data
                            // value.
                            if (action.item.getItemSpecificData() < 0)
                            {
                                action.target.currentHP = action.target.maxHP / 2;
                            }
                            else
                            {
                                action.target.currentHP = action.item.getItemSpecificData();
                            }
                            tw.addLine(TextWriterLine.simpleLine(action.target.getName() + " was revived!"));
                        }
                        break;
                    case ItemBase.ItemAction.STATUS_HEAL:
                        // Nothing happens if the target is dead or has no status effect.
                        if (action.target.isDead() || action.target.getCurrentStatus() == BattleCombatant.StatusEffect.NONE)
                        {
                            tw.addLine(TextWriterLine.simpleLine("But nothing happened."));
                        }
                        else
                        {
                            action.target.setCurrentStatus(BattleCombatant.StatusEffect.NONE);
                            tw.addLine(TextWriterLine.simpleLine(action.target.getName() + " became healthy again!"));
                        }
                        break;
                    case ItemBase.ItemAction.RAISE_ATTACK:
                        if (action.target.isDead())
                        {
                            tw.addLine(TextWriterLine.simpleLine("But nothing happened."));
                        }
                        else
                        {
                            // The returned value is the increase that is shown in the message.
                            int result = action.target.changeAttackModifier(0, 0.2f, true);
                            tw.addLine(TextWriterLine.simpleLine(action.target.getName() + "'s Attack stat increased by " + result + "."));
                        }
                        break;
                    case ItemBase.ItemAction.RESTORE_EVERYTHING_ONE:
                        if (action.target.isDead())
                        {
                            tw.addLine(TextWriterLine.simpleLine("But nothing happened."));
                        }
                        else
                        {
                            action.target.currentHP = action.target.maxHP;
                            // The cast is needed to reach currentPP and maxPP; it throws
                            // InvalidCastException if the target is not a BattleAlly.
                            BattleAlly poo = (BattleAlly)action.target;
                            poo.currentPP = poo.maxPP;
                            tw.addLine(TextWriterLine.simpleLine(poo.getName() + " restored all HP and PP!"));
                        }
                        break;
                }

                // Advances even for action types with no case in the switch; those show only the
                // opening line.
                state = 1;
            }
            else if (state == 1)
            {
                // Polls the commentary every update until the player dismisses it.
                if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
                {
                    state = -1;
                }
            }
        }

        /// <summary>
        /// Empty, because the effect's text is drawn through the battle commentary.
        /// </summary>
        public static void Draw(GameTime gameTime, SpriteBatch sb)
        {
            
        }
    }
}
