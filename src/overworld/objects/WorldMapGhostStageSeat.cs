/*
 * A one-tile seat for the ghost stage area that returns BLOCKED for every tile and draws the
 * "ghostcinemaseat" sprite stretched to its bounds. It overrides no query handler and starts no
 * cutscene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
    public class WorldMapGhostStageSeat : WorldMapObject
    {
        public WorldMapGhostStageSeat(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("ghostcinemaseat"), pixelBounds, Color.White);
        }
    }
}
