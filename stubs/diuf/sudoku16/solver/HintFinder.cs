// Part of the stand-in for the Sudoku engine (diuf.sudoku16.solver), written for this program: the solving rules.
using System.Collections.Generic;

namespace diuf.sudoku16.solver
{
    /// <summary>
    /// Finds the hints of one grid state, rule by rule in increasing difficulty. A cell's
    /// candidates are the grid's own, less the values already placed among its peers, so limits
    /// callers put on candidates hold.
    /// </summary>
    internal sealed class HintFinder
    {
        public const int HiddenSingleInBlock = 1;
        public const int HiddenSingleInLine = 2;
        public const int NakedSingle = 3;
        public const int PointingCandidates = 4;
        public const int ClaimingCandidates = 5;
        public const int NakedPair = 6;
        public const int BruteForce = 10;

        /// <summary>
        /// Takes a found hint; returns false to stop the search.
        /// </summary>
        public delegate bool HintSink(Hint hint);

        private readonly Grid grid;
        private readonly Solver solver;
        private readonly Layout layout;
        private readonly int[] values;
        private readonly int[] masks;
        private readonly int[] placed;
        private readonly bool valid;
        private readonly HashSet<int> placements = new HashSet<int>();

        public HintFinder(Grid grid, Solver solver)
        {
            this.grid = grid;
            this.solver = solver;
            layout = grid.Layout;
            values = grid.ValuesArray();
            masks = grid.MasksArray();
            placed = new int[layout.UnitCount];
            valid = layout.PlacedValues(values, placed);
            for (int cell = 0; cell < layout.CellCount; cell++)
            {
                masks[cell] = values[cell] != 0 ? 0 : masks[cell] & layout.FreeValues(placed, cell);
            }
        }

        /// <summary>
        /// The first hint of the easiest rule that has one, or null.
        /// </summary>
        public Hint First()
        {
            Hint first = null;
            FindAll(hint =>
            {
                first = hint;
                return false;
            });
            return first;
        }

        /// <summary>
        /// Hands every hint to the sink, rules in increasing difficulty. Returns false when the
        /// sink stopped the search.
        /// </summary>
        public bool FindAll(HintSink sink)
        {
            if (!valid)
            {
                return true;
            }
            return HiddenSingles(2 * layout.N, 3 * layout.N, HiddenSingleInBlock, sink)
                && HiddenSingles(0, 2 * layout.N, HiddenSingleInLine, sink)
                && NakedSingles(sink)
                && Pointing(sink)
                && Claiming(sink)
                && NakedPairs(sink)
                && BruteForceStep(sink);
        }

        private bool OfferPlacement(int cell, int value, int difficulty, HintSink sink)
        {
            if (!placements.Add(cell * 64 + value))
            {
                return true;
            }
            return sink(new DirectHint(grid.Cells[cell], value, difficulty));
        }

        private bool HiddenSingles(int firstUnit, int endUnit, int difficulty, HintSink sink)
        {
            for (int unit = firstUnit; unit < endUnit; unit++)
            {
                int[] cells = layout.Units[unit];
                int once = 0;
                int twice = 0;
                foreach (int cell in cells)
                {
                    twice |= once & masks[cell];
                    once |= masks[cell];
                }
                int singles = once & ~twice & ~placed[unit];
                for (; singles != 0; singles &= singles - 1)
                {
                    int bit = singles & -singles;
                    foreach (int cell in cells)
                    {
                        if ((masks[cell] & bit) != 0)
                        {
                            if (!OfferPlacement(cell, Layout.LowestBit(bit), difficulty, sink))
                            {
                                return false;
                            }
                            break;
                        }
                    }
                }
            }
            return true;
        }

        private bool NakedSingles(HintSink sink)
        {
            for (int cell = 0; cell < layout.CellCount; cell++)
            {
                int mask = masks[cell];
                if (mask != 0 && (mask & (mask - 1)) == 0)
                {
                    if (!OfferPlacement(cell, Layout.LowestBit(mask), NakedSingle, sink))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A value whose places in a block all lie in one row (or column) cannot be elsewhere in
        /// that row (or column).
        /// </summary>
        private bool Pointing(HintSink sink)
        {
            for (int block = 2 * layout.N; block < 3 * layout.N; block++)
            {
                for (int value = 1; value <= layout.N; value++)
                {
                    int bit = 1 << value;
                    List<int> places = Places(block, bit);
                    if (places.Count < 2)
                    {
                        continue;
                    }
                    for (int kind = 0; kind < 2; kind++)
                    {
                        int line = layout.CellUnits[places[0]][kind];
                        if (places.TrueForAll(cell => layout.CellUnits[cell][kind] == line))
                        {
                            if (!OfferRemoval(places, line, block, bit, PointingCandidates, sink))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// A value whose places in a row (or column) all lie in one block cannot be elsewhere in
        /// that block.
        /// </summary>
        private bool Claiming(HintSink sink)
        {
            for (int line = 0; line < 2 * layout.N; line++)
            {
                for (int value = 1; value <= layout.N; value++)
                {
                    int bit = 1 << value;
                    List<int> places = Places(line, bit);
                    if (places.Count < 2)
                    {
                        continue;
                    }
                    int block = layout.CellUnits[places[0]][2];
                    if (places.TrueForAll(cell => layout.CellUnits[cell][2] == block))
                    {
                        if (!OfferRemoval(places, block, line, bit, ClaimingCandidates, sink))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Two cells of a unit with the same two candidates take those two values, so no other
        /// cell of the unit can.
        /// </summary>
        private bool NakedPairs(HintSink sink)
        {
            for (int unit = 0; unit < layout.UnitCount; unit++)
            {
                int[] cells = layout.Units[unit];
                for (int first = 0; first < cells.Length; first++)
                {
                    int pair = masks[cells[first]];
                    if (Layout.BitCount(pair) != 2)
                    {
                        continue;
                    }
                    for (int second = first + 1; second < cells.Length; second++)
                    {
                        if (masks[cells[second]] != pair)
                        {
                            continue;
                        }
                        List<Cell> targets = new List<Cell>();
                        List<int> removals = new List<int>();
                        foreach (int cell in cells)
                        {
                            if (cell != cells[first] && cell != cells[second] && (masks[cell] & pair) != 0)
                            {
                                targets.Add(grid.Cells[cell]);
                                removals.Add(masks[cell] & pair);
                            }
                        }
                        if (targets.Count > 0)
                        {
                            Cell[] selected = { grid.Cells[cells[first]], grid.Cells[cells[second]] };
                            if (!sink(new IndirectHint(selected, targets.ToArray(), removals.ToArray(), NakedPair)))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Places the solution value of the empty cell with the fewest candidates, the solution
        /// being found by search within the current candidates.
        /// </summary>
        private bool BruteForceStep(HintSink sink)
        {
            int best = -1;
            int bestCount = int.MaxValue;
            for (int cell = 0; cell < layout.CellCount; cell++)
            {
                if (values[cell] == 0 && Layout.BitCount(masks[cell]) < bestCount)
                {
                    best = cell;
                    bestCount = Layout.BitCount(masks[cell]);
                }
            }
            if (best < 0)
            {
                return true;
            }
            int[] solution = solver.SolutionFor(values, masks);
            if (solution == null)
            {
                return true;
            }
            return sink(new DirectHint(grid.Cells[best], solution[best], BruteForce));
        }

        private List<int> Places(int unit, int bit)
        {
            List<int> places = new List<int>();
            if ((placed[unit] & bit) != 0)
            {
                return places;
            }
            foreach (int cell in layout.Units[unit])
            {
                if ((masks[cell] & bit) != 0)
                {
                    places.Add(cell);
                }
            }
            return places;
        }

        /// <summary>
        /// Offers the removal of bit from the cells of unit target that lie outside unit source.
        /// </summary>
        private bool OfferRemoval(List<int> places, int target, int source, int bit, int difficulty, HintSink sink)
        {
            List<Cell> targets = new List<Cell>();
            List<int> removals = new List<int>();
            foreach (int cell in layout.Units[target])
            {
                int[] units = layout.CellUnits[cell];
                bool inSource = units[0] == source || units[1] == source || units[2] == source;
                if (!inSource && (masks[cell] & bit) != 0)
                {
                    targets.Add(grid.Cells[cell]);
                    removals.Add(bit);
                }
            }
            if (targets.Count == 0)
            {
                return true;
            }
            Cell[] selected = places.ConvertAll(cell => grid.Cells[cell]).ToArray();
            return sink(new IndirectHint(selected, targets.ToArray(), removals.ToArray(), difficulty));
        }
    }
}
