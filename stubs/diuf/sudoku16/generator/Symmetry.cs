// Stand-in for the Sudoku engine's diuf.sudoku16.generator.Symmetry, written for this program: only the members it calls.

namespace diuf.sudoku16.generator
{
    /// <summary>
    /// How the blanks of a generated puzzle are placed; only None (no pattern) is used.
    /// </summary>
    public enum Symmetry
    {
        None
    }
}
