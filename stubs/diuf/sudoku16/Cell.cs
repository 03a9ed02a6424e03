// Stand-in for the Sudoku engine's diuf.sudoku16.Cell, written for this program: only the members it calls.
using java.util;

namespace diuf.sudoku16
{
    /// <summary>
    /// One cell of a Grid: its place (x = column, y = row), its value (0 = empty) and its
    /// candidates ("potential values", bits 1..numCount).
    /// </summary>
    public class Cell
    {
        private readonly Grid grid;
        private readonly int x;
        private readonly int y;

        internal int Value;
        internal int Mask;
        internal bool Given;

        internal Cell(Grid grid, int x, int y)
        {
            this.grid = grid;
            this.x = x;
            this.y = y;
        }

        internal int Index
        {
            get { return y * grid.Layout.N + x; }
        }

        public int getX()
        {
            return x;
        }

        public int getY()
        {
            return y;
        }

        public bool isEmpty()
        {
            return Value == 0;
        }

        /// <summary>
        /// A new BitSet holding the cell's candidates; changing it does not change the cell.
        /// </summary>
        public BitSet getPotentialValues()
        {
            BitSet result = new BitSet(grid.Layout.N + 1);
            for (int value = 1; value <= grid.Layout.N; value++)
            {
                if ((Mask & (1 << value)) != 0)
                {
                    result.set(value);
                }
            }
            return result;
        }

        /// <summary>
        /// Drops every value whose bit is set in the given set from the cell's candidates.
        /// </summary>
        public void removePotentialValues(BitSet values)
        {
            for (int value = 1; value <= grid.Layout.N; value++)
            {
                if (values.get(value))
                {
                    Mask &= ~(1 << value);
                }
            }
        }
    }
}
