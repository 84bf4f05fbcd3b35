/*
 * A one-tile daycare tyre that returns BLOCKED for every tile and draws the "daycare-tyre" sprite
 * stretched to its pixel bounds. It overrides no query handler, so it starts no cutscene of its
 * own.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareTyre: WorldMapObject
    {

        public WorldMapChildcareTyre(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("daycare-tyre"), pixelBounds, Color.White);
        }
    }
}
