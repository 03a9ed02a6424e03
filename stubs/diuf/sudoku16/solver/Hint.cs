// Stand-in for the Sudoku engine's diuf.sudoku16.solver.Hint, written for this program: only the members it calls.

namespace diuf.sudoku16.solver
{
    /// <summary>
    /// One step found by the solver: a DirectHint places a value, an IndirectHint removes
    /// candidates. Its difficulty is that of the rule that found it.
    /// </summary>
    public abstract class Hint : Rule
    {
        private readonly int difficulty;

        internal Hint(int difficulty)
        {
            this.difficulty = difficulty;
        }

        /// <summary>
        /// The cell the hint fills, or null when it fills none.
        /// </summary>
        public abstract Cell getCell();

        /// <summary>
        /// The value the hint places, or 0 when it places none.
        /// </summary>
        public abstract int getValue();

        public int getDifficulty()
        {
            return difficulty;
        }

        internal abstract void Apply(Grid grid);
    }
}
