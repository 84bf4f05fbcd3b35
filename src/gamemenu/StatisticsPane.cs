/*
 * Draws the game menu's per-ally pages. Each page takes an ally index, fetches the ally from
 * GlobalBattleHandler and draws the centred name header, then text at fixed coordinates. Equipment
 * ids go through getEquip, so an empty slot still resolves to an item whose name and bonuses can
 * be drawn. The only state is the read-only portrait name table.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.battle;
using RPGEngine.items;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.shop;

namespace RPGEngine.gamemenu
{
    /// <summary>
    /// The statistics and equipment pages of the game menu, plus the shared ally name header and
    /// character portraits. Draw only; all layout assumes the 730x430 box drawn at (280, 200).
    /// </summary>
    public static class StatisticsPane
    {
        // Indexed by BattleAlly.AllyType, so the order must follow the enum.
        private static string[] iconNames = { "player-happy", "liam-happy", "josh-happy", "maria-happy" };

        /// <summary>
        /// Offsets the measured text by half the spare width. For example, a 130 px wide name gives
        /// 280 + (730 - 130) / 2 = 580.
        /// </summary>
        public static void DrawCenteredAllyName(SpriteBatch sb, BattleAlly ally)
        {
            // Centred across the 730 px menu box that starts at x=280.
            sb.DrawString(TextWriterSpriteFont.font, ally.getName(), new Vector2(280 + (730 - TextWriterSpriteFont.font.MeasureString(ally.getName()).X) / 2, 220), Color.White);
        }

        /// <summary>
        /// The layout has a portrait at x=320, a stat column with labels at x=470 and values at
        /// x=610, and a level column with labels at 770 and values at 860, all on 40 px rows.
        /// Equipment sits below at y=500 and y=550.
        /// </summary>
        public static void DrawStatisticsPaneFor(SpriteBatch sb, int allyIndex)
        {
            BattleAlly ally = GlobalBattleHandler.getAlly(allyIndex);
            DrawCenteredAllyName(sb, ally);
            // The gold tint depends on the single game-wide bTunicOfGods flag, not on the ally
            // shown, so it applies to every ally's portrait.
            DrawCharacterIcon(sb, ally.getAllyType(), new Rectangle(320, 270, 115, 121), Color.White, StaticGameVariables.variables.bTunicOfGods);

            sb.DrawString(TextWriterSpriteFont.font, "HP", new Vector2(470, 270), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, ally.currentHP + "/" + ally.maxHP, new Vector2(610, 270), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "PP", new Vector2(470, 310), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, ally.currentPP + "/" + ally.maxPP, new Vector2(610, 310), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Attack", new Vector2(470, 350), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, ally.getAttack(false).ToString(), new Vector2(610, 350), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Defence", new Vector2(470, 390), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, ally.getDefence(false).ToString(), new Vector2(610, 390), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Speed", new Vector2(470, 430), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, ally.saveGameSerSpeed.ToString(), new Vector2(610, 430), Color.White);

            sb.DrawString(TextWriterSpriteFont.font, "Level", new Vector2(770, 270), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, ally.level.ToString(), new Vector2(860, 270), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "EXP", new Vector2(770, 310), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, ally.expPoints.ToString(), new Vector2(860, 310), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Next", new Vector2(770, 350), Color.White);
            // Shows the value getExpNeededForNextLevel returns, with no arithmetic against
            // expPoints here.
            sb.DrawString(TextWriterSpriteFont.font, ally.getExpNeededForNextLevel().ToString(), new Vector2(860, 350), Color.White);

            sb.DrawString(TextWriterSpriteFont.font, "Weapon", new Vector2(320, 500), Color.White);
            // getEquip turns a null weapon or armour id into the "nothing" item, so getName never
            // runs on a missing item.
            sb.DrawString(TextWriterSpriteFont.font, getEquip(ally.getEquipWeapon()).getName(), new Vector2(460, 500), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, "Armour", new Vector2(320, 550), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, getEquip(ally.getEquipArmour()).getName(), new Vector2(460, 550), Color.White);
        }

        public static void DrawEquipmentPaneFor(SpriteBatch sb, int allyIndex)
        {
            BattleAlly ally = GlobalBattleHandler.getAlly(allyIndex);
            // Both pieces are looked up once and reused for the bonus lines and the name rows
            // below.
            ItemEquip weapon = getEquip(ally.getEquipWeapon());
            ItemEquip armour = getEquip(ally.getEquipArmour());
            DrawCenteredAllyName(sb, ally);

            // Each piece's own bonuses; an empty slot is the "nothing" item, whose zero bonuses
            // draw nothing.
            sb.DrawString(TextWriterSpriteFont.font, "Weapon bonuses:", new Vector2(320, 270), Color.White);
            // The five modifiers are passed in the order hp, pp, attack, defence, speed, which
            // DrawStatDeltas takes as separate arguments.
            ShopMenuHandler.DrawStatDeltas(sb, 320, 310, weapon.hpMod, weapon.ppMod, weapon.attackMod, weapon.defenceMod, weapon.speedMod);
            sb.DrawString(TextWriterSpriteFont.font, "Armour bonuses:", new Vector2(320, 350), Color.White);
            ShopMenuHandler.DrawStatDeltas(sb, 320, 390, armour.hpMod, armour.ppMod, armour.attackMod, armour.defenceMod, armour.speedMod);

            // Rows sit 15 px above the caller's arrow at (360, 460 + 40 * row).
            sb.DrawString(TextWriterSpriteFont.font, "Back", new Vector2(400, 445), Color.White);
            // These rows match arrow rows 1 and 2 (arrow y 500 and 540), with Back as row 0 at
            // arrow y 460.
            sb.DrawString(TextWriterSpriteFont.font, weapon.getName(), new Vector2(400, 485), Color.White);
            sb.DrawString(TextWriterSpriteFont.font, armour.getName(), new Vector2(400, 525), Color.White);
        }

        public static void DrawCharacterIcon(SpriteBatch sb, BattleAlly.AllyType type, Rectangle dest, Color tint, bool tunicOfGods)
        {
            if (tunicOfGods)
            {
                // Multiplies the channels of the tint with Gold's channels. A White tint is
                // (1,1,1,1), so the result is exactly Gold; a darker tint gives a proportionally
                // darker gold.
                tint = new Color(tint.ToVector4() * Color.Gold.ToVector4());
            }
            // The enum value is used directly as an array index, so an AllyType past the fourth
            // entry would throw IndexOutOfRangeException.
            sb.Draw(WorldSpriteHashtable.GetSprite(iconNames[(int)type]), dest, tint);
        }

        private static ItemEquip getEquip(string id)
        {
            // The cast assumes every id stored in an equip slot names an ItemEquip. Any other item
            // type makes it throw InvalidCastException.
            return (ItemEquip)ItemLookupTable.lookupItem(id == null ? "nothing" : id);
        }
    }
}
