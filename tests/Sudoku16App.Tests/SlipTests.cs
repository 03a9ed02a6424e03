/*
 * Checks the app's puzzle data against the diuf.sudoku16 engine it wraps. Auto notes are compared
 * with candidates worked out directly from each cell's constraints and its row, column and 4×4
 * box. An odd/even puzzle is regenerated from its RandomSeed to show which cells were emptied. The
 * kind hint is run on a position where the solver's first hint removes candidates instead of
 * placing a value. TestApp.Start prepares shared state, and DaoTests.Generate builds puzzles by
 * type ID.
 */
using diuf.sudoku16;
using diuf.sudoku16.generator;
using diuf.sudoku16.io;
using diuf.sudoku16.solver;
using Sudoku16App.DAO;
using Sudoku16App.Tools;
using Sudoku16App.Views;
using Sudoku16App.VO;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Sudoku16App.Tests
{
    public class SlipTests
    {
        [Fact]
        public void AutoNotesHoldOnlyTheCandidatesEachCellsConstraintAllows()
        {
            TestApp.Start();
            foreach (int sudokuTypeID in new[] { 1, 8 })
            {
                SudokuDataVO sudoku = DaoTests.Generate(sudokuTypeID);
                using (SudokuGridLayout layout = new SudokuGridLayout())
                {
                    // The layout is used only to fill the notes; they stay readable from the
                    // sudoku object after the layout is disposed.
                    layout.SetSudokuData(sudoku, true);
                    layout.FillNotes();
                }

                Grid grid = sudoku.SudokuGrid;
                for (int row = 0; row < 16; row++)
                {
                    for (int column = 0; column < 16; column++)
                    {
                        // Grid methods take the column first and the row second.
                        if (!grid.getCell(column, row).isEmpty())
                        {
                            continue;
                        }
                        List<string> constraints = sudoku.GetCellConstraints(row, column);
                        var expected = new List<int>();
                        var notes = new List<int>();
                        for (int value = 1; value <= 16; value++)
                        {
                            bool allowed = !constraints.Contains("oddOnly") || value % 2 == 1;
                            allowed &= !constraints.Contains("evenOnly") || value % 2 == 0;
                            // A constraint starting with "group" carries its group digit at index
                            // 5, and a value's group is (value - 1) / 4; for example, values 5 to
                            // 8 need "group1".
                            constraints.ForEach(c => allowed &= !c.StartsWith("group") || (value - 1) / 4 == c[5] - '0');
                            for (int i = 0; i < 16; i++)
                            {
                                // The box cell for step i is at (column / 4 * 4 + i % 4, row / 4 *
                                // 4 + i / 4); for row 6, column 9 and i = 5, that is column 9, row
                                // 5.
                                allowed &= grid.getCellValue(i, row) != value && grid.getCellValue(column, i) != value
                                    && grid.getCellValue(column / 4 * 4 + i % 4, row / 4 * 4 + i / 4) != value;
                            }
                            if (allowed) expected.Add(value);
                            // A note must be set exactly when the value is allowed, so extra notes
                            // and missing notes both fail the sequence check.
                            if (sudoku.GetCellNotes(row, column).get(value)) notes.Add(value);
                        }
                        Assert.True(expected.SequenceEqual(notes), $"type {sudokuTypeID} ({row},{column}) {string.Join(",", constraints)}: notes {string.Join(",", notes)}, expected {string.Join(",", expected)}");
                    }
                }
            }
        }

        [Fact]
        public void OddEvenPuzzleKeepsTheSeedsThatNameIt()
        {
            TestApp.Start();
            SudokuDataVO sudoku = DaoTests.Generate(1);

            Assert.Equal(SudokuIO.writeToSingleLineWithClues(sudoku.SudokuGrid), sudoku.SudokuSeed);
            // Generator001 asks the engine for this puzzle and then empties the odd/even cells.
            float blankRate = ShareCode.GetBlankRatePer() / 100f;
            float oddEvenRate = ShareCode.settings.OddEvenCellRateLevel / 10f;
            // The reduced rate is blankRate × (1 − oddEvenRate); for example, 0.5 and level 3 give
            // 0.5 × 0.7 = 0.35.
            Grid regenerated = new diuf.sudoku16.generator.Generator().generate(new DDRandom(sudoku.RandomSeed), Symmetry.None, blankRate * (1 - oddEvenRate));
            for (int row = 0; row < 16; row++)
            {
                for (int column = 0; column < 16; column++)
                {
                    List<string> constraints = sudoku.GetCellConstraints(row, column);
                    bool oddEven = constraints.Contains("oddOnly") || constraints.Contains("evenOnly");
                    Assert.Equal(oddEven ? sudoku.SudokuAnswer.getCellValue(column, row) : sudoku.SudokuGrid.getCellValue(column, row), regenerated.getCellValue(column, row));
                }
            }
        }

        [Fact]
        public void KindHintEndsWhenTheSolversFirstHintPlacesNoValue()
        {
            TestApp.Start();
            ShareCode.settings.BlankCellRateLevel = 4;
            SudokuDataVO sudoku;
            Grid position;
            // Puzzles are generated until one yields such a position, since not every puzzle needs
            // an indirect hint.
            do
            {
                sudoku = DaoTests.Generate(0);
                position = PositionBeforeFirstIndirectHint(sudoku.SudokuGrid);
            } while (position == null);
            sudoku.SudokuGrid = position;
            Assert.IsType<IndirectHint>(FirstHint.Of(position));

            // HintKind runs on a task so that a hang shows as a failed Wait instead of blocking
            // the test.
            Task<HintResult> hinting = Task.Run(() => new SudokuDAO().HintKind(sudoku));

            Assert.True(hinting.Wait(5000), "HintKind did not end");
            HintResult hint = hinting.Result;
            Assert.True(position.getCell(hint.Column, hint.Row).isEmpty());
            Assert.Equal(sudoku.SudokuAnswer.getCellValue(hint.Column, hint.Row), hint.Value);
        }

        /// <summary>
        /// The puzzle with the values the solver places before its first candidate-removing hint,
        /// or null when it needs none.
        /// </summary>
        private static Grid PositionBeforeFirstIndirectHint(Grid puzzle)
        {
            // The solver works on a copy, so the puzzle itself is left unchanged.
            Grid work = new Grid();
            puzzle.copyTo(work);
            Solver solver = new Solver(work);
            solver.rebuildPotentialValues();
            java.util.List hints = solver.solveWithHints();
            Grid position = new Grid();
            puzzle.copyTo(position);
            for (int i = 0; i < hints.size(); i++)
            {
                Hint hint = (Hint)hints.get(i);
                if (hint is IndirectHint)
                {
                    return position;
                }
                // Each value-placing hint before the first IndirectHint is replayed onto the
                // position.
                position.setCellValue(hint.getCell().getX(), hint.getCell().getY(), hint.getValue());
            }
            return null;
        }

        /// <summary>
        /// A hints accumulator that stores the first hint it receives. It then throws
        /// InterruptedException to stop gatherHints from collecting any more.
        /// </summary>
        private class FirstHint : HintsAccumulator
        {
            private Hint first;

            public static Hint Of(Grid grid)
            {
                Grid work = new Grid();
                grid.copyTo(work);
                Solver solver = new Solver(work);
                solver.rebuildPotentialValues();
                FirstHint accumulator = new FirstHint();
                solver.gatherHints(null, null, accumulator);
                return accumulator.first;
            }

            public void add(Hint hint)
            {
                first = hint;
                throw new java.lang.InterruptedException();
            }
        }
    }
}
