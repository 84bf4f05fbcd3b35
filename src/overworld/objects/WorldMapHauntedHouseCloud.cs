/*
 * A walkable 4x1 cloud that slides back and forth horizontally. Update advances a frame counter
 * through a cycle of 2 * sweepLength steps, easing XOffset from 0 to 150 in the first half and
 * back in the second, and Draw shifts the sprite by that offset.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHouseCloud : WorldMapObject
    {
	    private int frame;
	    private int XOffset;
	    private int sweepLength;
        
        public WorldMapHauntedHouseCloud(WorldMapLayer layer, int topLeftPtX, int topLeftPtY, int sweepLength, bool isReverse) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 4, 1))
        {
				this.sweepLength = sweepLength;
				// A reversed cloud starts at frame sweepLength with offset 150, which is exactly
				// the start of the return half, so it moves opposite to a forward cloud.
				frame = isReverse ? sweepLength : 0;
			    XOffset = isReverse ? 150 : 0;
        }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}


        public override void Draw(GameTime gameTime,
                                  SpriteBatch sb,
                                  Rectangle pixelBounds)
        {
		    sb.Draw(WorldSpriteHashtable.GetSprite("heatcloud"),
		            new Rectangle(pixelBounds.X + XOffset,
		                          pixelBounds.Y,
                                  204,
		                          56),
		            Color.White);
        }


		public override void Update(GameTime gameTime)
		{
			// sweepLength must be positive: a zero makes this modulo throw DivideByZeroException.
			frame = (frame + 1) % (sweepLength * 2);

			if (frame < sweepLength)
			    XOffset = (int) MathHelper.SmoothStep(0, 150, ((float)frame / sweepLength));
		    else
                XOffset = (int) MathHelper.SmoothStep(150, 0, ((float)(frame - sweepLength) / sweepLength));
		}
    }
}
