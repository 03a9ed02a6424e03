// Stand-in for java.lang.Math (the Java class library), written for this program: only the members it calls.

namespace java.lang
{
    public static class Math
    {
        /// <summary>
        /// Rounds half up, as Java does: 2.5 gives 3 and -2.5 gives -2. NaN gives 0 and values out
        /// of range give int.MinValue or int.MaxValue.
        /// </summary>
        public static int round(float value)
        {
            if (float.IsNaN(value))
            {
                return 0;
            }
            double rounded = System.Math.Floor((double)value + 0.5);
            if (rounded <= int.MinValue)
            {
                return int.MinValue;
            }
            if (rounded >= int.MaxValue)
            {
                return int.MaxValue;
            }
            return (int)rounded;
        }
    }
}
