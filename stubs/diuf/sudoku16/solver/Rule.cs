// Stand-in for the Sudoku engine's diuf.sudoku16.solver.Rule, written for this program: only the members it calls.

namespace diuf.sudoku16.solver
{
    /// <summary>
    /// A solving technique's rating: positive, and higher for harder techniques.
    /// </summary>
    public interface Rule
    {
        int getDifficulty();
    }
}
