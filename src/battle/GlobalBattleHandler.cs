using System;
using System.Collections.Generic;

using RPGEngine.misc;

//for the battle
//hp, mp, status, atk, def
namespace RPGEngine.battle
{
	/// <summary>
	/// This is shared static state for the battle party. Call resetAllyList() before any access
	/// method, or they throw.
	/// </summary>
	public static class GlobalBattleHandler
	{
		//Useful local vars
		public const int screenWidth = 1280;
		/// <summary>
		/// Every stat box takes this many pixels. RecalculateBoxOffsets centres the whole row on
		/// screenWidth.
		/// </summary>
		public const int statBoxWidth = 250;

		public static BattleStateMachine machine;
		public static Microsoft.Xna.Framework.Graphics.Texture2D commentaryBox = null;
		
		//Player party ("allies")
		private static List<BattleAlly> allies;
		private static bool initedAllies = false;
		public static BattleStateMachine.BattleResult battleResult;
		
		//Adds the given item to the item inventory of the first ally that can hold it.
		//Returns the ally that item is given to, or null if nobody can accept the item.
		public static BattleAlly addItemToFirstFreeAlly(string itemID)
		{
			foreach(BattleAlly ally in allies)
			{
				// The first ally whose list accepts the item keeps it. Later allies are not tried.
				if(ally.getItemList().addItem(itemID))
					return ally;
			}
			return null;
		}

		public static void regenerateCommentaryBox(Microsoft.Xna.Framework.Graphics.GraphicsDevice gd)
		{
			// This replaces the reference without disposing the previous texture.
			commentaryBox = generateBoxTexture(gd, 1000, 150);
		}
		
		//Access Methods
		public static BattleAlly getAlly(int index)
		{
			if(!initedAllies) throw new Exception("You must call resetAllyList() to init a List before calling this.");
			return allies[index];
		}
		public static void removeAlly(int index)
		{
			if(!initedAllies) throw new Exception("You must call resetAllyList() to init a List before calling this.");
			allies.RemoveAt(index);
			// Box positions depend on the party count, so they are recomputed after every change.
			RecalculateBoxOffsets();
		}
		public static void addAlly(BattleAlly ally)
		{
			if(!initedAllies) throw new Exception("You must call resetAllyList() to init a List before calling this.");
			allies.Add(ally);
			RecalculateBoxOffsets();
		}
		public static void addAllyToFront(BattleAlly ally)
		{
			if(!initedAllies) throw new Exception("You must call resetAllyList() to init a List before calling this.");
			// A null ally is ignored here. addAlly has no such check.
			if(ally == null) return;
			allies.Insert(0, ally);
			RecalculateBoxOffsets();
		}
		public static void resetAllyList()
		{
			initedAllies = true;
			allies = new List<BattleAlly>();
		}
		
		//Recalculates the x-offsets of each ally box, needed because each ally may have a different
		// name with different lengths, which would get cut off by fixed-size boxes.
		private static void RecalculateBoxOffsets()
		{
			// This starts the row so it sits centred. For example, with 3 allies, (1280 - 750) / 2
			// = 265, so boxes land at x = 285, 535 and 785.
			int currentOffset = (screenWidth - statBoxWidth*allies.Count)/2;
			foreach(BattleAlly ally in allies)
			{
				ally.setBoxCoord(currentOffset + 20, 517);
				currentOffset += statBoxWidth;
			}
		}
		
		//Updates all of the members of allies
		public static void UpdateAllAllies(Microsoft.Xna.Framework.GameTime gameTime)
		{
			foreach(BattleAlly ally in allies)
			{
				ally.Update(gameTime);
			}
		}
		
		//Draws all of the members of allies
		public static void DrawAllies(Microsoft.Xna.Framework.GameTime gameTime, Microsoft.Xna.Framework.Graphics.SpriteBatch sb)
		{
			foreach(BattleAlly ally in allies)
			{
				ally.Draw(gameTime, sb);
			}
		}
		
		//Draws the separator bar that divides the top of the UI
		public static void DrawBattleSeparator(Microsoft.Xna.Framework.Graphics.SpriteBatch sb)
		{
			sb.Draw(BattleSpriteHashtable.GetSprite("battleseparator"), new Microsoft.Xna.Framework.Rectangle(150, 500, 500, 5), Microsoft.Xna.Framework.Color.White);
			sb.Draw(BattleSpriteHashtable.GetSprite("battleseparator"), new Microsoft.Xna.Framework.Rectangle(650, 500, 500, 5), null, Microsoft.Xna.Framework.Color.White, 0, new Microsoft.Xna.Framework.Vector2(0,0), Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally, 0);
		}
		
		//Does a full party heal
		public static void doFullPartyHeal()
		{
			foreach(BattleAlly ally in allies)
			{
				ally.currentHP = ally.maxHP;
				ally.currentPP = ally.maxPP;
				// HP and PP jump straight to max, so the PP animation is suppressed.
				ally.suppressPPAnimation();
			}
		}
		
		//Checks if ALL allies are dead.
		public static bool allAlliesDead()
		{
			foreach(BattleAlly ally in allies)
			{
				if(!ally.isDead())
					return false;
			}
			// An empty party also counts as all dead.
			return true;
		}
		
		//Returns the Nth living ally
		public static BattleAlly getValidAllyForIndex(int index, bool includeDead = false)
		{
			if(!initedAllies) throw new Exception("You must call resetAllyList() to init a List before calling this.");
			// Each dead ally met before the target pushes index up by one, so index counts living
			// allies only. For example, with allies [alive, dead, alive], index 1 returns the
			// third ally.
			for (int i = 0; i < allies.Count; i++) {
				if (allies[i].isDead() && !includeDead)
					index++;
				else if(i == index)
					return allies[i];
			}
			// An index past the number of matching allies returns null.
			return null;
		}
		
		//Returns the number of allies, only the living ones unless includeDead
		public static int getAllyLength(bool includeDead = true)
		{
			if(!initedAllies) throw new Exception("You must call resetAllyList() to init a List before calling this.");
			if(includeDead) return allies.Count;
			int currentCount = allies.Count;
			foreach(BattleAlly ally in allies)
			{
				if(ally.isDead()) currentCount--;
			}
			return currentCount;
		}
		
		//Get a random ally
		public static BattleAlly getRandomAlly()
		{
			// Random.Next's upper bound is exclusive, so every living ally can be chosen. With
			// nobody alive, Next(0, 0) returns 0 and the lookup returns null.
			int index = StaticUtilities.getRNG().Next(0, getAllyLength(false));
			return getValidAllyForIndex(index, false);
		}
		
		//Reset party members to their post-battle states (e.g. not guarding, no modifiers)
		public static void endBattle()
		{
			machine = null;
			foreach (BattleAlly ally in allies) {
				ally.resetModifiers();
				ally.stopGuarding();
				ally.setCurrentStatus(BattleCombatant.StatusEffect.NONE);
				// Downed allies leave battle with 1 HP, so no one stays dead outside battle.
				if(ally.isDead()) ally.currentHP = 1;
			}
			endResilience();
		}
		
		//Go through allies and remove any instances of Resilience
		public static void endResilience()
		{
			foreach(BattleAlly ally in allies)
			{
				ally.setResilience(false);
			}
		}
		
		//Generates a white rectangle with a smaller black rectangle inside
		// – used for battle dialog.
		public static Microsoft.Xna.Framework.Graphics.Texture2D generateBoxTexture(Microsoft.Xna.Framework.Graphics.GraphicsDevice gd, int width, int height)
		{
			Microsoft.Xna.Framework.Graphics.Texture2D tex = new Microsoft.Xna.Framework.Graphics.Texture2D(gd, width, height);
			Microsoft.Xna.Framework.Color[] data = new Microsoft.Xna.Framework.Color[width*height];
			for(int y = 0; y < height; y++)
			{
				for(int x = 0; x < width; x++)
				{
					// The four corner pixels get alpha 0, giving the box slightly rounded corners.
					if(((y==0 && (x==0 || x == width-1)) ||(y==height-1 && (x==0 || x == width-1))))
					{
						data[y*width + x].A = 0;
					}
					else if(y < 3 || y >= height-3)
					{
						data[y*width + x] = Microsoft.Xna.Framework.Color.White;
					}
					else
					{
						if(x < 3 || x >= width-3)
							data[y*width + x] = Microsoft.Xna.Framework.Color.White;
						else {
							// The interior is black at alpha 0xAC, so the scene shows through
							// faintly.
							data[y*width+x] = new Microsoft.Xna.Framework.Color((byte)0x00, (byte)0x00, (byte)0x00, (byte)0xAC);
						}
					}
				}
			}
			tex.SetData<Microsoft.Xna.Framework.Color>(data);
			return tex;
		}
		
		//Adds a starting ally
		public static void addStartingAlly(BattleAlly.AllyType type, string playerName)
		{
			switch(type)
			{
				case BattleAlly.AllyType.PLAYER:
					// Only the four listed types add an ally. Any other type adds nobody.
					addAlly(new BattleAlly(playerName, 25, 25, 8, 9, 11, 1, 0, type, 10, 10));
					break;
				case BattleAlly.AllyType.LIAM_BATDEMON:
					addAlly(new BattleAlly("Liam", 25, 25, 9, 8, 13, 1, 0, type, 12, 12));
					break;
				case BattleAlly.AllyType.JOSH_DRAGON:
					addAlly(new BattleAlly("Josh", 42, 42, 19, 23, 16, 6, 592, type, 28, 28));
					break;
				case BattleAlly.AllyType.MARIA_HEALER:
					addAlly(new BattleAlly("Maria", 78, 78, 25, 20, 29, 13, 6107, type, 60, 60));
					break;
			}
		}
	}
}
