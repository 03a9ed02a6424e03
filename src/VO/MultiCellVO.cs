/*
 * One grid cell's row, column, value, rational weight and lock flag, as filled in by
 * MultiSudokuVO.ParseData.
 */
using Rationals;

namespace Sudoku16App.VO
{
    public class MultiCellVO
    {
        public int Row { get; set; }
        public int Column { get; set; }
        public int Value { get; set; }
        public Rational Weight { get; set; }
        public bool Locked { get; set; }
    }
}
