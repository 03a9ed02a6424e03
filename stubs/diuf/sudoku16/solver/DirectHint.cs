// Stand-in for the Sudoku engine's diuf.sudoku16.solver.DirectHint, written for this program: only the members it calls.

namespace diuf.sudoku16.solver
{
    /// <summary>
    /// A hint that places one value in one cell. Two direct hints are equal when they place the
    /// same value in the same cell with the same difficulty.
    /// </summary>
    public class DirectHint : Hint
    {
        private readonly Cell cell;
        private readonly int value;

        internal DirectHint(Cell cell, int value, int difficulty)
            : base(difficulty)
        {
            this.cell = cell;
            this.value = value;
        }

        public override Cell getCell()
        {
            return cell;
        }

        public override int getValue()
        {
            return value;
        }

        internal override void Apply(Grid grid)
        {
            grid.Place(cell.Index, value);
        }

        public override bool Equals(object obj)
        {
            DirectHint other = obj as DirectHint;
            return other != null && other.cell == cell && other.value == value && other.getDifficulty() == getDifficulty();
        }

        public override int GetHashCode()
        {
            return (cell.Index * 64 + value) * 31 + getDifficulty();
        }
    }
}
