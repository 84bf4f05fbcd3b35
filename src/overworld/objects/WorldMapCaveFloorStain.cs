/*
 * Places a decorative floor stain on one map tile that never blocks movement and is drawn tinted
 * with a caller-chosen colour. The constructor turns a flip code into sprite mirroring once, and
 * Draw reuses that result every frame. The enum constructor forwards its shape's value as that
 * flip code.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;

namespace RPGEngine.overworld.objects
{
    public class WorldMapCaveFloorStain : WorldMapObject
    {
        private SpriteEffects effect;
        private Color colour;

        public WorldMapCaveFloorStain(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int flip, Color colour)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
            this.colour = colour;
            effect = SpriteEffects.None;
            // The flip code works as two bits: 1 mirrors horizontally, 2 mirrors vertically and 3
            // does both. Any other value, such as 0, leaves the sprite unmirrored.
            if (flip == 1 || flip == 3)
            {
                effect |= SpriteEffects.FlipHorizontally;
            }
            if (flip == 2 || flip == 3)
            {
                effect |= SpriteEffects.FlipVertically;
            }
        }

        /// <summary>
        /// The stain shapes, drawn with the one stain sprite: the stretched one is flipped
        /// horizontally.
        /// </summary>
        public enum BloodStain { BIG_CIRCLE_8X8 = 0, STRETCH_WESTTOEAST_16x16 = 1 }

        public WorldMapCaveFloorStain(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, BloodStain shape, Color colour)
            : this(layer, topLeftPtX, topLeftPtY, (int)shape, colour)
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // The sprite is drawn at a fixed 67x56 pixels, 35 pixels below the tile's top edge,
            // whatever size pixelBounds has.
            sb.Draw(WorldSpriteHashtable.GetSprite("floorstain"), new Rectangle(pixelBounds.X, pixelBounds.Y+35, 67, 56), null, colour, 0, Vector2.Zero, effect, 0);
        }
    }
}
