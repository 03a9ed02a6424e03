// Part of the stand-in for the Sudoku engine (diuf.sudoku16), written for this program: the backtracking search behind solving, counting and generating.
using System;

namespace diuf.sudoku16
{
    /// <summary>
    /// Depth-first search over candidate bit sets. Each placement removes its value from the
    /// cell's peers; cells left with one candidate and values left with one place in a unit are
    /// placed at once; then the search splits two ways where it can (a cell with two candidates),
    /// otherwise on the empty cell with the fewest candidates. One state
    /// (values, candidates, placed values per unit) is kept per depth.
    /// </summary>
    internal sealed class SolutionSearch
    {
        private readonly Layout layout;
        private readonly int[][] values;
        private readonly int[][] masks;
        private readonly int[][] placed;

        // Cells left with one candidate, waiting to be placed.
        private readonly int[] queue;
        private int queueHead;
        private int queueTail;

        // Units whose candidates changed since they were last looked at for hidden singles.
        private readonly int[] dirtyList;
        private readonly int[] dirtyStamp;
        private int dirtyCount;
        private int stamp;

        private bool loaded;
        private int[] preferred;
        private java.util.Random random;
        private long nodeLimit;
        private long nodes;
        private bool aborted;
        private int[] solution;

        public SolutionSearch(Layout layout)
        {
            this.layout = layout;
            values = new int[layout.CellCount + 2][];
            masks = new int[layout.CellCount + 2][];
            placed = new int[layout.CellCount + 2][];
            queue = new int[layout.CellCount];
            dirtyList = new int[layout.UnitCount];
            dirtyStamp = new int[layout.UnitCount];
        }

        /// <summary>
        /// Values to try first in each cell (a known answer), or null.
        /// </summary>
        public int[] Preferred
        {
            set { preferred = value; }
        }

        /// <summary>
        /// When set, the branches of each split are tried in an order drawn from this generator.
        /// </summary>
        public java.util.Random Random
        {
            set { random = value; }
        }

        /// <summary>
        /// Stops a Count after this many splits (0 = no limit); Aborted then tells.
        /// </summary>
        public long NodeLimit
        {
            set { nodeLimit = value; }
        }

        /// <summary>
        /// Splits made by the last Count.
        /// </summary>
        public long Nodes
        {
            get { return nodes; }
        }

        public bool Aborted
        {
            get { return aborted; }
        }

        /// <summary>
        /// The first solution found by the last Count, or null.
        /// </summary>
        public int[] Solution
        {
            get { return solution; }
        }

        /// <summary>
        /// Starts from the given values; an empty cell may hold only the candidates in its mask
        /// (and never a value already placed among its peers). Returns false when this start
        /// already has no solution.
        /// </summary>
        public bool Load(int[] startValues, int[] startMasks)
        {
            EnsureLevel(0);
            int[] vals = values[0];
            int[] cands = masks[0];
            int[] used = placed[0];
            Array.Copy(startValues, vals, layout.CellCount);
            loaded = false;
            if (!layout.PlacedValues(vals, used))
            {
                return false;
            }
            Begin();
            for (int cell = 0; cell < layout.CellCount; cell++)
            {
                if (vals[cell] != 0)
                {
                    cands[cell] = 0;
                    continue;
                }
                int mask = startMasks[cell] & layout.FreeValues(used, cell);
                if (mask == 0)
                {
                    return false;
                }
                cands[cell] = mask;
                if ((mask & (mask - 1)) == 0)
                {
                    queue[queueTail++] = cell;
                }
            }
            for (int unit = 0; unit < layout.UnitCount; unit++)
            {
                MarkUnit(unit);
            }
            loaded = Propagate(0);
            return loaded;
        }

        /// <summary>
        /// Number of solutions of the loaded start, counting no further than limit.
        /// </summary>
        public int Count(int limit)
        {
            solution = null;
            nodes = 0;
            aborted = false;
            if (!loaded)
            {
                return 0;
            }
            return Search(0, limit);
        }

        private int Search(int level, int limit)
        {
            nodes++;
            if (nodeLimit > 0 && nodes > nodeLimit)
            {
                aborted = true;
                return 0;
            }
            int[] vals = values[level];
            int[] cands = masks[level];
            EnsureLevel(level + 1);

            // A cell with two candidates first (a cheap test: dropping the lowest bit leaves at
            // most one bit).
            bool anyEmpty = false;
            for (int cell = 0; cell < layout.CellCount; cell++)
            {
                if (vals[cell] == 0)
                {
                    anyEmpty = true;
                    int rest = cands[cell] & (cands[cell] - 1);
                    if ((rest & (rest - 1)) == 0)
                    {
                        int low = Layout.LowestBit(cands[cell]);
                        if (rest == 0)
                        {
                            return Try(level, limit, cell, low);
                        }
                        return Split(level, limit, cell, low, Layout.LowestBit(rest));
                    }
                }
            }
            if (!anyEmpty)
            {
                if (solution == null)
                {
                    solution = (int[])vals.Clone();
                }
                return 1;
            }

            int best = -1;
            int bestCount = int.MaxValue;
            for (int cell = 0; cell < layout.CellCount; cell++)
            {
                if (vals[cell] == 0)
                {
                    int count = Layout.BitCount(cands[cell]);
                    if (count < bestCount)
                    {
                        best = cell;
                        bestCount = count;
                    }
                }
            }

            int[] order = CandidateOrder(best, cands[best], bestCount);
            int found = 0;
            foreach (int value in order)
            {
                found += Try(level, limit - found, best, value);
                if (aborted || found >= limit)
                {
                    return found;
                }
            }
            return found;
        }

        /// <summary>
        /// Solutions with firstValue in the cell, then those with secondValue: the two cases when
        /// the cell has only these two candidates.
        /// </summary>
        private int Split(int level, int limit, int cell, int firstValue, int secondValue)
        {
            bool swap = false;
            if (random != null)
            {
                swap = random.nextInt(2) == 1;
            }
            if (preferred != null && preferred[cell] == secondValue)
            {
                swap = true;
            }
            if (swap)
            {
                int value = firstValue;
                firstValue = secondValue;
                secondValue = value;
            }
            int found = Try(level, limit, cell, firstValue);
            if (aborted || found >= limit)
            {
                return found;
            }
            return found + Try(level, limit - found, cell, secondValue);
        }

        private int Try(int level, int limit, int cell, int value)
        {
            Array.Copy(values[level], values[level + 1], layout.CellCount);
            Array.Copy(masks[level], masks[level + 1], layout.CellCount);
            Array.Copy(placed[level], placed[level + 1], layout.UnitCount);
            Begin();
            if (Assign(level + 1, cell, value) && Propagate(level + 1))
            {
                return Search(level + 1, limit);
            }
            return 0;
        }

        private int[] CandidateOrder(int cell, int mask, int count)
        {
            int[] order = new int[count];
            int index = 0;
            for (int rest = mask; rest != 0; rest &= rest - 1)
            {
                order[index++] = Layout.LowestBit(rest);
            }
            if (random != null)
            {
                for (int last = count - 1; last > 0; last--)
                {
                    int pick = random.nextInt(last + 1);
                    int swap = order[last];
                    order[last] = order[pick];
                    order[pick] = swap;
                }
            }
            if (preferred != null)
            {
                int wanted = preferred[cell];
                for (int at = 1; at < count; at++)
                {
                    if (order[at] == wanted)
                    {
                        order[at] = order[0];
                        order[0] = wanted;
                        break;
                    }
                }
            }
            return order;
        }

        private void EnsureLevel(int level)
        {
            if (values[level] == null)
            {
                values[level] = new int[layout.CellCount];
                masks[level] = new int[layout.CellCount];
                placed[level] = new int[layout.UnitCount];
            }
        }

        private void Begin()
        {
            queueHead = 0;
            queueTail = 0;
            dirtyCount = 0;
            stamp++;
        }

        private void MarkUnit(int unit)
        {
            if (dirtyStamp[unit] != stamp)
            {
                dirtyStamp[unit] = stamp;
                dirtyList[dirtyCount++] = unit;
            }
        }

        private void MarkCell(int cell)
        {
            int[] units = layout.CellUnits[cell];
            MarkUnit(units[0]);
            MarkUnit(units[1]);
            MarkUnit(units[2]);
        }

        private bool Assign(int level, int cell, int value)
        {
            int[] cands = masks[level];
            int bit = 1 << value;
            if ((cands[cell] & bit) == 0)
            {
                return false;
            }
            values[level][cell] = value;
            cands[cell] = 0;
            int[] used = placed[level];
            foreach (int unit in layout.CellUnits[cell])
            {
                if ((used[unit] & bit) != 0)
                {
                    return false;
                }
                used[unit] |= bit;
            }
            MarkCell(cell);
            foreach (int peer in layout.Peers[cell])
            {
                int mask = cands[peer];
                if ((mask & bit) != 0)
                {
                    mask &= ~bit;
                    cands[peer] = mask;
                    if (mask == 0)
                    {
                        return false;
                    }
                    MarkCell(peer);
                    if ((mask & (mask - 1)) == 0)
                    {
                        queue[queueTail++] = peer;
                    }
                }
            }
            return true;
        }

        private bool Propagate(int level)
        {
            int[] vals = values[level];
            int[] cands = masks[level];
            int[] used = placed[level];
            int full = layout.Full;
            while (true)
            {
                if (queueHead < queueTail)
                {
                    int cell = queue[queueHead++];
                    if (vals[cell] == 0 && !Assign(level, cell, Layout.LowestBit(cands[cell])))
                    {
                        return false;
                    }
                    continue;
                }
                if (dirtyCount == 0)
                {
                    return true;
                }

                // Values with a single place left in the unit are placed there; a value with no
                // place at all means there is no solution.
                int unit = dirtyList[--dirtyCount];
                dirtyStamp[unit] = stamp - 1;
                int[] cells = layout.Units[unit];
                int once = 0;
                int twice = 0;
                foreach (int cell in cells)
                {
                    int mask = cands[cell];
                    twice |= once & mask;
                    once |= mask;
                }
                if ((once | used[unit]) != full)
                {
                    return false;
                }
                for (int singles = once & ~twice; singles != 0; singles &= singles - 1)
                {
                    int bit = singles & -singles;
                    int target = -1;
                    foreach (int cell in cells)
                    {
                        if ((cands[cell] & bit) != 0)
                        {
                            target = cell;
                            break;
                        }
                    }
                    if (target < 0 || !Assign(level, target, Layout.LowestBit(bit)))
                    {
                        return false;
                    }
                }
            }
        }
    }
}
