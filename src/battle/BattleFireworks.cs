/*
 * Spawns a burst of twelve coloured sparks from one point and lets each fly on its own random arc
 * under a constant pull downward. BattleFireworks builds the sparks, advances them each Update,
 * drops any that fall below y 800 and draws the ones left; isDone turns true once every spark has
 * been dropped, so callers can discard the effect.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RPGEngine.misc;

using Microsoft.Xna.Framework.Graphics;
namespace RPGEngine.battle
{
    public class FireworksSingleSpark
    {
        private int Xdiff;
        private int Ydiff;
        private Color sparkColour;

        public int X;
        public int Y;

        public void Update(GameTime gameTime)
        {
            Y += Ydiff;
            X += Xdiff;
            // Gravity: the vertical velocity grows by one after each move, so a spark starting at
            // Ydiff -12 rises 12, 11 ... 1 pixels over twelve frames, 78 in all, before it falls.
            Ydiff += 1;
        }

        public FireworksSingleSpark(int startX, int startY, Color colour)
        {
            X = startX;
            Y = startY;
            Xdiff = StaticUtilities.getRNG().Next(-4, 5); //range is -4 to 4
            Ydiff = StaticUtilities.getRNG().Next(-20, -11); //range is -20 to -12
            sparkColour = colour;
        }

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            sb.Draw(BattleSpriteHashtable.GetSprite("levelupfirework"), new Rectangle(X, Y, 10, 10), sparkColour);
        }
    }

    public class BattleFireworks
    {
        public enum FireworksType { LEVEL_UP, LIAM_PUNCH, MARIA_SLAP }

        List<FireworksSingleSpark> sparkList;

        private Color getSparkColour(int i, FireworksType type)
        {
            if (type == FireworksType.LIAM_PUNCH)
                return new Color(255, 50, 50); //red

            if (type == FireworksType.MARIA_SLAP)
                return new Color(90, 70, 255); //blue

            //red green blue sequence
            switch (i % 3)
            {
                case 0:
                    return new Color(255, 40, 40); //red
                case 1:
                    return new Color(40, 255, 40); //green
                default:
                    return new Color(60, 60, 255); //blue
            }
        }


        public BattleFireworks(int startX, int startY, FireworksType type)
        {
            sparkList = new List<FireworksSingleSpark>();

            for (int i = 0; i < 12; i++)
            {
                sparkList.Add(new FireworksSingleSpark(startX, startY, getSparkColour(i, type)));
            }
        }

        public void Update(GameTime gameTime)
        {
            for (int i = 0; i < sparkList.Count; i++)
            {
                sparkList[i].Update(gameTime);

                //remove dead sparks
                if (sparkList[i].Y > 800)
                {
                    sparkList.RemoveAt(i);
                    // Step back so the spark that shifted into slot i after the removal is not
                    // skipped.
                    i--;
                }
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch sb)
        {
            foreach (FireworksSingleSpark spark in sparkList)
            {
                spark.Draw(gameTime, sb);
            }
        }

        public bool isDone()
        {
            return sparkList.Count == 0;
        }
    }
}
