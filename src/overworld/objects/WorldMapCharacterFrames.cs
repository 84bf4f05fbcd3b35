/*
 * Holds the sprite frame names for a walking character: four arrays, one per facing direction,
 * each with exactly four entries indexed 0 to 3.
 */
namespace RPGEngine.overworld.objects
{
    public class WorldMapCharacterFrames
    {
        public string[] left, right, up, down;

        /// <summary>
        /// Gives all sixteen slots the same frame name, for a character drawn with a single image
        /// whatever its direction or step.
        /// </summary>
        public WorldMapCharacterFrames(string frame)
        {
            left = new string[4];
            right = new string[4];
            up = new string[4];
            down = new string[4];

            for (int i = 0; i < 4; i++)
            {
                left[i] = frame;
                right[i] = frame;
                up[i] = frame;
                down[i] = frame;
            }
        }

        /// <summary>
        /// Takes the sixteen names grouped by direction in the order left, right, up, down, with
        /// each group in frame order 0 to 3.
        /// </summary>
        public WorldMapCharacterFrames(string left0, string left1, string left2, string left3, string right0, string right1, string right2, string right3, string up0, string up1, string up2, string up3, string down0, string down1, string down2, string down3)
        {
            left = new string[4];
            right = new string[4];
            up = new string[4];
            down = new string[4];

            left[0] = left0;
            left[1] = left1;
            left[2] = left2;
            left[3] = left3;

            right[0] = right0;
            right[1] = right1;
            right[2] = right2;
            right[3] = right3;

            up[0] = up0;
            up[1] = up1;
            up[2] = up2;
            up[3] = up3;

            down[0] = down0;
            down[1] = down1;
            down[2] = down2;
            down[3] = down3;
        }
    }
}
