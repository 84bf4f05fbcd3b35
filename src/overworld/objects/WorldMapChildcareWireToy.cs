/*
 * A one-tile daycare wire toy that returns BLOCKED for every tile and draws the "daycare-wiretoy"
 * sprite stretched to its pixel bounds. It overrides no query handler, so it starts no cutscene.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.cutscene;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
public class WorldMapChildcareWireToy : WorldMapObject
    {

        public WorldMapChildcareWireToy(WorldMapLayer layer, int topLeftPtX, int topLeftPtY) : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1)) 
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("daycare-wiretoy"), pixelBounds, Color.White);
        }
    }
}
