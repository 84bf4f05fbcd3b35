/*
 * Renders a sleeping bag object on the world map whose contents are chosen by one state byte,
 * specialSpriteId. The constructor sets it to 8, and outside code changes it through
 * setSpecialSprite. Draw stacks the layers: the bag's underside, then the child pose for the
 * current state, then the bag's top layer, so the child looks tucked inside. Update only acts in
 * states 6 and 7, the two crying frames, and swaps between them on a fixed update count.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine.overworld.objects
{
    public class WorldMapChildSleepingBag : WorldMapObject
    {
        byte specialSpriteId;
        /// <summary>
        /// This counter is not reset when the state changes, so the first swap after entering state
        /// 6 or 7 can come sooner than 7 updates.
        /// </summary>
        int frameSprite; // for animation

		/// <summary>
		/// The base class receives a 1 by 1 rectangle at X, Y, and the bag starts in state 8.
		/// </summary>
		public WorldMapChildSleepingBag(WorldMapLayer layer, int X, int Y)
			: base(layer, new Rectangle(X, Y, 1, 1))
		{
			this.specialSpriteId = 8;
            this.frameSprite = 0;
		}

        public void setSpecialSprite(byte sprite)
        {
            this.specialSpriteId = sprite;
        }

		public override void Update(GameTime gameTime)
		{
            if (specialSpriteId == 6 || specialSpriteId == 7)
            {
                // frameSprite cycles 0 to 6. Starting at 0 in state 6, six updates give 1 to 6,
                // and the seventh wraps it to 0 and turns the state into 7.
                frameSprite = (frameSprite + 1) % 7;
                if (frameSprite == 0)
                {
                    specialSpriteId = (byte)((specialSpriteId == 6) ? 7 : 6);
                }
            }
		}

		public override void Draw(GameTime gameTime, SpriteBatch sb, Rectangle pixelBounds)
		{
            // Every bag layer shares this rectangle, placed 55 px below pixelBounds. Child sprites
            // use their own offsets from pixelBounds.
            Rectangle baseSpriteRect = new Rectangle(pixelBounds.X, pixelBounds.Y + 55, 100, 106);

			sb.Draw(WorldSpriteHashtable.GetSprite("childcare-sleepingbag-under"), baseSpriteRect, Color.White);

            // The open bag sprite stands in for the top layer, so this path returns before the
            // child poses and before the over layer.
            if (specialSpriteId == 1) // empty
            {
                sb.Draw(WorldSpriteHashtable.GetSprite("childcare-sleepingbag-open"), baseSpriteRect, Color.White);
                return;
            }

            // Values outside 1 to 12 match no case and reach only the over layer, which draws a
            // closed empty bag.
            switch (specialSpriteId)
            {
                case 2: // child (facing left
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-sleep"),
                        new Rectangle(pixelBounds.X + 4, pixelBounds.Y + 31, 98, 103),
                        Color.White);
                    break;

                case 3: // child (facing down)
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-down-1"),
                        new Rectangle(pixelBounds.X, pixelBounds.Y + 30, 98, 103),
                        Color.White);
                    break;

                // This is the same sprite as state 3, drawn 25 px higher.
                case 4: // child (facing down part 2)
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-down-1"),
                        new Rectangle(pixelBounds.X, pixelBounds.Y + 5, 98, 103),
                        Color.White);
                    break;

                case 5: // child (facing down left)
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-downleft-1"),
                        new Rectangle(pixelBounds.X + 1, pixelBounds.Y + 6, 98, 103),
                        Color.White);
                    break;

                case 6: // child cry frame 1
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-down-cry-1"),
                       new Rectangle(pixelBounds.X + 3, pixelBounds.Y + 6, 98, 103),
                       Color.White);

                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-tears-1"),
                        new Rectangle(pixelBounds.X - 15, pixelBounds.Y + 50, 45, 47),
                        Color.White);

                    // The right tear is mirrored with FlipHorizontally. The zero origin keeps it
                    // anchored to its rectangle's top-left corner.
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-tears-1"),
                        new Rectangle(pixelBounds.X + 64, pixelBounds.Y + 50, 45, 47),
                        null, Color.White, 0.0f, new Vector2(0, 0), SpriteEffects.FlipHorizontally, 0f
                        );

                    break;

                case 7: // child cry frame 2
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-down-cry-2"),
                       new Rectangle(pixelBounds.X - 1, pixelBounds.Y + 6, 98, 103),
                       Color.White);

                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-tears-2"),
                        new Rectangle(pixelBounds.X - 15, pixelBounds.Y + 50, 45, 47),
                        Color.White);

                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-tears-2"),
                        new Rectangle(pixelBounds.X + 64, pixelBounds.Y + 50, 45, 47),
                        null, Color.White, 0.0f, new Vector2(0, 0), SpriteEffects.FlipHorizontally, 0f
                        );

                    break;

                case 8: // child 2 (facing left
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyjosh-sleep"),
                        new Rectangle(pixelBounds.X + 0, pixelBounds.Y + 31, 98, 103),
                        Color.White);
                    break;

                case 9: // child 2 (facing down)
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyjosh-down-1"),
                        new Rectangle(pixelBounds.X, pixelBounds.Y + 30, 98, 103),
                        Color.White);
                    break;

                case 10: // child 3 (facing left
                    sb.Draw(WorldSpriteHashtable.GetSprite("babymaria-sleep"),
                        new Rectangle(pixelBounds.X, pixelBounds.Y + 31, 98, 103),
                        Color.White);
                    break;

                case 11: // child 3 (facing down)
                    sb.Draw(WorldSpriteHashtable.GetSprite("babymaria-down-1"),
                        new Rectangle(pixelBounds.X - 2, pixelBounds.Y + 29, 98, 103),
                        Color.White);
                    break;

                // The bubble is drawn first, 40 px above pixelBounds. The pose and position of
                // state 4 follow.
                case 12: // child (facing down, with question)
                    sb.Draw(WorldSpriteHashtable.GetSprite("charbubble-question"),
                        new Rectangle(pixelBounds.X + 15, pixelBounds.Y - 40, 60, 60),
                        Color.White);
                    sb.Draw(WorldSpriteHashtable.GetSprite("babyliam-down-1"),
                        new Rectangle(pixelBounds.X, pixelBounds.Y + 5, 98, 103),
                        Color.White);
                    break;
            }

            // This layer is drawn last so it covers the lower part of whichever child sprite was
            // drawn.
            sb.Draw(WorldSpriteHashtable.GetSprite("childcare-sleepingbag-over"), baseSpriteRect, Color.White);
		}
    }
}
