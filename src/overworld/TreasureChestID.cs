/*
 * Gives each treasure chest an integer ID, numbered from zero in declaration order and grouped by
 * area, with a final entry that counts them.
 */
using System;

namespace RPGEngine.overworld {
    /// <summary>
    /// Enum id's of treasure chests
    /// </summary>
    public enum TreasureChestID {
        /// <summary>
        /// Values are implicit, so this entry is 0 and each one after it is one higher; inserting
        /// or reordering entries renumbers every entry that follows.
        /// </summary>
        FIRST_ADVENTURE_CHEST_ABOVE_ENTRANCE,
        FIRST_ADVENTURE_HIDDEN_CHEST,
        FIRST_ADVENTURE_BEFORE_BOSS,

        LIAM_SOLO_STARTING_TINY_POTION,
        LIAM_SOLO_BICYCLE_GLOVES,
        LIAM_SOLO_ROCK_MAZE_BISCUIT,

        RIVER_CROSSING_LAMINGTON,
        RIVER_CROSSING_WING_PLATES,
        PISTRELLO_RAINBOW,

        DRAGON_CAVE_BLOCK_PUZZLE_2_GINSENG_HERB,
        DRAGON_CAVE_LAVA_ROOM_CUSTARD_PIE,
        DRAGON_CAVE_SECRET_ROOM_LAMINGTON,
        DRAGON_CAVE_SECRET_ROOM_ROYALPOTION,
        DRAGON_CAVE_CLIFF_CLIMBER_GINSENG,

        NERO_LEATHER_GLOVES,
        NERO_NORTH_SMALL_POTION,
        NERO_NORTH_MAGIC_CURRY,

        HAUNTED_HOUSE_OUTSIDE_SMALL_POTION,
        HAUNTED_HOUSE_MOONCAKE,
        HAUNTED_HOUSE_POFFERTJES,
        HAUNTED_HOUSE_HEAVYSWORD,

        FOREST_WATER_SLIPSTREAMER,
        FOREST_WATER_ROGANJOSH,
        FOREST_WATER_BRATWURST,
        FOREST_WATER_MAGICMEATPIE,

        ZOMBIE_MAGICMEAT,
        HAXOR_CHICKEN,

        PRELUDE_HOUSE_TINYPOTION,
        PISTRELLO_HOUSE_SMALLPOTION,

        NERO_SECRET_TWPS00,
        OTHO_SECRET_TWP6502,
        DRAGON_ROAD_CORNUCOPIA,

        /// <summary>
        /// Equals the number of chest entries above it, 32 here, because numbering starts at 0
        /// (DRAGON_ROAD_CORNUCOPIA is 31).
        /// </summary>
        MAX_CHESTS
    }
}
