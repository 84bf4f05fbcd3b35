/*
 * Runs HP Heal on one ally. A dead target gets an "It didn't work." message. Otherwise the ally
 * glows green for 90 frames, gains 70 HP, and a message reports it. Stage 3 waits for the message
 * to be dismissed, then clears it and returns to stage 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class SpecialHPHeal : BattleSpecialAttack
    {
        public SpecialHPHeal() : base(ID.HEAL_HP, "HP Heal", 5, 5, TargetType.ALLIES, 
            "Recovers 70HP for one party member.", "")
        {
            
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (attackStage == 1)
            {
                // Dead allies cannot be healed; this jumps straight to the message stage with no
                // glow or sound.
                if (((BattleCombatant)attackTarget).isDead())
                {
                    TextWriter boxText = new TextWriter();
                    GlobalBattleHandler.machine.setTextCommentary(boxText);
                    boxText.addLine(TextWriterLine.simpleLine("It didn't work."));

                    attackStage = 3;
                    return;
                }
                
                audio.MusicHandler.playSoundEffect("maria-heal");
                ((BattleAlly)this.attackTarget).startHealGlow(new Color(100, 250, 120));
                this.attackStage++;

                
            }
            else if (attackStage == 2 && attackFrame > 90)
            {
                ((BattleAlly)this.attackTarget).stopHealGlow();
                ((BattleCombatant)this.attackTarget).currentHP += 70;

                this.attackStage++;

                TextWriter boxText = new TextWriter();
                GlobalBattleHandler.machine.setTextCommentary(boxText);
                boxText.addLine(TextWriterLine.simpleLine(attackTarget.getName() + " recovered 70HP."));
            }
            else if (attackStage == 3 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
            {
                // Both paths into stage 3 set a commentary box first, which the dismissal check
                // above relies on.
                GlobalBattleHandler.machine.setTextCommentary(null);
                this.attackStage = 0;
            }
        }
    }
}
