/*
 * Holds two decorative objects. One is a 1×2 antenna statue whose lower tile blocks movement. The
 * other is a cape lying on an open tile, drawn smaller than its tile and offset within it.
 */
using RPGEngine.misc;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHaxorAntennaStatue : WorldMapObject
    {
        public WorldMapHaxorAntennaStatue(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 2))
        { }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            // Only the lower tile blocks movement. The upper tile of the statue's drawing area
            // stays passable.
            if (Y == 1)
                return WorldMapCollision.Type.BLOCKED;
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            sb.Draw(WorldSpriteHashtable.GetSprite("haxor-antennastatue"), pixelBounds, Color.White);
        }
    }
    public class WorldMapHaxorCape : WorldMapObject
    {
        public WorldMapHaxorCape(WorldMapLayer layer, int topLeftPtX, int topLeftPtY)
            : base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        { }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }
        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            // Draws an 82×48 sprite, moved 3 pixels right and 40 pixels down inside the tile.
            sb.Draw(WorldSpriteHashtable.GetSprite("haxor-cape"), new Rectangle(pixelBounds.X + 3, pixelBounds.Y + 40, 82, 48), Color.White);
        }
    }
}
