using Microsoft.Xna.Framework;
using RPGEngine.misc;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.battle
{
    // Provides the logic for when allies are trying to inflict a stat change

    public static class AllyStatInflictor
    {
	/*********************************************************************/
	/* Method:- start the infliction process                             */
	/* Note: effect is the status to inflict, or ONE_HIT_KO              */
	/*     chanceOfInfliction is the chance (0-100) for it to succeed    */
	/*********************************************************************/
	public static void startInfliction(BattleAlly ally, BattleCombatant.StatusEffect effect,
		int chanceOfInfliction)
	{
		TextWriter writer = new TextWriter();

		// Dragon's Love cancels the whole infliction, including a one-hit KO and sleep, before any
		// other check.
		if (GlobalBattleHandler.machine.checkDragonsLove())
		{
			writer.addLine( TextWriterLine.simpleLine("Dragon's Love stopped the attack!") );
			GlobalBattleHandler.machine.setTextCommentary(writer);
			return;
		}

		// standing guard blocks every effect except sleep
		if (ally.isGuardingThisTurn() && effect != BattleCombatant.StatusEffect.SLEEP)
		{
			writer.addLine(TextWriterLine.simpleLine(ally.getName() + " stood guard and blocked the attack!"));
			GlobalBattleHandler.machine.setTextCommentary(writer);
			return;
		}

		// odds of infliction; a status is not inflicted over an existing one
		bool infliction = false;
		// A one-hit KO is rolled even over an existing status; any other effect only lands on a
		// member with no status. With chance 0 it never lands and with 100 it always does.
		if (effect == BattleCombatant.StatusEffect.ONE_HIT_KO || ally.getCurrentStatus() == BattleCombatant.StatusEffect.NONE)
		{
			if (StaticUtilities.getRNG().Next(100) < chanceOfInfliction)
				infliction = true;
		}

		if (!infliction)
		{
			writer.addLine( TextWriterLine.simpleLine(ally.getName() + " wasn't affected."));
			GlobalBattleHandler.machine.setTextCommentary(writer);
			return;
		}

		// assumes effect is not status none
		if (effect == BattleCombatant.StatusEffect.ONE_HIT_KO)
		{
			// Whether the member actually dies is left to isDead, which can still report alive
			// after HP is set to 0.
			ally.currentHP = 0;

			if (!ally.isDead())
				writer.addLine(TextWriterLine.simpleLine(ally.getName() + " stood resilient!"));
			else
				writer.addLine(TextWriterLine.simpleLine(ally.getName() + " collapsed..."));

			GlobalBattleHandler.machine.setTextCommentary(writer);
			return;
		}

		// else we can continue
		ally.setCurrentStatus(effect);

		// Output specifics about status:
		switch(effect)
		{
			case BattleCombatant.StatusEffect.SLEEP:
				writer.addLine( TextWriterLine.simpleLine(ally.getName() + " fell asleep!"));
				GlobalBattleHandler.machine.setTextCommentary(writer);
				break;
			
			case BattleCombatant.StatusEffect.POISON:
				writer.addLine( TextWriterLine.simpleLine(ally.getName() + " was poisoned!"));
				GlobalBattleHandler.machine.setTextCommentary(writer);
				break;

			// Other effects are set without any commentary being posted.
			default: break;
		}
	}



	/*********************************************************************/
	/* Method:- tell whether infliction is complete or not               */
	/*********************************************************************/
	public static bool isDone()
	{
		// wait for the commentary to be dismissed
		if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
		{
			// Clearing the dismissed commentary here means the caller must not read it afterwards.
			GlobalBattleHandler.machine.setTextCommentary(null);
			return true;
		}

		return false;
	}
    }
}
