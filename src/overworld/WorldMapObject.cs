/*
 * Base class for things placed on a map layer over a rectangle of tiles. Construction registers
 * the object with the layer, and moving or removing it goes through that same layer. Subclasses
 * override the virtual hooks for collision, queries, walking onto a tile, updating and drawing.
 */
using System;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace RPGEngine.overworld
{
    public class WorldMapObject
    {
        public enum objectTypes { NULL, ALLY, PLAYER, PUSHABLE_ROCK };

        public byte drawCounter, updateCounter;

        // the rectangle of tiles this object is applied to
        protected Rectangle objectDimensions;

        // map layer this object was added to
        protected WorldMapLayer mapLayer;

        public WorldMapObject(WorldMapLayer layer, Rectangle objectDims)
        {
            objectDimensions = objectDims;
            mapLayer = layer;

            drawCounter = (byte)0;
            updateCounter = (byte)0;

            // Registration happens in the constructor, so every instance is on its layer from the
            // moment it exists.
            layer.addObject(this, objectDimensions);
        }

        public void setObjectTileDimensions(Rectangle newDimensions)
        {
            // The layer is told about the new rectangle before the stored copy changes.
            mapLayer.setObjectTileSpace(this, newDimensions);
            objectDimensions = newDimensions;
        }

        public Rectangle getObjectTileDimensions()
        {
            return objectDimensions;
        }

        public void removeObjectFromMap()
        {
            mapLayer.removeObject(this);
        }

        /// <summary>
        /// The defaults here and below give open collision everywhere, handle no query and do
        /// nothing on walk-on.
        /// </summary>
        public virtual WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public virtual objectTypes GetObjectType() { return objectTypes.NULL; }

        public virtual void Update(GameTime gameTime)
        {

        }

        public virtual void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {

        }

        public virtual bool doQueryOnTile(int X, int Y, CharacterMovement.Direction queryFrom)
        {
            return false;
        }

        public virtual void onWalkOnTile(int X, int Y, CharacterMovement.Direction walkDirection)
        {

        }
    }
}
