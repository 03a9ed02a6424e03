// Stand-in for java.util.BitSet (the Java class library), written for this program: only the members it calls.
using System;

namespace java.util
{
    /// <summary>
    /// A growable set of bits held in 64-bit words, bit i in word i / 64. A "to" index is
    /// exclusive, as in Java.
    /// </summary>
    public class BitSet
    {
        private long[] words;

        public BitSet(int nbits)
        {
            if (nbits < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(nbits));
            }
            words = new long[System.Math.Max(1, (nbits + 63) / 64)];
        }

        private BitSet(long[] words)
        {
            this.words = words;
        }

        /// <summary>
        /// A set holding the bits of the given words (bit i of word k is bit 64 * k + i).
        /// </summary>
        public static BitSet valueOf(long[] longs)
        {
            long[] copy = new long[System.Math.Max(1, longs.Length)];
            Array.Copy(longs, copy, longs.Length);
            return new BitSet(copy);
        }

        public bool get(int bitIndex)
        {
            CheckIndex(bitIndex);
            int word = bitIndex >> 6;
            return word < words.Length && (words[word] & (1L << (bitIndex & 63))) != 0;
        }

        public void set(int bitIndex)
        {
            CheckIndex(bitIndex);
            Grow(bitIndex >> 6);
            words[bitIndex >> 6] |= 1L << (bitIndex & 63);
        }

        public void set(int fromIndex, int toIndex)
        {
            CheckRange(fromIndex, toIndex);
            for (int index = fromIndex; index < toIndex; index++)
            {
                set(index);
            }
        }

        public void flip(int bitIndex)
        {
            CheckIndex(bitIndex);
            Grow(bitIndex >> 6);
            words[bitIndex >> 6] ^= 1L << (bitIndex & 63);
        }

        public void flip(int fromIndex, int toIndex)
        {
            CheckRange(fromIndex, toIndex);
            for (int index = fromIndex; index < toIndex; index++)
            {
                flip(index);
            }
        }

        public void clear()
        {
            Array.Clear(words, 0, words.Length);
        }

        public void or(BitSet set)
        {
            Grow(set.words.Length - 1);
            for (int index = 0; index < set.words.Length; index++)
            {
                words[index] |= set.words[index];
            }
        }

        public void and(BitSet set)
        {
            for (int index = 0; index < words.Length; index++)
            {
                words[index] &= index < set.words.Length ? set.words[index] : 0L;
            }
        }

        public object clone()
        {
            return new BitSet((long[])words.Clone());
        }

        /// <summary>
        /// The words up to the last one holding a set bit; an empty set gives an empty array.
        /// </summary>
        public long[] toLongArray()
        {
            int length = words.Length;
            while (length > 0 && words[length - 1] == 0)
            {
                length--;
            }
            long[] result = new long[length];
            Array.Copy(words, result, length);
            return result;
        }

        private void Grow(int wordIndex)
        {
            if (wordIndex >= words.Length)
            {
                long[] larger = new long[System.Math.Max(wordIndex + 1, words.Length * 2)];
                Array.Copy(words, larger, words.Length);
                words = larger;
            }
        }

        private static void CheckIndex(int bitIndex)
        {
            if (bitIndex < 0)
            {
                throw new IndexOutOfRangeException("bitIndex < 0: " + bitIndex);
            }
        }

        private static void CheckRange(int fromIndex, int toIndex)
        {
            if (fromIndex < 0 || toIndex < fromIndex)
            {
                throw new IndexOutOfRangeException("bad range: " + fromIndex + ".." + toIndex);
            }
        }
    }
}
