/*
 * Extends java.util.Random and records its seed, so GetSeed can report it and new DDRandom(seed)
 * rebuilds the same sequence.
 */
using System;
using System.Security.Cryptography;
using java.util;

namespace Sudoku16App.Tools
{
    public class DDRandom : java.util.Random
    {
        private long seed;

        /// <summary>
        /// Draws a seed from the base generator's default seeding, then reseeds with it so the
        /// recorded seed reproduces everything that follows.
        /// </summary>
        public DDRandom()
        {
            long seed = base.nextLong();
            this.seed = seed;
            base.setSeed(seed);
        }

        public DDRandom(long seed)
        {
            this.seed = seed;
            base.setSeed(seed);
        }

        public long GetSeed()
        {
            return seed;
        }

        public override void setSeed(long seed)
        {
            base.setSeed(seed);
            this.seed = seed;
        }
    }
}
