/*
 * Drives whole battles through the running game and checks their outcome on the combatants and on
 * global state. Each test builds a party and one enemy, fixes every random roll with FixedRoll,
 * switches the game into battle and steps frames until the ally's menu waits for input. Choose
 * then presses virtual-pad buttons through the menu, and Until runs frames, dismissing commentary,
 * until a condition holds. The roll given to Start picks the branch in each case, and Dispose puts
 * a fresh generator back so a fixed roll never outlives its test.
 */
using System;
using Microsoft.Xna.Framework.Input;
using RPGEngine.battle;
using RPGEngine.misc;
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using Xunit;

namespace RPGEngine.Tests
{
    /// <summary>
    /// The "game" collection hands every test class the same GameFixture, so these battles run one
    /// after another on the one shared Game1.
    /// </summary>
    [Collection("game")]
    public class BattleTests : IDisposable
    {
        readonly GameFixture fixture;

        public BattleTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// xUnit disposes the class instance after each test; SetRng writes a static field, so
        /// without this a fixed roll would steer every later test on the shared game.
        /// </summary>
        public void Dispose()
        {
            GameFixture.SetRng(new Random());
        }

        /// <summary>
        /// Builds a player ally named Ann; across these tests only HP, defence, speed, level,
        /// experience and current PP vary.
        /// </summary>
        static BattleAlly Ally(int hp, int defence, int speed, int level = 1, uint exp = 0, int pp = 10)
        {
            return new BattleAlly("Ann", hp, 100, 10, defence, speed, level, exp, BattleAlly.AllyType.PLAYER, pp, 10);
        }

        /// <summary>
        /// Starts the battle as the game does and dismisses the greeting, up to the ally's menu.
        /// </summary>
        void Start(BattleAlly ally, BattleEnemy enemy, double roll, bool canRun = true, BattleAlly second = null)
        {
            // Set first, so any roll taken while the battle machine is built already lands on the
            // fixed fraction; 0.7 makes Next(10) return 7.
            GameFixture.SetRng(new GameFixture.FixedRoll(roll));
            // A fresh GameVariables on each start keeps money, chests and the saved map from
            // leaking between battles, so anything a test sets there must come after Start.
            StaticGameVariables.variables = new GameVariables();
            GlobalBattleHandler.resetAllyList();
            GlobalBattleHandler.addAlly(ally);
            if (second != null)
                GlobalBattleHandler.addAlly(second);
            // Loads an overworld map at tile 37,4, so the overworld has a map when a battle ends.
            MapGenerator.loadSavedGameMap(MapID.FOREST_WATER_MAZE_OVER, 37, 4);
            // canRun false makes the machine refuse a run, as the boss-fight case of the running
            // test checks.
            GlobalBattleHandler.machine = new BattleStateMachine(canRun);
            GlobalBattleHandler.machine.enemies.Add(enemy);
            Game1.currentState = Game1.GameState.BATTLE;
            Assert.True(Until(MenuOpen));
        }

        static bool MenuOpen()
        {
            BattleStateMachine machine = GlobalBattleHandler.machine;
            // The menu counts as open only while it exists and still waits for a choice; getIsDone
            // turns true once an action is picked.
            return machine != null && machine.playerMenu != null && !machine.playerMenu.getIsDone();
        }

        /// <summary>
        /// Runs frames, pressing A only while commentary waits to be dismissed, so no press lands
        /// on a menu.
        /// </summary>
        bool Until(Func<bool> condition, int maxFrames = 3000)
        {
            // maxFrames counts loop passes, not frames: a pass that presses A runs two frames, so
            // the limit can stretch past the number given.
            for (int i = 0; i < maxFrames && !condition(); i++)
            {
                BattleStateMachine machine = GlobalBattleHandler.machine;
                TextWriter text = machine == null ? null : machine.getTextCommentary();
                if (text != null && !text.getIsDismissed() && machine.playerMenu == null && i % 4 == 0)
                    fixture.Press(Buttons.A);
                else
                    fixture.Frames(1);
            }
            return condition();
        }

        /// <summary>
        /// Presses down to the action's row of the menu and A, then A for each further choice.
        /// </summary>
        void Choose(int row, int furtherChoices = 1)
        {
            // Choose(0) presses no direction, and Choose(3, 0) presses down three times before any
            // A.
            fixture.Press(Buttons.DPadDown, row);
            // One A picks the action and each further choice adds one: Choose(1, 2) presses A
            // three times, for the menu, the ability and the target.
            fixture.Press(Buttons.A, 1 + furtherChoices);
        }

        [Fact]
        public void AnAttackHitsTheChosenEnemyForTheSwordsDamage()
        {
            BattleAlly ally = Ally(100, 10, 20);
            BattleEnemy rat = new EnemyCuriousRat(500, 200);
            Start(ally, rat, 0.7);
            // The expected blow comes from the rat's own damageFormula with the ally's attack and
            // power 30; the test relies on the battle dealing exactly that.
            int damage = rat.damageFormula(ally.getAttack(true), 30);

            Choose(0);
            Assert.True(Until(MenuOpen));

            // 27 is the rat's HP while unhurt, as the refused-ability test asserts.
            Assert.Equal(27 - damage, rat.currentHP);
        }

        [Fact]
        public void AnAbilityCostsItsPPAndHitsWithItsOwnPower()
        {
            BattleAlly ally = Ally(100, 10, 20, 4, 200);
            BattleEnemy rat = new EnemyCuriousRat(500, 200);
            Start(ally, rat, 0.7);
            // Power 75 is the ability's own, in place of the plain attack's 30.
            int damage = rat.damageFormula(ally.getAttack(true), 75);

            Choose(1, 2);
            Assert.True(Until(MenuOpen));

            // The ability took 7 of the ally's 10 PP.
            Assert.Equal(3, ally.currentPP);
            Assert.Equal(27 - damage, rat.currentHP);
        }

        [Fact]
        public void AnAbilityBeyondThePPLeftIsRefusedAtTheMenuAndAgainWhenTheTurnComes()
        {
            // Six PP, one short of the 7 the ability costs.
            BattleAlly ally = Ally(100, 10, 20, 4, 200, 6);
            BattleEnemy rat = new EnemyCuriousRat(500, 200);
            Start(ally, rat, 0.7);

            Choose(1, 2);
            // Ten frames give the refusal time to play out; the menu still waits, so the choice
            // was not taken.
            fixture.Frames(10);
            Assert.False(GlobalBattleHandler.machine.playerMenu.getIsDone());

            // Back to the actions, the cursor still on Abilities: the PP is there when chosen
            // but gone when the turn comes.
            fixture.Press(Buttons.B);
            // PP is raised only for the moment of choosing and cut back before the turn resolves,
            // so only the turn-time check can stop the ability.
            ally.currentPP = 10;
            Choose(0, 2);
            ally.currentPP = 6;
            Assert.True(Until(MenuOpen));

            // No PP spent and no HP lost: the ability was refused again when the turn came.
            Assert.Equal(6, ally.currentPP);
            Assert.Equal(27, rat.currentHP);
        }

        [Fact]
        public void AnItemHealsTheChosenAllyAndIsUsedUpWhileOneUnusableInBattleCannotBePicked()
        {
            BattleAlly ally = Ally(10, 10, 20);
            // The sword goes in first, ahead of the potion in the item list.
            ally.getItemList().addItem("forestsword");
            ally.getItemList().addItem("tinypotion");
            Start(ally, new EnemyCuriousRat(500, 200), 0.7);

            // The second A lands on the sword, which stays unpicked.
            Choose(2);
            // Right moves off the sword; then one A picks the potion and one picks the ally.
            fixture.Press(Buttons.DPadRight);
            fixture.Press(Buttons.A, 2);
            Assert.True(Until(MenuOpen));

            // Healed from 10 to 25, and only the sword is left in the list.
            Assert.Equal(25, ally.currentHP);
            Assert.Equal(new[] { "forestsword" }, ally.getItemList().Serialize());
        }

        [Fact]
        public void DefendingRecoversPPAndSoftensTheEnemysBlowsThatTurn()
        {
            // Starts with 2 PP; the defend asserted below brings it to 4.
            BattleAlly ally = Ally(100, 2, 20, 1, 0, 2);
            Start(ally, new EnemyTapeworm(500, 200), 0.8);
            // The blow an unguarded ally would take, from the ally's damageFormula; the guarded
            // blow must fall strictly between 1 and one less than this.
            int unguarded = ally.damageFormula(5, 28);

            // Row 3 with no further choice: defending needs no target.
            Choose(3, 0);
            Assert.True(Until(MenuOpen));

            Assert.Equal(4, ally.currentPP);
            Assert.InRange(100 - ally.currentHP, 1, unguarded - 1);
        }

        [Fact]
        public void RunningEndsTheBattleOnALowRollButNotOnAHighOneAndNeverInABossFight()
        {
            // At 0.3 the run succeeds and the game returns to the overworld.
            Start(Ally(100, 10, 20), new EnemyTapeworm(500, 200), 0.3);
            Choose(4, 0);
            Assert.True(Until(() => Game1.currentState == Game1.GameState.OVERWORLD));
            Assert.Equal(BattleStateMachine.BattleResult.RUN, GlobalBattleHandler.battleResult);

            // Start builds a new machine, so each of the three attempts is a separate battle; at
            // 0.6 the run fails and the menu comes back.
            Start(Ally(100, 10, 20), new EnemyTapeworm(500, 200), 0.6);
            Choose(4, 0);
            Assert.True(Until(MenuOpen));
            Assert.Equal(BattleStateMachine.BattleResult.IN_PROGRESS, GlobalBattleHandler.battleResult);

            // The same low roll with canRun false: the menu keeps waiting and the state never
            // leaves BATTLE.
            Start(Ally(100, 10, 20), new EnemyTapeworm(500, 200), 0.3, false);
            Choose(4, 0);
            fixture.Frames(10);
            Assert.False(GlobalBattleHandler.machine.playerMenu.getIsDone());
            Assert.Equal(Game1.GameState.BATTLE, Game1.currentState);
        }

        [Fact]
        public void TheOrbOfImpurityPoisonsAnAllyNotStandingGuardAndThePoisonHurtsAfterItsNextAction()
        {
            BattleAlly ally = Ally(100, 20, 60);
            // Roll 0.2 steers the orb channeler to its orb of impurity; the first battle defends
            // against it, the second attacks.
            Start(ally, new EnemyOrbChanneler(500, 200), 0.2);
            Choose(3, 0);
            Assert.True(Until(MenuOpen));
            Assert.Equal(BattleCombatant.StatusEffect.NONE, ally.getCurrentStatus());

            ally = Ally(100, 20, 60);
            Start(ally, new EnemyOrbChanneler(500, 200), 0.2);
            Choose(0);
            Assert.True(Until(MenuOpen));
            Assert.Equal(BattleCombatant.StatusEffect.POISON, ally.getCurrentStatus());
            // Poisoned but still at full HP: the poison has not yet hurt.
            Assert.Equal(100, ally.currentHP);

            Choose(0);
            Assert.True(Until(() => ally.currentHP < 100));
            // With integer division the poison takes 100 / 15 + 1 = 6 + 1 = 7 HP, leaving 93.
            Assert.Equal(100 - (100 / 15 + 1), ally.currentHP);
        }

        [Fact]
        public void TheOrbOfSlothPutsEvenAGuardingAllyToSleepAndItsNextTurnIsLost()
        {
            BattleAlly ally = Ally(100, 20, 60);
            BattleEnemy orbs = new EnemyOrbChanneler(500, 200);
            // Roll 0.1 picks the orb of sloth, and the defend chosen below does not stop it.
            Start(ally, orbs, 0.1);
            Choose(3, 0);
            Assert.True(Until(MenuOpen));
            Assert.Equal(BattleCombatant.StatusEffect.SLEEP, ally.getCurrentStatus());

            Choose(0);
            Assert.True(Until(MenuOpen));
            // 160 is the orbs' HP while unhurt; unchanged means the sleeping ally's attack never
            // happened.
            Assert.Equal(160, orbs.currentHP);

            // The sleep rolled 2, so the ally wakes on its second turn and acts.
            Choose(0);
            Assert.True(Until(MenuOpen));
            Assert.True(orbs.currentHP < 160);
        }

        [Fact]
        public void AWinPaysExperienceAndMoneyAndLevelsUpTheLivingAlliesOnly()
        {
            BattleAlly ally = Ally(100, 20, 60);
            // Liam joins with 0 HP, so he is fallen for the whole battle.
            BattleAlly fallen = new BattleAlly("Liam", 0, 25, 9, 8, 13, 1, 0, BattleAlly.AllyType.LIAM_BATDEMON, 12, 12);
            BattleEnemy orbs = new EnemyOrbChanneler(500, 200);
            // One HP left, so the first attack wins.
            orbs.currentHP = 1;
            Start(ally, orbs, 0.5, true, fallen);

            Choose(0);
            Assert.True(Until(() => Game1.currentState == Game1.GameState.OVERWORLD));

            Assert.Equal(BattleStateMachine.BattleResult.WIN, GlobalBattleHandler.battleResult);
            Assert.Equal(190, StaticGameVariables.getMoney());
            // 671, plus up to a tenth for a quick win (which depends on the clock).
            Assert.InRange(ally.expPoints, 671u, 738u);
            // Enough experience to climb from level 1 to level 6, with max HP rising above 100.
            Assert.Equal(6, ally.level);
            Assert.True(ally.maxHP > 100);
            // The fallen ally gains neither experience nor levels.
            Assert.Equal(0u, fallen.expPoints);
            Assert.Equal(1, fallen.level);
        }

        [Fact]
        public void ALossTakesThePartyHealedToTheSavedMapWithTheBattlesItemsAndExperienceUndone()
        {
            // One HP and defence 1, 30 experience, a 40 HP and 10 PP maximum: the tapeworm's first
            // blow ends the party.
            BattleAlly ally = new BattleAlly("Ann", 1, 40, 10, 1, 20, 2, 30, BattleAlly.AllyType.PLAYER, 3, 10);
            ally.getItemList().addItem("tinypotion");
            Start(ally, new EnemyTapeworm(500, 200), 0);
            // Set after Start, which replaces GameVariables; the loss sends the party to this
            // saved map at tile 15,6.
            StaticGameVariables.variables.savedMap = MapID.BEGINNING_MAP;
            StaticGameVariables.variables.savedMapX = 15;
            StaticGameVariables.variables.savedMapY = 6;

            // Uses the potion on the ally before losing, so the test can see its use undone.
            Choose(2, 2);
            Assert.True(Until(() => Game1.currentState == Game1.GameState.OVERWORLD));

            Assert.Equal(BattleStateMachine.BattleResult.LOSS, GlobalBattleHandler.battleResult);
            Assert.Equal(MapID.BEGINNING_MAP, GlobalWorldMapHandler.getMap().getMapID());
            Microsoft.Xna.Framework.Rectangle at = GlobalWorldMapHandler.getPlayerObject().getObjectTileDimensions();
            Assert.Equal(15, at.X);
            Assert.Equal(6, at.Y);
            // HP and PP are back at their maxima of 40 and 10, the potion is back in the list, and
            // experience is 18 after starting at 30.
            Assert.Equal(40, ally.currentHP);
            Assert.Equal(10, ally.currentPP);
            Assert.Equal(new[] { "tinypotion" }, ally.getItemList().Serialize());
            Assert.Equal(18u, ally.expPoints);
        }
    }
}
