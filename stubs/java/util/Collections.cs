// Stand-in for java.util.Collections (the Java class library), written for this program: only the members it calls.
using System;

namespace java.util
{
    public static class Collections
    {
        /// <summary>
        /// Puts the list in a random order drawn from the given generator, so the same seed gives
        /// the same order.
        /// </summary>
        public static void shuffle(List list, Random random)
        {
            ArrayList arrayList = list as ArrayList;
            if (arrayList == null)
            {
                throw new ArgumentException("Only an ArrayList can be shuffled", nameof(list));
            }
            for (int index = arrayList.size() - 1; index > 0; index--)
            {
                arrayList.Swap(index, random.nextInt(index + 1));
            }
        }
    }
}
