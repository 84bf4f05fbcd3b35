/*
 * Loads every battle texture once into a static table keyed by name and hands them out by name, so
 * drawing code never touches the ContentManager directly.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using System.Collections;
using RPGEngine.misc;
using RPGEngine.overworld;

namespace RPGEngine.battle
{
	public static class BattleSpriteHashtable
	{
		/// <summary>
		/// Each name is both the content asset to load and the key GetSprite uses, so a new texture
		/// needs its name added here.
		/// </summary>
		private static string[] allSprites = new string[]{"swordslash", "sleepyz", "levelupfirework", "hypnosisring", "poisonskull", 
			"dragonbarrier", "firebreathparticle", "brimstone", "statarrow", "resiliencespark", "resilienceglow", "redistributionorb", 
			"punch", "punchimpact", "slapperhand", "teethbottom", "teethtop", "battleseparator", "shieldicon", "epicbattlebg",
			"tapeworm", "hammeredsickle", "petmushroom", "pitchfork", "dropbear", "polarbear", "hungman", "magmamagnet", "belligerentbones",
			"sombreroman", "fireant", "celestialteapot", "squiglet", "fighterfruit", "redblacktree", "curiousrat", "ganglandlizard",
			"fireball", "flutesnake", "dragonsteve", "semaphorusrex", "woodchuck", "eyephone", "trimoticon", "bulldust", "balloonghost", "balloonghostballoon",
			"balloonghostsilhouette", "cymbalsimian", "ravingraven", "pentagondoor", "trickmaster", "ghostduster", "paintergeist", "obeast", "obeasthand",
			"paletteswappedfireball", "cricketbat", "blechturer", "forestreaper", "winterspring", "budgiesmuggler", "psychopus", "spinningjenny", "lazysusan",
			"majorminer", "vampireroo", "pengeek", "orbchanneler", "fedoraspider", "fightpainting1", "fightpainting2", "haxor", "evilplayer", "oldman",
			"ghostofbossespast", "ghostofbossespasthand"};

		private static Hashtable spriteTable = new Hashtable();
		/// <summary>
		/// Must run before any GetSprite call. Hashtable.Add throws on a duplicate key, so a second
		/// call, or a name repeated in the array, raises an exception.
		/// </summary>
		public static void LoadAllContent(ContentManager contentMan)
		{
			Texture2D temp;
			foreach (string s in allSprites)
			{
				temp = contentMan.Load<Texture2D>(s);
				spriteTable.Add(s, temp);
			}
		}

		/// <summary>
		/// For an unknown id the Hashtable indexer returns null and the cast passes it through, so
		/// the problem only shows when that texture is drawn.
		/// </summary>
		public static Texture2D GetSprite(string id)
		{
			return (Texture2D)spriteTable[id];
		}
	}
}
