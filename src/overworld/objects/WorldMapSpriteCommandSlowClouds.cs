/*
 * Drifts heatcloud sprites slowly leftward across the map in map pixel coordinates. The
 * constructor scatters 260 clouds at random positions. Each Update moves every cloud one pixel
 * left, drops the clouds that are fully past the left edge, and after a random wait adds a new
 * cloud at the right edge. Draw renders only clouds that intersect the screen rectangle, shifted
 * into screen space.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RPGEngine.misc;

namespace RPGEngine.overworld.objects
{
    public class WorldMapSpriteCommandSlowClouds : WorldMapObject
    {
        const int cloudSizeX = 204;
        const int cloudSizeY = 56;

        List<RectWrapper> clouds;
        int mapSizeX, mapSizeY;
        /// <summary>
        /// Ticks left until the next cloud spawns; it is reset to a random value from 5 to 39.
        /// </summary>
        int frameWaitToNewCloud;

        public WorldMapSpriteCommandSlowClouds(WorldMapLayer layer)
            : base(layer, new Rectangle(0, 0, layer.getWorldMap().getMapTileDimensions().X, layer.getWorldMap().getMapTileDimensions().Y))
        {
            clouds = new List<RectWrapper>();
            Point pixelsPerTile = layer.getWorldMap().getPixelsPerTile();
            mapSizeX = layer.getWorldMap().getMapTileDimensions().X * pixelsPerTile.X;
            mapSizeY = layer.getWorldMap().getMapTileDimensions().Y * pixelsPerTile.Y;

            frameWaitToNewCloud = StaticUtilities.getRNG().Next(5, 40);

            for (int i = 0; i < 260; i++)
            {
                clouds.Add(new RectWrapper(new Rectangle(StaticUtilities.getRNG().Next(0, mapSizeX), StaticUtilities.getRNG().Next(0, mapSizeY), cloudSizeX, cloudSizeY)));
            }
        }

        public override void Update(GameTime gameTime)
        {
            for (int i = 0; i < clouds.Count; i++)
            {
                // A cloud is removed once its right edge is left of 0: X -205 gives -1 and is
                // removed, while X -204 gives 0 and stays one more tick. The i-- makes the loop
                // revisit the index that the next cloud shifted into.
                if (clouds[i].rect.X + WorldMapSpriteCommandSlowClouds.cloudSizeX < 0)
                {
                    clouds.RemoveAt(i);
                    i--;
                }
                else
                {
                    // This works because RectWrapper is a class. With a List<Rectangle>, the
                    // indexer would return a copy and this decrement would not compile.
                    clouds[i].rect.X--;
                }
            }

            frameWaitToNewCloud--;
            if (frameWaitToNewCloud == 0)
            {
                frameWaitToNewCloud = StaticUtilities.getRNG().Next(5, 40);
                addNewCloud();
            }
        }

        void addNewCloud()
        {
            // The new cloud spawns at the right map edge with Y from -56 up to mapSizeY - 57, so
            // it may start partly above the top.
            clouds.Add(new RectWrapper(new Rectangle(this.mapSizeX,
                StaticUtilities.getRNG().Next(0, mapSizeY) - WorldMapSpriteCommandSlowClouds.cloudSizeY,
                WorldMapSpriteCommandSlowClouds.cloudSizeX, WorldMapSpriteCommandSlowClouds.cloudSizeY)));
        }

        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            Rectangle screenrect = this.mapLayer.getWorldMap().getScreenRect();
            foreach (RectWrapper wrapper in this.clouds)
            {
                if (wrapper.rect.Intersects(screenrect))
                {
                    // Map pixel position minus the screen rectangle's origin gives the screen
                    // position.
                    sb.Draw(WorldSpriteHashtable.GetSprite("heatcloud"),
                        new Rectangle(wrapper.rect.X - screenrect.X, wrapper.rect.Y - screenrect.Y, WorldMapSpriteCommandSlowClouds.cloudSizeX, WorldMapSpriteCommandSlowClouds.cloudSizeY),
                        Color.White);
                }
            }
        }

        class RectWrapper
        {
            public Rectangle rect;

            public RectWrapper(Rectangle rect)
            {
                this.rect = rect;
            }
        }
    }
}
