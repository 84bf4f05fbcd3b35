/*
 * Keeps a registry of items keyed by their hash string, and defines the game's consumables,
 * equipment and key items in one initialization pass. addItem stores an item under getItemHash(),
 * and lookupItem casts whatever is stored under a string back to ItemBase. initAllItems only
 * constructs ItemBase, ItemEquip and ItemKey objects and discards each result. It therefore has
 * effect only through what those constructors do, and must run before any code expects the items
 * to exist.
 */
using RPGEngine.battle;

namespace RPGEngine.items
{
	/// <summary>
	/// this class handles all of the item database pain
	/// </summary>
	public static class ItemLookupTable
	{
		/// <summary>
		/// A non-generic Hashtable, so keys and values are untyped and every lookup needs a cast.
		/// </summary>
		private static System.Collections.Hashtable itemTable = new System.Collections.Hashtable();
		
		public static void addItem(ItemBase item)
		{
			// Hashtable.Add throws ArgumentException when the key is already present, so two items
			// with the same hash cannot both be added. A null hash also throws.
			itemTable.Add(item.getItemHash(), item);
		}
		
		public static ItemBase lookupItem(string id)
		{
			// For a missing id the indexer gives null, and casting null to ItemBase yields null,
			// so an unknown id returns null rather than throwing. The id must equal the stored
			// getItemHash() value exactly, including case.
			return(ItemBase)itemTable[id];
		}
		
		/// <summary>
		/// Each type takes its arguments in one fixed positional order. For ItemBase, the seventh
		/// argument is the amount the description quotes, for example 15 for tinypotion's 15HP
		/// heal.
		/// </summary>
		public static void initAllItems()
		{
			// consumable items
			new ItemBase("tinypotion", "Tiny Potion", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 15, "A sample-sized canister of healing potion.",
						 "Heals one ally by 15HP.", 30);
			
			new ItemBase("biscuit", "Biscuit", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 20, "A delicious delicacy.",
						 "Heals one ally by 20HP.", 55);
			
			new ItemBase("lamington", "Lamington", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 30, "Sponge cake covered in chocolate sauce and coconut.",
						 "Heals one ally by 30HP.", 90);
			
			new ItemBase("smallpotion", "Small Potion", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 50, "A modest-sized canister of healing potion.",
						 "Heals one ally by 50HP.", 150);
			
			// The first string and the display name differ here, as they do for bratwurst and
			// hamburger below. Code that finds items by string has to follow how getItemHash is
			// derived, not the name shown.
			new ItemBase("mooncake", "Peking Duck", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 60, "Crispy meat that is sometimes wrapped in pancakes.",
						 "Heals one ally by 60HP.", 190);
			
			new ItemBase("bratwurst", "Haggis", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 70, "Don't ask. Just hold your nose and chew quickly.",
						 "Heals one ally by 70HP.", 230);
			
			new ItemBase("hamburger", "Apple Crumble", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 100, "A baked dish made with stewed fruit.",
						 "Heals one ally by 100HP.", 340);
			
			// Entries are not sorted by amount: this 90HP potion comes after the 100HP hamburger
			// entry.
			new ItemBase("largepotion", "Large Potion", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 90, "A king-sized canister of healing potion.",
						 "Heals one ally by 90HP.", 300);

			new ItemBase("chickenparmigiana", "Chicken Parmigiana", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 120, "A crumbed chicken dish topped with cheese and sauce.",
						 "Heals one ally by 120HP.", 400);

			// Heal-all items pair HP_HEAL_ALL with TargetType.NONE_NEEDED, so no target is chosen.
			// The 60 is the amount each ally receives, per the text.
			new ItemBase("poffertjes", "Pancake Puffs", true, true,
						 BattleSpecialAttack.TargetType.NONE_NEEDED, 
						 ItemBase.ItemAction.HP_HEAL_ALL,
						 60, "A dozen tiny, spongey pancakes served with icing sugar.",
			             "Heals all non-downed allies by 60HP.", 610);
			
			// Single-target heals pass TargetType.ALLIES together with HP_HEAL_ONE. Targeting and
			// amount come from separate arguments.
			new ItemBase("pavlova", "Pavlova", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 180, "A famous dessert made of egg whites and strawberries.",
						 "Heals one ally by 180HP.", 570);

			new ItemBase("weddingcake", "Wedding Cake", true, true, 
						 BattleSpecialAttack.TargetType.NONE_NEEDED, 
						 ItemBase.ItemAction.HP_HEAL_ALL,
						 100, "A large cake made for a special occasion.",
						 "Heals all non-downed allies by 100HP.", 1200);
			
			new ItemBase("cornucopia", "Cornucopia", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.HP_HEAL_ONE,
						 25, "A magic horn of prosperity that holds endless fresh food.",
						 "Heals one ally by 25HP with infinite uses.", 700);
			
			// PP items put the restored amount in the same argument slot, 15PP here.
			new ItemBase("custardpie", "Custard Pie", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.PP_RESTORE_ONE,
						 15, "A small pie filled with vanilla custard.",
						 "Restores 15PP to an ally.", 60);
			
			new ItemBase("applepie", "Apple Pie", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.PP_RESTORE_ONE,
						 25, "A warm pie filled with apple pieces.",
						 "Restores 25PP to an ally.", 120);
			
			new ItemBase("magicmeatpie", "Magic Meat Pie", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.PP_RESTORE_ONE,
						 40, "You have no idea what is in this pie...",
						 "Restores 40PP to an ally.", 220);
			
			// Declared with TargetType.ALLIES even though the action is PP_RESTORE_ALL. The 60 is
			// the selected ally's share; the 15PP for the other allies appears only in the text.
			new ItemBase("24blackbirdpie", "24 Blackbird Pie", true, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.PP_RESTORE_ALL,
						 60, "A dainty but nonetheless edible dish.",
						 "Restores 60PP to a selected ally and 15PP to the others.", 570);
			
			// From here the third argument is false for the status, revive, attack and grenade
			// items. Every heal and restore item above, and royalpotion below, passes true.
			new ItemBase("ginsengherb", "Ginseng Herb", false, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.STATUS_HEAL,
						 0, "A herb with natural healing properties.",
						 "Cures a status ailment during battle.", 50);
			
			// The revive amount of 40 is the HP the downed ally returns with, as the text states.
			new ItemBase("magiccurry", "Magic Curry", false, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.REVIVE,
						 40, "A mildly spicy dish with an interesting aroma.",
						 "Revives a downed ally to 40HP.", 250);

			// Passes -1 as the amount where the text promises half of the ally's HP instead of a
			// fixed number.
			new ItemBase("roganjosh", "Rogan Josh", false, true,
			             BattleSpecialAttack.TargetType.ALLIES,
			             ItemBase.ItemAction.REVIVE,
			             -1, "A noticeably spicy dish made with lamb and oil.",
			             "Revives a downed ally to half their HP.", 580);
			
			new ItemBase("proteinbar", "Protein Bar", false, true, 
						 BattleSpecialAttack.TargetType.ALLIES, 
						 ItemBase.ItemAction.RAISE_ATTACK,
						 0, "A snack bar that gives you energy and strength.",
						 "Raises an ally's Attack stat during battle.", 1100);

			// The two text arguments hold one sentence split across them.
			new ItemBase("rainbowgrenade", "Rainbow Grenade", false, true,
			             BattleSpecialAttack.TargetType.NONE_NEEDED,
			             ItemBase.ItemAction.RAINBOW_GRENADE,
			             0, "Literally creates an explosion of colors", "for massive damage.", 599);

			// Passes an amount of 0 with RESTORE_EVERYTHING_ONE, whose text promises full HP and
			// PP.
			new ItemBase("royalpotion", "Royal Potion", true, true,
			             BattleSpecialAttack.TargetType.ALLIES,
			             ItemBase.ItemAction.RESTORE_EVERYTHING_ONE,
			             0, "A healing item fit for a king.",
			             "Completely restores an ally's HP and PP.", 1500);
			
			// equipment
			new ItemEquip("nothing", "Nothing", ItemBase.ItemAction.EQUIP_ARMOUR, null, null,
						  2, 0, 0, 0, 0, 0, false, false, false, false);
			// The integer stats accept negative values, as the -20 here and heavysword's -6 and -7
			// show.
			new ItemEquip("test", "Test Armor", ItemBase.ItemAction.EQUIP_ARMOUR,
						  "Used for debugging.", "Stop mucking with the game, fuckwit hacker.",
						  2, 20, 20, -20, 20, 20, false, false, false, false);
			
			// Each equipment entry passes an id, a name, EQUIP_WEAPON or EQUIP_ARMOUR, two
			// description lines, six integers and four booleans. The first integer rises from 80
			// for this sword to 10000 for the last entry.
			new ItemEquip("forestsword", "Forest Sword", ItemBase.ItemAction.EQUIP_WEAPON,
						  "Said to have been crafted by little green elves to help",
						  "young forest orphans defend themselves.",
						  80, 1, 0, 0, 2, 0, true, false, false, false);
			new ItemEquip("bicyclegloves", "Bicycle Gloves", ItemBase.ItemAction.EQUIP_WEAPON,
						  "Provides light padding and protection for your hands.",
						  "Fits like a glove.",
						  80, 1, 0, 0, 0, 0, false, true, false, false);
			// An empty string fills the second description line when the text fits on one line.
			new ItemEquip("lightwingplates", "Light Wing Plates", ItemBase.ItemAction.EQUIP_ARMOUR,
						  "Thin defensive plates that are attached to wings.",
						  "",
						  100, 0, 2, 0, 2, 0, false, true, true, false);


			// Weapons set the second integer, and armour mostly sets the third and fifth. This
			// sword raises only the second, by 3.
			new ItemEquip("royalsword", "Royal Sword", ItemBase.ItemAction.EQUIP_WEAPON,
						  "Originally designed in honor of King David's",
						  "coronation. Very shiny.",
						  400, 3, 0, 0, 0, 0, true, false, false, false);
			new ItemEquip("hauberk", "Hauberk", ItemBase.ItemAction.EQUIP_ARMOUR,
						  "A light form of chain mail armor.",
						  "Has a scruffy appearance.",
						  450, 0, 2, 0, 3, 0, true, false, false, false);
			new ItemEquip("leathergloves", "Leather Gloves", ItemBase.ItemAction.EQUIP_WEAPON,
						  "Thick gloves that cushion the fist on any impact.",
						  "",
						  600, 3, 0, 0, 0, 0, false, true, false, false);
			new ItemEquip("alloywingplates", "Alloy Wing Plates", ItemBase.ItemAction.EQUIP_ARMOUR,
						  "Shiny defensive plates that are attached to wings.",
						  "",
						  600, 0, 4, 0, 4, 0, false, true, true, false);


			new ItemEquip("flakjacket", "Flak Jacket", ItemBase.ItemAction.EQUIP_ARMOUR,
						  "A nylon waistcoat containing thick protective plates.",
						  "",
						  700, 0, 4, 0, 6, 0, true, false, false, false);
			new ItemEquip("longsword", "Long Sword", ItemBase.ItemAction.EQUIP_WEAPON,
						  "A long and dangerous weapon you can swing around.",
						  "",
						  700, 6, 0, 0, 0, 0, true, false, false, false);

			// The flags are independent: this entry sets only the fourth, while slipstreamer below
			// sets three.
			new ItemEquip("ovenmitts", "Oven Mitts", ItemBase.ItemAction.EQUIP_WEAPON,
						  "Heat-resistant hand covers.",
						  "Who knew they made such effective weapons?",
						  900, 3, 0, 0, 0, 0, false, false, false, true);
			new ItemEquip("rigidbelt", "Rigid Belt", ItemBase.ItemAction.EQUIP_ARMOUR,
						  "A tight belt that somehow improves flexibility.",
						  "",
						  850, 0, 4, 0, 5, 0, false, false, false, true);

			new ItemEquip("blessedmedal", "Blessed Medal", ItemBase.ItemAction.EQUIP_WEAPON,
			              "Said to have been a gift from a village to a dragon",
			              "for helping them fend off conquerors.",
			              900, 3, 0, 0, 2, 3, false, false, true, false);
			new ItemEquip("ghostgauntlets", "Ghost Gauntlets", ItemBase.ItemAction.EQUIP_WEAPON,
						  "Gloves covered with supernatural metallic emblems.",
						  "",
						  850, 6, 0, 0, 0, 4, false, true, false, false);

			new ItemEquip("heavysword", "Heavy Sword", ItemBase.ItemAction.EQUIP_WEAPON,
						  "A dense blade with a dense handle. There's an inscription on",
						  "it, or maybe that's just bite marks.",
						  900, 10, -6, -7, 0, 0, true, false, false, false);
			new ItemEquip("slipstreamer", "Slipstreamer", ItemBase.ItemAction.EQUIP_ARMOUR,
			              "Designed for minimum wind resistance. Used by some",
			              "celebrities to escape screaming fans.",
			              950, 0, 4, 17, 4, 0, true, false, true, true);

			new ItemEquip("bondsword", "Bond Sword", ItemBase.ItemAction.EQUIP_WEAPON,
			              "Only warriors who approach the end of their gruelling",
			              "adventure can handle this weapon.",
			              1000, 11, 0, 0, 0, 0, true, false, false, false);
			new ItemEquip("knuckleduster", "Knuckleduster", ItemBase.ItemAction.EQUIP_WEAPON,
						  "A bone-shattering accessory used in fights",
						  "of rival gangs.",
						  1100, 11, 0, 0, 0, 0, false, true, false, false);

			new ItemEquip("ryuorb", "Ryu Orb", ItemBase.ItemAction.EQUIP_WEAPON,
			              "Provides divine aid to dragons who fight for noble causes.",
			              "",
			              950, 7, 0, 0, 5, 4, false, false, true, false);
			new ItemEquip("latexgloves", "Latex Gloves", ItemBase.ItemAction.EQUIP_WEAPON,
			              "Thin, stretchy and designed for maximum slappability.",
			              "",
			              950, 6, 0, 0, 0, 0, false, false, false, true);
			new ItemEquip("brigandine", "Brigandine", ItemBase.ItemAction.EQUIP_ARMOUR,
			              "Tough and well-designed armor that can",
			              "withstand all sorts of blows.",
			              1050, 0, 8, 0, 14, 0, true, false, false, false);
			new ItemEquip("steelwingplates", "Steel Wing Plates", ItemBase.ItemAction.EQUIP_ARMOUR,
			              "Rigid defensive plates that are attached to wings.",
			              "",
			              900, 0, 8, 0, 12, 0, false, true, true, false);

			// Unlike most armour, this entry also fills the fourth and sixth integers.
			new ItemEquip("dilbertmadethese", "Tech Wing Plates", ItemBase.ItemAction.EQUIP_ARMOUR,
			              "Hi-tech triumphs of engineering where every part",
			              "is calibrated using physics formulae.",
			              1800, 0, 14, 11, 18, 15, false, true, true, false);

			// The last entry sets all five stat integers and has the largest first integer.
			new ItemEquip("suckshitcthulhu", "Tunic of Gods", ItemBase.ItemAction.EQUIP_ARMOUR,
						  "This garment has an entire cult following. It heals",
						  "its wearer every turn.",
						  10000, 10, 22, 20, 30, 25, true, false, false, false);

			// key items
			new ItemKey("pentagonkey", "Pentagon Key",
			            "A dense rod with a pentagon-shaped emblem on top.",
			            "Used to unlock certain kinds of doors.");
			// Key items take only an id, a name and two text lines. No action, target or amount is
			// passed.
			new ItemKey("smokeball", "Smoke Ball",
			            "Emits stinky smoke that repels angry monsters.",
			            "Turn on or off by pressing RT.");
			new ItemKey("bittertonic", "Bitter Tonic",
						"A strong drink popular as a casual remedy.",
						"");
			// The second text line may be empty, as it is here and for bittertonic.
			new ItemKey("forestkey", "Forest Key",
						"Unlocks the gate to Alto Forest, west of Nero.",
			            "");
		}
		
	}
}
