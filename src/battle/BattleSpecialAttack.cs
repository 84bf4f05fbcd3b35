/*
 * Each special battle move runs as a small frame-driven state machine. startAttack stores the user
 * and target and sets stage 1, then Update and Draw are called each frame until isAttackDone sees
 * stage 0. Each subclass's Update first lets the base count the frame, then steps through its own
 * stages: an effect animation, then the stat change, status, heal or damage, then a TextWriter
 * message posted to GlobalBattleHandler.machine that the player must dismiss. The spark, ring and
 * flame-puff helpers each track their own per-frame position, size and fade. AttackAllHandler runs
 * one damage animation per living enemy in turn.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System;
using System.Collections.Generic;
using System.Linq;
using RPGEngine.misc;
using System.Timers;

namespace RPGEngine.battle
{
	/// <summary>
	/// Holds the menu data shown for a move plus its per-use state. The base Update never changes
	/// attackStage, so each subclass must bring it back to 0 for isAttackDone to report the move
	/// finished; the base Draw paints nothing.
	/// </summary>
	public class BattleSpecialAttack
	{
		public enum TargetType { NONE_NEEDED, ENEMIES, ALLIES };
		public enum ID
		{
			ATTACK_UP, DEFENCE_UP, FIRE_STRIKE, FAST_FRENZY, SOOTHING_SONIC,
			HYPNOSIS, VAMPIRE_BAT, ICE_BREATH, INTIMIDATE, DRAGONS_LOVE,
			BRIMSTONE_RAIN, RESILIENCE, HEAL_HP, HEAL_EVERYONE_HP, CURE_STATUS, TRANCE,
			REDISTRIBUTION, NORMAL_PLAYER_SWORD, NORMAL_LIAM_PUNCH, NORMAL_JOSH_FIRE, NORMAL_MARIA_SLAP,
			STEVE_FIRE_BREATH, EVIL_ATTACK_UP, RAINBOW_GRENADE
		};
		public ID id;
		public string name;
		public string descriptionLine1;
		public string descriptionLine2;
		public int minimumLevel;
		public int neededPP;
		public TargetType targetType;
		/// <summary>
		/// attackStage 0 means idle or finished and 1 means just started; higher values belong to
		/// each subclass. attackFrame counts Updates and is reset at most stage changes, so timings
		/// count from the start of a stage.
		/// </summary>
		protected BattleCombatant attackUser;
		protected BattleCombatant attackTarget;
		protected int attackStage;
		protected int attackFrame;

		public BattleSpecialAttack(ID aid, string aname, int aminlevel, int aneededPP, TargetType atargets, 
		                           string adesc1, string adesc2)
		{
			id = aid;
			name = aname;
			minimumLevel = aminlevel;
			targetType = atargets;
			descriptionLine1 = adesc1;
			descriptionLine2 = adesc2;
			neededPP = aneededPP;
			attackFrame = 0;
			attackStage = 0;
		}

		/// <summary>
		/// Resetting stage and frame here lets one instance be reused on later turns; it must be
		/// called before the first Update of each use.
		/// </summary>
		public void startAttack(BattleCombatant user, BattleCombatant target)
		{
			attackUser = user;
			attackTarget = target;
			attackStage = 1;
			attackFrame = 0;
		}

		public virtual bool isAttackDone()
		{
			return attackStage == 0;
		}

		/// <summary>
		/// Subclasses call this first, so the frame they test has already been incremented: a stage
		/// that set attackFrame to 0 sees 1 on its next Update.
		/// </summary>
		public virtual void Update(GameTime gameTime)
		{
			if (attackStage > 0)
			{
				attackFrame += 1;
			}
		}
		public virtual void Draw(GameTime gameTime, SpriteBatch sb)
		{

		}
	}

	/// <summary>
	/// Raises the attack modifier (ATTACK_UP, EVIL_ATTACK_UP) or, for any other id, the defence
	/// modifier by 0.2 after a rising-arrow animation; costs 4 PP and targets allies. Stage 1
	/// checks the target, stage 2 animates, stage 3 waits for the message.
	/// </summary>
	public class SpecialStatUp : BattleSpecialAttack
	{
		private Color arrowColour;

		public SpecialStatUp(ID attackID, string aname, int aminlevel, string adesc1, string adesc2) :
		base(attackID, aname, aminlevel, 4, TargetType.ALLIES, adesc1, adesc2)
		{
			// Red arrow for the two attack boosts, blue for every other id.
			if (attackID == ID.ATTACK_UP || attackID == ID.EVIL_ATTACK_UP)
			{
				arrowColour = new Color(240, 50, 50);
			}
			else
			{
				arrowColour = new Color(100, 100, 240);
			}
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			if (attackStage == 1)
			{
				// A dead ally gets no boost; jumping to stage 3 goes straight to waiting on the
				// failure message.
				if (attackTarget.isDead())
				{
					TextWriter text = new TextWriter();
					TextWriterLine message = TextWriterLine.simpleLine("It didn't work.");
					text.addLine(message);
					GlobalBattleHandler.machine.setTextCommentary(text);
					attackStage = 3;
				}
				else
				{
					attackStage = 2;
					attackFrame = 0;
				}
			}
			else if (attackStage == 2)
			{
				// The boost lands on the 16th frame of stage 2. Draw stops at the same moment
				// because the stage moves to 3.
				if (attackFrame > 15)
				{
					attackStage = 3;
					attackFrame = 0;
					TextWriter text = new TextWriter();
					TextWriterLine message;
					if (id == ID.ATTACK_UP || id == ID.EVIL_ATTACK_UP)
					{
						// The modifier call returns the change as an integer, and that number is
						// shown as is in the message.
						int change = attackTarget.changeAttackModifier(0, 0.2f, false);
						message = TextWriterLine.simpleLine(attackTarget.getName() +
						"'s Attack stat increased by " + change + ".");
					}
					else
					{
						int change = attackTarget.changeDefenceModifier(0, 0.2f);
						message = TextWriterLine.simpleLine(attackTarget.getName() +
						"'s Defence stat increased by " + change + ".");
					}
					text.addLine(message);
					GlobalBattleHandler.machine.setTextCommentary(text);

				}
			}
			else if (attackStage == 3)
			{
				// Holds the move open until the player dismisses the message, then clears the
				// commentary from the battle screen.
				if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
				{
					attackStage = 0;
					attackFrame = 0;
					GlobalBattleHandler.machine.setTextCommentary(null);
				}
			}
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb)
		{
			// The arrow grows 20 px taller per frame while its top moves up 20 px, so its bottom
			// edge stays 10 px above the target (290 px below the target's top for EVIL_ATTACK_UP)
			// and it stretches upward. Alpha falls 15 per frame. The highest frame drawn is 15,
			// giving 255 - 225 = 30, so the byte cast never wraps.
			if (attackStage == 2)
			{
				sb.Draw(BattleSpriteHashtable.GetSprite("statarrow"),
					new Rectangle(attackTarget.getDrawRect().X + attackTarget.getDrawRect().Width/3,
					              attackTarget.getDrawRect().Y - 10 - attackFrame * 20 + (id == ID.EVIL_ATTACK_UP ? 300 : 0), 
				              78, attackFrame * 20), null,
					new Color(arrowColour.R, arrowColour.G, arrowColour.B, (byte)(255 - attackFrame * 15)),
					0f, new Vector2(0, 0), SpriteEffects.FlipVertically, 0f);
			}
		}
	}

	/// <summary>
	/// Lowers an enemy's attack modifier (INTIMIDATE) or, for any other id, its defence modifier by
	/// 0.2; costs 6 PP. Here stage 1 is already the arrow animation, and stage 2 waits for the
	/// message.
	/// </summary>
	public class SpecialStatDown : BattleSpecialAttack
	{
		private Color arrowColour;
		
		public SpecialStatDown(ID attackID, string aname, int aminlevel, string adesc1, string adesc2) :
		base(attackID, aname, aminlevel, 6, TargetType.ENEMIES, adesc1, adesc2)
		{
			if (attackID == ID.INTIMIDATE)
			{
				arrowColour = new Color(240, 50, 50);
			}
			else
			{
				arrowColour = new Color(100, 100, 240);
			}
		}
		
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			if (attackStage == 1)
			{
				// Stage 1 starts with attackFrame 0 from startAttack, so the drop lands on the
				// 16th Update.
				if (attackFrame > 15)
				{
					attackStage = 2;
					attackFrame = 0;
					TextWriter text = new TextWriter();
					TextWriterLine message;
					if (id == ID.INTIMIDATE)
					{
						// Math.Abs makes the shown amount positive whatever sign the modifier call
						// returns, so the text reads as a drop.
						int change = attackTarget.changeAttackModifier(0, -0.2f,false);
						message = TextWriterLine.simpleLine(attackTarget.getName() +
						"'s Attack stat fell by " + Math.Abs(change) + ".");
					}
					else
					{
						int change = attackTarget.changeDefenceModifier(0, -0.2f);
						message = TextWriterLine.simpleLine(attackTarget.getName() +
						"'s Defence stat fell by " + Math.Abs(change) + ".");
					}
					text.addLine(message);
					GlobalBattleHandler.machine.setTextCommentary(text);
				}
			}
			else if (attackStage == 2)
			{
				if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
				{
					attackStage = 0;
					attackFrame = 0;
					GlobalBattleHandler.machine.setTextCommentary(null);
				}
			}
		}
		
		public override void Draw(GameTime gameTime, SpriteBatch sb)
		{
			// Here the arrow's top stays 10 px below the target's top edge and it grows downward
			// 20 px per frame, fading like the stat-up arrow.
			if (attackStage == 1)
			{
				sb.Draw(BattleSpriteHashtable.GetSprite("statarrow"),
				        new Rectangle(attackTarget.getDrawRect().X + attackTarget.getDrawRect().Width/3,
				              attackTarget.getDrawRect().Y + 10, 
				              78, attackFrame * 20),
				        new Color(arrowColour.R, arrowColour.G, arrowColour.B, (byte)(255 - attackFrame * 15)));
			}
		}
	}

	/// <summary>
	/// A green streak that rises 15 px and loses 20 alpha per Update. From the 13th Update its
	/// alpha is clamped at 0 and it is invisible, but it stays in its owner's list until that list
	/// is cleared.
	/// </summary>
	public class ResilienceSpark
	{
		private int frameNo;
		private int X;
		private int Y;

		public ResilienceSpark(int aX, int aY)
		{
			frameNo = 0;
			X = aX;
			Y = aY;
		}

		public void Update(GameTime gameTime)
		{
			frameNo += 1;
		}

		public void Draw(GameTime gameTime, SpriteBatch sb)
		{
			sb.Draw(BattleSpriteHashtable.GetSprite("resiliencespark"), new Rectangle(X, Y - (frameNo * 15), 10, 45),
			        new Color((byte)50, (byte)200, (byte)50, (byte)Math.Max(0, 255 - (frameNo * 20))));
		}
	}

	/// <summary>
	/// Grants the user resilience through setResilience after a glow-and-sparks animation; level
	/// 19, 14 PP. Stage 1 rolls, stage 2 spawns sparks, stage 3 applies the effect and reports it,
	/// stage 4 waits for dismissal.
	/// </summary>
	public class SpecialResilience : BattleSpecialAttack
	{
		private List<ResilienceSpark> sparks;

		public SpecialResilience() :
		base(ID.RESILIENCE, "Resilience", 19, 14, TargetType.NONE_NEEDED, "Boosts your fighting spirit. If successful,",
		     "you'll have at least 1HP left after that turn.")
		{
			sparks = new List<ResilienceSpark>();
		}

		/// <summary>
		/// Public and static, so the same glow can be drawn behind any combatant. It spans the
		/// combatant's width minus 40 px on each side and reaches from 200 px above its top to 10
		/// px below it.
		/// </summary>
		public static void drawBackGlow(SpriteBatch sb, BattleCombatant user, Color tint)
		{
			sb.Draw(BattleSpriteHashtable.GetSprite("resilienceglow"),
			        new Rectangle(user.getDrawRect().X + 40, user.getDrawRect().Y - 200, user.getDrawRect().Width - 80, 210),
			        tint);
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb)
		{
			if (attackStage == 2)
			{
				drawBackGlow(sb, attackUser, new Color(225, 214, 37, 100));
				foreach (ResilienceSpark s in sparks)
				{
					s.Draw(gameTime, sb);
				}
			}
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			if (attackStage == 1)
			{
				// Only a user at 1 HP or less can fail. Next(100) gives 0 to 99 and values 21 to
				// 99 fail, so such a user succeeds 21 times in 100. A failure jumps to stage 4 to
				// wait on the message.
				if (attackUser.currentHP <= 1 && StaticUtilities.getRNG().Next(100) > 20)
				{
					TextWriter text = new TextWriter();
					TextWriterLine message = TextWriterLine.simpleLine("It didn't work.");
					text.addLine(message);
					GlobalBattleHandler.machine.setTextCommentary(text);
					attackStage = 4;
				}
				else
				{
					attackStage = 2;
					attackFrame = 0;
				}
			}
			else if (attackStage == 2)
			{
				// A spark spawns every third frame. Stage 2 is entered with frame 0 but first runs
				// on frame 1, so sparks appear at frames 3, 6, ... 69, 23 in all, before frame 71
				// ends the stage. Random.Next(0, max) needs max >= 0, so the user's draw width
				// must be at least 90.
				if (attackFrame % 3 == 0)
				{
					sparks.Add(new ResilienceSpark(attackUser.getDrawRect().X + 40 +
                                                 StaticUtilities.getRNG().Next(0, attackUser.getDrawRect().Width - 90),
                                               attackUser.getDrawRect().Y));
				}
				if (attackFrame > 70)
				{
					attackStage = 3;
				}
				// Sparks move only in stage 2. Stage 3 clears them, so none are kept or drawn
				// after the animation.
				foreach (ResilienceSpark s in sparks)
				{
					s.Update(gameTime);
				}
			}
			else if (attackStage == 3)
			{
				// Stage 3 lasts one Update: it applies the effect, posts the message and hands
				// over to stage 4.
				sparks.Clear();
				attackStage = 4;
				attackFrame = 0;
				attackUser.setResilience(true);

				TextWriter text = new TextWriter();
				TextWriterLine message = TextWriterLine.simpleLine(attackUser.getName() +
					"'s fighting spirit dramatically increased!");
				text.addLine(message);
				GlobalBattleHandler.machine.setTextCommentary(text);
			}
			else if (attackStage == 4)
			{
				if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
				{
					attackStage = 0;
					attackFrame = 0;
					GlobalBattleHandler.machine.setTextCommentary(null);
				}
			}
		}
	}


	/// <summary>
	/// A ring that moves in even steps from (X0, Y0) to (X1, Y1) over exactly 40 Updates. It starts
	/// at 40x40 and grows by widthDelta and heightDelta each Update. Alpha drops 6 per Update, so
	/// 255 reaches 0 after 43 Updates: the ring arrives, drifts 3 more steps past the end point,
	/// then is invisible.
	/// </summary>
	public class HypnosisRing
	{
		private Color ringColour;
		/// <summary>
		/// Public so the owning move can tell when the ring has faded out and remove it.
		/// </summary>
		public byte alpha;
		private float Xdelta, Ydelta, X, Y;
		private int width, height;
		private int widthDelta, heightDelta;

		public HypnosisRing(Color colour, int X0, int Y0, int X1, int Y1, int widthDelta, int heightDelta)
		{
			alpha = 255;
			ringColour = colour;
			X = 1.0f * X0;
			Y = 1.0f * Y0;
			// The step is a float so distances not divisible by 40 still end on the target point;
			// positions are truncated to int only when drawing.
			Xdelta = (1.0f * (X1 - X0)) / 40.0f;
			Ydelta = (1.0f * (Y1 - Y0)) / 40.0f;
			width = 40;
			height = 40;
			this.widthDelta = widthDelta;
			this.heightDelta = heightDelta;
		}

		public void Update(GameTime gameTime)
		{
			X += Xdelta;
			Y += Ydelta;
			width += widthDelta;
			height += heightDelta;
			alpha = (byte)Math.Max(alpha - 6, 0);
		}

		public void Draw(GameTime gameTime, SpriteBatch sb)
		{
			sb.Draw(BattleSpriteHashtable.GetSprite("hypnosisring"),
				new Rectangle((int)X, (int)Y, width, height),
				new Color(ringColour.R, ringColour.G, ringColour.B, alpha));
		}
	}

	/// <summary>
	/// Sends a stream of rings from the user to an enemy, then rolls to put it to sleep; level 4, 4
	/// PP. rings is null while idle and is created when the animation starts. Stage 4 waits for the
	/// last ring to fade before the move reports done.
	/// </summary>
	public class SpecialHypnosis : BattleSpecialAttack
	{
		private List<HypnosisRing> rings;

		public SpecialHypnosis() :
		base(ID.HYPNOSIS, "Hypnotism", 4, 4, TargetType.ENEMIES,
		     "A relaxing sound wave that may put an enemy to sleep.",
		     "")
		{
			rings = null;
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb)
		{
			if (rings != null)
			{
				foreach (HypnosisRing r in rings)
				{
					r.Draw(gameTime, sb);
				}
			}
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			if (attackStage == 1)
			{
				// An already sleeping target skips the animation. rings stays null, so stage 4
				// finishes on its next Update.
				if (attackTarget.getCurrentStatus() == BattleCombatant.StatusEffect.SLEEP)
				{
					TextWriter text = new TextWriter();
					TextWriterLine message = TextWriterLine.simpleLine(attackTarget.getName() + " is already asleep.");
					text.addLine(message);
					GlobalBattleHandler.machine.setTextCommentary(text);
					attackStage = 3;
				}
				else
				{
					RPGEngine.audio.MusicHandler.playSoundEffect("liamwave");

					attackStage = 2;
					attackFrame = 0;
					rings = new List<HypnosisRing>();
				}
			}
			else if (attackStage == 2)
			{
				// The sleep roll happens once, on frame 60 of stage 2. The TextWriter is handed to
				// the machine before its line is added.
				if (attackFrame >= 60)
				{
					attackStage = 3;
					attackFrame = 0;

					TextWriter text = new TextWriter();
					GlobalBattleHandler.machine.setTextCommentary(text);
					// Next(100) gives 0 to 99, so getChanceOfSleep acts as a percentage: with 30,
					// rolls 0 to 29 succeed, 30 times in 100.
					int dice = StaticUtilities.getRNG().Next(100);
					if (dice < attackTarget.getChanceOfSleep())
					{
						attackTarget.setCurrentStatus(BattleCombatant.StatusEffect.SLEEP);

						TextWriterLine good = TextWriterLine.simpleLine(attackTarget.getName() + " fell asleep!");
						text.addLine(good);
					}
					else
					{
						TextWriterLine bad = TextWriterLine.simpleLine("It didn't work.");
						text.addLine(bad);
					}
				}
			}
			else if (attackStage == 3)
			{
				if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
				{
					attackStage = 4;
					attackFrame = 0;
					GlobalBattleHandler.machine.setTextCommentary(null);
				}
			}
			else if (attackStage == 4)
			{
				// The move ends only once every ring has faded and been removed, so the animation
				// can outlast the message.
				if (rings == null || rings.Count == 0)
				{
					attackStage = 0;
					rings = null;
				}
			}
			// Ring handling runs after the stage logic on every Update while rings exist. Stage 2
			// is entered with frame 0 and this block runs in that same Update, so rings spawn at
			// frames 0, 5, ... 55, 12 in all; by frame 60 the stage has already become 3.
			if (rings != null)
			{
				if (attackStage == 2 && attackFrame % 5 == 0)
				{
					rings.Add(new HypnosisRing(Color.GreenYellow, 
					                           attackUser.getDrawRect().X + attackUser.getDrawRect().Width / 3, 
					                           attackUser.getDrawRect().Y - 60,
					                           attackTarget.getDrawRect().X + attackTarget.getDrawRect().Width / 3,
					                           attackTarget.getDrawRect().Y + attackTarget.getDrawRect().Height / 3,
					                           2, 2));
				}
				// Every ring starts at 255 and fades at the same rate and is added in order, so
				// the oldest is at index 0. Removing at most one per Update keeps up because
				// spawns are 5 frames apart.
				if (rings.Count != 0 && rings[0].alpha == 0)
				{
					rings.RemoveAt(0);
				}
				foreach (HypnosisRing r in rings)
				{
					r.Update(gameTime);
				}
			}
		}
	}

	/// <summary>
	/// Heals an ally 40 HP, including a downed ally if used soon enough after it fell; level 6, 5
	/// PP. The target is cast to BattleAlly, so it must be one. The rings here rise up and to the
	/// left of the user rather than travelling to the target.
	/// </summary>
	public class SpecialSoothingSonic : BattleSpecialAttack
	{
		private List<HypnosisRing> rings;
		/// <summary>
		/// Decided once in stage 1, then read when the result is applied at the end of stage 2.
		/// </summary>
		private bool succeeds;
		private int healAmount;
		
		public SpecialSoothingSonic() :
		base(ID.SOOTHING_SONIC, "Soothing Sonic", 6, 5, TargetType.ALLIES,
		     "Restores HP, but also revives an ally if used no more",
		     "than 10 seconds after the ally is downed.")
		{
			rings = new List<HypnosisRing>();
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb)
		{
			if (rings != null)
			{
				foreach (HypnosisRing r in rings)
				{
					r.Draw(gameTime, sb);
				}
			}
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			if (attackStage == 1)
			{
				attackStage = 2;
				attackFrame = 0;
				((BattleAlly)attackTarget).startHealGlow(new Color(255, 183, 183));
				
				RPGEngine.audio.MusicHandler.playSoundEffect("liamhiwave");

				// A living target always succeeds. For a downed one, the current time in seconds
				// is compared with getTimeOfDeathSpan: 11.5 seconds since death succeeds, while 12
				// or more is too late.
				if (!attackTarget.isDead())
				{
					succeeds = true;
					healAmount = 40;
				}
				else
				{
					healAmount = 40;
					TimeSpan currentTime = new TimeSpan(DateTime.Now.Ticks);
					if (currentTime.TotalSeconds - ((BattleAlly)attackTarget).getTimeOfDeathSpan().TotalSeconds < 12)
					{
						succeeds = true;
					}
					else
					{
						succeeds = false;
					}
				}
			}
			else if (attackStage == 2)
			{
				// Frame 61 ends the animation, stops the heal glow and applies the result.
				if (attackFrame > 60)
				{
					attackStage = 3;
					attackFrame = 0;
					((BattleAlly)attackTarget).stopHealGlow();

					TextWriter text = new TextWriter();
					GlobalBattleHandler.machine.setTextCommentary(text);

					if (succeeds)
					{
						// A downed ally that qualifies gets the same 40 HP added as a living one.
						attackTarget.currentHP += healAmount;

						TextWriterLine message = TextWriterLine.simpleLine(attackTarget.getName() + " recovered " +
						                                                   healAmount + "HP!");
						text.addLine(message);
					}
					else
					{
						TextWriterLine message = TextWriterLine.simpleLine("You were too late...");
						text.addLine(message);
					}
				}
			}
			else if (attackStage == 3)
			{
				if (GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
				{
					attackStage = 4;
					attackFrame = 0;
					GlobalBattleHandler.machine.setTextCommentary(null);
				}
			}
			else if (attackStage == 4)
			{
				// rings is created in the constructor and never set to null, so only an emptiness
				// check is needed here.
				if (rings.Count == 0)
				{
					attackStage = 0;
				}
			}
			// Works like the hypnosis ring block but spawns every 15 frames: frames 0, 15, 30, 45
			// and 60 give 5 rings. Each moves 80 px left and 80 px up from above the user while
			// growing 4 px per Update.
			if (attackStage == 2 && attackFrame % 15 == 0)
			{
				rings.Add(new HypnosisRing(Color.Plum, 
				                           attackUser.getDrawRect().X + (attackUser.getDrawRect().Width / 5) * 2, 
				                           attackUser.getDrawRect().Y - 20,
				                           attackUser.getDrawRect().X + (attackUser.getDrawRect().Width / 5) * 2 - 80,
				           attackUser.getDrawRect().Y - 100,
				                           4, 4));
			}
			if (rings.Count != 0 && rings[0].alpha == 0)
			{
				rings.RemoveAt(0);
			}
			foreach (HypnosisRing r in rings)
			{
				r.Update(gameTime);
			}
		}
	}

	/// <summary>
	/// A flame puff that stays in place, grows by the given deltas and fades. alpha starts at 500
	/// and drops 50 per Update but is drawn capped at 255. The puff stays fully opaque until it
	/// falls to 250 on the 5th Update, and reaches 0 on the 10th.
	/// </summary>
	public class FireParticleMotionless
	{
		private int width;
		private int height;
		public int alpha;
		private int widthDelta;
		private int heightDelta;
		private int X;
		private int Y;
		private float rotation;
		private Color tint;

		public FireParticleMotionless(int startX, int startY, int widthDelt, int heightDelt, Color colour)
		{
			width = 30;
			height = 30;
			widthDelta = widthDelt;
			heightDelta = heightDelt;
			X = startX;
			Y = startY;
			alpha = 500;
			// Each puff gets a random whole-degree rotation. The origin (134, 100) is the pivot in
			// texture pixels, and the rectangle's X, Y is where that pivot lands on screen.
			rotation = MathHelper.ToRadians(StaticUtilities.getRNG().Next(360));
			tint = colour;
		}

		public void Update(GameTime gameTime)
		{
			width += widthDelta;
			height += heightDelta;
			alpha = Math.Max(alpha - 50, 0);
		}

		public void Draw(GameTime gameTime, SpriteBatch sb)
		{
			sb.Draw(BattleSpriteHashtable.GetSprite("firebreathparticle"),
			        new Rectangle(X, Y, width, height), null,
			        new Color(tint.R, tint.G, tint.B, (byte)Math.Min(255,alpha)),
			        rotation, new Vector2(134, 100), SpriteEffects.None, 0);
		}
	}

	/// <summary>
	/// Draws a sword slash on an enemy plus a line of flame puffs, then deals damage; level 4, 7
	/// PP. Stage 1 sets up, stage 2 animates, stage 3 deals damage, stage 4 waits for the damage
	/// animation.
	/// </summary>
	public class SpecialFireStrike : BattleSpecialAttack
	{
		private SwordSlashAnimation slash;
		private List<FireParticleMotionless> fireParticles;
		private int fireOffset;

		public SpecialFireStrike() :
		base(ID.FIRE_STRIKE, "Fire Strike", 4, 7, TargetType.ENEMIES,
		     "Strikes an enemy with your fire-infused blade.", "")
		{
			slash = null;
			fireParticles = new List<FireParticleMotionless>();
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb)
		{
			if (attackStage == 2)
			{
				foreach (FireParticleMotionless f in fireParticles)
				{
					f.Draw(gameTime, sb);
				}
				slash.Draw(gameTime, sb);
			}
		}

		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);
			if (attackStage == 1)
			{
				slash = new SwordSlashAnimation(attackTarget.getDrawRect().X + attackTarget.getDrawRect().Width / 2,
					attackTarget.getDrawRect().Y + attackTarget.getDrawRect().Height / 2, new Color(200, 70, 0));
				// The first puff sits 400 px right of the target's left edge and each later one 60
				// px further left, so the 11 puffs run from X + 400 to X - 200.
				fireOffset = attackTarget.getDrawRect().X + 400;
				attackStage = 2;
				attackFrame = 0;

				RPGEngine.audio.MusicHandler.playSoundEffect("playerfiresword");
			}
			else if (attackStage == 2)
			{
				slash.Update(gameTime);
				// One puff is added per Update until there are 11, and all of them are updated
				// each time.
				if (fireParticles.Count < 11)
				{
					fireParticles.Add(new FireParticleMotionless(fireOffset, 
					attackTarget.getDrawRect().Y + attackTarget.getDrawRect().Height / 2,
					                                   10, 10, new Color(200,20,0)));
					fireOffset -= 60;
				}
				foreach (FireParticleMotionless f in fireParticles)
				{
					f.Update(gameTime);
				}
				// Once all 11 exist, the stage ends when every puff has reached alpha 0. The 11th
				// puff is added on the 11th Update and needs 10 Updates to fade, so this first
				// holds on the 20th.
				if (fireParticles.Count >= 11)
				{
					bool flag = true;
					foreach (FireParticleMotionless f in fireParticles)
					{
						if (f.alpha > 0)
						{
							flag = false;
							break;
						}
					}
					if (flag)
					{
						attackStage = 3;
					}
				}
			}
			// This is not an else branch, so damage is dealt in the same Update that stage 2 ends.
			// Clearing the list matters: the next use only adds puffs while Count is under 11.
			if (attackStage == 3)
			{
				fireParticles.Clear();
				attackStage = 4;
				attackFrame = 0;
				// Damage comes from the target's damageFormula, given the user's getAttack(true)
				// and a move power of 75.
				attackTarget.doDamageAnimation(attackTarget.damageFormula(attackUser.getAttack(true), 75));
			}
			else if (attackStage == 4)
			{
				if (attackTarget.damageAnimationDone())
				{
					attackStage = 0;
					attackFrame = 0;
				}
			}
		}
	}

	/// <summary>
	/// Hits every living enemy in list order, one at a time. State 1 starts the next enemy's damage
	/// animation, state 2 waits for it to finish, and state 3 means done. Dead enemies are skipped,
	/// and with none alive the handler reaches state 3 on its first Update.
	/// </summary>
	public class AttackAllHandler
	{
		private int state;
		private int currentEnemy;
		private BattleCombatant attackTarget;
		private int attackPower;
		private int damageFactor;

		public AttackAllHandler(int userAttackPower, int movePower)
		{
			state = 1;
			currentEnemy = 0;
			attackPower = userAttackPower;
			damageFactor = movePower;
		}

		public void Update(GameTime gameTime)
		{
			if (state == 1)
			{
				// The enemies list is read again on each search, so currentEnemy indexes whatever
				// the machine holds at that moment.
				while (currentEnemy < GlobalBattleHandler.machine.enemies.Count && GlobalBattleHandler.machine.enemies[currentEnemy].isDead())
				{
					currentEnemy++;
				}
				if (currentEnemy >= GlobalBattleHandler.machine.enemies.Count)
				{
					state = 3; // Done
					return;
				}
				attackTarget = GlobalBattleHandler.machine.enemies[currentEnemy];
				attackTarget.doDamageAnimation(attackTarget.damageFormula(attackPower, damageFactor));
				state = 2;
				// Moving past this enemy now means the next search starts after it.
				currentEnemy++;
			}
			else if (state == 2)
			{
				if (attackTarget.damageAnimationDone())
				{
					state = 1;
				}
			}
		}

		/// <summary>
		/// True only after an Update has found no enemy left; a new handler reports false until
		/// then.
		/// </summary>
		public bool isDone()
		{
			return state == 3;
		}
	}
}
