/*
 * Serializable per-save record of which treasure chests are open, indexed by the integer value of
 * TreasureChestID. All 32 slots start closed, so IDs must cast to 0 to 31.
 */
using System;

namespace RPGEngine.overworld
{
	[Serializable]
    public class TreasureChestBitfield
    {
        public bool[] chests;

        public TreasureChestBitfield()
        {
            chests = new bool[32];
            for (int i = 0; i < chests.Length; i++)
            {
                chests[i] = false;
            }
        }

        public void setTreasureChestOpen(TreasureChestID id, bool isOpen) { chests[(int)id] = isOpen; }
        public bool getTreasureChestOpen(TreasureChestID id) { return chests[(int)id]; }
    }
}
