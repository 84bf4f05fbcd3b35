/*
 * Represents a party member in battle: on top of the shared combatant stats it holds level,
 * experience, PP, equipment and items, runs the member's chosen turn action and draws its stat
 * box. doTurnAction starts the action by posting commentary to the global battle state machine and
 * setting nowOurTurn. Update then steps an attackStage counter each frame until it clears
 * nowOurTurn and turnAction, which getTurnFinished reports. Draw rebuilds the stat-box texture
 * when HP changes or equipment forces it, then layers PP and HP text, animations and particles
 * driven by counters that Update advances.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.items;
using RPGEngine.misc;


namespace RPGEngine.battle
{
	public class BattleAlly : BattleCombatant
	{
		/// <summary>
		/// Chooses the stat-box colour and the experience curve; a member type missing from either
		/// switch makes that method throw.
		/// </summary>
		public enum AllyType
		{
			PLAYER,
			LIAM_BATDEMON,
			JOSH_DRAGON,
			MARIA_HEALER,
        };

		/// <summary>
		/// Height in pixels of the stat box; both constructors pass it to the base drawing
		/// rectangle.
		/// </summary>
		const int statBoxHeight = 140;
		int currentLevel;
		uint cumulativeExpPoints;
		int pp, maxpp;
		protected PlayerItemList items;

		AllyType allyType;

		/// <summary>
		/// cachedHP starts at -1 so the first Draw always builds statBoxTexture; after that the
		/// texture is rebuilt only when currentHP differs from it.
		/// </summary>
		int cachedHP; Texture2D statBoxTexture;
		string weaponItemID, armourItemID;
		
		BattlePlayerAction turnAction;
		bool nowOurTurn;
		bool isGuarding;
		BattleFireworks levelUpFireworks;

		int damageAnimationFrame; bool doingDamageAnimation;
		int poisonAnimationFrame;
		int wakeAnimationFrame;
		enum DeathAnimation { NONE, DEAD_TO_ALIVE, ALIVE_TO_DEAD, }
		/// <summary>
		/// cachedPP also starts at -1 so the first Update records PP without a flash; any later
		/// change restarts the 50-frame PP colour animation.
		/// </summary>
		int cachedPP, ppAnimationFrame;
		bool cachedDead; DeathAnimation doingDeathAnimation; int deathAnimationFrame;

		bool forceReconstructStatBox;

		/// <summary>
		/// For normal attacks, stage 0 waits on commentary, 1 on the target's damage animation, 2
		/// on an attached special attack and 3 on a miss. For special attacks, -1 marks too little
		/// PP and stages 1 to 15 are a delay before the ability starts.
		/// </summary>
		int attackStage;
		SleepZAnimation poisonSkulls;
		TimeSpan timeOfDeath;

		string[] storedItemList;

		AllyHPHealer healer;
		SwordSlashAnimation polarBearSlash;

		/***************** Constructor *****************/
		public BattleAlly(string aname, int ahp, int amaxhp, int aattack,
			int adefence, int aspeed, int level, uint exp, AllyType type, int app, int amaxpp)
			: base(aname, ahp, amaxhp, aattack, adefence, aspeed,
				new Rectangle(0, 0, 210, statBoxHeight))
		{
			currentLevel = level;
			cumulativeExpPoints = exp;

			allyType = type;

			pp = app; maxpp = amaxpp;

			InitCommon();
		}
		/// <summary>
		/// Shared by both constructors: it resets every animation counter and per-turn flag and
		/// gives the member an empty item list. cachedDead reads the HP already passed to the base
		/// constructor.
		/// </summary>
		private void InitCommon()
		{
			turnAction = null;
			nowOurTurn = false;

			damageAnimationFrame = 0;
			doingDamageAnimation = false;

			cachedHP = -1;
			cachedPP = -1;
			
			cachedDead = isDead();
			doingDeathAnimation = DeathAnimation.NONE;
			deathAnimationFrame = 0;
			poisonAnimationFrame = 0;
			wakeAnimationFrame = 0;
			currentStatus = StatusEffect.NONE;

			ppAnimationFrame = 0;

			levelUpFireworks = null;

			healer = null;
			polarBearSlash = null;

			items = new PlayerItemList();

			poisonSkulls = null;

			weaponItemID = armourItemID = null;
			forceReconstructStatBox = false;

			isGuarding = false;
		}


		/***************** Simple Get/Set for Most Items *****************/

		public AllyType getAllyType() { return allyType; }

		public PlayerItemList getItemList() { return items; }

		public string getEquipWeapon() { return weaponItemID; }
		/// <summary>
		/// The old item's modifiers are removed before the new item's are applied, so bonuses never
		/// stack. The box is then marked for rebuilding, because max HP and PP may change while
		/// current HP ends up the same.
		/// </summary>
		public void setEquipWeapon(string value)
		{ 
			bool wasDead = isDead();
			undoEquipStats(weaponItemID);
			weaponItemID = value;
			doEquipStats(weaponItemID);
			// Taking off HP-boosting gear subtracts the bonus from current HP too, which can drop
			// it to zero or below; the floor of 1 keeps an unequip from killing the member, and a
			// member who had already fainted stays at zero.
			if (wasDead) currentHP = 0; else if (currentHP < 1) currentHP = 1;
			forceReconstructStatBox = true;
		}
		public string getEquipArmour() { return armourItemID; }
		public void setEquipArmour(string value)
		{
			bool wasDead = isDead();
			undoEquipStats(armourItemID);
			armourItemID = value;
			doEquipStats(armourItemID);
			if (wasDead) currentHP = 0; else if (currentHP < 1) currentHP = 1;
			forceReconstructStatBox = true;
		}

		/// <summary>
		/// A null id means nothing is equipped; any other id must look up to an ItemEquip or the
		/// cast throws. maxpp is raised before currentPP so the clamping setter keeps the full
		/// bonus; e.g. a +10 HP item takes 40/50 to 50/60.
		/// </summary>
		private void doEquipStats(string id)
		{
			if (id == null) return;
			ItemEquip e = (ItemEquip)ItemLookupTable.lookupItem(id);
			this.attack += e.attackMod;
			this.defence += e.defenceMod;
			this.speed += e.speedMod;
			this.maxHP += e.hpMod; this.currentHP += e.hpMod;
			this.maxpp += e.ppMod; this.currentPP += e.ppMod;
		}
		/// <summary>
		/// Mirrors doEquipStats. Here maxpp drops first, so the currentPP setter clamps to the new
		/// maximum, while currentHP has no such clamp and is corrected by the callers.
		/// </summary>
		private void undoEquipStats(string id)
		{
			if (id == null) return;
			ItemEquip e = (ItemEquip)ItemLookupTable.lookupItem(id);
			this.attack -= e.attackMod;
			this.defence -= e.defenceMod;
			this.speed -= e.speedMod;
			this.maxHP -= e.hpMod; this.currentHP -= e.hpMod;
			this.maxpp -= e.ppMod; this.currentPP -= e.ppMod;
		}


		/***************** Turn Methods *****************/

		public void setTurnAction(BattlePlayerAction act) { turnAction = act; }

		/// <summary>
		/// Ends last turn's guard, ends the turn at once for a null action, and otherwise writes
		/// commentary and sets attackStage so that Update can finish the action.
		/// </summary>
		public override void doTurnAction()
		{
			isGuarding = false;

			if(turnAction == null) { nowOurTurn = false; return; }
			nowOurTurn = true;
			attackStage = 0;


			TextWriter writer = new TextWriter();
			TextWriterLine line;

			if(turnAction.action == BattlePlayerAction.ActionType.NORMAL_ATTACK)
			{
				line = TextWriterLine.simpleLine( name + " attacked!");
				writer.addLine(line);

				// 1 in 11 chance to miss
				if (StaticUtilities.getRNG().Next(11) == 3)
				{
					line = TextWriterLine.simpleLine("...But the attack missed!");
					writer.addLine(line);
					attackStage = 3; // if so, go straight to step 3
				}

				GlobalBattleHandler.machine.setTextCommentary(writer);
			}


			else if(turnAction.action == BattlePlayerAction.ActionType.SPECIAL_ATTACK)
			{
				// PP is spent here at the start, and only when enough remains; otherwise stage -1
				// makes Update wait for the message and end the turn without the ability.
				if (this.pp < turnAction.specialAttack.neededPP)
				{
					this.attackStage = -1;
					line = TextWriterLine.simpleLine(name + " doesn't have enough PP for the ability...");
					writer.addLine(line);
				}
				else // the ability is put into effect in the Update() method
				{
					this.pp -= turnAction.specialAttack.neededPP;
					writer.setPlayerControl(false);
					line = TextWriterLine.simpleLine(name + " used " + turnAction.specialAttack.name + "!");
					writer.addLine(line);
				}
				GlobalBattleHandler.machine.setTextCommentary(writer);
			}

			else if(turnAction.action == BattlePlayerAction.ActionType.ITEM)
			{
				if (turnAction.item.getActionType() == ItemBase.ItemAction.RAINBOW_GRENADE)
				{
					// A rainbow grenade becomes a special attack with the grenade ability, and
					// doTurnAction runs again so the special-attack branch handles its PP and
					// commentary.
					this.turnAction.specialAttack = BattleSpecialAttackList.rainbowGrenadeAttack;
					this.turnAction.action = BattlePlayerAction.ActionType.SPECIAL_ATTACK;
					this.doTurnAction(); // redo the battle action as a special attack
				}

				BattleUseItem.initItemUse(this, turnAction);
			}

			else if(turnAction.action == BattlePlayerAction.ActionType.DEFEND)
			{
				// Guarding lasts until the next doTurnAction, or until Update sees the member dead
				// or asleep; getDefence applies its bonus.
				isGuarding = true;

				line = TextWriterLine.simpleLine(name + " is standing guard.");
				writer.addLine(line);

				// PP is rolled only below the maximum, and the currentPP setter caps the gain: at
				// 19/20 a roll of 3 still reads "3PP" but adds 1.
				if(this.currentPP < this.maxPP)
				{
					int generateNumber = StaticUtilities.getRNG().Next(6);
					// recovery: 1 point (50% chance), 2 points (33.3% chance), 3 points (16.6% chance)
					switch (generateNumber)
					{
						case 0: case 1: case 2:
							generateNumber = 1; break;
						case 3: case 4:
							generateNumber = 2; break;
						case 5:
							generateNumber = 3; break;
					}
					this.currentPP += generateNumber;
					line = TextWriterLine.simpleLine("In doing so, " + this.name + " recovered " + generateNumber + "PP.");
					writer.addLine(line);
				}

				GlobalBattleHandler.machine.setTextCommentary(writer);
			}

			else if(turnAction.action == BattlePlayerAction.ActionType.RUN)
			{
				line = TextWriterLine.simpleLine(name + " tried to run away!");
				writer.addLine(line);

				// Next(100) gives 0 to 99, so values 0 to 51 succeed, a 52% chance; the result is
				// stored on the state machine.
				int generateNumber = StaticUtilities.getRNG().Next(100);
				GlobalBattleHandler.machine.isRunning = (generateNumber < 52);

				if(GlobalBattleHandler.machine.isRunning)
					line = TextWriterLine.simpleLine("Ran away successfully!");
				else
					line = TextWriterLine.simpleLine("You couldn't run away...");

				writer.addLine(line);
				GlobalBattleHandler.machine.setTextCommentary(writer);
			}
		}
		public override bool getTurnFinished() { return !nowOurTurn; } // inverse because it models "isTurnFinished" not "hasTurnStarted"


		// This is automatically done so that the caller doesn't have to worry about it
		public override int getDefence(bool applyModifier)
		{
			int val = base.getDefence(applyModifier);
			// Guarding multiplies the modified defence by 1.7 and truncates, e.g. 25 becomes 42.
			if (applyModifier == true && this.isGuarding == true) val = (int) (val * 1.7);
			return val;
		}
		public void stopGuarding() { isGuarding = false; }
		public bool isGuardingThisTurn() { return isGuarding; }



		/***************** General Get/Set *****************/

		public uint getExpNeededForLevel(int level)
		{
			if (level == 1) return 0;

			uint val = (uint) (3*level*level*level - 2*level*level + level);

			switch (this.getAllyType())
			{
				case AllyType.PLAYER:
					// At level 4 the player's base of 192 − 32 + 4 = 164 drops to 149 before
					// scaling, and the result is 149.
					if (level == 4) val -= 15;
					return (val * 256 / 255);

				case AllyType.LIAM_BATDEMON:
					return (uint) (val + level*2);
				case AllyType.JOSH_DRAGON:
					return ((val * 258 / 255) + 4);
				case AllyType.MARIA_HEALER:
					return (uint) ((val * 248 / 255) + level + 1);

				default:
					throw new Exception("Unknown ally value");
			}
		}

		public static int getMaxLevel() { return 100; }

		/// <summary>
		/// Returns the next level's cumulative total minus the points already earned; at the level
		/// cap it returns 0.
		/// </summary>
		public int getExpNeededForNextLevel()
		{
			if (this.currentLevel == BattleAlly.getMaxLevel())
				return 0;

			return (int) (this.getExpNeededForLevel(this.currentLevel + 1) - this.cumulativeExpPoints);
		}

		public int level
		{
			get { return currentLevel; }
			set { currentLevel = value; }
		}

		public uint expPoints
		{
			get { return cumulativeExpPoints; }
			set { cumulativeExpPoints = value; }
		}

		public int currentPP
		{
			get { return pp; }
			// PP is clamped to 0..maxpp on every write, so spending, recovery and equipment
			// changes stay in range. Setting maxPP does not re-clamp the stored value.
			set
			{
				if (value > this.maxpp) pp = this.maxpp;
				else if (value < 0) pp = 0;
				else pp = value;
			}
		}
		public int maxPP
		{
			get { return maxpp; }
			set { maxpp = value; }
		}


		/***************** Save Game Serialisation *****************/
		public AllyType saveGameSerType { get { return this.allyType; } set { this.allyType = value; } }
		public int saveGameSerAtk { get { return this.attack; } set { this.attack = value; } }
		public int saveGameSerDef { get { return this.defence; } set { this.defence = value; } }
		public int saveGameSerSpeed { get { return this.speed; } set { this.speed = value; } }
		/// <summary>
		/// These write the fields directly, without undoEquipStats or doEquipStats. The saved
		/// attack, defence and speed already include equipment modifiers, so restoring both does
		/// not apply the bonuses twice.
		/// </summary>
		public string saveGameSerWeapon { get { return this.weaponItemID; } set { this.weaponItemID = value; } }
		public string saveGameSerArmour { get { return this.armourItemID; } set { this.armourItemID = value; } }
		public string[] saveGameSerItems { get { return this.items.Serialize(); } set { this.items.Deserialize(value); } }


		/***************** Constructor for Special Purpose Instances (Run Checking) *****************/
		public BattleAlly()
			: base(new Rectangle(0, 0, 210, statBoxHeight))
		{
			// Maximum HP and PP are set to int.MaxValue, so PP written to this instance is not
			// capped by the currentPP setter.
			this.maxhp = int.MaxValue;
			this.maxpp = int.MaxValue;

			InitCommon();
		}


		/***************** Level Up Methods *****************/

		public void setLevelUpFireworks()
		{
			// The fireworks are centred horizontally on the stat box, 20 pixels above its top;
			// Update drops them once they report done.
			Rectangle fwLoc = this.getDrawRect();
			levelUpFireworks = new BattleFireworks(fwLoc.X + fwLoc.Width/2, fwLoc.Y - 20, BattleFireworks.FireworksType.LEVEL_UP);
		}


		/***************** Damage Animation Methods *****************/

		public override void doDamageAnimation(int deltaHP)
		{
			base.doDamageAnimation(deltaHP);
			
			// Restarts the HP-text bounce and red fade from frame 0, and starts a controller
			// rumble.
			doingDamageAnimation = true;
			damageAnimationFrame = 0;
			RumbleHandler.startRumble(15, 0.8f, 0.8f);
		}
		public override bool damageAnimationDone()
		{
			// Reports done after 20 frames, while Update keeps the animation running until frame
			// 61, so turn logic waiting on this resumes as the HP text is still settling.
			return !doingDamageAnimation || damageAnimationFrame >= 20;
		}
		public override void doPoisonDamage()
		{
			RumbleHandler.startRumble(8, 0.4f, 0.4f);
			changeHP(-(maxhp/15) - 1); // -1 to cover the rounding error, since we're integers
			// Starting the counter at 1 lets Update carry it up to 50 while Draw fades the HP text
			// from purple.
			poisonAnimationFrame = 1;
		}
		public override void doWakeUp()
		{
			base.doWakeUp();
			wakeAnimationFrame = 1;
		}


		/***************** DrawStatBoxBg *****************/
		private void ReconstructStatBoxBg(SpriteBatch sb, int width, int height)
		{
			// First interior row drawn in the body colour, so the fill rises from the bottom with
			// HP. With height 140 the interior spans rows 3 to 136: at 50/100 HP this gives 140 −
			// 3 − 67 = 70, filling rows 70 to 136; at 0 HP it gives 137, leaving the interior
			// black.
			int minimumYToAppearFull = height - 3 - ((height - 6) * currentHP / maxHP);
			
			// A fainted member gets a red border instead of a white one.
			Color bgColour = isDead() ? new Color(200, 0, 0) : Color.White;
			Color bodyColour;

			switch (allyType)
			{
				case AllyType.PLAYER:        bodyColour = new Color( 30,  10,  130); break;
				case AllyType.LIAM_BATDEMON: bodyColour = new Color(120,  80,   25); break;
				case AllyType.JOSH_DRAGON:   bodyColour = new Color( 10,  80,   30); break;
				case AllyType.MARIA_HEALER:  bodyColour = new Color( 90,  10,  120); break;
				default: throw new Exception("Who the heck is this?");
			}

			// A new texture is created on each rebuild, which Draw triggers only on an HP change
			// or a forced rebuild.
			statBoxTexture = new Texture2D(sb.GraphicsDevice, width, height);
			Color[] coloursToSet = new Color[width * height];

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					// Corners are transparent
					if ((y == 0 && (x == 0 || x == width-1)) || (y == height-1 && (x == 0 || x == width-1)))
						coloursToSet[y * width + x].A = 0;

					// Coloured Border
					else if (y < 3 || y >= height-3 || x < 3 || x >= width - 3)
						coloursToSet[y * width + x] = bgColour;

					// Depends on the HP -- body colour up to the HP level, black otherwise
					else
					{
						if (y >= minimumYToAppearFull)
							coloursToSet[y*width+x] = bodyColour;
						else
							coloursToSet[y * width + x] = Color.Black;
					}
				}
			}

			statBoxTexture.SetData<Color>(coloursToSet);
		}


		/***************** Draw and Update (with related stuff, DrawStatBoxBg) *****************/
		public override void Update(GameTime gameTime)
		{
			base.Update(gameTime);

			// Skulls are built once, at the sleepyZOffset current at that moment, so setBoxCoord
			// must already have placed the box when the poison starts.
			if(currentStatus == StatusEffect.POISON && poisonSkulls == null)
				poisonSkulls = new SleepZAnimation( (int) sleepyZOffset.X, (int) sleepyZOffset.Y, true);
			else if(currentStatus != StatusEffect.POISON || this.isDead())
			{
				if (poisonSkulls != null)
					poisonSkulls = null;
			}

			if (poisonSkulls != null)
				poisonSkulls.Update(gameTime);

			if(isGuarding)
			{
				// A guard ends early if the member faints or falls asleep, which also removes the
				// defence bonus and the shield icon.
				if(this.isDead() || this.currentStatus == StatusEffect.SLEEP)
					this.isGuarding = false;
			}

			if(doingDamageAnimation)
				damageAnimationFrame ++;

			// The damage animation runs until the counter passes 60 and then resets; Draw stops
			// the bounce at frame 60.
			if(damageAnimationFrame > 60)
			{
				damageAnimationFrame = 0;
				doingDamageAnimation = false;
			}


			if(doingDeathAnimation != DeathAnimation.NONE)
			{
				deathAnimationFrame ++;
			}

			if(poisonAnimationFrame > 0)
				poisonAnimationFrame ++;
			if(poisonAnimationFrame > 50)
				poisonAnimationFrame = 0;

			if(wakeAnimationFrame > 0)
				wakeAnimationFrame ++;
			if(wakeAnimationFrame > 15)
				wakeAnimationFrame = 0;

			// Animate PP

			if(ppAnimationFrame > 0)
				ppAnimationFrame ++;
			if(ppAnimationFrame > 50)
				ppAnimationFrame = 0;

			// Any PP change seen here starts the PP flash, unless cachedPP is still -1 or
			// suppressPPAnimation has already synced it.
			if(cachedPP != pp)
			{
				if(cachedPP != -1)
					ppAnimationFrame = 1;
				cachedPP = pp;
			}

			/******************* Particle effects ***************/

			if(levelUpFireworks != null)
			{
				levelUpFireworks.Update(gameTime);

				if(levelUpFireworks.isDone())
					levelUpFireworks = null; // remove this reference, allowing the garbage collector to take it
			}

			if(healer != null)
				healer.Update(gameTime);

			if(polarBearSlash != null)
			{
				polarBearSlash.Update(gameTime);
				if(polarBearSlash.isSlashDone())
					polarBearSlash = null;
			}

			/******************** Do Turn ********************/
			if(nowOurTurn)
			{
				if(turnAction.action == BattlePlayerAction.ActionType.NORMAL_ATTACK)
				{
					// Stage 0 waits for the commentary to be dismissed, then clears it. It either
					// deals damage directly and moves to stage 1, or starts an attached special
					// attack and moves to stage 2.
					if(attackStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
					{
						turnAction.ensureEnemyTarget();
						BattleEnemy target = (BattleEnemy) turnAction.target;
						GlobalBattleHandler.machine.setTextCommentary(null);
						attackStage ++;
						if (turnAction.specialAttack != null)
						{
							turnAction.specialAttack.startAttack(this, target); // move to next step after complete
							attackStage ++;
						}
						else
						{
							target.doDamageAnimation( target.damageFormula(this.getAttack(true), 30) ); // no super damage
						}
					}

					else if(attackStage == 1 && turnAction.target.damageAnimationDone())
					{
						// Clearing turnAction ends the turn and also stops
						// DrawAttackAnimationIfAny.
						nowOurTurn = false;
						turnAction = null;
					}
					else if(attackStage == 2 && turnAction.specialAttack.isAttackDone())
					{
						nowOurTurn = false;
						turnAction = null;
					}
					else if(attackStage == 3 && GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
					{
						// Stage 3 is the miss set by doTurnAction, which only waits for the miss
						// message.
						nowOurTurn = false;
						turnAction = null;
					}

					// An attached special attack is updated every frame, in every stage, while the
					// action remains.
					if(turnAction != null && turnAction.specialAttack != null)
						turnAction.specialAttack.Update(gameTime);
				}

				else if(turnAction.action == BattlePlayerAction.ActionType.SPECIAL_ATTACK)
				{
					if(attackStage == -1) // not enough PP for ability
					{
						if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
						{
							nowOurTurn = false;
							turnAction = null;
						}

						return;
					}

					// Stage 0 waits only until the commentary has finished, not until it is
					// dismissed. Stages 1 to 14 then count one per Update and return early, so the
					// ability starts 14 updates later, at stage 15.
					if(attackStage == 0 && GlobalBattleHandler.machine.getTextCommentary().getIsDone())
						attackStage = 1;

					else if(attackStage > 0 && attackStage < 15)
					{
						attackStage ++;
						return;
					}

					else if(attackStage == 15)
					{
						// Only enemy-targeted abilities have their target checked with
						// ensureEnemyTarget; others use whatever target the action already holds.
						if (turnAction.specialAttack.targetType == BattleSpecialAttack.TargetType.ENEMIES)
							turnAction.ensureEnemyTarget();
						BattleCombatant target = turnAction.target;
						turnAction.specialAttack.startAttack(this, target);
						attackStage ++;
					}

					else if(attackStage == 16 && turnAction.specialAttack.isAttackDone())
					{
						nowOurTurn = false;
						turnAction = null;
						return;
					}

					// Reached on every frame except stages 1 to 14 and the finishing frame, since
					// those return above.
					turnAction.specialAttack.Update(gameTime);
				}

				else if(turnAction.action == BattlePlayerAction.ActionType.ITEM)
				{
					// Item use is driven by BattleUseItem's shared state, which initItemUse
					// started in doTurnAction.
					BattleUseItem.Update(gameTime);

					if(BattleUseItem.itemIsDone())
					{
						nowOurTurn = false;
						turnAction = null;
					}
				}
				else if(turnAction.action == BattlePlayerAction.ActionType.RUN || turnAction.action == BattlePlayerAction.ActionType.DEFEND)
				{
					// Run and defend only show commentary, so the turn ends once it is dismissed;
					// a run's outcome is already on the state machine.
					if(GlobalBattleHandler.machine.getTextCommentary().getIsDismissed())
					{
						GlobalBattleHandler.machine.setTextCommentary(null);
						nowOurTurn = false;
						turnAction = null;
					}
				}
			}
		}

		public void setBoxCoord(int X, int Y)
		{
			// Moves only the box; its width and height stay as the constructor set them. The
			// status marker offset is centred 40 pixels above the box.
			combatantDrawRect.X = X;
			combatantDrawRect.Y = Y;
			this.sleepyZOffset = new Vector2(combatantDrawRect.X + combatantDrawRect.Width/2, combatantDrawRect.Y - 40);
		}

		public override int getSpeed()
		{
			if (turnAction != null && turnAction.action == BattlePlayerAction.ActionType.SPECIAL_ATTACK)
				if (turnAction.specialAttack.id == BattleSpecialAttack.ID.RESILIENCE)
					return 2147483646; // Int32 upper limit - 1, so this goes first
			return base.getSpeed();
		}


		/*********** Get Time Of Death ***********/
		public TimeSpan getTimeOfDeathSpan()
		{
			// The time is stamped by Draw when it rebuilds the box while the member is dead, taken
			// as a wall-clock tick count.
			if (!isDead()) throw new Exception("I'm telling you I'm not dead!");
			return timeOfDeath;
		}


		public override void Draw(GameTime gameTime, SpriteBatch sb)
		{
			// boxWidth repeats the 210-pixel width passed to the base rectangle; text positions
			// use it rather than combatantDrawRect.Width.
			int drawX = combatantDrawRect.X, drawY = combatantDrawRect.Y, boxWidth = 210;
			bool drawGrey = false; // For when this BattleAlly is not supposed to be given the player's attention

			// While the player is choosing actions, every ally except the one the menu belongs to
			// is drawn grey.
			if(GlobalBattleHandler.machine != null) // it can still be NULL and they're calling Draw()!
			{
			  if(GlobalBattleHandler.machine.getCurrentState() == BattleStateMachine.BattleState.PLAYER_CHOICE)
			  {
				if(GlobalBattleHandler.machine.playerMenu != null)
				{
				  if(GlobalBattleHandler.machine.playerMenu.getAllyForMenu() != this)
					drawGrey = true;
				}
			  }
			}

			// Attack animations and the heal glow are drawn before the stat box.
			this.DrawAttackAnimationIfAny(gameTime, sb);

			if(healer != null)
				healer.Draw(gameTime, sb);

			// Reconstruct the Status Box BG, if necessary
			if(cachedHP != currentHP || this.forceReconstructStatBox)
			{
				this.ReconstructStatBoxBg(sb, combatantDrawRect.Width, combatantDrawRect.Height);
				cachedHP = currentHP;
				this.forceReconstructStatBox = false;

				// Death is noticed at rebuild time: a dead member loses any queued action, and its
				// time of death is stamped.
				if(isDead())
				{
					this.turnAction = null;
					timeOfDeath = new TimeSpan(System.DateTime.Now.Ticks);
				}
			}

			// Name and Weapon
			sb.Draw(statBoxTexture, combatantDrawRect, drawGrey ? new Color(150, 150, 150) : Color.White);
			if (!drawGrey)
				sb.DrawString(TextWriterSpriteFont.font, this.getName(), new Vector2(drawX + 10, drawY + 3), Color.White);
			else
				sb.DrawString(TextWriterSpriteFont.font, this.getName(), new Vector2(drawX + 10, drawY + 3), new Color(150, 150, 150));

			if (this.isGuardingThisTurn())
				sb.Draw(BattleSpriteHashtable.GetSprite("shieldicon"), new Rectangle(drawX + boxWidth - 40, drawY + 5, 32, 32),
					drawGrey ? new Color(130, 130, 130) : Color.LightGray);

			// PP's and HP's

			// * Let us do PPs first
			Color ppFontColour = Color.White;
			// The PP flash fades from blue to white as the frame count rises from 1 to 50; greying
			// overrides it.
			if(ppAnimationFrame > 0)
				ppFontColour = StaticUtilities.colourInterpolation(new Color(50, 50, 255), Color.White, ppAnimationFrame / 50F);
			if (drawGrey)
				ppFontColour = new Color(150, 150, 150);

			sb.DrawString(TextWriterSpriteFont.font, "PP", new Vector2(drawX + 30, drawY + 80), ppFontColour);
			sb.DrawString(TextWriterSpriteFont.font, pp.ToString(), new Vector2(drawX + boxWidth - 30 - TextWriterSpriteFont.font.MeasureString(pp.ToString()).X, drawY + 80), ppFontColour);

			// * And now, HP's
			int hpJump = 0;
			Color hpFontColour = (drawGrey ? new Color(150, 150, 150) : Color.White);

			if(doingDamageAnimation  && damageAnimationFrame < 60)
			{
				// The bounce is 35·sin(frame), divided by frame/3.5 once that exceeds 1, so it
				// dies away; frame 7 gives 35·0.657/2 ≈ 11 pixels. The red tint fades out over the
				// first 50 frames.
				hpJump = (int) (35 * Math.Sin(damageAnimationFrame) / Math.Max(damageAnimationFrame / 3.5F, 1));
				hpFontColour = StaticUtilities.colourInterpolation(new Color(220, 0, 0), hpFontColour, Math.Min(1, 0.02F * damageAnimationFrame));
			}
			else if(poisonAnimationFrame > 0)
			{
				// Poison tints the HP purple and fades back over 25 frames; a running damage
				// animation takes precedence.
				hpFontColour = StaticUtilities.colourInterpolation(new Color(230, 20, 250), hpFontColour, Math.Min(1, 0.04F * poisonAnimationFrame));
			}

			sb.DrawString(TextWriterSpriteFont.font, "HP", new Vector2(drawX + 30, drawY + 45 + hpJump), hpFontColour);
			sb.DrawString(TextWriterSpriteFont.font, currentHP.ToString(),
				new Vector2(drawX + boxWidth - 30 - TextWriterSpriteFont.font.MeasureString(currentHP.ToString()).X, drawY + 45 + hpJump), hpFontColour);

			// Particle effects

			if(levelUpFireworks != null)
				levelUpFireworks.Draw(gameTime, sb);

			if (poisonSkulls != null)
				poisonSkulls.Draw(gameTime, sb);

			if(polarBearSlash != null)
				polarBearSlash.Draw(gameTime, sb);

			base.Draw(gameTime, sb); // Call the superclass for damage flash (if any)
		}

		private void DrawAttackAnimationIfAny(GameTime gameTime, SpriteBatch sb)
		{
			if(turnAction != null)
            {
			  if(turnAction.action == BattlePlayerAction.ActionType.SPECIAL_ATTACK || turnAction.action == BattlePlayerAction.ActionType.NORMAL_ATTACK)
			  {
				if(turnAction.specialAttack != null)
					turnAction.specialAttack.Draw(gameTime, sb);
			  }
			}
		}

		/// <summary>
		/// Syncs cachedPP with the current value, so the next Update sees no change and does not
		/// flash the PP text.
		/// </summary>
		public void suppressPPAnimation()
		{
			cachedPP = this.currentPP;
			ppAnimationFrame = 0;
		}

		public void storeItemList()
		{
			// Snapshot that rewindItemListToStored restores, so it must be taken before any
			// rewind.
			this.storedItemList = this.items.Serialize();
		}

		public void rewindItemListToStored()
		{
			this.items.Deserialize(this.storedItemList);
		}

		public void startHealGlow(Color tint)
		{
			this.healer = new AllyHPHealer(this, tint); // healers are temp objects
		}

		public void stopHealGlow()
		{
			this.healer = null;
		}

		public void startSwordSlash()
		{
			// The slash is centred on the box, 25 pixels above its middle; Update clears it when
			// finished, which is what swordSlashDone reports.
			this.polarBearSlash = new SwordSlashAnimation(getDrawRect().X + getDrawRect().Width/2, (getDrawRect().Y + getDrawRect().Height/2) - 25, new Color(255, 255, 255));
		}
		public bool swordSlashDone() { return (this.polarBearSlash == null); }
	}
}
