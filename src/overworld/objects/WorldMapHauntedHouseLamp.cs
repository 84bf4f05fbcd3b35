/*
 * A walkable 1x1 lamp that draws its sprite every frame and adds an additive glow only while lit.
 * If built with flickers true, Update counts frame down and toggles the light each time it reaches
 * zero, giving fixed short off periods and randomly long on periods; otherwise the lamp stays lit.
 */
using System;

using RPGEngine.cutscene;
using RPGEngine.misc;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine.overworld.objects
{
    public class WorldMapHauntedHouseLamp : WorldMapObject
    {
		private bool flickers;
		private int frame;
	    private bool isOn;
        
        public WorldMapHauntedHouseLamp(WorldMapLayer layer,
								   int topLeftPtX,
								   int topLeftPtY,
	               bool flickers) :
            base(layer, new Rectangle(topLeftPtX, topLeftPtY, 1, 1))
        {
			this.flickers = flickers;
			this.isOn = true;
	        this.frame = 0;
        }

		public override WorldMapCollision.Type getCollisionOnTile(int X, int Y)
		{
			return WorldMapCollision.Type.OPEN;
		}


		public override void Update(GameTime gameTime)
		{
			if (!flickers)
				return;

			// frame starts at 0, so the first Update drops it to -1 and switches the lamp off
			// straight away.
			frame--;
			if (frame <= 0)
			{
				isOn = !isOn;
				if (isOn)
				{
					// Each on period lasts as many updates as getRNG().Next(2, 35) returns.
					frame = StaticUtilities.getRNG().Next(2, 35);
				}
				else
				{
					// Each off period is 6 updates: the counter runs 5, 4, 3, 2, 1, 0 and the lamp
					// relights on reaching 0.
					frame = 6;
				}
			}
		}


        public override void Draw(GameTime gameTime,
                                  SpriteBatch sb,
                                  Rectangle pixelBounds)
        {
			sb.Draw(WorldSpriteHashtable.GetSprite("ghosthouselamp"),
						new Rectangle(pixelBounds.X + 21,
									  pixelBounds.Y + 3,
									  48,
									  50),
						Color.White);

			if (isOn)
			{
				// End previous draw routine and set up additive draw routine for the glow
				sb.End();
				// As with the haunted house, the lamp sprite is flushed first, the glow is added
				// on top, and the batch is restarted with NonPremultiplied blending for the
				// caller.
				sb.Begin(SpriteSortMode.Deferred, BlendState.Additive);
				sb.Draw(WorldSpriteHashtable.GetSprite("torchflameglow"),
						new Rectangle(pixelBounds.X + 15,
									  pixelBounds.Y - 3,
									  60,
									  56),
						Color.White);
				// Restore previous draw routine
				sb.End();
				sb.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
			}
        }
    }
}
