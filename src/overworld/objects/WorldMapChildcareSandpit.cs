/*
 * A five-by-four daycare sandpit drawn stretched over its whole pixel bounds. Its collision
 * returns OPEN for every tile rather than BLOCKED. It overrides no query handler, so it starts no
 * cutscene of its own.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareSandpit : WorldMapObject
    {

        public WorldMapChildcareSandpit(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 5, 4)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("daycare-sandpit"), pixelBounds, Color.White);
        }
    }
}
