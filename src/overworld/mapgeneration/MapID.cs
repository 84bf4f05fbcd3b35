using System;

namespace RPGEngine.overworld.mapgeneration {
    /// <summary>
    /// Enum ID's as listed below in the order as they are listed in Globals.cs
    /// There was a weird artifact in the original code with UNDEFINED = 1 and everything being shifted up
    /// by one.  This has caused problems, and we're now using undefined as a default constructor to avoid
    /// using the ternery operator, so everything has been shifted and subscripted so the undefined can be
    /// set to zero.
    /// </summary>
    public enum MapID {
        /// <summary>
        /// UNDEFINED must stay first so it is zero, the value a MapID field or default(MapID) takes
        /// before a real map is assigned.
        /// </summary>
        UNDEFINED,

        /// <summary>
        /// Real maps start at one; every id follows from its position, so adding a map anywhere but
        /// the end renumbers all maps after it and breaks anything stored or indexed by number.
        /// </summary>
        CHILD_CARE_INSIDE,
        CHILD_CARE_OUTSIDE,
        BEGINNING_MAP,
        BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS,

        FIRST_ADVENTURE_MAP_1,    // cliff i fall off of
        FIRST_ADVENTURE_MAP_2,    // cliff at the exit
        FIRST_ADVENTURE_BOSS_AREA,// fight the shadows

        LIAM_SOLO_STARTING_MAP, // traveling on the first snowstorm
        LIAM_SOLO_CLIFF_TOP,    // first encounter with gull
        LIAM_SOLO_ROCK_MAZE,    // a (winter) weather pet
        LIAM_SOLO_HAVEN_BEFORE_BOSS,   // your mother hides
        LIAM_SOLO_BOSS_AREA,    // gull

        RIVER_CROSSING_BRIDGES_AND_RIVER,
        RIVER_CROSSING_SOUTH_OF_PISTRELLO,
        PISTRELLO_OUTSIDE,
        PISTRELLO_CASTLE_1,
        PISTRELLO_CASTLE_2,
        /// <summary>
        /// Separate id from PISTRELLO_CASTLE_2, so the cutscene version of the room counts as its
        /// own map.
        /// </summary>
        PISTRELLO_CASTLE_2_CUTSCENE,
        PISTRELLO_CASTLE_FOREVER_SECRET,

        DRAGON_CAVE_ENTRANCE,
        DRAGON_CAVE_BOSS_ROOM_UNDER,
        DRAGON_CAVE_BOSS_ROOM_OVER,
        DRAGON_CAVE_FIRST_LAVA_ROOM,
        DRAGON_CAVE_BLOCK_PUZZLE_1,
        DRAGON_CAVE_BLOCK_PUZZLE_2,
        DRAGON_CAVE_DOWNSTAIRS_ROOM,
        DRAGON_CAVE_SECOND_LAVA_ROOM,
        DRAGON_CAVE_CLIFF_CLIMBER,
        DRAGON_CAVE_SECRET_ROOM_LOWER_ENTRANCE,
        DRAGON_CAVE_SECRET_ROOM_UPPER_ENTRANCE,
        DRAGON_CAVE_CHASM_BRIDGES_ROOM,
        DRAGON_CAVE_BONES_ROOM,
        DRAGON_CAVE_JOSH_MEETING_ROOM,

        NERO_CITY,
        NERO_TO_OLD_MAN,
        NERO_TO_OLD_MAN_CAVE,

        OLD_MAN_OUTSIDE,

        HAUNTED_HOUSE_OUTSIDE,
        HAUNTED_HOUSE_FIRST_ROOM,
        HAUNTED_HOUSE_INN_AND_SHOP,
        HAUNTED_HOUSE_PAINTING_QUERY,
        HAUNTED_HOUSE_END_PART_1,
        HAUNTED_HOUSE_DON_FOLLOW,
        /// <summary>
        /// A cutscene variant with its own id, apart from the neighbouring haunted house rooms.
        /// </summary>
        HAUNTED_HOUSE_DON_CUTSCENE,
        HAUNTED_HOUSE_FIRST_PENTAGON,
        HAUNTED_HOUSE_FIRST_SWITCH,
        HAUNTED_HOUSE_SECOND_SWITCH,
        HAUNTED_HOUSE_SECOND_PENTAGON,
        HAUNTED_HOUSE_POTPLANT_ROOM,
        HAUNTED_HOUSE_STORAGE_ROOM,
        HAUNTED_HOUSE_PIANO_ROOM,
        HAUNTED_HOUSE_PIANO_AFTER_ROOM,
        HAUNTED_HOUSE_DUAL_PENTAGON,
        HAUNTED_HOUSE_WRONG_PENTAGON,
        HAUNTED_HOUSE_BATHROOM,
        HAUNTED_HOUSE_MRMALOO,
        HAUNTED_HOUSE_TROPHY,
        HAUNTED_HOUSE_TROPHY_TREASURE,
        HAUNTED_HOUSE_CORPSE,
        HAUNTED_HOUSE_THEATRE,

        FOREST_WATER_MAZE_UNDER,
        FOREST_WATER_MAZE_OVER,

        ZOMBIE_CITY,
        ZOMBIE_BOSS_FIGHT,
        ZOMBIE_TO_HAXOR,

        HAXOR_FIRST_ROOM,
        HAXOR_TWO_STAIRS,
        HAXOR_FIGHTING_PAINTINGS,
        HAXOR_SWITCH_DOOR,
        HAXOR_SMALL_PAINTING,
        HAXOR_TO_HOLE,
        /// <summary>
        /// The fall cutscene has its own id, so moving to it counts as a map switch.
        /// </summary>
        HAXOR_FALL_CUTSCENE,
        HAXOR_BATTLE,
        HAXOR_OLD_MAN_BATTLE,

        /// <summary>
        /// The INN and SHOP groups each keep one base or per-town entry; a new town needs an id
        /// added in each group.
        /// </summary>
        INN_BASE,
        INN_PRELUDE,
        INN_PISTRELLO,
        INN_NERO,
        INN_ENSO,

        SHOP_PRELUDE,
        SHOP_PISTRELLO,
        SHOP_NERO,
        SHOP_ENSO,

        PRELUDE_HOUSE,
        PISTRELLO_HOUSE_1,
        PISTRELLO_HOUSE_2,
        PISTRELLO_HOUSE_3,
        NERO_HOUSE_1,
        NERO_HOUSE_2,
        NERO_HOUSE_3,
        NERO_HOUSE_4,
        NERO_HOUSE_5,
        NERO_HOUSE_6,

        TWP_SECRET_CAVE_IN_NERO,
        TWP_SECRET_PLACE_IN_MANS,

        OLD_MAN_HOUSE,

        TRAILER_1,

        DRAGON_ROAD,
        DRAGON_ROAD_CAVE_ENTRANCE,
        /// <summary>
        /// New maps are safest appended after this last member, which leaves every existing value
        /// unchanged.
        /// </summary>
        DRAGON_ROAD_SHRINE
    };
}
