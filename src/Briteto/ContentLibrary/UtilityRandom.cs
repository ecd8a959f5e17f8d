namespace Briteto.ContentLibrary
{
    public static class UtilityRandom
    {
        /// <summary>
        /// A random int in [min, max) other than previous, while the range holds another.
        /// </summary>
        public static int RangeNoRepeat(int min, int max, int previous)
        {
            if (previous < min || previous >= max || max - min < 2)
            {
                return UnityEngine.Random.Range(min, max);
            }
            // Draws from one value fewer and steps over previous.
            int value = UnityEngine.Random.Range(min, max - 1);
            return value >= previous ? value + 1 : value;
        }
    }
}
