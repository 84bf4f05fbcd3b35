/*
 * Places a single-cell chest on a map layer that blocks movement and is drawn open or closed
 * according to its flag in the saved chest record. When the player queries it, the chest gives its
 * item to the first ally with room. The chest is marked open only if an ally took the item, so a
 * full party can come back later. In both cases a top-level cutscene reports the outcome.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.battle;
using RPGEngine.cutscene;
using RPGEngine.items;
using RPGEngine.misc;

namespace RPGEngine.overworld
{
    public class WorldMapTreasureChest : WorldMapObject
    {
        TreasureChestID id;
        string itemId;

        public WorldMapTreasureChest(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, TreasureChestID id, string itemId) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.id = id;
            this.itemId = itemId;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            if (StaticGameVariables.variables.treasureChests.getTreasureChestOpen(id))
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("chest-open"), pixelBounds, Color.White);
            }
            else
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("chest-closed"), pixelBounds, Color.White);
            }
        }

        /// <summary>
        /// An open chest returns false and does nothing. Otherwise the query returns true whether
        /// or not the item was handed over.
        /// </summary>
        public override bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            if (StaticGameVariables.variables.treasureChests.getTreasureChestOpen(id)) { return false; }
            // A null ally means nobody had room, so the flag stays unset and the item stays in the
            // chest.
            BattleAlly ally = GlobalBattleHandler.addItemToFirstFreeAlly(itemId);
            TreasureChestCutscene cut;
            if (ally != null)
            {
                StaticGameVariables.variables.treasureChests.setTreasureChestOpen(id, true);
                cut = new TreasureChestCutscene(ItemLookupTable.lookupItem(itemId).getName(), true, ally.getName());
            }
            else
            {
                cut = new TreasureChestCutscene(ItemLookupTable.lookupItem(itemId).getName(), false, null);
            }
            RPGEngine.cutscene.GlobalCutsceneHandler.startTopLevelCutscene(cut);
            return true;
        }
    }


    public class TreasureChestCutscene : CutsceneCutscene
    {
        const string insideWasStr = "Inside the chest was ";
        const string alliesFullStr = "Too bad nobody can carry any more items...";
        const string whoTookItStr = " took it.";

        string itemName;
        string allyName;
        bool didGet;

        public TreasureChestCutscene(string itemName, bool didGet, string allyName)
        {
            this.itemName = itemName;
            this.allyName = allyName;
            this.didGet = didGet;
        }

        /// <summary>
        /// Scene 0 adds one dialogue step holding the item line followed by either the ally line or
        /// the full-party line. When scene 1 begins, the cutscene is marked done.
        /// </summary>
        protected override void onCutsceneSceneChange(int newSceneID)
        {
            switch (newSceneID)
            {
                case 0:
                    {
                        CutsceneText text = new CutsceneText(TextOverlay.Background.NORMAL_BG, null);
                        text.addSimpleLine(insideWasStr + itemName + "!");
                        if (didGet)
                        {
                            text.addSimpleLine(allyName + whoTookItStr);
                        }
                        else
                        {
                            text.addSimpleLine(alliesFullStr);
                        }
                        addToScene(text);
                        break;
                    }
                case 1:
                    setCutsceneDone();
                    break;
            }
        }
    }
}
