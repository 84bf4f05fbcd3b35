/*
 * Preloads a fixed list of named textures through an XNA ContentManager and serves them back by
 * name from a shared lookup table. LoadAllContent walks the name array once, asks the content
 * manager for each texture and stores it in a static Hashtable under the same string it was loaded
 * with. GetSprite then reads from that table, so it only returns textures after loading has
 * finished. Both methods share the one static table for the life of the process. LoadAllContent
 * must therefore run exactly once, before any lookups.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace RPGEngine.overworld
{
    /// <summary>
    /// Being static, the class has no instances or constructor to set up. Its only state is the two
    /// static fields below, which every caller in the program sees. Those fields are initialised in
    /// textual order before first use, so the table already exists as an empty Hashtable when
    /// LoadAllContent or GetSprite is first called.
    /// </summary>
    public static class WorldSpriteHashtable
    {
        #region Variables
        /// <summary>
        /// Each entry is passed unchanged as the asset name to ContentManager.Load and then reused
        /// unchanged as the lookup key, so it must match both the content asset's name and the
        /// string callers later give to GetSprite, character for character. Character frames mostly
        /// follow a name-direction-frame pattern such as "player-left-2", while scenery and
        /// interface pieces use single names. The order of entries only sets the order of loading.
        /// Every entry must be unique, because a repeated name makes the table insert throw partway
        /// through loading. A texture that is not listed here never enters the table.
        /// </summary>
        static String[] allSprites = { "selectarrow", "shop-stat-arrow", 
         "player-down-1", "player-down-2", "player-down-3",
         "player-left-1", "player-left-2", 
         "player-right-1", "player-right-2", 
         "player-up-1", "player-up-2", "player-up-3", 
         "liam-left-1", "liam-left-2", 
         "liam-right-1", "liam-right-2",
         "liam-down-1", "liam-down-2", "liam-down-3", 
         "liam-up-1", "liam-up-2", "liam-up-3", 
         "josh-left-1", "josh-left-2", 
         "josh-right-1", "josh-right-2", 
         "josh-down-1", "josh-down-2", "josh-down-3", 
         "josh-up-1", "josh-up-2", "josh-up-3", 
         "maria-left-1", "maria-left-2",
         "maria-right-1", "maria-right-2", 
         "maria-down-1", "maria-down-2", "maria-down-3", 
         "maria-up-1", "maria-up-2", "maria-up-3",
        
         "polarbear-up", "polarbear-down",

         "pistrello-guard-down-1", "pistrello-guard-down-2",
         "pistrello-guard-down-3", 
         "pistrello-guard-right-1", "pistrello-guard-right-2", 
         "pistrello-guard-left-1", "pistrello-guard-left-2",
         "pistrello-guard-up-1", "pistrello-guard-up-2", 
         "pistrello-guard-up-3", "pistrello-guard-sleep",

        "player-happy", "liam-happy", "josh-happy", "maria-happy", 
        "player-ko-1", "player-ko-2", 
        "player-ko-3", "player-ko-4",
        "headrock",
        "liam-ko-1",
        
        "pis-male-down-1", "pis-male-down-2", "pis-male-down-3", 
        "pis-male-right-1", "pis-male-right-2", 
        "pis-male-left-1", "pis-male-left-2",
        "pis-male-up-1", "pis-male-up-2", "pis-male-up-3",

        "pis-male2-down-1", "pis-male2-down-2", "pis-male2-down-3",
        "pis-male2-right-1", "pis-male2-right-2",
        "pis-male2-left-1", "pis-male2-left-2", 
        "pis-male2-up-1", "pis-male2-up-2", "pis-male2-up-3",

        "pis-female2-down-1", "pis-female2-down-2",  
        "pis-female2-right-1", "pis-female2-right-2", 
        "pis-female2-left-1", "pis-female2-left-2",
        "pis-female2-up-1", "pis-female2-up-2", "pis-female-inn",
            
        "pis-male3-down-1", "pis-male3-right-1", "pis-male3-left-1", 
        "pis-male3-up-1",

        "prelude1-down-1", "prelude1-down-2", "prelude1-down-3", 
        "prelude1-up-1", "prelude1-up-2", "prelude1-up-3",
        "prelude1-left-1", "prelude1-left-2",
        "prelude1-right-1", "prelude1-right-2", 

        "prelude2-down-1", "prelude2-down-2", "prelude2-down-3", 
        "prelude2-up-1", "prelude2-up-2", "prelude2-up-3",
        "prelude2-left-1", "prelude2-left-2",
        "prelude2-right-1", "prelude2-right-2", "prelude-innkeeper",

        "preludefatty-down-1", 
        "preludefatty-up-1", "preludefatty-left-1", "preludefatty-left-2",
        "preludefatty-right-1", "preludefatty-right-2",

        "backpacker-down-1", "backpacker-left-1",  
        "backpacker-right-1", "backpacker-up-1", "backpacker-bp",

        "nero-civ1-down-1", "nero-civ1-down-2", 
        "nero-civ1-right-1", "nero-civ1-right-2", 
        "nero-civ1-left-1", "nero-civ1-left-2", 
        "nero-civ1-up-1", "nero-civ1-up-2", 

        "nero-civ2-down-1", "nero-civ2-down-2", 
        "nero-civ2-right-1", "nero-civ2-right-2", 
        "nero-civ2-left-1", "nero-civ2-left-2", 
        "nero-civ2-up-1", "nero-civ2-up-2", 
        
        "nero-civ3-down-1", "nero-civ3-down-2", 
        "nero-civ3-right-1", "nero-civ3-right-2", 
        "nero-civ3-left-1", "nero-civ3-left-2", 
        "nero-civ3-up-1", "nero-civ3-up-2",
        
        "nero-civ4-down-1", "nero-civ4-down-2", 
        "nero-civ4-right-1", "nero-civ4-right-2", 
        "nero-civ4-left-1", "nero-civ4-left-2", 
        "nero-civ4-up-1", "nero-civ4-up-2",
        
        "nero-civ5-down-1", "nero-civ5-down-2", 
        "nero-civ5-right-1", "nero-civ5-right-2", 
        "nero-civ5-left-1", "nero-civ5-left-2", 
        "nero-civ5-up-1", "nero-civ5-up-2",
        
        "nero-civ6-down-1", "nero-civ6-down-2", 
        "nero-civ6-right-1", "nero-civ6-right-2", 
        "nero-civ6-left-1", "nero-civ6-left-2", 
        "nero-civ6-up-1", "nero-civ6-up-2",
        
        "nero-civ7-down-1", "nero-civ7-down-2", 
        "nero-civ7-right-1", "nero-civ7-right-2", 
        "nero-civ7-left-1", "nero-civ7-left-2", 
        "nero-civ7-up-1", "nero-civ7-up-2",
        
        "nero-civ8-down-1", "nero-civ8-down-2", 
        "nero-civ8-right-1", "nero-civ8-right-2", 
        "nero-civ8-left-1", "nero-civ8-left-2", 
        "nero-civ8-up-1", "nero-civ8-up-2",
        
        "nero-civ9-down-1", "nero-civ9-down-2", 
        "nero-civ9-right-1", "nero-civ9-right-2", 
        "nero-civ9-left-1", "nero-civ9-left-2", 
        "nero-civ9-up-1", "nero-civ9-up-2",
        
        "nero-civ10-down-1", "nero-civ10-down-2", 
        "nero-civ10-right-1", "nero-civ10-right-2", 
        "nero-civ10-left-1", "nero-civ10-left-2", 
        "nero-civ10-up-1", "nero-civ10-up-2",
        
        "nero-civ11-down-1", "nero-civ11-down-2", 
        "nero-civ11-right-1", "nero-civ11-right-2", 
        "nero-civ11-left-1", "nero-civ11-left-2", 
        "nero-civ11-up-1", "nero-civ11-up-2",

        "nero-publican", "nero-emo", "fridge",

        "oldman-up-1", "oldman-up-2", "oldman-up-3", 
        "oldman-down-1", "oldman-left-1", "oldman-right-1", 

        "ensozombie1-down-1", "ensozombie1-down-2", 
        "ensozombie1-right-1", "ensozombie1-right-2", 
        "ensozombie1-left-1", "ensozombie1-left-2", 
        "ensozombie1-up-1", "ensozombie1-up-2", 

        "ensozombie2-down-1", "ensozombie2-down-2", 
        "ensozombie2-right-1", "ensozombie2-right-2", 
        "ensozombie2-left-1", "ensozombie2-left-2", 
        "ensozombie2-up-1", "ensozombie2-up-2", "enso-innkeeper",

        "kingdavid-down-1","kingdavid-down-2","kingdavid-down-3",
        "kingdavid-up-1","kingdavid-up-2","kingdavid-up-3",
        "kingdavid-left-1","kingdavid-left-2",
        "kingdavid-right-1","kingdavid-right-2",
        "kingdavid-throw-1","kingdavid-throw-2",

        "richard-down-1", "richard-down-1a", "richard-down-1b",
        "richard-left-1", "richard-left-2",
        "richard-right-1", "richard-right-2", "rottentomato", 
        "kingdavid-down-1a",

        "mrscrotchet-down-1", "mrscrotchet-down-2", "mrscrotchet-down-3",
        "mrscrotchet-left-1", "mrscrotchet-left-2",
        "mrscrotchet-right-1", "mrscrotchet-right-2",
        "mrscrotchet-up-1", "mrscrotchet-up-2", "mrscrotchet-up-3",

        "mom-down-1", "mom-left-1", "mom-left-2",
        "mom-right-1", "mom-right-2",

        "babyplayer-down-1", "babyplayer-down-2", "babyplayer-down-3", 
         "babyplayer-up-1", "babyplayer-up-2", "babyplayer-up-3",
         "babyplayer-left-1", "babyplayer-left-2", 
         "babyplayer-right-1", "babyplayer-right-2",

         "babyliam-down-1", 
         "babyliam-up-1", 
         "babyliam-left-1", "babyliam-left-2",
         "babyliam-right-1", "babyliam-right-2",

         "babyjosh-down-1", 
         "babyjosh-up-1", 
         "babyjosh-left-1", "babyjosh-left-2",
         "babyjosh-right-1", "babyjosh-right-2",

         "babymaria-down-1", 
         "babymaria-up-1", 
         "babymaria-left-1", "babymaria-left-2",
         "babymaria-right-1", "babymaria-right-2", 

         "ronnie-down-1", "ronnie-down-2", 
         "ronnie-right-1", "ronnie-right-2", 
         "ronnie-left-1", "ronnie-left-2", 
         "ronnie-up-1", "ronnie-up-2",

        "johnny-down-1", "johnny-down-2",
         "johnny-right-1", "johnny-right-2", 
         "johnny-left-1", "johnny-left-2", 
         "johnny-up-1", "johnny-up-2", "connie-left", "bonnie-left", 

         "kingdavid-panic-up-1", "kingdavid-panic-up-2", 
         "kingdavid-panic-arms-1", "kingdavid-panic-arms-2",
         "kingdavid-angry-body1", "kingdavid-angry-head1",
         "kingdavid-angry-front1", "kingdavid-angry-front2",

         "teapot", "pinetree", "grasspuff", "groundpebble",
         "groundflower",
         "shadowcircle", "lavatile2x2",
         "normalhouse-roof", "normalhouse-base", 
         "preludetowngate",
         "grass-to-dirt-ns", "grass-to-dirt-ew", "grass-to-dirt-corner1",
         "veggiepatch", "cliff", "cliff-front-corner", "cliff1tile",
         "cliff-edge-side", "cliff-edge-top", "cliff-back-corner",
         "bush", "brickroad", "caveentrance", "roundtree", "waterripple",
         "caveplant", "roofsign-inn", "roofsign-shop", "chest-closed", 
         "chest-open", "nerotile","normalhouse-lockeddoor",
         "rock1", "rock2", "rock3", "fence-front", "palmtree",
         "torchbase", "torchflame", "torchflameglow",
         "dragonsavereminder",
         "wateredge-frontcorner", "wateredge-backcorner", "riverbridge", 
         "riverbridge-topend", "riverbridge-bottomend",
         "fence-backend", "fence-side", "fence-end",
         "cliff-upwalk-side", "penstatue", "flowerbed", "flowerbedbush",
         "lamppost", "dragoncave-skull", "dragoncave-bigbone",
         "dragoncave-smallbone", "dragoncave-edgebottom", 
         "dragoncave-edgeside", "sign", "pushable-rock",
         "stairsdown", "stairsup",

         "ricketbridge1", 
         "ricketbridgeend", "ricketbridgeend2",

         "floorstain",

         "dragonsprite-head-1", 
         "dragonsprite-head-2", 
         "dragonsprite-head-3", 
         "dragonsprite-body-1", 
         "dragonsprite-body-2", 
         "dragonsprite-body-3", 
         "dragonsprite-snot-1", 
         "dragonsprite-snot-2", 
         "dragonsprite-snot-3",

         "pistrellofence-corner-bottom", 
         "pistrellofence-corner-top", 
         "pistrellofence-end", 
         "pistrellofence-ew", 
         "pistrellofence-ns", 
         "pistrellofence-orb",

         "strawhouse-roof", "strawhouse-chimney", "strawhouse-base",
         "bucketandhoe", "cabinet", "pistrellocastle",
         "pistrellocastle-flag1", "pistrellocastle-flag2", 
         "pistrellocastle-drawbridgechain", 
         "pistrellocastle-drawbridge", "grandfather-clock", "grandfather-clock-pendulum",
         "grandfather-clock-minute-hand", "grandfather-clock-hour-hand",
         "bookcase", "cloud1", "cloud2",

         "hauntedhouse", "hauntedhouse-opendoor", 
         "hauntedhouse-closeddoor", "deadtree", "hauntedhouse-fence-corner",
         "hauntedhouse-fence-horiz", "hauntedhouse-fence-horizend",
         "hauntedhouse-fence-vert", "grave",
         "hauntedhouse-path1", "hauntedhouse-path2", "heatcloud",

         "water-cliffendshore", "water-cliff2shore", "water-cliff1shore",
         "hollowlog-back", "hollowlog-front", "glowmushrooms",
         "forestgroundplant", "burntcampfire",

         "ghosthouselamp", "ghostpotplant", "ghostpuzzledoor",
         "bed", "ghostpainting1", "ghostpainting2", "ghostpainting3", 
         "ghostpaintingmaloo", "ghostpainting4", "don-up", "don-down", 
         "don-right", "ghostwallcrack", "castledrawers", "ghostswitch-base", 
         "ghostswitch-switchclosed", "ghostswitch-switchopen", 
         "ghostpainting5", "ghostcurtains", "ghostcurtainslight",
         "ghosttimberfloor", "cardboardbox", "piano", 
         "ghostarmchair",
         "ghostbath", "ghostsink", "ghostbathmat",          
         "ghosttowelrack", "trophycase", "deadganglandlizard",
         "ghostcurtain2", "ghostcurtain3", "ghostcurtain4", "ghoststageedge",
         "ghoststagestairs", "ghostcinemaseat", "ghostpentagondoor",
         "ghostpainting6",        

         //ENSO', EVIL EMPEROR AND HAXOR CASTLE
        "ensohouse", "ensohousenoroof", "ensohouseblock", "haxorcastle",
         "ensozombie1-sleep", "dragonstatue",

         //GHOST OF PAST
         "ghostofpast", "haxor-floor", "haxor-gauntlet", "haxor-stairs",
         "haxor-wallpipes", "haxor-overheadpipe", "haxor-floorwires",
         "haxorpainting-battle1", "haxorpainting-battle2", "haxor-floorlight",
         "haxorpainting1", "haxorpainting2", "haxorpainting3",
         "haxor-fallhole", "haxor-fallbg", "haxor-glassfloor",
         "haxor-up", "haxor-down", "haxor-down-glow", "haxor-antennastatue",

         //UPGRADED HERO'S UNIFORM
         "haxor-cape",
         "player-cape-1", "player-cape-2", "player-cape-3",
         "player-cape-panic-body", "player-cape-panic-head",
         "player-cape-floor-head", "player-cape-floor-body",
         "player-cape-floor-transition",
        
        //DAYCARE
        "daycare-toilets-m", "daycare-toilets-f", "daycare-handposter",
        "daycare-ted",
        "daycare-beachball","daycare-wiretoy","daycare-beanbag",
        "daycare-sandpit", "daycare-slide", "daycare-tyre", "daycare-fence",
        "childcare-sleepingbag-open","childcare-sleepingbag-over",
        "childcare-sleepingbag-under",
    
         "babyliam-sleep", "babyjosh-sleep", "babymaria-sleep",
         "babyliam-downleft-1","babyliam-down-cry-1","babyliam-down-cry-2",
         "babyliam-tears-1","babyliam-tears-2",
         "pistrello-column",
         "counter-bottom-corner", "counter-horizontal", 
         "counter-top-corner", "counter-vertical", "counter-top-end",
         "innplant", "inndoor", "table", "counter-bottom-end",
         "beertaps", "counter-poundsign",
         "cactuschefover","cactuschefunder","cactuschefover2",
         "savepickerbg",
         "smokeballcloud1","smokeballcloud2",

         "sandpatch",
         "pentagonrock",
         "altogate-pole","altogate-gate",
         "spinningjenny-down","spinningjenny-up","spinningjenny-left",
         "lazysusan-down-1","lazysusan-down-2","lazysusan-down-3",
         //Text bubble stuff
         "textboxbg-liam","textboxbg-josh","textboxbg-maria",
         "charbubble-dotdotdot","charbubble-question",
         "charbubble-exclam1","charbubble-exclam2",
         "charbubble-sweat1","charbubble-sweat2",

         "br-titlescreen-bonded-text", "br-titlescreen-bonded-beam",
         "br-titlescreen-bonded-bulb", "br-titlescreen-bonded-text2",
         "titlescreenglow", "redcrest1",
         
         //Character creation and naming
         "nameentrycircle",
         "nameentry-stickpush",
         "nameentry-buttoncircle", "nameentry-startbutton"
        };//End of allSprites

        /// <summary>
        /// Maps each name from allSprites to its loaded Texture2D. The non-generic Hashtable stores
        /// values as object, which is why GetSprite casts on the way out. Keys use ordinary string
        /// equality, so lookups are case-sensitive: "Bush" does not find the entry stored as
        /// "bush". The table is empty until LoadAllContent runs and is never cleared or removed
        /// from, so it holds the loaded textures for as long as the process runs.
        /// </summary>
        static System.Collections.Hashtable spriteTable 
            = new System.Collections.Hashtable();
        #endregion

        #region Loading
        /// <summary>
        /// Fills the shared table from the supplied content manager, one texture per listed name. A
        /// second call would throw on the first name because that key is already present. If Load
        /// throws for a missing or unreadable asset, the loop stops there: names earlier in the
        /// array stay in the table and later ones are absent. A retry would then fail on the first
        /// already-added key, so a failed load is not recoverable by calling again.
        /// </summary>
        public static void LoadAllContent(ContentManager contentMan)
        {
            // Loading follows array order, so an asset problem with the first name is reported
            // before any later name is tried. Every texture is loaded up front rather than on
            // first request, which puts all the disk and GPU upload cost at the time of this call
            // instead of during play.
            foreach (String s in allSprites)
            {
                // The string goes straight to the content manager as an asset path relative to its
                // root directory, and none of the listed names contain a folder part. XNA's
                // ContentManager caches what it loads, so the texture object stored here is the
                // same instance that manager would hand to any other caller asking for that name.
                // Its lifetime is tied to the content manager, and unloading that manager would
                // leave the table holding disposed textures.
                Texture2D sprite = contentMan.Load<Texture2D>(s);
                // Add, unlike the indexer setter, throws ArgumentException when the key already
                // exists instead of silently replacing the earlier texture. That is what turns a
                // duplicated name in allSprites, or a second call to LoadAllContent, into an
                // immediate error rather than a quiet overwrite.
                spriteTable.Add(s,sprite);
            }
        }
        #endregion
        #region Retrieving
        /// <summary>
        /// Returns the preloaded texture for a name, doing no loading of its own and never touching
        /// the content manager. An id that was never listed, or any id asked for before
        /// LoadAllContent has run, gives null rather than an exception, so callers that draw the
        /// result must cope with null. A null id makes the Hashtable indexer throw
        /// ArgumentNullException.
        /// </summary>
        public static Texture2D GetSprite(string id)
        {
            // The Hashtable indexer returns null for a missing key, and casting null to Texture2D
            // yields null instead of throwing. The cast itself cannot fail for stored values,
            // because LoadAllContent only ever adds Texture2D objects to the table. For example,
            // GetSprite("bush") after loading returns the texture stored under "bush", whereas
            // GetSprite("Bush") returns null.
            return (Texture2D)spriteTable[id];
        }
        #endregion
    }//End of WorldSpriteHashtable class
}//End of namespace
