using Sudoku16App.VO;
using System.Collections.Generic;

namespace Sudoku16App.Share
{
    /// <summary>
    /// The kinds of Sudoku the program offers, by id; the ids are GeneratorList's keys and the
    /// order is the order MainForm lists them in.
    /// </summary>
    public class SudokuTypes
    {
        public Dictionary<int, SudokuType> STypes { get; } = new Dictionary<int, SudokuType>
        {
            { 0, new SudokuType(0, 4, "기본 스도쿠") },
            { 1, new SudokuType(1, 4, "홀짝 스도쿠") },
            { 8, new SudokuType(8, 4, "숫자 묶음 스도쿠") },
        };

        public SudokuType GetSudokuType(int id)
        {
            return STypes[id];
        }
    }
}
