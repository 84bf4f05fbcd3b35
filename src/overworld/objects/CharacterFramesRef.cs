/*
 * Holds one WorldMapCharacterFrames per overworld character look as public static fields. Each is
 * built from sixteen frame-name strings that, going by the names, form four groups of four: left,
 * right, up and down. In most groups slots one and three hold the same first frame, with a second
 * and sometimes a third frame in slots two and four. Sets without art for a direction repeat one
 * name, reuse another direction's names, or pass null. The fields are initialised once, before
 * first access, and every caller shares the same instance; for example, RiverCrossingCutscene1
 * passes pistrelloGuardFrames to both guards it creates.
 */
using RPGEngine.battle;

namespace RPGEngine.overworld.objects
{
    public static class CharacterFramesRef
    {
        /// <summary>
        /// In this layout, left and right alternate frames 1 and 2 (1, 2, 1, 2). Up and down keep
        /// frame 1 in the first and third slots and put frames 2 and 3 in the second and fourth (1,
        /// 2, 1, 3). The set therefore names ten distinct strings, and many later sets copy this
        /// layout with another prefix.
        /// </summary>
        public static WorldMapCharacterFrames playerFrames = new WorldMapCharacterFrames("player-left-1", 
                                                                                         "player-left-2",
                                                                                         "player-left-1",
                                                                                         "player-left-2",
                                                                                         "player-right-1",
                                                                                         "player-right-2",
                                                                                         "player-right-1",
                                                                                         "player-right-2",
                                                                                         "player-up-1",
                                                                                         "player-up-2",
                                                                                         "player-up-1",
                                                                                         "player-up-3",
                                                                                         "player-down-1",
                                                                                         "player-down-2",
                                                                                         "player-down-1",
                                                                                         "player-down-3");


        /// <summary>
        /// Follows the playerFrames layout with the liam- prefix: two frames each for left and
        /// right, three each for up and down, ten distinct names in all. The field is a separate
        /// instance from playerFrames, so reassigning one does not change the other.
        /// </summary>
        public static WorldMapCharacterFrames liamFrames = new WorldMapCharacterFrames("liam-left-1",
                                                                                         "liam-left-2",
                                                                                         "liam-left-1",
                                                                                         "liam-left-2",
                                                                                         "liam-right-1",
                                                                                         "liam-right-2",
                                                                                         "liam-right-1",
                                                                                         "liam-right-2",
                                                                                         "liam-up-1",
                                                                                         "liam-up-2",
                                                                                         "liam-up-1",
                                                                                         "liam-up-3",
                                                                                         "liam-down-1",
                                                                                         "liam-down-2",
                                                                                         "liam-down-1",
                                                                                         "liam-down-3");

        /// <summary>
        /// Same four-group layout as playerFrames under the josh- prefix. Within the up group the
        /// slots run up-1, up-2, up-1, up-3, so frame 1 recurs between the other two.
        /// </summary>
        public static WorldMapCharacterFrames joshFrames = new WorldMapCharacterFrames("josh-left-1",
                                                                                         "josh-left-2",
                                                                                         "josh-left-1",
                                                                                         "josh-left-2",
                                                                                         "josh-right-1",
                                                                                         "josh-right-2",
                                                                                         "josh-right-1",
                                                                                         "josh-right-2",
                                                                                         "josh-up-1",
                                                                                         "josh-up-2",
                                                                                         "josh-up-1",
                                                                                         "josh-up-3",
                                                                                         "josh-down-1",
                                                                                         "josh-down-2",
                                                                                         "josh-down-1",
                                                                                         "josh-down-3");

        /// <summary>
        /// Same layout as playerFrames with the maria- prefix. Ten distinct names, where only the
        /// vertical groups use a third frame.
        /// </summary>
        public static WorldMapCharacterFrames mariaFrames = new WorldMapCharacterFrames("maria-left-1",
                                                                                         "maria-left-2",
                                                                                         "maria-left-1",
                                                                                         "maria-left-2",
                                                                                         "maria-right-1",
                                                                                         "maria-right-2",
                                                                                         "maria-right-1",
                                                                                         "maria-right-2",
                                                                                         "maria-up-1",
                                                                                         "maria-up-2",
                                                                                         "maria-up-1",
                                                                                         "maria-up-3",
                                                                                         "maria-down-1",
                                                                                         "maria-down-2",
                                                                                         "maria-down-1",
                                                                                         "maria-down-3");

        /// <summary>
        /// Same layout as playerFrames with the kingdavid- prefix. The field name splits the word
        /// as kingDavid, but the strings are one lower-case word, so searching for the asset needs
        /// the string form.
        /// </summary>
        public static WorldMapCharacterFrames kingDavidFrames = new WorldMapCharacterFrames("kingdavid-left-1",
                                                                                         "kingdavid-left-2",
                                                                                         "kingdavid-left-1",
                                                                                         "kingdavid-left-2",
                                                                                         "kingdavid-right-1",
                                                                                         "kingdavid-right-2",
                                                                                         "kingdavid-right-1",
                                                                                         "kingdavid-right-2",
                                                                                         "kingdavid-up-1",
                                                                                         "kingdavid-up-2",
                                                                                         "kingdavid-up-1",
                                                                                         "kingdavid-up-3",
                                                                                         "kingdavid-down-1",
                                                                                         "kingdavid-down-2",
                                                                                         "kingdavid-down-1",
                                                                                         "kingdavid-down-3");

        /// <summary>
        /// Left and right alternate frames 1 and 2 as usual. The third group, which holds up-named
        /// frames in the other sets, repeats richard-down-1a four times, and the fourth group
        /// repeats richard-down-1 four times. No up-named string appears, and each vertical group
        /// holds one image with nothing to alternate to. Six distinct names.
        /// </summary>
        public static WorldMapCharacterFrames richardFrames = new WorldMapCharacterFrames(  "richard-left-1",
                                                                                            "richard-left-2",
                                                                                            "richard-left-1",
                                                                                            "richard-left-2",
                                                                                            "richard-right-1",
                                                                                            "richard-right-2",
                                                                                            "richard-right-1",
                                                                                            "richard-right-2",

                                                                                            "richard-down-1a",
                                                                                            "richard-down-1a",
                                                                                            "richard-down-1a",
                                                                                            "richard-down-1a",

                                                                                            "richard-down-1",
                                                                                            "richard-down-1",
                                                                                            "richard-down-1",
                                                                                            "richard-down-1");



        /// <summary>
        /// Same layout as playerFrames under the prelude1- prefix. The field name says preludeTown1
        /// while the strings drop the word town, so match on the string when locating the images.
        /// </summary>
        public static WorldMapCharacterFrames preludeTown1Frames = new WorldMapCharacterFrames("prelude1-left-1",
                                                                                             "prelude1-left-2",
                                                                                             "prelude1-left-1",
                                                                                             "prelude1-left-2",
                                                                                             "prelude1-right-1",
                                                                                             "prelude1-right-2",
                                                                                             "prelude1-right-1",
                                                                                             "prelude1-right-2",
                                                                                             "prelude1-up-1",
                                                                                             "prelude1-up-2",
                                                                                             "prelude1-up-1",
                                                                                             "prelude1-up-3",
                                                                                             "prelude1-down-1",
                                                                                             "prelude1-down-2",
                                                                                             "prelude1-down-1",
                                                                                             "prelude1-down-3");

        /// <summary>
        /// Same layout as playerFrames under the prelude2- prefix. It mirrors preludeTown1Frames
        /// slot for slot, differing only in the digit.
        /// </summary>
        public static WorldMapCharacterFrames preludeTown2Frames = new WorldMapCharacterFrames("prelude2-left-1",
                                                                                             "prelude2-left-2",
                                                                                             "prelude2-left-1",
                                                                                             "prelude2-left-2",
                                                                                             "prelude2-right-1",
                                                                                             "prelude2-right-2",
                                                                                             "prelude2-right-1",
                                                                                             "prelude2-right-2",
                                                                                             "prelude2-up-1",
                                                                                             "prelude2-up-2",
                                                                                             "prelude2-up-1",
                                                                                             "prelude2-up-3",
                                                                                             "prelude2-down-1",
                                                                                             "prelude2-down-2",
                                                                                             "prelude2-down-1",
                                                                                             "prelude2-down-3");

        /// <summary>
        /// Left and right alternate frames 1 and 2. The up group repeats preludefatty-up-1 and the
        /// down group repeats preludefatty-down-1 in all four slots, so the vertical groups contain
        /// no second frame to switch to. Six distinct names.
        /// </summary>
        public static WorldMapCharacterFrames preludeTownFattyFrames = new WorldMapCharacterFrames("preludefatty-left-1",
                                                                                             "preludefatty-left-2",
                                                                                             "preludefatty-left-1",
                                                                                             "preludefatty-left-2",
                                                                                             "preludefatty-right-1",
                                                                                             "preludefatty-right-2",
                                                                                             "preludefatty-right-1",
                                                                                             "preludefatty-right-2",
                                                                                             "preludefatty-up-1",
                                                                                             "preludefatty-up-1",
                                                                                             "preludefatty-up-1",
                                                                                             "preludefatty-up-1",
                                                                                             "preludefatty-down-1",
                                                                                             "preludefatty-down-1",
                                                                                             "preludefatty-down-1",
                                                                                             "preludefatty-down-1");

        /// <summary>
        /// Every group repeats a single name four times, one per direction, so the set names four
        /// distinct strings. No group has an alternate frame.
        /// </summary>
        public static WorldMapCharacterFrames backpackerFrames = new WorldMapCharacterFrames("backpacker-left-1",
                                                                                             "backpacker-left-1",
                                                                                             "backpacker-left-1",
                                                                                             "backpacker-left-1",
                                                                                             "backpacker-right-1",
                                                                                             "backpacker-right-1",
                                                                                             "backpacker-right-1",
                                                                                             "backpacker-right-1",
                                                                                             "backpacker-up-1",
                                                                                             "backpacker-up-1",
                                                                                             "backpacker-up-1",
                                                                                             "backpacker-up-1",
                                                                                             "backpacker-down-1",
                                                                                             "backpacker-down-1",
                                                                                             "backpacker-down-1",
                                                                                             "backpacker-down-1");

        /// <summary>
        /// Same layout as playerFrames with the pistrello-guard- prefix. RiverCrossingCutscene1
        /// creates two WorldMapNonPlayerObject guards in its scene 13 and passes this same instance
        /// to both, so any reassignment of the field affects every guard built afterwards.
        /// </summary>
        public static WorldMapCharacterFrames pistrelloGuardFrames = new WorldMapCharacterFrames("pistrello-guard-left-1",
                                                                                        "pistrello-guard-left-2",
                                                                                        "pistrello-guard-left-1",
                                                                                        "pistrello-guard-left-2",
                                                                                        "pistrello-guard-right-1",
                                                                                        "pistrello-guard-right-2",
                                                                                        "pistrello-guard-right-1",
                                                                                        "pistrello-guard-right-2",
                                                                                        "pistrello-guard-up-1",
                                                                                        "pistrello-guard-up-2",
                                                                                        "pistrello-guard-up-1",
                                                                                        "pistrello-guard-up-3",
                                                                                        "pistrello-guard-down-1",
                                                                                        "pistrello-guard-down-2",
                                                                                        "pistrello-guard-down-1",
                                                                                        "pistrello-guard-down-3");

        /// <summary>
        /// Same layout as playerFrames, but the prefix is shortened to pis-male- although the field
        /// name spells out pistrello. Ten distinct names.
        /// </summary>
        public static WorldMapCharacterFrames pistrelloMaleFrames = new WorldMapCharacterFrames("pis-male-left-1",
                                                                                        "pis-male-left-2",
                                                                                        "pis-male-left-1",
                                                                                        "pis-male-left-2",
                                                                                        "pis-male-right-1",
                                                                                        "pis-male-right-2",
                                                                                        "pis-male-right-1",
                                                                                        "pis-male-right-2",
                                                                                        "pis-male-up-1",
                                                                                        "pis-male-up-2",
                                                                                        "pis-male-up-1",
                                                                                        "pis-male-up-3",
                                                                                        "pis-male-down-1",
                                                                                        "pis-male-down-2",
                                                                                        "pis-male-down-1",
                                                                                        "pis-male-down-3");

        /// <summary>
        /// Same layout as pistrelloMaleFrames with the pis-male2- prefix. Up and down use three
        /// frames (1, 2, 1, 3) while left and right use two.
        /// </summary>
        public static WorldMapCharacterFrames pistrelloMale2Frames = new WorldMapCharacterFrames("pis-male2-left-1",
                                                                                        "pis-male2-left-2",
                                                                                        "pis-male2-left-1",
                                                                                        "pis-male2-left-2",
                                                                                        "pis-male2-right-1",
                                                                                        "pis-male2-right-2",
                                                                                        "pis-male2-right-1",
                                                                                        "pis-male2-right-2",
                                                                                        "pis-male2-up-1",
                                                                                        "pis-male2-up-2",
                                                                                        "pis-male2-up-1",
                                                                                        "pis-male2-up-3",
                                                                                        "pis-male2-down-1",
                                                                                        "pis-male2-down-2",
                                                                                        "pis-male2-down-1",
                                                                                        "pis-male2-down-3");

        /// <summary>
        /// Every group repeats one name four times, as in backpackerFrames, so the four pis-male3-
        /// strings are the only images named. Unlike pistrelloMale2Frames, no group has an
        /// alternate frame.
        /// </summary>
        public static WorldMapCharacterFrames pistrelloMale3Frames = new WorldMapCharacterFrames("pis-male3-left-1",
                                                                                        "pis-male3-left-1",
                                                                                        "pis-male3-left-1",
                                                                                        "pis-male3-left-1",
                                                                                        "pis-male3-right-1",
                                                                                        "pis-male3-right-1",
                                                                                        "pis-male3-right-1",
                                                                                        "pis-male3-right-1",
                                                                                        "pis-male3-up-1",
                                                                                        "pis-male3-up-1",
                                                                                        "pis-male3-up-1",
                                                                                        "pis-male3-up-1",
                                                                                        "pis-male3-down-1",
                                                                                        "pis-male3-down-1",
                                                                                        "pis-male3-down-1",
                                                                                        "pis-male3-down-1");


        /// <summary>
        /// Up and down here alternate only frames 1 and 2 (1, 2, 1, 2), unlike the 1, 2, 1, 3 of
        /// pistrelloMaleFrames, so all four groups share one shape. Eight distinct names.
        /// </summary>
        public static WorldMapCharacterFrames pistrelloFemale2Frames = new WorldMapCharacterFrames("pis-female2-left-1",
                                                                                        "pis-female2-left-2",
                                                                                        "pis-female2-left-1",
                                                                                        "pis-female2-left-2",
                                                                                        "pis-female2-right-1",
                                                                                        "pis-female2-right-2",
                                                                                        "pis-female2-right-1",
                                                                                        "pis-female2-right-2",
                                                                                        "pis-female2-up-1",
                                                                                        "pis-female2-up-2",
                                                                                        "pis-female2-up-1",
                                                                                        "pis-female2-up-2",
                                                                                        "pis-female2-down-1",
                                                                                        "pis-female2-down-2",
                                                                                        "pis-female2-down-1",
                                                                                        "pis-female2-down-2");


        /// <summary>
        /// All four groups alternate frames 1 and 2 (1, 2, 1, 2), giving eight distinct names. The
        /// asset number civ1 matches the field number here, but later nero sets do not keep that
        /// match.
        /// </summary>
        public static WorldMapCharacterFrames neroMale1Frames = new WorldMapCharacterFrames("nero-civ1-left-1",
                                                                                     "nero-civ1-left-2",
                                                                                     "nero-civ1-left-1",
                                                                                     "nero-civ1-left-2",
                                                                                     "nero-civ1-right-1",
                                                                                     "nero-civ1-right-2",
                                                                                     "nero-civ1-right-1",
                                                                                     "nero-civ1-right-2",
                                                                                     "nero-civ1-up-1",
                                                                                     "nero-civ1-up-2",
                                                                                     "nero-civ1-up-1",
                                                                                     "nero-civ1-up-2",
                                                                                     "nero-civ1-down-1",
                                                                                     "nero-civ1-down-2",
                                                                                     "nero-civ1-down-1",
                                                                                     "nero-civ1-down-2");

        /// <summary>
        /// Same two-frame layout in every direction as neroMale1Frames, using nero-civ2-.
        /// </summary>
        public static WorldMapCharacterFrames neroMale2Frames = new WorldMapCharacterFrames("nero-civ2-left-1",
                                                                                     "nero-civ2-left-2",
                                                                                     "nero-civ2-left-1",
                                                                                     "nero-civ2-left-2",
                                                                                     "nero-civ2-right-1",
                                                                                     "nero-civ2-right-2",
                                                                                     "nero-civ2-right-1",
                                                                                     "nero-civ2-right-2",
                                                                                     "nero-civ2-up-1",
                                                                                     "nero-civ2-up-2",
                                                                                     "nero-civ2-up-1",
                                                                                     "nero-civ2-up-2",
                                                                                     "nero-civ2-down-1",
                                                                                     "nero-civ2-down-2",
                                                                                     "nero-civ2-down-1",
                                                                                     "nero-civ2-down-2");

        /// <summary>
        /// Same two-frame layout in every direction as neroMale1Frames, using nero-civ3-. The field
        /// and asset numbers still match at 3.
        /// </summary>
        public static WorldMapCharacterFrames neroMale3Frames = new WorldMapCharacterFrames("nero-civ3-left-1",
                                                                     "nero-civ3-left-2",
                                                                     "nero-civ3-left-1",
                                                                     "nero-civ3-left-2",
                                                                     "nero-civ3-right-1",
                                                                     "nero-civ3-right-2",
                                                                     "nero-civ3-right-1",
                                                                     "nero-civ3-right-2",
                                                                     "nero-civ3-up-1",
                                                                     "nero-civ3-up-2",
                                                                     "nero-civ3-up-1",
                                                                     "nero-civ3-up-2",
                                                                     "nero-civ3-down-1",
                                                                     "nero-civ3-down-2",
                                                                     "nero-civ3-down-1",
                                                                     "nero-civ3-down-2");

        /// <summary>
        /// Same two-frame layout as neroMale1Frames, using nero-civ4-. This is the last nero set
        /// whose field number equals its asset number.
        /// </summary>
        public static WorldMapCharacterFrames neroMale4Frames = new WorldMapCharacterFrames("nero-civ4-left-1",
                                                                     "nero-civ4-left-2",
                                                                     "nero-civ4-left-1",
                                                                     "nero-civ4-left-2",
                                                                     "nero-civ4-right-1",
                                                                     "nero-civ4-right-2",
                                                                     "nero-civ4-right-1",
                                                                     "nero-civ4-right-2",
                                                                     "nero-civ4-up-1",
                                                                     "nero-civ4-up-2",
                                                                     "nero-civ4-up-1",
                                                                     "nero-civ4-up-2",
                                                                     "nero-civ4-down-1",
                                                                     "nero-civ4-down-2",
                                                                     "nero-civ4-down-1",
                                                                     "nero-civ4-down-2");


        /// <summary>
        /// Same two-frame layout in every direction, but it uses nero-civ7- while the field is
        /// numbered 5. The civ5 and civ6 strings belong to neroFemale1Frames and neroFemale2Frames,
        /// so search by string rather than by field name.
        /// </summary>
        public static WorldMapCharacterFrames neroMale5Frames = new WorldMapCharacterFrames("nero-civ7-left-1",
                                                                     "nero-civ7-left-2",
                                                                     "nero-civ7-left-1",
                                                                     "nero-civ7-left-2",
                                                                     "nero-civ7-right-1",
                                                                     "nero-civ7-right-2",
                                                                     "nero-civ7-right-1",
                                                                     "nero-civ7-right-2",
                                                                     "nero-civ7-up-1",
                                                                     "nero-civ7-up-2",
                                                                     "nero-civ7-up-1",
                                                                     "nero-civ7-up-2",
                                                                     "nero-civ7-down-1",
                                                                     "nero-civ7-down-2",
                                                                     "nero-civ7-down-1",
                                                                     "nero-civ7-down-2");

        /// <summary>
        /// Same two-frame layout, using nero-civ8- under a field numbered 6. Field and asset
        /// numbers differ by two, as in neroMale5Frames.
        /// </summary>
        public static WorldMapCharacterFrames neroMale6Frames = new WorldMapCharacterFrames("nero-civ8-left-1",
                                                                    "nero-civ8-left-2",
                                                                    "nero-civ8-left-1",
                                                                    "nero-civ8-left-2",
                                                                    "nero-civ8-right-1",
                                                                    "nero-civ8-right-2",
                                                                    "nero-civ8-right-1",
                                                                    "nero-civ8-right-2",
                                                                    "nero-civ8-up-1",
                                                                    "nero-civ8-up-2",
                                                                    "nero-civ8-up-1",
                                                                    "nero-civ8-up-2",
                                                                    "nero-civ8-down-1",
                                                                    "nero-civ8-down-2",
                                                                    "nero-civ8-down-1",
                                                                    "nero-civ8-down-2");

        /// <summary>
        /// Same two-frame layout in every direction, using nero-civ5-, the number the male sequence
        /// skips. Eight distinct names.
        /// </summary>
        public static WorldMapCharacterFrames neroFemale1Frames = new WorldMapCharacterFrames("nero-civ5-left-1",
                                                                     "nero-civ5-left-2",
                                                                     "nero-civ5-left-1",
                                                                     "nero-civ5-left-2",
                                                                     "nero-civ5-right-1",
                                                                     "nero-civ5-right-2",
                                                                     "nero-civ5-right-1",
                                                                     "nero-civ5-right-2",
                                                                     "nero-civ5-up-1",
                                                                     "nero-civ5-up-2",
                                                                     "nero-civ5-up-1",
                                                                     "nero-civ5-up-2",
                                                                     "nero-civ5-down-1",
                                                                     "nero-civ5-down-2",
                                                                     "nero-civ5-down-1",
                                                                     "nero-civ5-down-2");

        /// <summary>
        /// Same two-frame layout, using nero-civ6-. Together with neroFemale1Frames it accounts for
        /// the civ5 and civ6 numbers between neroMale4Frames and neroMale5Frames.
        /// </summary>
        public static WorldMapCharacterFrames neroFemale2Frames = new WorldMapCharacterFrames("nero-civ6-left-1",
                                                                     "nero-civ6-left-2",
                                                                     "nero-civ6-left-1",
                                                                     "nero-civ6-left-2",
                                                                     "nero-civ6-right-1",
                                                                     "nero-civ6-right-2",
                                                                     "nero-civ6-right-1",
                                                                     "nero-civ6-right-2",
                                                                     "nero-civ6-up-1",
                                                                     "nero-civ6-up-2",
                                                                     "nero-civ6-up-1",
                                                                     "nero-civ6-up-2",
                                                                     "nero-civ6-down-1",
                                                                     "nero-civ6-down-2",
                                                                     "nero-civ6-down-1",
                                                                     "nero-civ6-down-2");

        /// <summary>
        /// Same two-frame layout, using nero-civ9-. It is the third female set but maps to asset
        /// number 9.
        /// </summary>
        public static WorldMapCharacterFrames neroFemale3Frames = new WorldMapCharacterFrames("nero-civ9-left-1",
                                                                     "nero-civ9-left-2",
                                                                     "nero-civ9-left-1",
                                                                     "nero-civ9-left-2",
                                                                     "nero-civ9-right-1",
                                                                     "nero-civ9-right-2",
                                                                     "nero-civ9-right-1",
                                                                     "nero-civ9-right-2",
                                                                     "nero-civ9-up-1",
                                                                     "nero-civ9-up-2",
                                                                     "nero-civ9-up-1",
                                                                     "nero-civ9-up-2",
                                                                     "nero-civ9-down-1",
                                                                     "nero-civ9-down-2",
                                                                     "nero-civ9-down-1",
                                                                     "nero-civ9-down-2");


        /// <summary>
        /// Same two-frame layout in every direction, using nero-civ10-. It is the only nero field
        /// named by a look rather than by a number.
        /// </summary>
        public static WorldMapCharacterFrames neroHatmanFrames = new WorldMapCharacterFrames("nero-civ10-left-1",
                                                                     "nero-civ10-left-2",
                                                                     "nero-civ10-left-1",
                                                                     "nero-civ10-left-2",
                                                                     "nero-civ10-right-1",
                                                                     "nero-civ10-right-2",
                                                                     "nero-civ10-right-1",
                                                                     "nero-civ10-right-2",
                                                                     "nero-civ10-up-1",
                                                                     "nero-civ10-up-2",
                                                                     "nero-civ10-up-1",
                                                                     "nero-civ10-up-2",
                                                                     "nero-civ10-down-1",
                                                                     "nero-civ10-down-2",
                                                                     "nero-civ10-down-1",
                                                                     "nero-civ10-down-2");


        /// <summary>
        /// Same two-frame layout, using nero-civ11-, the highest nero asset number in the file. The
        /// field is numbered 7 because civ7 is already taken by neroMale5Frames.
        /// </summary>
        public static WorldMapCharacterFrames neroMale7Frames = new WorldMapCharacterFrames("nero-civ11-left-1",
                                                                     "nero-civ11-left-2",
                                                                     "nero-civ11-left-1",
                                                                     "nero-civ11-left-2",
                                                                     "nero-civ11-right-1",
                                                                     "nero-civ11-right-2",
                                                                     "nero-civ11-right-1",
                                                                     "nero-civ11-right-2",
                                                                     "nero-civ11-up-1",
                                                                     "nero-civ11-up-2",
                                                                     "nero-civ11-up-1",
                                                                     "nero-civ11-up-2",
                                                                     "nero-civ11-down-1",
                                                                     "nero-civ11-down-2",
                                                                     "nero-civ11-down-1",
                                                                     "nero-civ11-down-2");

        /// <summary>
        /// Left, right and down each repeat one frame in all four slots, while up uses three frames
        /// (1, 2, 1, 3). The up group is therefore the only one with alternate frames. Six distinct
        /// names.
        /// </summary>
        public static WorldMapCharacterFrames oldManFrames = new WorldMapCharacterFrames("oldman-left-1",
                                                                     "oldman-left-1",
                                                                     "oldman-left-1",
                                                                     "oldman-left-1",
                                                                     "oldman-right-1",
                                                                     "oldman-right-1",
                                                                     "oldman-right-1",
                                                                     "oldman-right-1",
                                                                     "oldman-up-1",
                                                                     "oldman-up-2",
                                                                     "oldman-up-1",
                                                                     "oldman-up-3",
                                                                     "oldman-down-1",
                                                                     "oldman-down-1",
                                                                     "oldman-down-1",
                                                                     "oldman-down-1");

        /// <summary>
        /// Two frames alternate in every direction (1, 2, 1, 2), giving eight distinct names. The
        /// strings use the prefix ensozombie1-, which the field name shortens to zombieMale.
        /// </summary>
        public static WorldMapCharacterFrames zombieMaleFrames = new WorldMapCharacterFrames("ensozombie1-left-1",
                                                                     "ensozombie1-left-2",
                                                                     "ensozombie1-left-1",
                                                                     "ensozombie1-left-2",
                                                                     "ensozombie1-right-1",
                                                                     "ensozombie1-right-2",
                                                                     "ensozombie1-right-1",
                                                                     "ensozombie1-right-2",
                                                                     "ensozombie1-up-1",
                                                                     "ensozombie1-up-2",
                                                                     "ensozombie1-up-1",
                                                                     "ensozombie1-up-2",
                                                                     "ensozombie1-down-1",
                                                                     "ensozombie1-down-2",
                                                                     "ensozombie1-down-1",
                                                                     "ensozombie1-down-2");

        /// <summary>
        /// Same two-frame layout as zombieMaleFrames, with the ensozombie2- prefix.
        /// </summary>
        public static WorldMapCharacterFrames zombieFemaleFrames = new WorldMapCharacterFrames("ensozombie2-left-1",
                                                                     "ensozombie2-left-2",
                                                                     "ensozombie2-left-1",
                                                                     "ensozombie2-left-2",
                                                                     "ensozombie2-right-1",
                                                                     "ensozombie2-right-2",
                                                                     "ensozombie2-right-1",
                                                                     "ensozombie2-right-2",
                                                                     "ensozombie2-up-1",
                                                                     "ensozombie2-up-2",
                                                                     "ensozombie2-up-1",
                                                                     "ensozombie2-up-2",
                                                                     "ensozombie2-down-1",
                                                                     "ensozombie2-down-2",
                                                                     "ensozombie2-down-1",
                                                                     "ensozombie2-down-2");

        /// <summary>
        /// All four groups are identical (down-1, down-2, down-1, down-3), so every direction names
        /// the same three lazysusan-down strings. No left, right or up name appears.
        /// </summary>
        public static WorldMapCharacterFrames lazySusanFrames = new WorldMapCharacterFrames("lazysusan-down-1",
                                                                     "lazysusan-down-2",
                                                                     "lazysusan-down-1",
                                                                     "lazysusan-down-3",
                                                                     "lazysusan-down-1",
                                                                     "lazysusan-down-2",
                                                                     "lazysusan-down-1",
                                                                     "lazysusan-down-3",
                                                                     "lazysusan-down-1",
                                                                     "lazysusan-down-2",
                                                                     "lazysusan-down-1",
                                                                     "lazysusan-down-3",
                                                                     "lazysusan-down-1",
                                                                     "lazysusan-down-2",
                                                                     "lazysusan-down-1",
                                                                     "lazysusan-down-3");

        /// <summary>
        /// Same layout as playerFrames with the mrscrotchet- prefix. Ten distinct names, with three
        /// frames for each vertical direction.
        /// </summary>
        public static WorldMapCharacterFrames mrsCrotchetFrames = new WorldMapCharacterFrames("mrscrotchet-left-1",
                                                                     "mrscrotchet-left-2",
                                                                     "mrscrotchet-left-1",
                                                                     "mrscrotchet-left-2",
                                                                     "mrscrotchet-right-1",
                                                                     "mrscrotchet-right-2",
                                                                     "mrscrotchet-right-1",
                                                                     "mrscrotchet-right-2",
                                                                     "mrscrotchet-up-1",
                                                                     "mrscrotchet-up-2",
                                                                     "mrscrotchet-up-1",
                                                                     "mrscrotchet-up-3",
                                                                     "mrscrotchet-down-1",
                                                                     "mrscrotchet-down-2",
                                                                     "mrscrotchet-down-1",
                                                                     "mrscrotchet-down-3");


        /// <summary>
        /// Left and right alternate frames 1 and 2 normally. All four up slots are null, and in the
        /// down group the second and fourth slots are null around mom-down-1. These are the only
        /// null entries in the file, so code reading this set can receive null for any up slot and
        /// for down slots two and four.
        /// </summary>
        public static WorldMapCharacterFrames momFrames = new WorldMapCharacterFrames("mom-left-1",
                                                                                "mom-left-2",
                                                                                "mom-left-1",
                                                                                "mom-left-2",
                                                                                "mom-right-1",
                                                                                "mom-right-2",
                                                                                "mom-right-1",
                                                                                "mom-right-2",
                                                                                null,
                                                                                null,
                                                                                null,
                                                                                null,
                                                                                "mom-down-1",
                                                                                null,
                                                                                "mom-down-1",
                                                                                null);

        /// <summary>
        /// Same layout as playerFrames with the babyplayer- prefix. Ten distinct names, three
        /// frames per vertical direction.
        /// </summary>
        public static WorldMapCharacterFrames babyPlayerFrames = new WorldMapCharacterFrames("babyplayer-left-1",
                                                                                              "babyplayer-left-2",
                                                                                              "babyplayer-left-1",
                                                                                              "babyplayer-left-2",
                                                                                              "babyplayer-right-1",
                                                                                              "babyplayer-right-2",
                                                                                              "babyplayer-right-1",
                                                                                              "babyplayer-right-2",
                                                                                              "babyplayer-up-1",
                                                                                              "babyplayer-up-2",
                                                                                              "babyplayer-up-1",
                                                                                              "babyplayer-up-3",
                                                                                              "babyplayer-down-1",
                                                                                              "babyplayer-down-2",
                                                                                              "babyplayer-down-1",
                                                                                              "babyplayer-down-3");

        /// <summary>
        /// Left and right alternate frames 1 and 2. Up and down each repeat a single frame in all
        /// four slots, the same shape as preludeTownFattyFrames. Six distinct names.
        /// </summary>
        public static WorldMapCharacterFrames babyLiamFrames = new WorldMapCharacterFrames("babyliam-left-1",
                                                                                              "babyliam-left-2",
                                                                                              "babyliam-left-1",
                                                                                              "babyliam-left-2",
                                                                                              "babyliam-right-1",
                                                                                              "babyliam-right-2",
                                                                                              "babyliam-right-1",
                                                                                              "babyliam-right-2",
                                                                                              "babyliam-up-1",
                                                                                              "babyliam-up-1",
                                                                                              "babyliam-up-1",
                                                                                              "babyliam-up-1",
                                                                                              "babyliam-down-1",
                                                                                              "babyliam-down-1",
                                                                                              "babyliam-down-1",
                                                                                              "babyliam-down-1");

        /// <summary>
        /// Same shape as babyLiamFrames with the babyjosh- prefix. Two frames for each horizontal
        /// direction and one still frame for each vertical direction.
        /// </summary>
        public static WorldMapCharacterFrames babyJoshFrames = new WorldMapCharacterFrames("babyjosh-left-1",
                                                                                              "babyjosh-left-2",
                                                                                              "babyjosh-left-1",
                                                                                              "babyjosh-left-2",
                                                                                              "babyjosh-right-1",
                                                                                              "babyjosh-right-2",
                                                                                              "babyjosh-right-1",
                                                                                              "babyjosh-right-2",
                                                                                              "babyjosh-up-1",
                                                                                              "babyjosh-up-1",
                                                                                              "babyjosh-up-1",
                                                                                              "babyjosh-up-1",
                                                                                              "babyjosh-down-1",
                                                                                              "babyjosh-down-1",
                                                                                              "babyjosh-down-1",
                                                                                              "babyjosh-down-1");

        /// <summary>
        /// Same shape as babyLiamFrames with the babymaria- prefix. Six distinct names.
        /// </summary>
        public static WorldMapCharacterFrames babyMariaFrames = new WorldMapCharacterFrames("babymaria-left-1",
                                                                                              "babymaria-left-2",
                                                                                              "babymaria-left-1",
                                                                                              "babymaria-left-2",
                                                                                              "babymaria-right-1",
                                                                                              "babymaria-right-2",
                                                                                              "babymaria-right-1",
                                                                                              "babymaria-right-2",
                                                                                              "babymaria-up-1",
                                                                                              "babymaria-up-1",
                                                                                              "babymaria-up-1",
                                                                                              "babymaria-up-1",
                                                                                              "babymaria-down-1",
                                                                                              "babymaria-down-1",
                                                                                              "babymaria-down-1",
                                                                                              "babymaria-down-1");



        /// <summary>
        /// Two frames alternate in every direction (1, 2, 1, 2). The strings use the plain ronnie-
        /// prefix with no baby part, unlike the other baby sets.
        /// </summary>
        public static WorldMapCharacterFrames babyRonnieFrames = new WorldMapCharacterFrames("ronnie-left-1",
                                                                                              "ronnie-left-2",
                                                                                              "ronnie-left-1",
                                                                                              "ronnie-left-2",
                                                                                              "ronnie-right-1",
                                                                                              "ronnie-right-2",
                                                                                              "ronnie-right-1",
                                                                                              "ronnie-right-2",
                                                                                              "ronnie-up-1",
                                                                                              "ronnie-up-2",
                                                                                              "ronnie-up-1",
                                                                                              "ronnie-up-2",
                                                                                              "ronnie-down-1",
                                                                                              "ronnie-down-2",
                                                                                              "ronnie-down-1",
                                                                                              "ronnie-down-2");


        /// <summary>
        /// Same two-frame layout as babyRonnieFrames, using the plain johnny- prefix with no baby
        /// part. Eight distinct names.
        /// </summary>
        public static WorldMapCharacterFrames babyJohnnyFrames = new WorldMapCharacterFrames("johnny-left-1",
                                                                                              "johnny-left-2",
                                                                                              "johnny-left-1",
                                                                                              "johnny-left-2",
                                                                                              "johnny-right-1",
                                                                                              "johnny-right-2",
                                                                                              "johnny-right-1",
                                                                                              "johnny-right-2",
                                                                                              "johnny-up-1",
                                                                                              "johnny-up-2",
                                                                                              "johnny-up-1",
                                                                                              "johnny-up-2",
                                                                                              "johnny-down-1",
                                                                                              "johnny-down-2",
                                                                                              "johnny-down-1",
                                                                                              "johnny-down-2");

    }
}
