/*
 * Builds the interior maps for each town's inn and shop. Two private base builders lay out what
 * every inn or every shop shares: the map size, music, three layers, walls, floor colour, counter
 * and exit tile. Their isZombie flag swaps the music to DESERT and the floor to a sand colour.
 * Each public generator calls its base and fetches layers back with getLayerAt. It then adds the
 * town's furniture, keeper sprite, keeper query and a WorldMapTransition to that town's outdoor
 * map. All generators read the same static colours, greetings and item lists at the bottom of the
 * class.
 */
using System;
using RPGEngine.overworld.objects;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.audio;

namespace RPGEngine.overworld.mapgeneration
{
    //Void class of static methods for making shops and inns
    public static class InnShop
    {
        //Base map, layers and objects that is common to all Inns
        private static WorldMap generateInnBase(bool isZombie)
        {
            // Every inn is 20 by 12 tiles; music starts as TOWN and is replaced only for the
            // zombie variant.
            WorldMap newMap = new WorldMap(20, 12, MusicSongID.TOWN);
            if(isZombie)
                newMap.setMusic(MusicSongID.DESERT);

            //declare three layers; floor layer, overhead layer, and middle layer for decor
            WorldMapLayer floor = newMap.createLayerForThisMap();
            // The generators below reach these layers only by index through getLayerAt, so
            // changing the number or order of layers created here changes where their objects
            // land.
            WorldMapLayer overhead = newMap.createLayerForThisMap();
            WorldMapLayer midLayer = newMap.createLayerForThisMap();

            //construct walls
            new WorldMapInnWall(floor, 2, 3, 12);
            // The second wall run starts at (14, 1), two tiles above the main wall at y 3, forming
            // the raised section that holds the door at (15, 1).
            new WorldMapInnWall(floor, (2 + 12), 3 - 2, 4);

            //Carpet and floor colour background
            new WorldMapColourPainter(floor, new Rectangle(2, 4, (2 + 12) - 2, (3 + 6) - 3), isZombie ? zombieFloorColour : floorColour, WorldMapCollision.Type.OPEN);
            // The first painter covers x 2 to 13 and y 4 to 9 (width 14 - 2 = 12, height 9 - 3 =
            // 6); this one covers x 14 to 17 and y 2 to 9, so the floor reaches up into the door
            // section. Both are marked OPEN collision.
            new WorldMapColourPainter(floor, new Rectangle(2 + 12, 2, 4, 8), isZombie ? zombieFloorColour : floorColour, WorldMapCollision.Type.OPEN);

            //Construct shop counter
            new WorldMapCounterTopEnd(midLayer, 2+2, 3+0, false);
            new WorldMapCounterVertical(midLayer, 2+2, 3+1, 1, false);
            new WorldMapCounterBottomCorner(midLayer, 2+2, 3+2, false);
            // Counter pieces are offsets from the wall origin (2, 3): the left end stands at x 4
            // for y 3 to 5, and the horizontal run starts at x 5 with the count 5, ending before
            // the right corner at x 10.
            new WorldMapCounterHorizontal(midLayer, 2+3, 3+2, 5);
            //right side of counter
            new WorldMapCounterBottomCorner(midLayer, 2+8, 3+2, true);
            new WorldMapCounterVertical(midLayer, 2+8, 3+1, 1, true);
            new WorldMapCounterTopEnd(midLayer, 2+8, 3+0, true);
            // The mat at (7, 5) is in the counter's front row, directly below the innkeeper tile
            // (7, 4); every inn places its WorldMapInnKeeperQuery on this tile.
            new WorldMapCounterMat(midLayer, 2+5, 3+2, false);

            //floor tile at the exit of the inn
            new WorldMapColourPainter(floor, new Rectangle(2+5, 3+7, 1, 1), isZombie ? zombieFloorColour : floorColour, WorldMapCollision.Type.OPEN);

            // The plants and bookcase appear only in non-zombie inns; Enso adds its own pot plants
            // one tile lower instead.
            if (!isZombie)
            {
                //Inn Plants
                new WorldMapInnPlant(midLayer, 2+0, 5+3);
                new WorldMapInnPlant(midLayer, 2+15, 3-2);
                //a random book case to push at for fun!
                new WorldMapPushableBookcase(midLayer, 2, 3);
            }
            //Inn Door
            new WorldMapInnDoor(overhead, 2+13, 1);

            return newMap;
        }
        /// <summary>
        /// Each inn generator follows the same steps on the base: it adds decor, the innkeeper
        /// query at (7, 5) and the innkeeper sprite at (7, 4). It also puts a transition at (7,
        /// 10), the exit tile the base paints at (2+5, 3+7). Here the transition leads to the
        /// Prelude outdoor map at (6, 11), facing down.
        /// </summary>
        public static WorldMap generatePreludeInn()
        {
            //base layer
            WorldMap newMap = generateInnBase(false);

            //get layers
            WorldMapLayer floor = newMap.getLayerAt(1);
            WorldMapLayer middle = newMap.getLayerAt(2);

            //Armchairs
            new WorldMapArmchair(middle, 2+11, 7);
            new WorldMapArmchair(middle, 2+13, 7);

            //rug
            new WorldMapHauntedHouseRug(floor, new Rectangle(12, 7, 5, 2));

            //Innkeeper Dialogue
            new WorldMapInnKeeperQuery(middle, 7, 5, 7, false);

            //Transition back to outdoors
            new WorldMapTransition(floor, 7, 2 + 8, MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS, 6, 11, CharacterMovement.Direction.DOWN);

            //Innkeeper
            new WorldMapCharacterObject(middle, new Rectangle(2 + 5, 4, 1, 1), new WorldMapCharacterFrames("prelude-innkeeper"));

            //done! return
            return newMap;
        }
        /// <summary>
        /// Same layout as the Prelude inn, with round tables in place of the armchairs and rug. The
        /// query's number argument differs by town: 7 for Prelude, 20 here, 40 for Nero and 65 for
        /// Enso.
        /// </summary>
        public static WorldMap generatePistrelloInn()
        {
            //base layer
            WorldMap newMap = generateInnBase(false);

            //get layers
            WorldMapLayer floor = newMap.getLayerAt(1);
            WorldMapLayer middle = newMap.getLayerAt(2);
            
            //Round tables
            new WorldMapRoundTable(middle, 2+13, 7);
            new WorldMapRoundTable(middle, 2+10, 8);

            //Innkeeper Dialogue
            new WorldMapInnKeeperQuery(middle, 2+5, 5, 20, false);

            //Transition back to outdoors
            new WorldMapTransition(floor, 7, 2 + 8, MapID.PISTRELLO_OUTSIDE, 8, 27, CharacterMovement.Direction.DOWN);

            //Innkeeper
            new WorldMapCharacterObject(middle, new Rectangle(2 + 5, 4, 1, 1), new WorldMapCharacterFrames("pis-female-inn"));            

            // The constructor is given only the layer, so this character's position is decided
            // inside PistrelloCivInnNPC.
            new PistrelloCivInnNPC(middle); 

            
            //done! return
            return newMap;
        }
        /// <summary>
        /// Adds a bar on the right side of the room: a top corner at (13, 7), a horizontal counter
        /// from (14, 7) with the count 4, and beer taps on its first tile.
        /// </summary>
        public static WorldMap generateNeroInn()
        {
            //base layer
            WorldMap newMap = generateInnBase(false);

            //get layers
            WorldMapLayer floor = newMap.getLayerAt(1);
            WorldMapLayer middle = newMap.getLayerAt(2);

            //Bar
            new WorldMapCounterHorizontal(middle, 2 + 12, 3 + 4, 4);
            new WorldMapCounterTopCorner(middle, 2 + 11, 3 + 4, false);
            // This vertical bar piece at (13, 8) goes on the floor layer, not the middle one that
            // holds the rest of the bar.
            new WorldMapCounterVertical(floor, 2 + 11, 3 + 5, 2 + 0, false);
            new WorldMapCounterMat(middle, 2 + 11, 3 + 5, true); //overide collision, push onto floor
            new WorldMapBeerTaps(middle, 2 + 12, 3 + 4);

            //Innkeeper Dialogue
            new WorldMapInnKeeperQuery(middle, 2+5, 5, 40, false);

            //Publican Dialogue
            new NeroCity.NeroInnPublicanQuery(floor);

            //Transition back to outdoors
            new WorldMapTransition(floor, 7, 2 + 8, MapID.NERO_CITY, 38, 22, CharacterMovement.Direction.DOWN);

            //Innkeeper
            new WorldMapCharacterObject(middle, new Rectangle(2 + 5, 4, 1, 1), new WorldMapCharacterFrames("nero-civ9-down-1"));
            // The publican sprite stands at (14, 8), inside the bar; NeroInnPublicanQuery was
            // given only the floor layer, so its tile is set within that class.
            new WorldMapCharacterObject(middle, new Rectangle(2 + 12, 3 + 5, 1, 1), new WorldMapCharacterFrames("nero-publican"));

            //done! return
            return newMap;
        }
        /// <summary>
        /// Uses the zombie base, so the music is DESERT, the floor is sand-coloured and no plants
        /// or bookcase are added by the base. It is also the only inn whose keeper query gets true
        /// as its last argument.
        /// </summary>
        public static WorldMap generateEnsoInn()
        {
            //base layer
            WorldMap newMap = generateInnBase(true);

            //get layers
            WorldMapLayer floor = newMap.getLayerAt(1);
            WorldMapLayer middle = newMap.getLayerAt(2);

            //blood
            new WorldMapCaveFloorStain(floor, 2 + 12, 3 + 4, WorldMapCaveFloorStain.BloodStain.STRETCH_WESTTOEAST_16x16, new Color(156, 0, 0));
            // Both stains use the same dark red: a stretched one at (14, 7) and a round one at
            // (16, 8).
            new WorldMapCaveFloorStain(floor, 2 + 14, 3 + 5, WorldMapCaveFloorStain.BloodStain.BIG_CIRCLE_8X8, new Color(156, 0, 0));
            
            //Plants
            new WorldMapHauntedHousePotPlant(middle, 2 + 0, 3 + 6);
            new WorldMapHauntedHousePotPlant(middle, 2 + 15, 3 - 1);

            //Innkeeper Dialogue
            new WorldMapInnKeeperQuery(middle, 2 + 5, 5, 65, true);

            //Transition back to outdoors
            new WorldMapTransition(floor, 7, 2 + 8, MapID.ZOMBIE_CITY, 25, 7, CharacterMovement.Direction.DOWN);

            //Innkeeper
            new WorldMapCharacterObject(middle, new Rectangle(2 + 5, 4, 1, 1), new WorldMapCharacterFrames("enso-innkeeper"));

            //done! return
            return newMap;
        }





        //base map, layers and objects that is common to all Shops
        private static WorldMap generateShopBase(bool isZombie)
        {
            // Shops are 13 by 12 tiles, narrower than inns, and follow the same TOWN or DESERT
            // music rule.
            WorldMap newMap = new WorldMap(13, 12, MusicSongID.TOWN);
            if(isZombie)
                newMap.setMusic(MusicSongID.DESERT);

            //declare three layers; floor layer, overhead layer, and middle layer for decor
            WorldMapLayer floor = newMap.createLayerForThisMap();
            WorldMapLayer overhead = newMap.createLayerForThisMap();
            WorldMapLayer midLayer = newMap.createLayerForThisMap();

            //construct walls
            new WorldMapInnWall(floor, 2, 3, 10);


            //Carpet and floor colour background
            new WorldMapColourPainter(floor, new Rectangle(2, 4, 12-2, 9-3), isZombie ? zombieFloorColour : shopFloorColour, WorldMapCollision.Type.OPEN);
            // The floor covers x 2 to 11 and y 4 to 9, plus the single exit tile (6, 10) that
            // every shop's transition sits on.
            new WorldMapColourPainter(floor, new Rectangle(6, 10, 1, 1), isZombie ? zombieFloorColour : shopFloorColour, WorldMapCollision.Type.OPEN);

            //Construct shop counter
            new WorldMapCounterHorizontal(midLayer, 2+0, 3+2, 10);
            new WorldMapCounterMat(midLayer, 2+4, 3+2, false);
            new WorldMapCounterShopSign(midLayer, 2+6, 3+2);

            //done! return
            return newMap;
        }
        /// <summary>
        /// Each shop generator puts the keeper sprite at (6, 4) behind the mat and a
        /// WorldMapShopKeeperQuery on the mat at (6, 5) with that town's greeting and item list. It
        /// also adds a transition at (6, 10). Prelude alone uses WorldMapNonPlayerObject for its
        /// keeper instead of WorldMapCharacterObject.
        /// </summary>
        public static WorldMap generatePreludeShop()
        {
            WorldMap newMap = generateShopBase(false);
            WorldMapLayer midLayer = newMap.getLayerAt(2);

            new WorldMapNonPlayerObject(midLayer, 2+4, 3+1, CharacterFramesRef.preludeTown1Frames, false);

            //shopkeeper
            new WorldMapShopKeeperQuery(midLayer, 2+4, 3+2, preludeInitialText, preludeItems, false);

            //transition back out
            new WorldMapTransition(midLayer, 2+4, 3+7, MapID.BEGINNING_MAP_PRELUDE_TOWN_OUTDOORS, 7, 6, CharacterMovement.Direction.DOWN);
            
            return newMap;
        }
        public static WorldMap generatePistrelloShop()
        {
            WorldMap newMap = generateShopBase(false);
            WorldMapLayer midLayer = newMap.getLayerAt(2);

            //transition back out
            new WorldMapTransition(midLayer, 2+4, 3+7, MapID.PISTRELLO_OUTSIDE, 19, 28, CharacterMovement.Direction.DOWN);

            //character object
            new WorldMapCharacterObject(midLayer, new Rectangle(2+4, 3+1, 1, 1), CharacterFramesRef.pistrelloMaleFrames);
            new WorldMapShopKeeperQuery(midLayer, 2+4, 3+2, pisInitialText, pisItems, false);

            return newMap;
        }
        public static WorldMap generateNeroShop()
        {
            WorldMap newMap = generateShopBase(false);
            WorldMapLayer midLayer = newMap.getLayerAt(2);

            // Leads back to Nero City at (21, 15), facing down.
            new WorldMapTransition(midLayer, 2+4, 3+7, MapID.NERO_CITY, 21, 15, CharacterMovement.Direction.DOWN);

            //character object
            new WorldMapCharacterObject(midLayer, new Rectangle(2+4, 3+1, 1, 1), new WorldMapCharacterFrames("nero-emo"));
            new WorldMapShopKeeperQuery(midLayer, 2+4, 3+2, neroInitialText, neroItems, false);

            return newMap;
        }
        public static WorldMap generateEnsoShop()
        {
            // Only Enso uses the zombie shop base, giving DESERT music and the sand floor.
            WorldMap newMap = generateShopBase(true);
            WorldMapLayer midLayer = newMap.getLayerAt(2);

            new WorldMapTransition(midLayer, 2+4, 3+7, MapID.ZOMBIE_CITY, 11, 8, CharacterMovement.Direction.DOWN);

            //character object
            new WorldMapCharacterObject(midLayer, new Rectangle(2+4, 3+1, 1, 1), new WorldMapCharacterFrames("ensozombie1-down-1"));
            new WorldMapShopKeeperQuery(midLayer, 2+4, 3+2, ensoInitialText, ensoItems, false);

            return newMap;
        }

        //Colour constants
        private static Color floorColour = new Color(91, 128, 136);
        /// <summary>
        /// The sand colour replaces both floorColour in inns and shopFloorColour in shops whenever
        /// isZombie is true.
        /// </summary>
        private static Color zombieFloorColour = new Color(161, 131, 83);
        private static Color shopFloorColour = new Color(201, 177, 177);

        //shop strings
        //PRELUDE
        private static string[] preludeInitialText = new string[]{"Hi! How can I help you?"};
        /// <summary>
        /// Item lists are id strings passed straight to WorldMapShopKeeperQuery; in file order they
        /// hold 3, 9, 17 and 18 entries.
        /// </summary>
        private static string[] preludeItems = new string[]{"tinypotion", "biscuit", "custardpie"};
        //Pistrello
        private static string[] pisInitialText = new string[]{"Welcome! By the King's orders, we now accept the" , "currency of all other towns."};
        /// <summary>
        /// Greetings are arrays of separate strings; this sentence is split across two entries.
        /// </summary>
        private static string[] pisItems = new string[]{"lamington", "smallpotion", "mooncake", "ginsengherb", "custardpie", "magiccurry", "royalsword", "hauberk", "rainbowgrenade"};
        //NERO
        private static string[] neroInitialText = new string[]{"So.............", ".....'Sup?"};
        private static string[] neroItems = new string[]{"mooncake", "bratwurst", "largepotion", "hamburger", "poffertjes", "ginsengherb", "custardpie", "applepie", "magiccurry", "roganjosh", "proteinbar", "rainbowgrenade", "alloywingplates", "flakjacket", "longsword", "ovenmitts", "rigidbelt"};
        //ENSO ZOMBIE CITY
        private static string[] ensoInitialText = new string[]{"Welcome to Enso Mart!", "You don't need a big brain to know we have the", "best deals!"};
        private static string[] ensoItems = new string[]{"largepotion", "hamburger", "chickenparmigiana", "pavlova", "poffertjes", "weddingcake", "ginsengherb", "magicmeatpie", "24blackbirdpie", "magiccurry", "roganjosh", "proteinbar", "bondsword", "knuckleduster", "ryuorb", "latexgloves", "brigandine", "steelwingplates"};
    }
}
