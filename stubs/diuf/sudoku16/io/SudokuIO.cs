// Stand-in for the Sudoku engine's diuf.sudoku16.io.SudokuIO, written for this program: only the members it calls.

namespace diuf.sudoku16.io
{
    /// <summary>
    /// Reads and writes a grid as one line of text in Grid.toString's format.
    /// </summary>
    public static class SudokuIO
    {
        private const int Success = 0;
        private const int BadLength = 1;
        private const int BadCharacter = 2;

        public static string writeToSingleLineWithClues(Grid grid)
        {
            return grid.toString();
        }

        /// <summary>
        /// Fills the grid's values from the line (surrounding white space is ignored). Returns 0
        /// on success; 1 when the line is missing or not one character per cell, 2 when a
        /// character is neither '.' nor a value of this grid size. The grid is unchanged on
        /// failure.
        /// </summary>
        public static int loadFromSingleLine(Grid grid, string line)
        {
            if (line == null)
            {
                return BadLength;
            }
            string text = line.Trim();
            int cellCount = grid.Layout.CellCount;
            if (text.Length != cellCount)
            {
                return BadLength;
            }
            int[] values = new int[cellCount];
            for (int index = 0; index < cellCount; index++)
            {
                char ch = text[index];
                if (ch == '.')
                {
                    continue;
                }
                int position = Grid.Alphabet.IndexOf(ch);
                if (position < 0 || position >= grid.Layout.N)
                {
                    return BadCharacter;
                }
                values[index] = position + 1;
            }
            int numCount = grid.Layout.N;
            for (int index = 0; index < cellCount; index++)
            {
                grid.setCellValue(index % numCount, index / numCount, values[index]);
            }
            return Success;
        }
    }
}
