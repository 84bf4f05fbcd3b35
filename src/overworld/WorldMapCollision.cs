using System;

namespace RPGEngine.overworld {
    /// <summary>
    /// class describes what types of collision are avaliable on a tile, an integer representation of which
    /// is defined with each tile.png file.
    /// </summary>
    public static class WorldMapCollision {

        /// <summary>
        /// Collision types
        /// </summary>
        public enum Type {
            /// <summary>
            /// Zero is the default for this enum, so a tile whose collision value was never set
            /// reads as UNDEFINED.
            /// </summary>
            UNDEFINED = 0,         // the tile doesn't have a collision type defined with it, throw an exception
            OPEN,                  // player can walk across
            NPC_CANT_WALK,         // player *can* walk across, but npcs can't
            BLOCKED,               // players and npcs can't walk
            /// <summary>
            /// The integer read from each tile maps onto these values in order, so reordering
            /// changes how existing tiles behave.
            /// </summary>
            FORCE_OPEN             // player and npcs can walk (this is the same as open, but it overrides stuff)
        };
    }
}
