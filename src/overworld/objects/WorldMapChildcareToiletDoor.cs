/*
 * A one-tile daycare toilet door that returns BLOCKED for its tile and picks one of two sprites
 * from the flag given at construction.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareToiletDoor : WorldMapObject
    {
        private bool isMale;

        public WorldMapChildcareToiletDoor(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool male) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) 
        {
            isMale = male;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The flag appends "m" or "f" to the key, so true selects "daycare-toilets-m" and
            // false selects "daycare-toilets-f".
            sb.Draw(WorldSpriteHashtable.GetSprite("daycare-toilets-" + (isMale ? "m" : "f")), pixelBounds, Color.White);
        }
    }
}
