/*
 * Walkable bridge whose bounds are one tile wide and length+1 tiles tall, with every tile open.
 * Draw stacks a top end piece, length-1 middle pieces at 95-pixel steps and a short bottom end
 * aligned to the lower edge of the bounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapRicketBridge : WorldMapObject
    {
        public int length; //bridge length, for the end

        //length=number of visible bridge tiles...
        public WorldMapRicketBridge(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int length)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, length+1))
        {
            this.length = length;
            
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y) { return WorldMapCollision.Type.OPEN; } //player can walk over them

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("ricketbridgeend"), new Rectangle(pixelBounds.X + 1, pixelBounds.Y, 88, 95), Color.White);
            // With length 3, middle pieces go at offsets 95 and 190 below the top end; length 1
            // draws none.
            for (int i = 1; i < length; i++)
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("ricketbridge1"), new Rectangle(pixelBounds.X+1, pixelBounds.Y + (95*i), 88, 95), Color.White);
            }
            sb.Draw(WorldSpriteHashtable.GetSprite("ricketbridgeend2"), new Rectangle(pixelBounds.X + 1, pixelBounds.Y + pixelBounds.Height-95, 88, 19), Color.White);
        }
    }
}
