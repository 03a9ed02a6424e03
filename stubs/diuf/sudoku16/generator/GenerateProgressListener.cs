// Stand-in for the Sudoku engine's diuf.sudoku16.generator.GenerateProgressListener, written for this program: only the members it calls.

namespace diuf.sudoku16.generator
{
    /// <summary>
    /// Told of each cell a Generator empties (amount 1), on the thread that runs generate.
    /// </summary>
    public interface GenerateProgressListener
    {
        void onBlanksCountAdded(int amount);
    }
}
