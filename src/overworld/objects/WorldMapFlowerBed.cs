/*
 * Draws a flowerbed object two tiles wide and one tall, either planted with tinted flowers or with
 * a bush sprite, over a shared base sprite. Every tile of it blocks movement.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace RPGEngine.overworld.objects
{
    /// <summary>
    /// The flowerbed in Nero Castle Town.
    /// </summary>
    public class WorldMapFlowerBed : WorldMapObject
    {
        private Color flowerColour;
        private int type;

        /// <param name="type">0 is flowers, 1 is bushes</param>
        public WorldMapFlowerBed(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, Color flowerColour, int type)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 2, 1))
        {
            this.flowerColour = flowerColour;
            this.type = type;
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.BLOCKED;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("flowerbed"), pixelBounds, Color.White);
            // Only type 1 draws the bush. Any other value, not just 0, draws flowers.
            if (type == 1)
            {
              
                sb.Draw(WorldSpriteHashtable.GetSprite("flowerbedbush"), new Rectangle(pixelBounds.X + 22, pixelBounds.Y + 12, 135, 63), Color.White);
                
            }
            else
            {
                // Draws 14 flowers in all. Two rows of four sit at x offsets 20, 60, 100 and 140
                // and y offsets 20 and 50. Two rows of three sit at x offsets 40, 80 and 120 and y
                // offsets 35 and 65, staggered between the first rows. Every flower is tinted with
                // flowerColour.
                for (int i = 0; i < 4; i++)
                {
                    sb.Draw(WorldSpriteHashtable.GetSprite("groundflower"),
                        new Rectangle(pixelBounds.X + 20 + i * 40, pixelBounds.Y + 20, 20, 10),
                        flowerColour);

                    sb.Draw(WorldSpriteHashtable.GetSprite("groundflower"),
                        new Rectangle(pixelBounds.X + 20 + i * 40, pixelBounds.Y + 50, 20, 10),
                        flowerColour);

                    if (i < 3)
                    {
                        sb.Draw(WorldSpriteHashtable.GetSprite("groundflower"),
                            new Rectangle(pixelBounds.X + 40 + i * 40, pixelBounds.Y + 35, 20, 10),
                            flowerColour);

                        sb.Draw(WorldSpriteHashtable.GetSprite("groundflower"),
                            new Rectangle(pixelBounds.X + 40 + i * 40, pixelBounds.Y + 65, 20, 10),
                            flowerColour);
                    }
                }
            }

        }
    }
}
