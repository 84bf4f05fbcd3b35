/*
 * Defines a backpacker NPC whose whole setup, meaning sprite frames, starting values, a DOWN
 * facing and its message text, is handed to the WorldMapNewNonPlayerObject base in a single
 * constructor call.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using RPGEngine.overworld.objects;
using RPGEngine.overworld;
namespace RPGEngine.overworld.mapgeneration
{
	public class PistrelloBackpacker : WorldMapNewNonPlayerObject
	{
		/// <summary>
		/// The first entry matches the speaker titles used in other NPC texts, and the rest are
		/// message lines, with empty strings acting as blank spacer lines.
		/// </summary>
		static string[] strings = {"Adventurer",
		"Hm? If you're here freely, that means the King",
		"allows other species in the town now, right?",
		"",
		"Oh, thank goodness! I don't have to hide in",
		"this house anymore.",
		"",
		"I wanted to visit Pistrello, but guards tried to",
		"arrest me. Luckily, I lost them by hiding here."};

		
        public PistrelloBackpacker(WorldMapLayer layer) : base(layer, 4, 4, CharacterFramesRef.backpackerFrames,false,CharacterMovement.Direction.DOWN,
											strings)
		{
		}
	}
}
