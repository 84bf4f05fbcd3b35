/*
 * Defines a guard NPC that the WorldMapNewNonPlayerObject base builds entirely from fixed values
 * and a static message array; its values 14, 37 and DOWN are the spot PistrelloCivRightStarter's
 * cutscene walks a guard back to.
 */
using RPGEngine.overworld.objects;
using RPGEngine.overworld;
using RPGEngine.cutscene;
using RPGEngine;
using RPGEngine.misc;
using RPGEngine.battle;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace RPGEngine.overworld.mapgeneration
{
    public class PistrelloCivRightGuardNPC : WorldMapNewNonPlayerObject
    {
        public PistrelloCivRightGuardNPC(WorldMapLayer layer) : base(layer, 14, 37, CharacterFramesRef.pistrelloGuardFrames, false, CharacterMovement.Direction.DOWN, strings)
        {
        }

		/// <summary>
		/// Being static, this array is initialized before any constructor runs, so the base call
		/// above can use it even though it is declared later. The lines repeat the end of the smoke
		/// ball speech.
		/// </summary>
		static string[] strings = {"Pistrello Guard",
		"When I was a kid, my combat teacher would make",
		"me fight wild monsters to train me.",
		"",
		"When I got badly hurt, he would use the smoke",
		"ball to repel monsters and carry me home to rest.",
		"",
		"But now, I spend my days standing guard here, so",
		"I don't need that anymore."};
	}
}
