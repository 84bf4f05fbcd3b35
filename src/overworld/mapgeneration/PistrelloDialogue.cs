/*
 * Sets up three Pistrello-area overworld characters: a treasure oracle, a guard and a king. The
 * oracle and the king override doQueryOnTile: each first lets the base query decide and, only if
 * it accepts, starts a top-level cutscene and reports the query as handled. Each cutscene runs
 * scene by scene through onCutsceneSceneChange, where a scene ID either adds one text box or ends
 * the cutscene. Flags in StaticGameVariables.variables record progress between visits and pick
 * which dialogue plays next. The guard only passes a fixed text array to its base class.
 */
using RPGEngine.overworld;
using RPGEngine.overworld.mapgeneration;
using RPGEngine.misc;
using RPGEngine.overworld.objects;
using RPGEngine.cutscene;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.battle;


namespace RPGEngine.overworld.mapgeneration
{
	/// <summary>
	/// Stationary-position oracle that counts unopened treasure chests and hands out a reward once
	/// none are left.
	/// </summary>
	public class PistrelloTreasureOracle: WorldMapNonPlayerObject
    {
		/// <summary>
		/// Compared with the king's constructor, 5 and 4 take the X and Y slots and true takes the
		/// wander slot, so the oracle always spawns at tile (5, 4) and may wander.
		/// </summary>
		public PistrelloTreasureOracle( WorldMapLayer layer): base(layer, 5, 4, CharacterFramesRef.pistrelloFemale2Frames, true)
        {
			setFaceDirection(CharacterMovement.Direction.LEFT);
        }
        /// <summary>
        /// When the base query rejects the tile, this returns false without starting anything;
        /// otherwise the cutscene starts and true tells the caller the query was consumed.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
			if (!base.doQueryOnTile(X, Y, queryFrom))
            {
				return false;
            }

			GlobalCutsceneHandler.startTopLevelCutscene( new QueryCutscene(this));
			return true;


        }
        private class QueryCutscene : CutsceneWanderingNPCQuery
        {
			/// <summary>
			/// Set in scene 1 and read again in scene 2, so it carries the chest count between
			/// scenes. It is only valid because scene 1 always runs before scene 2.
			/// </summary>
			private int unopenedChests;

			public QueryCutscene( WorldMapNonPlayerObject obj) : base(obj)
            {

            }
	        protected override void onCutsceneSceneChange(int newSceneID)
            {
				// The flag bTunicOfGods splits this into two paths. Before the reward, scenes 0–2
				// give the chest count, and scenes 2–4 can grant the reward. After the reward,
				// scenes 0–1 give the thank-you and the note, and scene 2 ends the cutscene.
				switch (newSceneID)
				{
					case 0:
						{
							CutsceneText cText = new CutsceneText(TextOverlay.Background.NORMAL_BG,"Treasure Oracle");

							if (StaticGameVariables.variables.bTunicOfGods)
							{								
								cText.addSimpleLine("Thanks for finding those treasures! I hope");
								cText.addSimpleLine("the treasure I found comes in handy for you!");
								cText.addSimpleLine("");
								cText.addSimpleLine("Oh! One more thing! Someone left a note at my");
								cText.addSimpleLine("door, I think it's addressed to you...");
							}
							else
							{ 
								cText.addSimpleLine("I may not look the part, but I am in fact a");
								cText.addSimpleLine("Treasure Oracle. I can sense unopened chests");
								cText.addSimpleLine("in the world.");
								cText.addSimpleLine("OK, here we go...");
								cText.addSimpleLine("Ommmmm.......");
							}
                            addToScene(cText);
						}
						break;

					case 1:

						if (StaticGameVariables.variables.bTunicOfGods)
						{
							CutsceneText cText = new CutsceneText(TextOverlay.Background.SIGN,null);

							cText.addSimpleLine("I hope you're the first to redeem it. Good luck.");
							// hyperButtonFreeCodeIndex selects one of four lines. The values 0, 1
							// and 2 each get their own line, and any other value, including
							// negatives, falls to the default.
							switch( StaticGameVariables.variables.hyperButtonFreeCodeIndex)
							{
								case 0:
								cText.addSimpleLine("REDEEM-CODE-PLACEHOLDER-1");
								break;
								case 1:
								cText.addSimpleLine("REDEEM-CODE-PLACEHOLDER-2");
								break;
								case 2:
								cText.addSimpleLine("REDEEM-CODE-PLACEHOLDER-3");
								break;
								default:
								cText.addSimpleLine("REDEEM-CODE-PLACEHOLDER-4");
								break;
							}
							cText.addSimpleLine("   Love, Sam Holloway");

							addToScene(cText);

						}
						else
						{
							// Reset before counting so that a count from an earlier pass can never
							// carry over.
							unopenedChests = 0;
							// Casts each integer from 0 through 31 to a TreasureChestID and checks
							// it. For example, if 29 of those 32 chests are open, unopenedChests
							// ends at 3.
							for (int i = 0; i < 32; i++)
							{
								if (!StaticGameVariables.variables.treasureChests.getTreasureChestOpen((TreasureChestID)i))
								{
									unopenedChests++;
								}
							}


							CutsceneText cText = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Treasure Oracle");

							// Uses <= rather than == so the reward branch is the only path
							// whenever the count is not positive. Scene 2 repeats this same test
							// to decide whether to grant the item.
							if (unopenedChests <= 0)
							{

								cText.addSimpleLine("Oh my! There are no chests left unopened!");
								cText.addSimpleLine("This is fantastic! Here, let me give you this.");
							}
        					else
							{
								// Builds a coloured line so the number stands out in Tomato
								// between white text. For example, a count of 3 shows as "There
								// are 3 chests left unopened in the".
								TextWriterLine line = new TextWriterLine();
					        	line.Add(new ColourText(Color.White,"There are "));
					        	line.Add(new ColourText(Color.Tomato,unopenedChests.ToString()));
					        	line.Add(new ColourText(Color.White," chests left unopened in the"));

								cText.addComplexLine(line);
								cText.addSimpleLine("world.");
								cText.addSimpleLine("");
								cText.addSimpleLine("I love completeness, so if you find them all, I'll");
								cText.addSimpleLine("give you something great.");
							}

                            addToScene(cText);

						}

						break;
					case 2:
						// Reached with the flag already set only on a return visit after the
						// reward. In that case the note was shown in scene 1 and nothing more
						// follows.
						if (StaticGameVariables.variables.bTunicOfGods)
						{
							setCutsceneDone();
						}
						else if (unopenedChests <= 0)
						{

							// Returns null when no ally can take the item, and the item is then
							// not given.
							BattleAlly ally = GlobalBattleHandler.addItemToFirstFreeAlly("suckshitcthulhu");
							CutsceneText cText = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);

							if (ally == null)
							{

								cText.addSimpleLine("Nobody has enough room to carry new items.");
							}
							else
							{
								// The flag is set only after an ally actually took the item. With
								// a full inventory it stays false, so scene 3 ends the cutscene
								// and the player can return and try again.
								StaticGameVariables.variables.bTunicOfGods = true;

								cText.addSimpleLine("You were given the Tunic of Gods!");
								cText.addSimpleLine(ally.getName() + " took it.");
							}

							addToScene(cText);
						}
                        else
                        {
                            setCutsceneDone();
                        }
                            break;
					case 3:
						{
                            // By this point the flag is true only if scene 2 just granted the
                            // tunic, because a flag that was already set ended the cutscene in
                            // scene 2. So these lines appear only on the visit when the reward is
                            // given.
                            if (!StaticGameVariables.variables.bTunicOfGods)
                            {
                                setCutsceneDone();
                            }
                            else
                            {
                                CutsceneText cText2 = new CutsceneText(TextOverlay.Background.NORMAL_BG, "Treasure Oracle");
                                cText2.addSimpleLine("I'll also add a little souvenir to your save file.");
                                cText2.addSimpleLine("Make sure to save!");

                                addToScene(cText2);
                            }

						}
						break;
					// Reached only after the souvenir text from scene 3 has been shown.
					case 4:
						setCutsceneDone();
						break;

				}
				
            }

		}


		
	}

	/// <summary>
	/// Guard whose only behaviour is the fixed text that its base class receives.
	/// </summary>
	public class PistrelloGuardInTortureRoom: WorldMapNewNonPlayerObject
    {

		/// <summary>
		/// strings is a static field, so it is filled when the type is initialised and is already
		/// populated when this instance constructor passes it to the base.
		/// </summary>
		public PistrelloGuardInTortureRoom(WorldMapLayer layer, int X, int Y) : base(layer, X, Y,
            CharacterFramesRef.pistrelloGuardFrames, false, CharacterMovement.Direction.DOWN,strings)
		{

		}
        //Names and User text for each sprite
        private static string[] strings = {
            "Pistrello Guard",
            "When His Majesty gets angry, you really don't",
            "want to be a guard.",
            "",
            "Unless you enjoy getting yelled at, spat on,",
            "stuff thrown at you, punched in the nuts..."
        };
	}
	/// <summary>
	/// King whose dialogue depends on quest progress, and who can give a potion in exchange for
	/// showing a key item.
	/// </summary>
	public class PistrelloKingDavidSprite : WorldMapNonPlayerObject
    {
		public PistrelloKingDavidSprite( WorldMapLayer layer, int X, int Y, bool wander) : base(layer, X, Y,
            CharacterFramesRef.kingDavidFrames, wander)
		{

		}

        /// <summary>
        /// The checks run in priority order: the potion flag, then possession of the key item, then
        /// the hint flag, and finally a silent default. A player who has already received the
        /// potion always gets the after-potion talk, even while still holding the key.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            if (!base.doQueryOnTile(X, Y, queryFrom))
            {
                return false;
            }

            if( StaticGameVariables.variables.bPistrelloPentagonPotion)
            {
                GlobalCutsceneHandler.startTopLevelCutscene(new RoyalPotionAfterCutscene(this));
            }
            else if( StaticGameVariables.variables.getKeyItems().hasItem("pentagonkey"))
            {
                GlobalCutsceneHandler.startTopLevelCutscene(new RoyalPotionCutscene(this));
            }
            else if( StaticGameVariables.variables.bPistrelloHintFromKing)
            {
                GlobalCutsceneHandler.startTopLevelCutscene(new QueryCutscene(this));
            }
            else
            {
			    // Unlike the other three cutscenes, this one derives from CutsceneCutscene and is
			    // not given the object, so it shows a single "..." box and ends.
			    GlobalCutsceneHandler.startTopLevelCutscene( new Query1Cutscene());
            }
            return true;


        }
		private class Query1Cutscene : CutsceneCutscene
		{
			protected override void onCutsceneSceneChange(int newSceneID)
            {
				switch (newSceneID)
				{
					case 0:
						{
							CutsceneText cText = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");

							cText.addSimpleLine("...");
                            addToScene(cText);

						}
						break;

					case 1:
						setCutsceneDone();
						break;
				}
            }
		}
		public class QueryCutscene : CutsceneWanderingNPCQuery
        {
			public QueryCutscene( WorldMapNonPlayerObject obj) : base(obj)
            {

            }

	        /// <summary>
	        /// Shows a three-line hint in which the key words are highlighted in Tomato, then ends
	        /// on scene 1.
	        /// </summary>
	        protected override void onCutsceneSceneChange(int newSceneID)
            {
				switch (newSceneID)
				{
					case 0:
						{
							CutsceneText cText = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");

							TextWriterLine line = new TextWriterLine();

						        line.Add(new ColourText(Color.White, "The old man lives "));
						        line.Add(new ColourText(Color.Tomato, "north of Nero"));
						        line.Add(new ColourText(Color.White, "."));

							cText.addComplexLine(line);

							line = new TextWriterLine();

						        line.Add(new ColourText(Color.White, "Nero is the town at the other end of "));
						        line.Add(new ColourText(Color.Tomato, "Dragon Cave"));
						        line.Add(new ColourText(Color.White, ","));

							cText.addComplexLine(line);

							line = new TextWriterLine();

						        line.Add(new ColourText(Color.White, "which is "));
						        line.Add(new ColourText(Color.Tomato, "west"));
						        line.Add(new ColourText(Color.White, " of here."));

							cText.addComplexLine(line);

							cText.addSimpleLine("It's a dangerous journey, but I know you're strong");
							cText.addSimpleLine("enough to make it.");
							cText.addSimpleLine("");
							cText.addSimpleLine("I can only imagine what powerful warriors you are");
							cText.addSimpleLine("back in your homeland...");

							addToScene(cText);
						}
						break;
					case 1:
						setCutsceneDone();
						break;

				}
            }
		}
		public class RoyalPotionCutscene : CutsceneWanderingNPCQuery
        {
			public RoyalPotionCutscene( WorldMapNonPlayerObject obj) : base(obj)
            {

            }
	        protected override void onCutsceneSceneChange(int newSceneID)
            {
				switch (newSceneID)
				{
					case 0:
						{
							CutsceneText cText = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");

							// The player's name is joined into the dialogue at runtime, so a long
							// name can make these lines wider.
							cText.addSimpleLine(StaticGameVariables.variables.playerName + "! Liam! We haven't seen each other for a");
							cText.addSimpleLine("while!");
							cText.addSimpleLine("");
							cText.addSimpleLine("I hope-.... Wait....");
							cText.addSimpleLine(StaticGameVariables.variables.playerName + ", what's that you've got there?");
							cText.addSimpleLine("");
							cText.addSimpleLine("Is that... the Pentagon Key? Otho Mansion's most");
							cText.addSimpleLine("lucrative treasure?");
							cText.addSimpleLine("");
							cText.addSimpleLine("I can't believe it! I've wanted to see it for years!");
							cText.addSimpleLine("I'm kind of a treasure fanatic, you know.");
							cText.addSimpleLine("");
							cText.addSimpleLine("That's very valuable. I heard that ghosts guard it very");
							cText.addSimpleLine("passionately and will readily kill anyone who tries");
							cText.addSimpleLine("to steal it.");
							cText.addSimpleLine("I knew you were better than my poor excuses for guards,");
							cText.addSimpleLine("but I didn't know you were that good!");
							cText.addSimpleLine("This made my day.");
							cText.addSimpleLine("If you're going on any more dangerous treasure");
							cText.addSimpleLine("hunts, let me give you this.");

							addToScene(cText);
						}
						break;
					case 1:
					{
						// The potion goes to the first ally with room. If no ally has room, the
						// king explains, and bPistrelloPentagonPotion stays false.
						BattleAlly ally = GlobalBattleHandler.addItemToFirstFreeAlly("royalpotion");

						if( ally == null)
						{
							CutsceneText cText = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");
							cText.addSimpleLine("...Or, at least I would give you something, but");
							cText.addSimpleLine("you all seem to be struggling under what you");
							cText.addSimpleLine("already have...");
							addToScene(cText);
						}
						else
						{
							CutsceneText cText = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);

							cText.addSimpleLine("You were given Royal Potion!");
							cText.addSimpleLine( ally.getName() + " took it.");
							addToScene(cText);

							// This is set only on success. Because it stays false otherwise, the
							// next query falls through to the key-item check and this cutscene
							// plays again.
							StaticGameVariables.variables.bPistrelloPentagonPotion = true;
						}

					}
						break;
					case 2:
						setCutsceneDone();
						break;

				}

}
}
        /// <summary>
        /// Played on every later query once the potion flag is set: one hint box, then it ends on
        /// scene 1.
        /// </summary>
        public class RoyalPotionAfterCutscene : CutsceneWanderingNPCQuery
        {
			public RoyalPotionAfterCutscene( WorldMapNonPlayerObject obj) : base(obj)
            {

            }

	        protected override void onCutsceneSceneChange(int newSceneID)
            {
				switch (newSceneID)
				{
					case 0:
						{
							CutsceneText cText = new CutsceneText(TextOverlay.Background.NORMAL_BG, "King David");

							cText.addSimpleLine("I hope you're not too busy to go on a little");
							cText.addSimpleLine("treasure hunt now and then.");
							cText.addSimpleLine("");
							cText.addSimpleLine("The best treasures require you to think outside the");
							cText.addSimpleLine("box and try things which may seem strange at first.");
							cText.addSimpleLine("That's why they stay hidden for so long!");
							cText.addSimpleLine("Have you heard about the mad scientists who created");
							cText.addSimpleLine("incredible wing armor, then just threw it away?");
							cText.addSimpleLine("");
							cText.addSimpleLine("Did they create one or two? I can't remember...");
							cText.addSimpleLine("Regardless, that's a piece of treasure that would");
							cText.addSimpleLine("be useful, if you can find it.");
							cText.addSimpleLine("Then again, even that probably wouldn't help my");
							cText.addSimpleLine("moronic guards...");
							
							addToScene(cText);
						}
						break;
					case 1:
						setCutsceneDone();
						break;
				}
			}
		}
	}
}
