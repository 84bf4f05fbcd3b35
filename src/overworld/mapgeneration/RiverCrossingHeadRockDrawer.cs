/*
 * Animates a rock that flies right until it reaches this object's tile, then bounces back left in
 * an arc and comes to rest. Update moves the rock only after startRockThrow is called. Draw
 * compares the rock's position with the pixel bounds to switch between the three states. A shadow
 * is drawn at a fixed offset below the tile top, whatever the rock's height.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace RPGEngine.overworld.mapgeneration
{
    public class RiverCrossingHeadRockDrawer : WorldMapObject
    {
        private enum RockImpactState
        {
            PRE_IMPACT,
            POST_IMPACT,
            STOPPED
        }



        private bool startRock;

        private Point rockPos;

        private RockImpactState state;

        private int yAcceleration;


        public RiverCrossingHeadRockDrawer(WorldMapLayer layer) : base(layer, new Rectangle(33, 11, 1, 1))
        {
            startRock = false;
            // Starts left of the tile's pixel X; before impact Draw resets Y to the tile's top
            // each frame.
            rockPos = new Point(-100,0);
            state = RockImpactState.PRE_IMPACT;
        }

        /// <summary>
        /// Never blocks movement on any tile.
        /// </summary>
        public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
        {
            return WorldMapCollision.Type.OPEN;
        }

        public void startRockThrow()
        {
            startRock = true;
        }


        override public void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
        {
            switch(state)
            {
                case RockImpactState.PRE_IMPACT:
                    rockPos.Y = pixelBounds.Y;

                    if(rockPos.X >= pixelBounds.X)
                    {
                        state = RockImpactState.POST_IMPACT;
                        // Update adds 1 to this each step, so the rock rises 28 pixels, then falls
                        // and passes 66 pixels down on the 22nd update (77).
                        yAcceleration = -7;
                    }
                    break;

                case RockImpactState.POST_IMPACT:
                    // STOPPED leaves the position unchanged in both methods.
                    if(rockPos.Y >= pixelBounds.Y + 66)
                    {
                        state = RockImpactState.STOPPED;
                    }
                    break;

            }

            sb.Draw(WorldSpriteHashtable.GetSprite("shadowcircle"), new Rectangle(rockPos.X, pixelBounds.Y + 88, 20, 7), Color.White);
            sb.Draw(WorldSpriteHashtable.GetSprite("headrock"), new Rectangle(rockPos.X, rockPos.Y, 21, 18), Color.White);

            

        }

        override public void Update(GameTime gameTime)
        {
            if(!startRock)
            {
                return;
            }


            switch(state)
            {
                case RockImpactState.PRE_IMPACT:
                    // At 35 pixels per update the rock can pass pixelBounds.X by up to 34 pixels
                    // before Draw sees the impact.
                    rockPos.X += 35;
                    break;

                case RockImpactState.POST_IMPACT:
                    rockPos.X -= 3;
                    rockPos.Y += yAcceleration;
                    yAcceleration++;
                    break;
            }
        }
    }
}
