using RPGEngine.overworld.objects;
using Microsoft.Xna.Framework;

namespace RPGEngine.overworld {
    /// <summary>
    /// GlobalWorldMapDetails is a struct that holds a WorldMap object, a WorldMapPlayerObject,
    /// 3 WorldMapAllyObject objects, and a camera offset.  it acts as a container, a handy way to
    /// carry all of those objects around in one bundle.  used mostly when the game needs to
    /// switch to a new map, it saves the world state of the current map (ally positions, player
    /// position, etc), and then calls a new class to set up the new map.
    /// </summary>
    public struct GlobalWorldMapDetails {
        /// <summary>
        /// Holds object references, so copying this struct copies the references, not the map or
        /// characters themselves.
        /// </summary>
        public WorldMap map;
        public WorldMapPlayerObject playerObject;
        /// <summary>
        /// Exactly three ally slots; a party of a different size needs new fields here and in every
        /// place that fills them.
        /// </summary>
        public WorldMapAllyObject ally1;
        public WorldMapAllyObject ally2;
        public WorldMapAllyObject ally3;
        /// <summary>
        /// Camera position in pixels, not tiles, saved so it can be put back with the rest of the
        /// map state.
        /// </summary>
        public Point cameraPixelLocation;
    }
}
