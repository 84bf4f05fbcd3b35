/*
 * Runs HP Heal All. Every living ally starts a green glow, and after 90 frames each ally still
 * living stops glowing and gains 50 HP before a single party message is shown. Allies are looked
 * up by index through getValidAllyForIndex, and null results are skipped. Stage 3 waits for the
 * message to be dismissed, then clears it and returns to stage 0.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using RPGEngine.misc;

namespace RPGEngine.battle
{
    public class SpecialHPHealAll : BattleSpecialAttack
    {
        public SpecialHPHealAll() : base(ID.HEAL_EVERYONE_HP, "HP Heal All", 7, 16, TargetType.NONE_NEEDED,
            "Recovers 50HP for all party members.", "")
        {
            
        }

        public override void Update(GameTime gameTime)
        {
            base.Update(gameTime);

            if (this.attackStage == 1)
            {
                for (int i = 0; i < GlobalBattleHandler.getAllyLength(false); i++)
                {
                    BattleAlly ba = GlobalBattleHandler.getValidAllyForIndex(i, false);
                    if (ba != null && !ba.isDead())
                    {
                        ba.startHealGlow(new Color(100, 250, 120));
                    }
                }

                audio.MusicHandler.playSoundEffect("maria-heal");

                this.attackStage++;
            }
            else if (attackStage == 2 && attackFrame > 90)
            {
                for(int i = 0; i < GlobalBattleHandler.getAllyLength(false); i++)
                {
                    // Liveness is checked again here, so only allies alive at the end of the glow
                    // receive the 50 HP.
                    BattleAlly ba = GlobalBattleHandler.getValidAllyForIndex(i, false);
                    if (ba != null && !ba.isDead())
                    {
                        ba.stopHealGlow();
                        ba.currentHP += 50;
                    }
                }

                this.attackStage++;

                TextWriter boxText = new TextWriter();
                GlobalBattleHandler.machine.setTextCommentary(boxText);
                boxText.addLine(TextWriterLine.simpleLine("The party recovered 50HP each."));
            }
            else if (attackStage == 3 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
            {
                // Reached only after the party message was set, which the dismissal check above
                // relies on.
                GlobalBattleHandler.machine.setTextCommentary(null);
                this.attackStage = 0;
            }
        }
    }
}
