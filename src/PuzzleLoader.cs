/*
 * Declares two plain result holders: LoadResult pairs a puzzle grid with its answer grid and
 * metadata, and HintResult names one cell and its value.
 */
using System.Reactive;
using diuf.sudoku16;
using diuf.sudoku16.solver;
using Sudoku16App.DAO;
using Sudoku16App.VO;

public class LoadResult
{
    public Grid SudokuGrid { get; set; }
    public Grid SudokuAnswer { get; set; }
    public SudokuDataVO SudokuData { get; set; }
}

public class HintResult
{
    public int Row { get; set; }
    public int Column { get; set; }
    public int Value { get; set; }
}
