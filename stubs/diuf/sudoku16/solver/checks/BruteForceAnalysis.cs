// Stand-in for the Sudoku engine's diuf.sudoku16.solver.checks.BruteForceAnalysis, written for this program: only the members it calls.

namespace diuf.sudoku16.solver.checks
{
    /// <summary>
    /// Counts a grid's solutions by search: 0, 1, or 2 for "more than one".
    /// </summary>
    public class BruteForceAnalysis
    {
        private bool rebuild = true;

        /// <summary>
        /// lite is accepted for the callers; the count is exact either way.
        /// </summary>
        public BruteForceAnalysis(bool lite)
        {
        }

        /// <summary>
        /// true (the default): each empty cell may hold any value not among its peers. false: it
        /// may hold only its current candidates, so limits a caller put on them hold.
        /// </summary>
        public void setRebuild(bool rebuild)
        {
            this.rebuild = rebuild;
        }

        /// <summary>
        /// The number of solutions of grid (0, 1, or 2 for more than one). solution, when it is a
        /// grid of the same size, is a known answer whose values are tried first, which finds that
        /// answer at once; it does not change the count.
        /// </summary>
        public int getCountSolutions(Grid solution, Grid grid)
        {
            Layout layout = grid.Layout;
            int[] masks = grid.MasksArray();
            if (rebuild)
            {
                for (int cell = 0; cell < masks.Length; cell++)
                {
                    masks[cell] = layout.Full;
                }
            }
            SolutionSearch search = new SolutionSearch(layout);
            if (solution != null && solution.Layout == layout)
            {
                search.Preferred = solution.ValuesArray();
            }
            if (!search.Load(grid.ValuesArray(), masks))
            {
                return 0;
            }
            return search.Count(2);
        }
    }
}
