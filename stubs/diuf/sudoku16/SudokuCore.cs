// Stand-in for the Sudoku engine's diuf.sudoku16.SudokuCore (grid size settings), written for this program: only the members it calls.
using System;

namespace diuf.sudoku16
{
    /// <summary>
    /// The grid shape that new grids take. A block is sizeUnitRow cells tall and sizeUnitColumn
    /// cells wide; a row, a column and a block each hold numCount = row * column cells, and values
    /// run from 1 to numCount. Grids made before a change keep their own shape.
    /// </summary>
    public static class SudokuCore
    {
        private static readonly object sync = new object();
        private static int sizeUnitRow = 4;
        private static int sizeUnitColumn = 4;

        /// <summary>
        /// numCount may be at most 30 (values are kept as bits of an int).
        /// </summary>
        public static void setSizeUnit(int row, int column)
        {
            if (row < 1 || column < 1 || row * column > Layout.MaxNumCount)
            {
                throw new ArgumentOutOfRangeException(nameof(row), "Unsupported block size " + row + "x" + column);
            }
            lock (sync)
            {
                sizeUnitRow = row;
                sizeUnitColumn = column;
            }
        }

        public static int getSizeUnitRow()
        {
            lock (sync)
            {
                return sizeUnitRow;
            }
        }

        public static int getSizeUnitColumn()
        {
            lock (sync)
            {
                return sizeUnitColumn;
            }
        }

        public static int getNumCount()
        {
            lock (sync)
            {
                return sizeUnitRow * sizeUnitColumn;
            }
        }

        public static int getGridSize()
        {
            int numCount = getNumCount();
            return numCount * numCount;
        }

        internal static Layout CurrentLayout()
        {
            lock (sync)
            {
                return Layout.Get(sizeUnitRow, sizeUnitColumn);
            }
        }
    }
}
