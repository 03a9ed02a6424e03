// Stand-in for the Sudoku engine's diuf.sudoku16.solver.IndirectHint, written for this program: only the members it calls.

namespace diuf.sudoku16.solver
{
    /// <summary>
    /// A hint that removes candidates from some cells. The selected cells are those whose
    /// candidates make the pattern (e.g. the cells of a locked candidate). Two indirect hints are
    /// equal when they remove the same candidates from the same cells with the same difficulty.
    /// </summary>
    public class IndirectHint : Hint
    {
        private readonly Cell[] selectedCells;
        private readonly Cell[] removalCells;
        private readonly int[] removalMasks;

        internal IndirectHint(Cell[] selectedCells, Cell[] removalCells, int[] removalMasks, int difficulty)
            : base(difficulty)
        {
            this.selectedCells = selectedCells;
            this.removalCells = removalCells;
            this.removalMasks = removalMasks;
        }

        public override Cell getCell()
        {
            return null;
        }

        public override int getValue()
        {
            return 0;
        }

        /// <summary>
        /// A copy of the pattern's cells.
        /// </summary>
        public Cell[] getSelectedCells()
        {
            return (Cell[])selectedCells.Clone();
        }

        internal override void Apply(Grid grid)
        {
            for (int index = 0; index < removalCells.Length; index++)
            {
                removalCells[index].Mask &= ~removalMasks[index];
            }
        }

        public override bool Equals(object obj)
        {
            IndirectHint other = obj as IndirectHint;
            if (other == null || other.getDifficulty() != getDifficulty() || other.removalCells.Length != removalCells.Length)
            {
                return false;
            }
            for (int index = 0; index < removalCells.Length; index++)
            {
                if (other.removalCells[index] != removalCells[index] || other.removalMasks[index] != removalMasks[index])
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            int hash = getDifficulty();
            for (int index = 0; index < removalCells.Length; index++)
            {
                hash = hash * 31 + removalCells[index].Index;
                hash = hash * 31 + removalMasks[index];
            }
            return hash;
        }
    }
}
