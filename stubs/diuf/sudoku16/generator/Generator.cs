// Stand-in for the Sudoku engine's diuf.sudoku16.generator.Generator, written for this program: only the members it calls.
using System;

namespace diuf.sudoku16.generator
{
    /// <summary>
    /// Makes puzzles with exactly one solution in SudokuCore's current shape. Everything random
    /// is drawn from the generator passed in, so the same seed gives the same puzzle.
    /// </summary>
    public class Generator
    {
        // Search effort, in splits: a random fill that needs more starts again; a clue whose
        // removal needs more to be proved safe is kept; and a generate whose checks have used
        // up the budget stops emptying cells. These bound the time on hard shapes and rates.
        private const long FillNodeLimit = 20000;
        private const long CheckNodeLimit = 10000;
        private const long CheckNodeBudget = 150000;

        private GenerateProgressListener listener;
        private volatile bool interrupted;

        public void setProgressListener(GenerateProgressListener listener)
        {
            this.listener = listener;
        }

        /// <summary>
        /// Fills a grid at random, then empties its cells in a random order, each only if the
        /// puzzle keeps a single solution, until round(gridSize * blankRate) are empty or every
        /// cell has been tried. The listener hears onBlanksCountAdded(1) per emptied cell. The
        /// returned grid's candidates are rebuilt from its values. Only Symmetry.None exists.
        /// </summary>
        public Grid generate(java.util.Random random, Symmetry symmetry, float blankRate)
        {
            interrupted = false;
            Grid grid = new Grid();
            Layout layout = grid.Layout;
            int[] solution = FillRandom(layout, random);
            int[] puzzle = (int[])solution.Clone();

            int target = java.lang.Math.round(layout.CellCount * blankRate);
            target = Math.Max(0, Math.Min(layout.CellCount, target));

            int[] order = new int[layout.CellCount];
            for (int cell = 0; cell < order.Length; cell++)
            {
                order[cell] = cell;
            }
            for (int last = order.Length - 1; last > 0; last--)
            {
                int pick = random.nextInt(last + 1);
                int swap = order[last];
                order[last] = order[pick];
                order[pick] = swap;
            }

            int blanks = 0;
            long budget = CheckNodeBudget;
            int[] checkMasks = new int[layout.CellCount];
            SolutionSearch check = new SolutionSearch(layout);
            check.NodeLimit = CheckNodeLimit;
            check.Preferred = solution;
            foreach (int cell in order)
            {
                // An interrupted run still empties one cell, so the puzzle has a step to solve.
                if (blanks >= target || (blanks > 0 && (interrupted || budget <= 0)))
                {
                    break;
                }
                int value = puzzle[cell];
                puzzle[cell] = 0;
                if (blanks == 0 || !HasOtherSolution(check, puzzle, checkMasks, layout, cell, value, ref budget))
                {
                    blanks++;
                    if (listener != null)
                    {
                        listener.onBlanksCountAdded(1);
                    }
                }
                else
                {
                    puzzle[cell] = value;
                }
            }

            for (int cell = 0; cell < layout.CellCount; cell++)
            {
                grid.setCellValue(cell % layout.N, cell / layout.N, puzzle[cell]);
            }
            new solver.Solver(grid).rebuildPotentialValues();
            return grid;
        }

        /// <summary>
        /// Makes the running generate stop emptying cells and return its puzzle as it stands:
        /// still with one solution and at least one empty cell, but with fewer blanks. Safe to
        /// call from any thread; a call while no generate runs has no effect.
        /// </summary>
        public void interruptTask()
        {
            interrupted = true;
        }

        private static int[] FillRandom(Layout layout, java.util.Random random)
        {
            int[] empty = new int[layout.CellCount];
            int[] masks = new int[layout.CellCount];
            for (int cell = 0; cell < masks.Length; cell++)
            {
                masks[cell] = layout.Full;
            }
            SolutionSearch search = new SolutionSearch(layout);
            search.Random = random;
            search.NodeLimit = FillNodeLimit;
            while (true)
            {
                search.Load(empty, masks);
                if (search.Count(1) == 1)
                {
                    return search.Solution;
                }
            }
        }

        /// <summary>
        /// The puzzle had one solution, with value in cell; now that cell is empty, any other
        /// solution has another value there. A search given up counts as "yes".
        /// </summary>
        private static bool HasOtherSolution(SolutionSearch check, int[] puzzle, int[] masks, Layout layout, int cell, int value, ref long budget)
        {
            for (int index = 0; index < masks.Length; index++)
            {
                masks[index] = layout.Full;
            }
            masks[cell] = layout.Full & ~(1 << value);
            if (!check.Load(puzzle, masks))
            {
                return false;
            }
            int count = check.Count(1);
            budget -= check.Nodes;
            return count > 0 || check.Aborted;
        }
    }
}
