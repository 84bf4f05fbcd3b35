namespace RPGEngine.overworld {
    /// <summary>
    /// class defines the directions an object on a map can face or move towards
    /// </summary>
    public static class CharacterMovement {

        /// <summary>
        /// the actual enum that defines the direction
        /// </summary>
        public enum Direction {
            /// <summary>
            /// NONE is the first member, so a default-initialised Direction is NONE rather than a
            /// real facing.
            /// </summary>
            NONE,
            UP,
            DOWN,
            LEFT,
            RIGHT
        }
    }
}
