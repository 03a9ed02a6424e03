// Stand-in for java.util.Random (the Java class library), written for this program: only the members it calls.
using System;
using System.Threading;

namespace java.util
{
    /// <summary>
    /// Seeded pseudo-random numbers. The same seed always gives the same stream (this program's
    /// own mixing generator; it does not reproduce Java's numbers). Not thread-safe.
    /// </summary>
    public class Random
    {
        private const ulong Step = 0x9E3779B97F4A7C15UL;

        private static long instances;
        private ulong state;

        /// <summary>
        /// Seeds from the clock and a counter, so two generators made at once still differ.
        /// </summary>
        public Random()
        {
            long count = Interlocked.Increment(ref instances);
            unchecked
            {
                ulong start = (ulong)DateTime.UtcNow.Ticks ^ ((ulong)count * Step) ^ ((ulong)Environment.TickCount << 32);
                state = Mix(start);
            }
        }

        /// <summary>
        /// Restarts the stream: after setSeed(s) the numbers are those of any other generator
        /// after setSeed(s).
        /// </summary>
        public virtual void setSeed(long seed)
        {
            state = Mix((ulong)seed);
        }

        public long nextLong()
        {
            unchecked
            {
                state += Step;
                return (long)Mix(state);
            }
        }

        /// <summary>
        /// A uniform value in [0, bound).
        /// </summary>
        public int nextInt(int bound)
        {
            if (bound <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(bound), "bound must be positive");
            }
            ulong range = 1UL << 32;
            ulong limit = range - range % (ulong)bound;
            ulong draw;
            do
            {
                draw = (ulong)nextLong() >> 32;
            }
            while (draw >= limit);
            return (int)(draw % (ulong)bound);
        }

        private static ulong Mix(ulong z)
        {
            unchecked
            {
                z = (z ^ (z >> 30)) * 0xBF58476D1CE4E5B9UL;
                z = (z ^ (z >> 27)) * 0x94D049BB133111EBUL;
                return z ^ (z >> 31);
            }
        }
    }
}
