/*
 * Loads saved puzzles and produces hints for them. LoadSudoku goes through
 * SnapshotDAO.LoadSnapshot and parses the stored answer into a solver Grid. HintRandom and
 * HintCell read the answer grid directly. HintKind builds a cleaned copy of the player's grid,
 * narrows candidates by each cell's constraints and asks the solver for the first hint that places
 * a value. The nested HintsAccumulator throws InterruptedException from add to stop gathering once
 * such a hint arrives, and GetNextHint hands that hint back.
 */
using diuf.sudoku16.generator;
using Sudoku16App.VO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using diuf.sudoku16;
using java.lang;
using java.util;
using diuf.sudoku16.solver;

namespace Sudoku16App.DAO
{
    public class SudokuDAO
    {
        public async Task<LoadResult> LoadSudoku(string snapshotKey)
        {
            // Load Snapshot
            SudokuDataVO sudokuData = await new SnapshotDAO().LoadSnapshot(snapshotKey);

            Grid grid = sudokuData.SudokuGrid;

            // Parse input string to Grid
            Grid answer = new Grid();
            // The answer's string form is parsed as a single-line puzzle. Any nonzero return from
            // the parser means failure, and the whole load then yields null.
            string rawAnswer = sudokuData.SudokuAnswer.ToString();

            if (diuf.sudoku16.io.SudokuIO.loadFromSingleLine(answer, rawAnswer) != 0)
            {
                return null;
            }

            return new LoadResult()
            {
                SudokuGrid = grid,
                SudokuAnswer = answer,
                SudokuData = sudokuData
            };
        }

        public HintResult HintRandom(SudokuDataVO sudoku)
        {
            Grid curGrid = sudoku.SudokuGrid;
            // Empty cells are stored as flat indexes row * NumCount + col; note that getCell takes
            // column first.
            List<int> candidate = new List<int>();
            for (int row = 0; row < sudoku.NumCount; row++)
            {
                for (int col = 0; col < sudoku.NumCount; col++)
                {
                    if (curGrid.getCell(col, row).isEmpty())
                    {
                        candidate.Add(row * sudoku.NumCount + col);
                    }
                }
            }
            // Returns null when no cell is empty.
            if (candidate.Count > 0)
            {
                System.Random rnd = new System.Random();
                int cellIndex = candidate[rnd.Next(candidate.Count)];
                // Decodes the flat index; with NumCount 16, index 37 gives row 2, column 5.
                int row = cellIndex / sudoku.NumCount;
                int column = cellIndex % sudoku.NumCount;
                // The value is taken from the stored answer, not found by solving.
                int value = sudoku.SudokuAnswer.getCellValue(column, row);
                return new HintResult()
                {
                    Row = row,
                    Column = column,
                    Value = value
                };
            }
            else
            {
                return null;
            }
        }
        public int HintCell(SudokuDataVO sudoku, int row, int column)
        {
            // Only empty cells (value 0 or less) get the answer value; a filled cell, right or
            // wrong, returns -1.
            if (sudoku.SudokuGrid.getCellValue(column, row) <= 0)
            {
                return sudoku.SudokuAnswer.getCellValue(column, row);
            }
            else
            {
                return -1;
            }
        }

        public HintResult HintKind(SudokuDataVO sudoku)
        {
            int sizeUnitRow = sudoku.SizeUnitRow;
            int sizeUnitColumn = sudoku.SizeUnitColumn;
            int numCount = sudoku.NumCount;

            // Works on a copy, and entries that differ from the answer are cleared so wrong
            // guesses do not feed the solver.
            Grid grid = new Grid();
            sudoku.SudokuGrid.copyTo(grid);
            for (int row = 0; row < numCount; ++row)
            {
                for (int col = 0; col < numCount; ++col)
                {
                    if (grid.getCellValue(col, row) != sudoku.SudokuAnswer.getCellValue(col, row))
                    {
                        grid.setCellValue(col, row, 0);
                    }
                }
            }

            // The remaining correct values are fixed as givens before the solver is built and
            // candidates are rebuilt. The constraint removals below come after that rebuild, so
            // they act on the fresh candidates.
            grid.fixGivens();
            Solver solver = new Solver(grid);
            solver.rebuildPotentialValues();

            BitSet oddSet = new BitSet(numCount);
            BitSet evenSet = new BitSet(numCount);
            BitSet[] groupSets = new BitSet[sizeUnitRow];

            for (int i = 0; i < sizeUnitRow; ++i)
            {
                groupSets[i] = new BitSet(numCount);
            }

            // Values run 1..numCount, so col + 1 is a value: an odd col puts an even value into
            // oddSet, and an even col puts an odd value into evenSet. Value col + 1 joins group
            // col / sizeUnitColumn; for example, with sizeUnitColumn 4, group 0 holds 1-4 and
            // group 1 holds 5-8. That index must stay below sizeUnitRow.
            for (int col = 0; col < numCount; ++col)
            {
                if (col % 2 == 1)
                {
                    oddSet.set(col + 1);
                }
                else
                {
                    evenSet.set(col + 1);
                }
                groupSets[col / sizeUnitColumn].set(col + 1);
            }

            for (int i = 0; i < sizeUnitRow; ++i)
            {
                // Complementing over 1..numCount turns each group set into the values outside that
                // group, which are the ones to remove.
                groupSets[i].flip(1, numCount + 1);
            }

            for (int i = 0; i < numCount; ++i)
            {
                for (int j = 0; j < numCount; ++j)
                {
                    // Arguments are row then column, while getCell takes column then row. Only the
                    // first matching tag applies, in the order oddOnly, evenOnly, group0 to
                    // group3. Removing oddSet leaves odd values and removing evenSet leaves even
                    // ones, and groupSets[k] exists only for k below sizeUnitRow.
                    List<string> constraints = sudoku.GetCellConstraints(i, j);
                    if (constraints.Contains("oddOnly"))
                    {
                        grid.getCell(j, i).removePotentialValues(oddSet);
                    }
                    else if (constraints.Contains("evenOnly"))
                    {
                        grid.getCell(j, i).removePotentialValues(evenSet);
                    }
                    else if (constraints.Contains("group0"))
                    {
                        grid.getCell(j, i).removePotentialValues(groupSets[0]);
                    }
                    else if (constraints.Contains("group1"))
                    {
                        grid.getCell(j, i).removePotentialValues(groupSets[1]);
                    }
                    else if (constraints.Contains("group2"))
                    {
                        grid.getCell(j, i).removePotentialValues(groupSets[2]);
                    }
                    else if (constraints.Contains("group3")) // Targeted for group3
                    {
                        grid.getCell(j, i).removePotentialValues(groupSets[3]);
                    }
                }
            }

            Hint hint;
            // Returns as soon as a hint names a cell. The loop ends with null once GetNextHint
            // reports a solved grid or captures no value-placing hint.
            while ((hint = GetNextHint(solver)) != null)
            {
                Cell currentCell = hint.getCell();
                if (currentCell != null)
                {
                    return new HintResult()
                    {
                        Row = currentCell.getY(),
                        Column = currentCell.getX(),
                        Value = hint.getValue()
                    };
                }
            }
            return null;
        }

        private Hint GetNextHint(Solver solver)
        {
            // A solved grid yields no hint.
            if (solver.isSolved())
            {
                return null;
            }
            ArrayList unfilteredHints = new ArrayList();
            ArrayList hints = new ArrayList();
            HintsAccumulator hintsAccumulator = new HintsAccumulator();
            // A fresh accumulator is made per call; its GetHint stays null unless add captured a
            // hint.
            solver.gatherHints(unfilteredHints, hints, hintsAccumulator);
            return hintsAccumulator.GetHint();
        }

        /// <summary>
        /// Captures the first distinct hint that places a value and throws InterruptedException to
        /// stop gathering at once. A fresh instance is made per call, so its lists start empty and
        /// the first new hint that places a value always triggers the stop.
        /// </summary>
        private class HintsAccumulator : diuf.sudoku16.solver.HintsAccumulator
        {
            /// <summary>
            /// Holds the hints that triggered the stop; it stays one element behind buffer until
            /// that moment.
            /// </summary>
            private readonly ArrayList unfilteredHints = new ArrayList();
            // the list of hints which really are added
            private readonly ArrayList buffer = new ArrayList();
            /// <summary>
            /// Stays null until add captures a hint.
            /// </summary>
            private Hint newHint;

            public Hint GetHint() {
                return newHint;
            }

            // Add hint
            public void add(Hint hint)
            {
                // A hint that places no value is passed over; the search goes on to the next one.
                if (hint.getCell() == null)
                {
                    return;
                }
                // Duplicates, judged by the hint's own equality, are ignored.
                if (!buffer.contains(hint))
                {
                    buffer.add(hint);
                    if (buffer.size() > unfilteredHints.size())
                    {
                        unfilteredHints.add(hint);
                        newHint = hint;
                        throw new InterruptedException();
                    }
                }
            }
        }
    }
}
