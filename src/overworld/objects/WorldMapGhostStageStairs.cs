/*
 * A one-tile stairs piece for the ghost stage area that returns FORCE_OPEN for every tile rather
 * than BLOCKED. It draws the "ghoststagestairs" sprite stretched to its pixel bounds and overrides
 * no query handler.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
    public class WorldMapGhostStageStairs : WorldMapObject
    {
        public WorldMapGhostStageStairs(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.FORCE_OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("ghoststagestairs"), pixelBounds, Color.White);
        }
    }
}
