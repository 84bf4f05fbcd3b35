/*
 * Drives the in-game menu with virtual-pad presses. Each test builds a party, stands it on an inn
 * map, opens the menu with Start and steps through its pages, then checks equipment, items,
 * healing abilities, the trial purchase error and the quit box through the allies and the menu's
 * private state. Each button sequence follows the menu's layout and wrap-around, and each Press
 * holds a button one frame and releases it the next.
 */
using System.Reflection;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using RPGEngine.battle;
using RPGEngine.gamemenu;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class MenuTests
    {
        readonly GameFixture fixture;

        public MenuTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Every ally has 20 of 20 PP and the same other stats; only name, type, current HP and
        /// level vary.
        /// </summary>
        static BattleAlly Ally(string name, BattleAlly.AllyType type, int hp = 40, int level = 1)
        {
            return new BattleAlly(name, hp, 100, 10, 10, 10, level, 0, type, 20, 20);
        }

        /// <summary>
        /// The party on an inn floor, then Start from the overworld and the dim-in.
        /// </summary>
        void OpenMenu(params BattleAlly[] party)
        {
            // A fresh GameVariables and ally list, so the party is exactly the allies given.
            StaticGameVariables.variables = new GameVariables();
            GlobalBattleHandler.resetAllyList();
            foreach (BattleAlly ally in party)
                GlobalBattleHandler.addAlly(ally);
            MapGenerator.loadSavedGameMap(MapID.INN_PRELUDE, 8, 8);
            // Clears cutscenes, text, fades and held buttons left by earlier tests before the
            // overworld gets a frame.
            fixture.EndLeftoverScenes();
            Game1.currentState = Game1.GameState.OVERWORLD;
            // Two overworld frames before Start, then twenty for the dim-in; the assertion fails
            // the test if the menu has not opened by then.
            fixture.Frames(2);
            fixture.Press(Buttons.Start);
            fixture.Frames(20);
            Assert.Equal(Game1.GameState.GAMEMENU, Game1.currentState);
        }

        static object Menu(string field)
        {
            // Reads a private static field of GameMenuHandler by name.
            return typeof(GameMenuHandler).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        void HoldBothTriggers()
        {
            // Both triggers together for three frames, then released for two, so the menu sees one
            // joint press.
            fixture.Pad.Hold(Buttons.LeftTrigger | Buttons.RightTrigger);
            fixture.Frames(3);
            fixture.Pad.Release(Buttons.LeftTrigger | Buttons.RightTrigger);
            fixture.Frames(2);
        }

        [Fact]
        public void TheEquipmentPageOfTheShownAllyUnequipsTheWeaponIntoTheBag()
        {
            BattleAlly ann = Ally("Ann", BattleAlly.AllyType.PLAYER);
            // Liam has fainted, and changing his gear does not bring him round.
            BattleAlly liam = Ally("Liam", BattleAlly.AllyType.LIAM_BATDEMON, 0);
            ann.setEquipWeapon("forestsword");
            liam.setEquipWeapon("leathergloves");
            OpenMenu(ann, liam);

            // Statistics, the second ally's page, the equipment page, the weapon row.
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadRight);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);

            // Liam's gloves went into his own bag, his attack is 10 with nothing equipped, he
            // stays at 0 HP, and Ann's sword is untouched.
            Assert.Null(liam.getEquipWeapon());
            Assert.Equal(new[] { "leathergloves" }, liam.getItemList().Serialize());
            Assert.Equal(10, liam.getAttack(false));
            Assert.Equal(0, liam.currentHP);
            Assert.Equal("forestsword", ann.getEquipWeapon());
        }

        [Fact]
        public void UnequippingAnEmptySlotAddsNothingAndAFullBagKeepsTheWeaponOn()
        {
            BattleAlly ann = Ally("Ann", BattleAlly.AllyType.PLAYER);
            ann.setEquipWeapon("forestsword");
            OpenMenu(ann);
            // Two presses of A: into Statistics and onto the first ally's equipment page.
            fixture.Press(Buttons.A, 2);

            // Up from Back wraps to the armour row.
            fixture.Press(Buttons.DPadUp);
            fixture.Press(Buttons.A);
            // The armour slot was empty, so the bag is still empty.
            Assert.Equal(0, ann.getItemList().getItemCount());

            // Twelve potions fill the bag, leaving the sword nowhere to go.
            for (int i = 0; i < 12; i++)
                ann.getItemList().addItem("tinypotion");
            fixture.Press(Buttons.DPadUp);
            fixture.Press(Buttons.A);
            // With no room, the weapon stays equipped and the bag keeps its 12.
            Assert.Equal("forestsword", ann.getEquipWeapon());
            Assert.Equal(12, ann.getItemList().getItemCount());
        }

        [Fact]
        public void TheItemsPageUsesAPotionOnAnAllyEquipsGivesAndThrowsAway()
        {
            BattleAlly ann = Ally("Ann", BattleAlly.AllyType.PLAYER);
            BattleAlly liam = Ally("Liam", BattleAlly.AllyType.LIAM_BATDEMON, hp: 5);
            ann.setEquipWeapon("forestsword");
            foreach (string item in new[] { "tinypotion", "royalsword", "biscuit", "custardpie" })
                ann.getItemList().addItem(item);
            OpenMenu(ann, liam);
            // Down to the Items entry, then two presses of A into the list.
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A, 2);

            // Use the potion on the second ally.
            fixture.Press(Buttons.A, 2);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A, 2);
            // The potion raised Liam from 5 to 20 HP.
            Assert.Equal(20, liam.currentHP);

            // Equip the sword; the old one goes back into the bag.
            fixture.Press(Buttons.A, 4);
            // The royal sword is on; the forest sword it replaced goes into the bag.
            Assert.Equal("royalsword", ann.getEquipWeapon());

            // Give the biscuit to the second ally.
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A, 2);

            // Throw away the pie: the box starts on No.
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadDown, 2);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadUp);
            fixture.Press(Buttons.A, 2);

            // Potion used, sword swapped, biscuit given and pie thrown: Ann's bag holds only the
            // forest sword, and her attack with the royal sword is 13.
            Assert.Equal(new[] { "forestsword" }, ann.getItemList().Serialize());
            Assert.Equal(new[] { "biscuit" }, liam.getItemList().Serialize());
            Assert.Equal(13, ann.getAttack(false));
        }

        [Fact]
        public void TheItemsPageRefusesGearTheAllyCantWearAFullReceiverAndATossAnsweredNo()
        {
            BattleAlly ann = Ally("Ann", BattleAlly.AllyType.PLAYER);
            BattleAlly liam = Ally("Liam", BattleAlly.AllyType.LIAM_BATDEMON);
            // Ann cannot wear the bicycle gloves, so the equip below is refused.
            ann.getItemList().addItem("bicyclegloves");
            // Liam's bag is filled to 12, so the give below is refused.
            for (int i = 0; i < 12; i++)
                liam.getItemList().addItem("tinypotion");
            OpenMenu(ann, liam);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A, 2);

            // Equip, give to the full bag, throw away and answer No.
            fixture.Press(Buttons.A, 3);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A, 2);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A, 2);

            // The gloves stay with Ann, no weapon is on, and Liam's bag still holds 12.
            Assert.Equal(new[] { "bicyclegloves" }, ann.getItemList().Serialize());
            Assert.Null(ann.getEquipWeapon());
            Assert.Equal(12, liam.getItemList().getItemCount());
        }

        [Fact]
        public void AHealingAbilityHealsTheChosenAllyAndCostsTheHealerPP()
        {
            BattleAlly ann = Ally("Ann", BattleAlly.AllyType.PLAYER, hp: 10);
            BattleAlly maria = Ally("Maria", BattleAlly.AllyType.MARIA_HEALER, level: 5);
            OpenMenu(ann, maria);
            // Down twice to the abilities entry and A, then Right to Maria's page.
            fixture.Press(Buttons.DPadDown, 2);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadRight);

            // Into the list, HP Heal, on the first ally.
            fixture.Press(Buttons.A, 3);

            // HP Heal raised Ann from 10 to 80 for 5 of Maria's 20 PP.
            Assert.Equal(80, ann.currentHP);
            Assert.Equal(15, maria.currentPP);
        }

        [Fact]
        public void ThePartyHealHealsEveryoneOnceAndAHealWithoutEnoughPPIsRefused()
        {
            BattleAlly ann = Ally("Ann", BattleAlly.AllyType.PLAYER, hp: 10);
            // Maria is at level 7 here, where the other healing test has level 5; Down from HP
            // Heal reaches HP Heal All.
            BattleAlly maria = Ally("Maria", BattleAlly.AllyType.MARIA_HEALER, hp: 20, level: 7);
            OpenMenu(ann, maria);
            fixture.Press(Buttons.DPadDown, 2);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadRight);
            fixture.Press(Buttons.A);

            // HP Heal All for 16 PP, then HP Heal for 5 with 4 left.
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A, 2);
            // Each ally healed once, Ann from 10 to 60 and Maria from 20 to 70, and 20 - 16 leaves
            // Maria 4 PP.
            Assert.Equal(60, ann.currentHP);
            Assert.Equal(70, maria.currentHP);
            Assert.Equal(4, maria.currentPP);

            fixture.Press(Buttons.DPadUp);
            fixture.Press(Buttons.A, 3);
            // With 4 PP the 5 PP heal is refused and nothing changes.
            Assert.Equal(60, ann.currentHP);
            Assert.Equal(4, maria.currentPP);
        }

        [Fact]
        public void PurchasingInTheTrialWithNobodySignedInEndsInTheNotSignedInError()
        {
            // Trial mode is set before the menu opens.
            Guide.IsTrialMode = true;
            OpenMenu(Ally("Ann", BattleAlly.AllyType.PLAYER));

            // Up from the top wraps to Return, then Purchase.
            fixture.Press(Buttons.DPadUp, 2);
            fixture.Press(Buttons.A);
            fixture.Frames(2);

            // With nobody signed in, the purchase ends in the marketplace error state with error
            // 1, and A goes back to the main menu.
            Assert.Equal("GUIDE_MARKETPLACE_ERROR", Menu("currentState").ToString());
            Assert.Equal(1, Menu("marketError"));
            fixture.Press(Buttons.A);
            Assert.Equal("MAIN_MENU", Menu("currentState").ToString());
        }

        [Fact]
        public void BothTriggersAskBeforeQuittingAndYesReturnsToTheTitle()
        {
            OpenMenu(Ally("Ann", BattleAlly.AllyType.PLAYER));

            // The box starts on Yes; No first.
            HoldBothTriggers();
            // Down to No keeps the menu open and the party intact.
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            Assert.Equal(Game1.GameState.GAMEMENU, Game1.currentState);
            Assert.Equal(1, GlobalBattleHandler.getAllyLength(true));

            HoldBothTriggers();
            // A on Yes returns to the title and empties the ally list.
            fixture.Press(Buttons.A);
            Assert.Equal(Game1.GameState.TITLESCREEN, Game1.currentState);
            Assert.Equal(0, GlobalBattleHandler.getAllyLength(true));
        }
    }
}
