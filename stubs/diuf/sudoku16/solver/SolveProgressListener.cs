// Stand-in for the Sudoku engine's diuf.sudoku16.solver.SolveProgressListener, written for this program: only the members it calls.

namespace diuf.sudoku16.solver
{
    /// <summary>
    /// Told of each hint Solver.solveWithHints applies, on the thread that runs it.
    /// </summary>
    public interface SolveProgressListener
    {
        void onSolveProgress(Hint hint);
    }
}
