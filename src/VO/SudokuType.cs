/*
 * Immutable puzzle type that assumes square blocks: NumCount is SizeUnit squared and GridSize is
 * NumCount squared, so SizeUnit 4 gives 16 digits and 256 cells.
 */
using java.security;
using java.util;

namespace Sudoku16App.VO
{
    public class SudokuType
    {
        public int SudokuTypeID { get; private set; }
        public int SizeUnit { get; private set; }
        public int NumCount => SizeUnit * SizeUnit;
        public int GridSize => NumCount * NumCount;
        public string SudokuName { get; private set; }

        public SudokuType(int sudokuID, int sizeUnit, string name)
        {
            SudokuTypeID = sudokuID;
            SizeUnit = sizeUnit;
            SudokuName = name;
        }
    }
}
