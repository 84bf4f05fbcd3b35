/*
 * Runs the Cure Status move on one ally. A living ally with no status gets a "But nothing
 * happened." message. Otherwise the ally glows blue for 90 frames, is revived with 40 HP if dead,
 * and has its status cleared. Every path ends in stage 3, which waits for the commentary box to be
 * dismissed before clearing it and returning to stage 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class SpecialCureStatus : BattleSpecialAttack
    {
        public SpecialCureStatus() : base(ID.CURE_STATUS, "Cure Status", 10, 5, TargetType.ALLIES,
            "Revives or heals a status ailment for one party member.", "")
        {
            
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (attackStage == 1)
            {
                // A dead ally is always treated as curable, even with status NONE, so this check
                // only rejects living allies with no status.
                if (!attackTarget.isDead() && (int)attackTarget.getCurrentStatus() == (int)BattleCombatant.StatusEffect.NONE)
                {
                    TextWriter boxText = new TextWriter();
                    GlobalBattleHandler.machine.setTextCommentary(boxText);
                    TextWriterLine boxLine = TextWriterLine.simpleLine("But nothing happened.");
                    boxText.addLine(boxLine);
                    attackStage = 3;

                    return;
                }

                audio.MusicHandler.playSoundEffect("maria-curestatus");
                ((BattleAlly)this.attackTarget).startHealGlow(new Color(100, 120, 250));
                this.attackStage++;
            }
            else if (attackStage == 2 && attackFrame > 90)
            {
                ((BattleAlly)this.attackTarget).stopHealGlow();

                TextWriter boxText = new TextWriter();
                GlobalBattleHandler.machine.setTextCommentary(boxText);

                // Revival sets HP to exactly 40 rather than adding to it.
                if (this.attackTarget.isDead())
                {
                    this.attackTarget.currentHP = 40;
                    boxText.addLine(TextWriterLine.simpleLine(attackTarget.getName() + " was revived!"));
                }
                else
                {
                    boxText.addLine(TextWriterLine.simpleLine(attackTarget.getName() + " became healthy again!"));
                }
                

                // Status is cleared on both the revive path and the heal path.
                attackTarget.setCurrentStatus(BattleCombatant.StatusEffect.NONE);

                this.attackStage++;
            }
            else if (attackStage == 3 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
            {
                GlobalBattleHandler.machine.setTextCommentary(null);
                this.attackStage = 0;
            }
        }
    }
}
