/*
 * Animates a wall torch on one walkable tile. Update advances a ten-step counter, and Draw uses it
 * to pulse an additive glow and to mirror the flame every five steps. The torchIsOnTheRight flag
 * moves the torch to the tile's right side and mirrors its base.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace RPGEngine.overworld.objects
{
    public class WorldMapTorchCaveWall : WorldMapObject
    {
        private int frame;
        private bool flip;

        public WorldMapTorchCaveWall(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, bool torchIsOnTheRight)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            frame = 0;
            flip = torchIsOnTheRight;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Update(GameTime gameTime)
        {
            // The counter wraps 9 to 0. At 60 updates per second, the flame flips every 5 updates,
            // 12 times a second.
            frame = (frame + 1) % 10;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Draw ends the caller's batch and restarts it with additive blending for the glow, so
            // the batch must already have begun before Draw is called.
            sb.End();
            sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);

            //glow
            Rectangle dest = new Rectangle(pixelBounds.X - 12, pixelBounds.Y, 70, 70);
            if (flip)
                dest.X += 43;
            // During frames 0-4 the glow shrinks 3 pixels per side, so 70x70 becomes 64x64 on the
            // same centre.
            if (frame < 5)
            {
                dest.X += 3;
                dest.Y += 3;
                dest.Width -= 6;
                dest.Height -= 6;
            }
            sb.Draw(WorldSpriteHashtable.GetSprite("torchflameglow"), dest, Color.Yellow);

            sb.End();
            // The batch is left open in non-premultiplied mode for whatever the caller draws next.
            sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);

            //torch base
            sb.Draw(WorldSpriteHashtable.GetSprite("torchbase"), new Rectangle(pixelBounds.X + (int)(flip?58:0), pixelBounds.Y + 40, 32, 48), null, Color.White, 0, Vector2.Zero, flip?SpriteEffects.FlipHorizontally:SpriteEffects.None, 0);

            //torch flame
            sb.Draw(WorldSpriteHashtable.GetSprite("torchflame"), new Rectangle(pixelBounds.X + (int)(flip ? 54 : 8), pixelBounds.Y + 7, 29, 45), null, Color.White, 0, Vector2.Zero, frame < 5 ? SpriteEffects.None : SpriteEffects.FlipHorizontally, 0);
        }
    }
}
