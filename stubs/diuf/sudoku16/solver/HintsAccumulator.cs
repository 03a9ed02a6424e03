// Stand-in for the Sudoku engine's diuf.sudoku16.solver.HintsAccumulator, written for this program: only the members it calls.

namespace diuf.sudoku16.solver
{
    /// <summary>
    /// Receives the hints Solver.gatherHints finds. Throwing java.lang.InterruptedException from
    /// add ends the gathering quietly.
    /// </summary>
    public interface HintsAccumulator
    {
        void add(Hint hint);
    }
}
