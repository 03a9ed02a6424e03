// Stand-in for the Sudoku engine's diuf.sudoku16.solver.Solver, written for this program: only the members it calls.
using java.util;

namespace diuf.sudoku16.solver
{
    /// <summary>
    /// Solves the grid it is given, in place. It works with the grid's candidates as they are
    /// (less the values already placed among a cell's peers), so limits a caller put on them hold;
    /// only rebuildPotentialValues starts them afresh. Rules, easiest first: hidden single in a
    /// block (difficulty 1), hidden single in a row or column (2), naked single (3), pointing
    /// (4) and claiming (5) locked candidates, naked pair (6), brute force (10).
    /// </summary>
    public class Solver
    {
        private readonly Grid grid;
        private SolveProgressListener listener;
        private int[] knownSolution;

        public Solver(Grid grid)
        {
            this.grid = grid;
        }

        public void setProgressListener(SolveProgressListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Gives each empty cell every value not yet in its row, column and block (dropping any
        /// other limit), and a filled cell none.
        /// </summary>
        public void rebuildPotentialValues()
        {
            Layout layout = grid.Layout;
            int[] values = grid.ValuesArray();
            int[] placed = new int[layout.UnitCount];
            for (int unit = 0; unit < layout.UnitCount; unit++)
            {
                foreach (int cell in layout.Units[unit])
                {
                    if (values[cell] != 0)
                    {
                        placed[unit] |= 1 << values[cell];
                    }
                }
            }
            for (int cell = 0; cell < layout.CellCount; cell++)
            {
                grid.Cells[cell].Mask = values[cell] != 0 ? 0 : layout.FreeValues(placed, cell);
            }
        }

        /// <summary>
        /// True when every cell holds a value.
        /// </summary>
        public bool isSolved()
        {
            foreach (Cell cell in grid.Cells)
            {
                if (cell.Value == 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Fills the grid with a solution found within its candidates; leaves it as it is when
        /// there is none.
        /// </summary>
        public void solve()
        {
            int[] solution = SolutionFor(grid.ValuesArray(), grid.MasksArray());
            if (solution == null)
            {
                return;
            }
            for (int cell = 0; cell < solution.Length; cell++)
            {
                if (grid.Cells[cell].Value == 0)
                {
                    grid.Place(cell, solution[cell]);
                }
            }
        }

        /// <summary>
        /// Applies the first hint of the easiest rule that has one, again and again until the grid
        /// is solved (or no rule applies, which happens only for a grid without solution), telling
        /// the progress listener of each. Returns the applied hints in order.
        /// </summary>
        public List solveWithHints()
        {
            ArrayList applied = new ArrayList();
            while (!isSolved())
            {
                Hint hint = new HintFinder(grid, this).First();
                if (hint == null)
                {
                    break;
                }
                hint.Apply(grid);
                applied.add(hint);
                if (listener != null)
                {
                    listener.onSolveProgress(hint);
                }
            }
            return applied;
        }

        /// <summary>
        /// Offers every hint of the current grid to the accumulator, rules in the same order as
        /// solveWithHints, without changing the grid. Hints equal to one in previousHints are
        /// passed over; each one the accumulator takes is added to result (either list may be
        /// null). An InterruptedException thrown by the accumulator ends the search quietly.
        /// </summary>
        public void gatherHints(ArrayList previousHints, ArrayList result, HintsAccumulator accumulator)
        {
            try
            {
                new HintFinder(grid, this).FindAll(hint =>
                {
                    if (previousHints != null && previousHints.contains(hint))
                    {
                        return true;
                    }
                    accumulator.add(hint);
                    if (result != null)
                    {
                        result.add(hint);
                    }
                    return true;
                });
            }
            catch (java.lang.InterruptedException)
            {
                // The accumulator has what it wanted.
            }
        }

        /// <summary>
        /// A solution within the given candidates, or null. The last one found is reused while it
        /// still fits.
        /// </summary>
        internal int[] SolutionFor(int[] values, int[] masks)
        {
            if (knownSolution != null && Fits(knownSolution, values, masks))
            {
                return knownSolution;
            }
            SolutionSearch search = new SolutionSearch(grid.Layout);
            if (!search.Load(values, masks) || search.Count(1) == 0)
            {
                return null;
            }
            knownSolution = search.Solution;
            return knownSolution;
        }

        private static bool Fits(int[] solution, int[] values, int[] masks)
        {
            for (int cell = 0; cell < solution.Length; cell++)
            {
                if (values[cell] != 0 ? values[cell] != solution[cell] : (masks[cell] & (1 << solution[cell])) == 0)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
