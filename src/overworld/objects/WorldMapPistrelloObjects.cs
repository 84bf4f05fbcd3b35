/*
 * Two decorative map objects. One is a rug that reuses WorldMapHauntedHouseRug but sets rugColour
 * to red. The other is a column two tiles tall whose lower tile blocks everything and whose upper
 * tile only stops NPCs.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects
{
    public class WorldMapPistrelloRoyalRug : WorldMapHauntedHouseRug
    {
        public WorldMapPistrelloRoyalRug(WorldMapLayer layer, Rectangle dimensions)
            : base(layer, dimensions)
        {
            // Set after the base constructor runs, so these components replace whatever colour the
            // base assigned.
            rugColour.R = 201;
            rugColour.G = 16;
            rugColour.B = 29;
        }
    }

    public class WorldMapPistrelloRoyalColumn : WorldMapObject
    {
        public WorldMapPistrelloRoyalColumn(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        {
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // X is not read, and only Y == 1 blocks; every other Y, including 0, gives
            // NPC_CANT_WALK.
            if (Y == 1)
                return WorldMapCollision.Type.BLOCKED;
            else
                return WorldMapCollision.Type.NPC_CANT_WALK;
        }

        public override void Draw(GameTime gameTime,
                                    SpriteBatch sb,
                                    Rectangle pixelBounds)
        {
            // One sprite is stretched over the whole pixel bounds, so it spans both tiles.
            sb.Draw(WorldSpriteHashtable.GetSprite("pistrello-column"), pixelBounds, Color.White);
        }
    }
}
