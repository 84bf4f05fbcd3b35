/*
 * Inn and shop counters, plus the inn's rest sequence. Querying an inn desk or shop counter copies
 * that counter's settings into static fields and starts a nested cutscene. That cutscene reads the
 * statics as its scene IDs advance, so the values must stay unchanged until it finishes. The inn
 * scene asks for confirmation, checks and deducts the cost, says good night and then runs
 * CutsceneInnHeal, which fades out, heals, optionally moves the party and fades back in. The shop
 * scene shows a greeting, then fills the shop menu and switches the game state to the shop.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;

namespace RPGEngine.overworld.objects
{
    public class WorldMapInnKeeperQuery : WorldMapObject
    {
        /// <summary>
        /// These are static; each desk sets them from its own cost and zombie flag when queried,
        /// before its inn scene starts.
        /// </summary>
        public static int innCost;
        public static bool zombie;

        private int deskCost;
        private bool deskZombie;

        /// <summary>
        /// Cost and the zombie flag are kept per desk, so several desks on one map can charge and
        /// speak differently.
        /// </summary>
        public WorldMapInnKeeperQuery(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int cost, bool isZombie) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            deskCost = cost;
            deskZombie = isZombie;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        /// <summary>
        /// The copy must come first because InnScene has no link to the desk; it reads innCost and
        /// zombie directly in scenes 0, 2, 3 and 4.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            innCost = deskCost;
            zombie = deskZombie;
            GlobalCutsceneHandler.startTopLevelCutscene(new InnScene());
            return true;
        }


        /// <summary>
        /// Scene order is 0 question, 1 decision, 2 price check, 3 payment, 4 good night, 5 heal
        /// and 6 done. A no or an unaffordable price ends it early.
        /// </summary>
        class InnScene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0:
                        {
                            // Scene 0 asks a yes/no question with the money box shown beside it.
                            // The money box is hidden again at the start of scene 1 whatever the
                            // answer.
                            CutsceneTextWithChoice choice = new CutsceneTextWithChoice(TextOverlay.Background.NORMAL_BG, "Receptionist");

                            if (zombie)
                            {
                                // The price is inserted into the text as a whole number after the
                                // pound sign.
                                choice.addSimpleLine("Want to stay? Give £ "+innCost+".");
                                choice.addSimpleLine("Good sleeeep...");
                            }
                            else
                            {
                                choice.addSimpleLine("Welcome! A one-night stay costs £ "+innCost+".");
                                choice.addSimpleLine("Would you like to make a reservation for tonight?");
                            }
                            
                            addToScene(choice);

                            TextOverlay.setMoneyBoxActive(true);
                        }
                        break;
                    case 1:
                        TextOverlay.setMoneyBoxActive(false);
                        // A no ends the cutscene here; a yes falls through so scene 2 can check
                        // the price.
                        if (!YesNoChoiceBox.getDecision())
                        {
                            setCutsceneDone();
                            return;
                        }
                        break;
                    case 2:
                        // check if the player has enough money to afford the stay
                        if (!StaticGameVariables.canAfford(innCost))
                        {
                            // Only the refusal is shown here. Scene 3 repeats the affordability
                            // check, finds the same shortfall and ends the cutscene without
                            // charging.
                            CutsceneText cannotAfford = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Receptionist");

                            if (zombie)
                            {
                                cannotAfford.addSimpleLine("No money... you give brain instead?");
                                cannotAfford.addSimpleLine("Braaaaaiiinnnsss...");
                            }
                            else
                            {
                                cannotAfford.addSimpleLine("Sorry, you don't have enough money to stay here.");
                            }

                            addToScene(cannotAfford);
                            
                            return;
                        }
                        break;
                    case 3:
                        // only deduct from savefile money if the player can afford the inn
                        if (StaticGameVariables.canAfford(innCost))
                        {
                            // Payment adds the negated cost, so a cost of 40 takes 40 from the
                            // player's money.
                            StaticGameVariables.addMoney(innCost * -1);
                        }
                        else
                        { // end scene if inn was unaffordable
                            setCutsceneDone();
                            return;
                        }
                        break;
                    case 4:
                        {
                            CutsceneText goodNight = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Receptionist");

                            // Zombie desks use one fixed line and do not advance the joke counter.
                            if (zombie)
                            {
                                goodNight.addSimpleLine("Have a good braaaaaiiinnnsss...");
                            }
                            else
                            {
                                // currentInnJoke selects one of seven lines, and a value outside
                                // 0–6 adds no line.
                                switch (StaticGameVariables.variables.currentInnJoke)
                                {
                                    case 0:
                                        goodNight.addSimpleLine("Thanks! Oh, and the toilet is broken, but feel free to use");
                                        goodNight.addSimpleLine("the kitchen sink instead.");
                                        break;
                                    case 1:
                                        goodNight.addSimpleLine("Thanks! I was worried about lost business ever since our");
                                        goodNight.addSimpleLine("last guest was murdered here.");
                                        break;
                                    case 2:
                                        goodNight.addSimpleLine("Thanks! And don't worry, you'll get used to the room's");
                                        goodNight.addSimpleLine("smell in no time.");
                                        break;
                                    case 3:
                                        goodNight.addSimpleLine("Thanks! And don't worry about the rodents. They steal");
                                        goodNight.addSimpleLine("your food, but in exchange they tidy your room.");
                                        break;
                                    case 4:
                                        goodNight.addSimpleLine("Thanks! To make sure you have a peaceful night's sleep,");
                                        goodNight.addSimpleLine("we disabled the smoke alarm. We care for our guests!");
                                        break;
                                    case 5:
                                        goodNight.addSimpleLine("Thanks! And don't worry about the hidden cameras,");
                                        goodNight.addSimpleLine("they're just filming a new reality show.");
                                        break;
                                    case 6:
                                        goodNight.addSimpleLine("Thanks! Make sure to shoo away the flesh-eating bugs");
                                        goodNight.addSimpleLine("from under the bedsheets.");
                                        break;
                                }
                                // Advances to the next joke for the next stay and wraps after the
                                // last. For example, 6 becomes (6 + 1) % 7 = 0, and an
                                // out-of-range 9 becomes 3.
                                StaticGameVariables.variables.currentInnJoke = (byte)((StaticGameVariables.variables.currentInnJoke + 1) % 7);
                            }

                            addToScene(goodNight);
                        }
                        break;
                    case 5:
                        // The heal is given Point(15, 2), so after healing the party is moved to
                        // that tile.
                        addToScene(new CutsceneInnHeal(new Point(15, 2)));
                        break;
                    case 6:
                        setCutsceneDone();
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Decoration only: it draws a pound-sign sprite inset on its tile and overrides neither
    /// collision nor queries.
    /// </summary>
    public class WorldMapCounterShopSign : WorldMapObject
    {
        public WorldMapCounterShopSign(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {

        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("counter-poundsign"), new Rectangle(pixelBounds.X + 16, pixelBounds.Y + 30, 58, 54), Color.White);
        }
    }

    /// <summary>
    /// The rest sequence is fade out, a 500 delay, heal with the piano sound and a 4800 delay, fade
    /// in, then restore the music and remove the screen fade.
    /// </summary>
    public class CutsceneInnHeal : CutsceneCutscene
    {
        private bool isMoving;
        private Point moveTo;

        /// <summary>
        /// With no point the party stays where it is. Passing a point turns moving on and stores
        /// the target tile.
        /// </summary>
        public CutsceneInnHeal(Point? moveTo = null)
        {
            this.isMoving = moveTo.HasValue;
            if (isMoving)
                this.moveTo = moveTo.Value;
        }

        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0: // fade out
                    audio.MusicHandler.fadeOutOverworldSong();
                    addToScene(new CutsceneScreenTransition(35, true, false));
                    break;
                case 1: // delay a bit
                    addToScene(new CutsceneTimeDelay(500));
                    break;
                case 2: // heal party
                    {
                        // Healing, the sound and the delay happen whether or not the party is
                        // moved.
                        battle.GlobalBattleHandler.doFullPartyHeal();

                        audio.MusicHandler.playSoundEffect("inn-piano");
                        addToScene(new CutsceneTimeDelay(4800));

                        // move party members somewhere if the player is in an inn
                        if (isMoving)
                        {
                            // Allies in slots 2 down to 0 are placed first and the player last,
                            // all on the same target tile. Each keeps its own width and height,
                            // and empty slots are skipped.
                            for (int i = 2; i >= 0; i--) // for priority, set in reverse order
                            {
                                if (overworld.GlobalWorldMapHandler.getAlly(i) != null)
                                {
                                    Rectangle allyPos = overworld.GlobalWorldMapHandler.getAlly(i).getObjectTileDimensions();
                                    
                                    overworld.GlobalWorldMapHandler.getAlly(i).setObjectTileDimensions(new Rectangle(moveTo.X, moveTo.Y, allyPos.Width, allyPos.Height));
                                    overworld.GlobalWorldMapHandler.getAlly(i).setFaceDirection(CharacterMovement.Direction.DOWN);
                                }
                            }

                            // The player also keeps its own width and height and ends up facing
                            // down like the allies.
                            Rectangle playerPos = overworld.GlobalWorldMapHandler.getPlayerObject().getObjectTileDimensions();
                            
                            overworld.GlobalWorldMapHandler.getPlayerObject().setObjectTileDimensions(new Rectangle(moveTo.X, moveTo.Y, playerPos.Width, playerPos.Height));
                            overworld.GlobalWorldMapHandler.getPlayerObject().setFaceDirection(CharacterMovement.Direction.DOWN);

                            overworld.GlobalWorldMapHandler.deleteAllyMovements();

                            // move camera to look at the player
                            overworld.WorldMap map = overworld.GlobalWorldMapHandler.getMap();
                            // The camera is centred on the target tile before scene 3, so the
                            // fade-in shows the party there.
                            map.setScreenRect(overworld.mapgeneration.MapGenerator.getCameraCenteredOn(map, moveTo.X, moveTo.Y));
                        }
                    }
                    break;
                case 3: // fade in
                    {
                        CutsceneScreenTransition fadein = new CutsceneScreenTransition(35, false, false); // make transition fade in
                        addToScene(fadein);
                    }
                    break;
                case 4: // end the scene
                    audio.MusicHandler.fadeInOverworldSong();
                    // Runs after the fade-in has played, just before the cutscene is marked done.
                    overworld.GlobalWorldMapHandler.removeScreenFade(); // remove the fade
                    setCutsceneDone();
                    break;
            }
        }
    }


    public class WorldMapShopKeeperQuery : WorldMapObject
    {
        /// <summary>
        /// These are static; each counter sets them from its own stock and greeting when queried,
        /// before its shop scene starts.
        /// </summary>
        protected static string[] forSale;
        protected static string[] initText;
        protected static bool sign;

        private string[] counterForSale;
        private string[] counterInitText;
        private bool counterSign;

        public WorldMapShopKeeperQuery(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, string[] initialText, string[] itemsForSale, bool isSign) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            counterInitText = initialText;
            counterForSale = itemsForSale;
            counterSign = isSign;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            // KeeperScene reads these statics rather than the counter, so they have to be set
            // before it starts.
            initText = counterInitText;
            forSale = counterForSale;
            sign = counterSign;
            GlobalCutsceneHandler.startTopLevelCutscene(new KeeperScene());
            return true;
        }

        /// <summary>
        /// Works only after forSale, initText and sign have been filled, as a counter query does.
        /// </summary>
        public class KeeperScene : CutsceneCutscene
        {
            protected override void onCutsceneSceneChange(int newSceneID)
            {
                switch (newSceneID)
                {
                    case 0: // show initial text
                        {
                            CutsceneText text;
                            // A sign shows no speaker name, while a staffed counter is labelled
                            // Shop Assistant.
                            if (sign)
                                text = new CutsceneText(TextOverlay.Background.SIGN, null);
                            else
                                text = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Shop Assistant");

                            // Lines are added in array order. An empty array gives a box with no
                            // lines, and a null array throws when Length is read.
                            for (int i = 0; i < initText.Length; i++)
                            {
                                text.addSimpleLine(initText[i]);
                            }
                            addToScene(text);
                        }
                        break;
                    case 1:
                        {
                            // no dialogue box, just the shop
                            shop.ShopMenuHandler.resetShopUI();
                            // Items are added after the reset, one per string, in array order.
                            for (int i = 0; i < forSale.Length; i++)
                            {
                                shop.ShopMenuHandler.addSaleItem(forSale[i]);
                            }
                            // Switching the game state hands control to the shop. This scene adds
                            // nothing itself, and scene 2 also does nothing before scene 3 ends
                            // the cutscene.
                            Game1.currentState = Game1.GameState.SHOP;
                        }
                        break;
                    case 2:
                        break;
                    case 3:
                        setCutsceneDone();
                        break;
                }
            }
        }
    }
}
