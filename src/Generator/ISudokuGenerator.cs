/*
 * Contract for a puzzle generator: set the box size, generate with a blank rate, report progress
 * through two listeners and stop on Interrupt.
 */
using diuf.sudoku16;
using diuf.sudoku16.generator;
using diuf.sudoku16.solver;
using Sudoku16App.VO;

namespace Sudoku16App.Generator
{
    public interface ISudokuGenerator
    {
        void SetSizeUnit(int row, int column);

        int GetTotalBlanks();

        GenerateResult Generate(float blankRate);

        void SetGenerateProgressListener(
            GenerateProgressListener listener);

        void SetSolveProgressListener(
            SolveProgressListener listener);

        void Interrupt();
    }

}
