using Microsoft.Xna.Framework.Input;
using RPGEngine.battle;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.shop;
using Xunit;

namespace RPGEngine.Tests
{
    [Collection("game")]
    public class ShopInnTests
    {
        readonly GameFixture fixture;
        readonly BattleAlly ann = new BattleAlly("Ann", 10, 100, 10, 10, 10, 1, 0, BattleAlly.AllyType.PLAYER, 0, 20);
        readonly BattleAlly liam = new BattleAlly("Liam", 5, 100, 10, 10, 10, 1, 0, BattleAlly.AllyType.LIAM_BATDEMON, 3, 20);

        public ShopInnTests(GameFixture fixture)
        {
            this.fixture = fixture;
            StaticGameVariables.variables = new GameVariables();
            GlobalBattleHandler.resetAllyList();
            GlobalBattleHandler.addAlly(ann);
            GlobalBattleHandler.addAlly(liam);
            fixture.EndLeftoverScenes();
        }

        /// <summary>
        /// The party on the map with the player facing the tile above, money in hand.
        /// </summary>
        void StandBelow(MapID id, int x, int y, int money)
        {
            StaticGameVariables.addMoney(money);
            MapGenerator.loadSavedGameMap(id, x, y + 1);
            Game1.currentState = Game1.GameState.OVERWORLD;
            fixture.Frames(2);
            fixture.Press(Buttons.DPadUp);
        }

        /// <summary>
        /// The stock as the shop counter sets it, over the shop's map, then the dim-in.
        /// </summary>
        void OpenShop(params string[] stock)
        {
            MapGenerator.loadSavedGameMap(MapID.SHOP_PRELUDE, 6, 6);
            ShopMenuHandler.resetShopUI();
            foreach (string item in stock)
                ShopMenuHandler.addSaleItem(item);
            Game1.currentState = Game1.GameState.SHOP;
            fixture.Frames(20);
        }

        /// <summary>
        /// Talks to what is above the player and answers every line with A until the party is healed,
        /// then lets the fade end without pressing anything.
        /// </summary>
        void RestUntilHealed()
        {
            fixture.Press(Buttons.A);
            Assert.True(fixture.RunUntil(() => ann.currentHP == ann.maxHP, Buttons.A));
            Assert.True(fixture.RunUntil(() => !GlobalWorldMapHandler.getMovementLocked()));
        }

        [Fact]
        public void BuyingAtTheCounterPutsTheItemInTheBagOfWhoeverCarriesItAndTakesThePrice()
        {
            StandBelow(MapID.SHOP_PRELUDE, 6, 5, 40);
            // Another shop's map built afterwards, as the save screen builds its previews, leaves
            // this counter's stock as it is.
            MapGenerator.getAllocatedNewMapForID(MapID.SHOP_NERO);
            fixture.Press(Buttons.A);
            Assert.True(fixture.RunUntil(() => Game1.currentState == Game1.GameState.SHOP, Buttons.A));
            fixture.Frames(20);

            // Buy, the potion for 30, carried by the second ally.
            fixture.Press(Buttons.A, 2);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);

            Assert.Equal(10, StaticGameVariables.getMoney());
            Assert.Equal(new[] { "tinypotion" }, liam.getItemList().Serialize());
            Assert.Equal(0, ann.getItemList().getItemCount());
        }

        [Fact]
        public void TheShopRefusesAnItemTheMoneyDoesNotCoverAndACarrierWithAFullBag()
        {
            StaticGameVariables.addMoney(40);
            for (int i = 0; i < 12; i++)
                ann.getItemList().addItem("biscuit");
            OpenShop("tinypotion", "biscuit");

            // The biscuit for 55, then the potion for 30: the first ally, then the second.
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadUp);
            fixture.Press(Buttons.A, 2);
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);

            Assert.Equal(10, StaticGameVariables.getMoney());
            Assert.Equal(new[] { "tinypotion" }, liam.getItemList().Serialize());
            Assert.Equal(12, ann.getItemList().getItemCount());
        }

        [Fact]
        public void SellingPaysHalfThePriceRoundedDownAndTakesTheItemFromTheChosenAlly()
        {
            ann.getItemList().addItem("biscuit");
            liam.getItemList().addItem("biscuit");
            OpenShop("tinypotion");

            // Sell, the second ally, the biscuit bought for 55, Yes.
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            fixture.Press(Buttons.DPadRight);
            fixture.Press(Buttons.A, 3);

            Assert.Equal(27, StaticGameVariables.getMoney());
            Assert.Equal(0, liam.getItemList().getItemCount());
            Assert.Equal(1, ann.getItemList().getItemCount());
        }

        [Fact]
        public void PayingTheInnKeeperHealsThePartyAndTakesTheFee()
        {
            StandBelow(MapID.INN_PRELUDE, 7, 5, 10);
            // The same holds for another inn's fee.
            MapGenerator.getAllocatedNewMapForID(MapID.INN_NERO);

            RestUntilHealed();

            Assert.Equal(3, StaticGameVariables.getMoney());
            Assert.Equal(100, liam.currentHP);
            Assert.Equal(20, ann.currentPP);
            Assert.Equal(20, liam.currentPP);
        }

        [Fact]
        public void TheInnTakesNothingAndHealsNobodyWhenTheAnswerIsNoOrTheMoneyIsShort()
        {
            StandBelow(MapID.INN_PRELUDE, 7, 5, 10);
            // The question writes itself out; the box starts on Yes.
            fixture.Press(Buttons.A);
            Assert.True(fixture.RunUntil(() => TextOverlay.getYesNoBoxActive(), 0, 600));
            fixture.Press(Buttons.DPadDown);
            fixture.Press(Buttons.A);
            Assert.True(fixture.RunUntil(() => !GlobalWorldMapHandler.getMovementLocked(), 0, 100));
            Assert.Equal(10, StaticGameVariables.getMoney());

            // The fee is 7.
            StaticGameVariables.addMoney(-5);
            fixture.Press(Buttons.A);
            Assert.True(fixture.RunUntil(() => !GlobalWorldMapHandler.getMovementLocked(), Buttons.A));

            Assert.Equal(5, StaticGameVariables.getMoney());
            Assert.Equal(10, ann.currentHP);
            Assert.Equal(0, ann.currentPP);
        }

        [Fact]
        public void ABedHealsThePartyForFreeEveryTime()
        {
            StandBelow(MapID.HAUNTED_HOUSE_INN_AND_SHOP, 12, 4, 10);

            // All the beds share one scene, which must start over.
            RestUntilHealed();
            ann.currentHP = 10;
            RestUntilHealed();

            Assert.Equal(10, StaticGameVariables.getMoney());
            Assert.Equal(100, liam.currentHP);
            Assert.Equal(20, ann.currentPP);
        }
    }
}
