// Part of the stand-in for the Sudoku engine (diuf.sudoku16), written for this program: the backtracking search behind solving, counting and generating.
using System;

namespace diuf.sudoku16
{
    /// <summary>
    /// Depth-first search over candidate bit sets. Each placement removes its value from the
    /// cell's peers; cells left with one candidate and values left with one place in a unit are
    /// placed at once; then the empty cell with the fewest candidates is tried value by value.
    /// One state (values, candidates, placed values per unit) is kept per depth.
    /// </summary>
    internal sealed class SolutionSearch
    {
        private readonly Layout layout;
        private int[][] values;
        private int[][] masks;
        private int[][] placed;
        private readonly int[] queue;
        private int queueHead;
        private int queueTail;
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
        }

        /// <summary>
        /// Values to try first in each cell (a known answer), or null.
        /// </summary>
        public int[] Preferred
        {
            set { preferred = value; }
        }

        /// <summary>
        /// When set, each cell's values are tried in an order drawn from this generator.
        /// </summary>
        public java.util.Random Random
        {
            set { random = value; }
        }

        /// <summary>
        /// Stops a Count after this many tried cells (0 = no limit); Aborted then tells.
        /// </summary>
        public long NodeLimit
        {
            set { nodeLimit = value; }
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
            queueHead = 0;
            queueTail = 0;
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
                        if (count <= 2)
                        {
                            break;
                        }
                    }
                }
            }
            if (best < 0)
            {
                if (solution == null)
                {
                    solution = (int[])vals.Clone();
                }
                return 1;
            }

            int[] order = CandidateOrder(best, cands[best], bestCount);
            int found = 0;
            EnsureLevel(level + 1);
            foreach (int value in order)
            {
                Array.Copy(vals, values[level + 1], layout.CellCount);
                Array.Copy(cands, masks[level + 1], layout.CellCount);
                Array.Copy(placed[level], placed[level + 1], layout.UnitCount);
                queueHead = 0;
                queueTail = 0;
                if (Assign(level + 1, best, value) && Propagate(level + 1))
                {
                    found += Search(level + 1, limit - found);
                    if (aborted || found >= limit)
                    {
                        return found;
                    }
                }
            }
            return found;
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
            while (true)
            {
                while (queueHead < queueTail)
                {
                    int cell = queue[queueHead++];
                    if (vals[cell] != 0)
                    {
                        continue;
                    }
                    int mask = cands[cell];
                    if (mask == 0 || !Assign(level, cell, Layout.LowestBit(mask)))
                    {
                        return false;
                    }
                }
                queueHead = 0;
                queueTail = 0;

                // Values with a single place left in a unit; a value with no place at all means
                // there is no solution.
                bool progress = false;
                for (int unit = 0; unit < layout.UnitCount; unit++)
                {
                    int[] cells = layout.Units[unit];
                    int once = 0;
                    int twice = 0;
                    foreach (int cell in cells)
                    {
                        int mask = cands[cell];
                        twice |= once & mask;
                        once |= mask;
                    }
                    if ((once | used[unit]) != layout.Full)
                    {
                        return false;
                    }
                    int singles = once & ~twice;
                    while (singles != 0)
                    {
                        int bit = singles & -singles;
                        singles &= singles - 1;
                        if ((used[unit] & bit) != 0)
                        {
                            continue;
                        }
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
                        progress = true;
                    }
                }
                if (!progress && queueHead == queueTail)
                {
                    return true;
                }
            }
        }
    }
}
