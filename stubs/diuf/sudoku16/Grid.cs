// Stand-in for the Sudoku engine's diuf.sudoku16.Grid, written for this program: only the members it calls.
using System;
using System.Text;

namespace diuf.sudoku16
{
    /// <summary>
    /// A numCount x numCount Sudoku grid in the shape SudokuCore had when it was made. Cells are
    /// addressed as (x, y) = (column, row). A new grid is empty and every cell may hold any value.
    /// </summary>
    public class Grid : java.lang.Object
    {
        internal const string Alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/";

        internal readonly Layout Layout;
        internal readonly Cell[] Cells;

        public Grid()
        {
            Layout = SudokuCore.CurrentLayout();
            Cells = new Cell[Layout.CellCount];
            for (int index = 0; index < Layout.CellCount; index++)
            {
                Cell cell = new Cell(this, index % Layout.N, index / Layout.N);
                cell.Mask = Layout.Full;
                Cells[index] = cell;
            }
        }

        public Cell getCell(int x, int y)
        {
            return Cells[IndexOf(x, y)];
        }

        public int getCellValue(int x, int y)
        {
            return Cells[IndexOf(x, y)].Value;
        }

        /// <summary>
        /// Sets a value (0 clears the cell). Candidates are left as they are, except that a cell
        /// that is cleared may again hold any value.
        /// </summary>
        public void setCellValue(int x, int y, int value)
        {
            if (value < 0 || value > Layout.N)
            {
                throw new ArgumentOutOfRangeException(nameof(value), "Value " + value + " is outside 0.." + Layout.N);
            }
            Cell cell = Cells[IndexOf(x, y)];
            if (value == 0 && cell.Value != 0)
            {
                cell.Mask = Layout.Full;
            }
            cell.Value = value;
        }

        /// <summary>
        /// Copies every value, candidate set and given mark into the other grid, which must have
        /// the same shape.
        /// </summary>
        public void copyTo(Grid other)
        {
            if (other.Layout != Layout)
            {
                throw new ArgumentException("Grids of different sizes", nameof(other));
            }
            for (int index = 0; index < Cells.Length; index++)
            {
                Cell from = Cells[index];
                Cell to = other.Cells[index];
                to.Value = from.Value;
                to.Mask = from.Mask;
                to.Given = from.Given;
            }
        }

        /// <summary>
        /// Marks every cell that holds a value now as a given, and every empty cell as not one.
        /// </summary>
        public void fixGivens()
        {
            foreach (Cell cell in Cells)
            {
                cell.Given = cell.Value != 0;
            }
        }

        /// <summary>
        /// One character per cell, row by row: '.' for an empty cell, otherwise
        /// Alphabet[value - 1] (so 1 is '0', 10 is '9' and 11 is 'A').
        /// </summary>
        public override string toString()
        {
            StringBuilder text = new StringBuilder(Cells.Length);
            foreach (Cell cell in Cells)
            {
                text.Append(cell.Value == 0 ? '.' : Alphabet[cell.Value - 1]);
            }
            return text.ToString();
        }

        internal int[] ValuesArray()
        {
            int[] values = new int[Cells.Length];
            for (int index = 0; index < Cells.Length; index++)
            {
                values[index] = Cells[index].Value;
            }
            return values;
        }

        internal int[] MasksArray()
        {
            int[] masks = new int[Cells.Length];
            for (int index = 0; index < Cells.Length; index++)
            {
                masks[index] = Cells[index].Mask;
            }
            return masks;
        }

        /// <summary>
        /// Places a value and removes it from the candidates of the cell's peers.
        /// </summary>
        internal void Place(int index, int value)
        {
            Cells[index].Value = value;
            Cells[index].Mask = 0;
            int bit = 1 << value;
            foreach (int peer in Layout.Peers[index])
            {
                Cells[peer].Mask &= ~bit;
            }
        }

        private int IndexOf(int x, int y)
        {
            if (x < 0 || x >= Layout.N || y < 0 || y >= Layout.N)
            {
                throw new ArgumentOutOfRangeException(nameof(x), "Cell (" + x + ", " + y + ") is outside the grid");
            }
            return y * Layout.N + x;
        }
    }
}
