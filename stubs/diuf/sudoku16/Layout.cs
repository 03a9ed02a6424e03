// Part of the stand-in for the Sudoku engine (diuf.sudoku16), written for this program: the shape tables shared by its grids and searches.
using System.Collections.Generic;

namespace diuf.sudoku16
{
    /// <summary>
    /// Index tables for one grid shape. Cell i is at x = i % N (column), y = i / N (row). Units
    /// 0..N-1 are the rows, N..2N-1 the columns and 2N..3N-1 the blocks. A candidate set is an
    /// int whose bit v stands for value v (1..N).
    /// </summary>
    internal sealed class Layout
    {
        public const int MaxNumCount = 30;

        private static readonly Dictionary<int, Layout> cache = new Dictionary<int, Layout>();

        public readonly int SizeUnitRow;
        public readonly int SizeUnitColumn;
        public readonly int N;
        public readonly int CellCount;
        public readonly int UnitCount;
        public readonly int Full;
        public readonly int[][] Units;
        public readonly int[][] CellUnits;
        public readonly int[][] Peers;

        private Layout(int row, int column)
        {
            SizeUnitRow = row;
            SizeUnitColumn = column;
            N = row * column;
            CellCount = N * N;
            UnitCount = 3 * N;
            Full = ((1 << N) - 1) << 1;

            int[] fill = new int[UnitCount];
            Units = new int[UnitCount][];
            for (int unit = 0; unit < UnitCount; unit++)
            {
                Units[unit] = new int[N];
            }
            CellUnits = new int[CellCount][];
            for (int cell = 0; cell < CellCount; cell++)
            {
                int x = cell % N;
                int y = cell / N;
                // Blocks are numbered left to right, then top to bottom; a band of blocks holds
                // N / column = row blocks.
                int block = (y / row) * row + x / column;
                int[] units = { y, N + x, 2 * N + block };
                CellUnits[cell] = units;
                foreach (int unit in units)
                {
                    Units[unit][fill[unit]++] = cell;
                }
            }

            Peers = new int[CellCount][];
            bool[] seen = new bool[CellCount];
            for (int cell = 0; cell < CellCount; cell++)
            {
                List<int> peers = new List<int>();
                foreach (int unit in CellUnits[cell])
                {
                    foreach (int other in Units[unit])
                    {
                        if (other != cell && !seen[other])
                        {
                            seen[other] = true;
                            peers.Add(other);
                        }
                    }
                }
                foreach (int other in peers)
                {
                    seen[other] = false;
                }
                Peers[cell] = peers.ToArray();
            }
        }

        public static Layout Get(int row, int column)
        {
            lock (cache)
            {
                int key = row * 1000 + column;
                Layout layout;
                if (!cache.TryGetValue(key, out layout))
                {
                    layout = new Layout(row, column);
                    cache[key] = layout;
                }
                return layout;
            }
        }

        /// <summary>
        /// Number of set bits.
        /// </summary>
        public static int BitCount(int mask)
        {
            unchecked
            {
                uint value = (uint)mask;
                value = value - ((value >> 1) & 0x55555555u);
                value = (value & 0x33333333u) + ((value >> 2) & 0x33333333u);
                return (int)((((value + (value >> 4)) & 0x0F0F0F0Fu) * 0x01010101u) >> 24);
            }
        }

        /// <summary>
        /// Index of the lowest set bit; the mask must not be 0.
        /// </summary>
        public static int LowestBit(int mask)
        {
            return BitCount((mask & -mask) - 1);
        }

        /// <summary>
        /// Values already placed in each unit, as bits. Returns false when a unit holds a value
        /// twice.
        /// </summary>
        public bool PlacedValues(int[] values, int[] placed)
        {
            for (int unit = 0; unit < UnitCount; unit++)
            {
                int seen = 0;
                foreach (int cell in Units[unit])
                {
                    int value = values[cell];
                    if (value != 0)
                    {
                        int bit = 1 << value;
                        if ((seen & bit) != 0)
                        {
                            return false;
                        }
                        seen |= bit;
                    }
                }
                placed[unit] = seen;
            }
            return true;
        }

        /// <summary>
        /// The values not yet placed in any unit of the cell.
        /// </summary>
        public int FreeValues(int[] placed, int cell)
        {
            int[] units = CellUnits[cell];
            return Full & ~(placed[units[0]] | placed[units[1]] | placed[units[2]]);
        }
    }
}
