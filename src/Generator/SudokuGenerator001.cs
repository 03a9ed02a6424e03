/*
 * Produces an odd/even puzzle. The generator blanks only part of the requested rate, and
 * GenerateInternal then clears further clues one at a time. Each cleared cell is restricted to odd
 * or to even candidates, and the removal is kept only while the puzzle still has a single
 * solution. Generate retries with a fresh seed until at least one cell was restricted, then rates
 * the result with a Solver, locks the clues and tags the restricted cells as odd-only or
 * even-only. CancelIndexes carries the restricted positions from GenerateInternal back to
 * Generate.
 */
using java.util;
using Sudoku16App.Tools;
using System;
using System.Collections.Generic;
using System.Text;
using diuf.sudoku16;
using diuf.sudoku16.generator;
using diuf.sudoku16.solver;
using diuf.sudoku16.solver.checks;

namespace Sudoku16App.Generator
{
    public class SudokuGenerator001 : ISudokuGenerator
    {
        private int sizeUnitRow = SudokuCore.getSizeUnitRow();
        private int sizeUnitColumn = SudokuCore.getSizeUnitColumn();
        private int numCount = SudokuCore.getNumCount();
        private int gridSize = SudokuCore.getGridSize();
        private diuf.sudoku16.generator.Generator generator = new diuf.sudoku16.generator.Generator();
        private GenerateProgressListener gListener;
        private SolveProgressListener sListener;

        /// <summary>
        /// Keeps the local size copies in step with SudokuCore; for 4 and 4, numCount is 16 and
        /// gridSize 256.
        /// </summary>
        public void SetSizeUnit(int row, int column)
        {
            SudokuCore.setSizeUnit(row, column);

            sizeUnitRow = row;
            sizeUnitColumn = column;

            numCount = row * column;
            gridSize = row * column * (row * column);

            generator = new diuf.sudoku16.generator.Generator();
        }

        /// <summary>
        /// The odd/even cells are part of this blank rate rather than added to it, since
        /// GenerateInternal splits the same rate between plain blanks and restricted cells.
        /// </summary>
        public int GetTotalBlanks()
        {
            return java.lang.Math.round(gridSize * ShareCode.GetBlankRatePer() / 100f);
        }


        public void SetGenerateProgressListener(GenerateProgressListener gListener)
        {
            this.gListener = gListener;
        }

        public void SetSolveProgressListener(SolveProgressListener sListener)
        {
            this.sListener = sListener;
        }

        public GenerateResult Generate(float blankRate)
        {
            GenerateResult resultData = new GenerateResult(sizeUnitRow, sizeUnitColumn);

            generator.setProgressListener(gListener);
            // Share of the blanks that become odd/even cells; level 5 gives 0.5.
            float rate = ShareCode.settings.OddEvenCellRateLevel / 10f;
            Grid grid = new Grid();
            DDRandom ddRandom = new DDRandom();
            CancelIndexes cancelIndexs = GenerateInternal(grid, blankRate, rate, ddRandom);
            // A run that restricts no cell is discarded. The next run reseeds from the current
            // random stream, so RandomSeed is read only after the last reseed.
            while (cancelIndexs.GetTotalCancel() == 0)
            {
                grid = new Grid();
                ddRandom.setSeed(ddRandom.nextLong());
                cancelIndexs = GenerateInternal(grid, blankRate, rate, ddRandom);
            }
            Grid answer = new Grid();
            grid.copyTo(answer);

            Solver solver = new Solver(answer);
            solver.setProgressListener(sListener);
            // The solver works on a copy of the final puzzle, so grid keeps the clue layout for
            // the lock codes and for SudokuSeed.
            List hints = solver.solveWithHints();

            int maxRating = 0;
            int totalDiff = 0;
            for (int i = 0; i < hints.size(); i++)
            {
                object item = hints.get(i);
                DirectHint directHint = item as DirectHint;
                if (directHint != null)
                {
                    resultData.AddCellWeight(
                            directHint.getCell().getY(),
                            directHint.getCell().getX(),
                            directHint.getDifficulty(),
                            1
                    );
                }
                else
                {
                    IndirectHint indirectHint = item as IndirectHint;
                    if (indirectHint != null)
                    {
                        // 교차검토는 여러개 셀의 점수를 분할해서 표시
                        Cell[] selectedCells = indirectHint.getSelectedCells();
                        int hintRating = indirectHint.getDifficulty();
                        foreach (Cell cell in selectedCells)
                        {
                            resultData.AddCellWeight(
                                cell.getY(),
                                cell.getX(),
                                hintRating,
                                selectedCells.Length
                            );
                        }
                    }
                }

                int diff = ((Rule)item).getDifficulty();
                totalDiff += diff;
                maxRating = Math.Max(maxRating, diff);
            }

            for (int y = 0; y < numCount; y++)
            {
                for (int x = 0; x < numCount; x++)
                {
                    if (!grid.getCell(x, y).isEmpty())
                    {
                        resultData.AddCellConstraint(y, x, ConstraintCodes.CONSTRAINT_CODE_CELL_LOCK);
                    }
                }
            }
            // Positions are row-major indexes, so index / numCount is the row and index % numCount
            // the column; 37 in a 16-wide grid is row 2, column 5.
            foreach (int index in cancelIndexs.oddIndexes)
            {
                resultData.AddCellConstraint(
                        index / numCount,
                        index % numCount,
                        ConstraintCodes.CONSTRAINT_CODE_ODD_ONLY
                );
            }
            foreach (int index in cancelIndexs.evenIndexes)
            {
                resultData.AddCellConstraint(
                        index / numCount,
                        index % numCount,
                        ConstraintCodes.CONSTRAINT_CODE_EVEN_ONLY
                );
            }

            grid.copyTo(resultData.SudokuGrid);
            answer.copyTo(resultData.SudokuAnswer);

            String sudokuSeed = diuf.sudoku16.io.SudokuIO.writeToSingleLineWithClues(grid);

            resultData.Rating = maxRating;
            resultData.TotalDiff = totalDiff;
            resultData.BlankCells = GetBlankCells(grid);
            resultData.RandomSeed = ddRandom.GetSeed();
            resultData.SudokuSeed = sudokuSeed;

            string shareCode = Convert.ToBase64String(
                ShareCode.EncryptAES(ShareCode.CompressData(Encoding.UTF8.GetBytes(sudokuSeed)))
            );

            return resultData;
        }

        public void Interrupt()
        {
            generator.interruptTask();
        }

        private int GetBlankCells(Grid grid)
        {
            int cells = 0;
            String gridString = grid.toString();
            for (int index = 0; index < gridString.Length; index++)
            {
                if (gridString[index] == '.')
                {
                    cells++;
                }
            }
            return cells;
        }

        /// <summary>
        /// Generates at blankRate × (1 − oddEvenRate) and solves a copy to get the full answer in
        /// resultSudoku. It then turns round(gridSize × blankRate × oddEvenRate) further clues into
        /// odd-only or even-only blanks. With 256 cells, blankRate 0.6 and rate 0.5, the generator
        /// blanks about 30 percent and up to 77 more cells are restricted. Returns the positions it
        /// restricted, while resultGrid holds the puzzle with those cells cleared.
        /// </summary>
        private CancelIndexes GenerateInternal(Grid resultGrid, float blankRate, float oddEvenRate, DDRandom random)
        {
            Grid generatedSudoku = generator.generate(random, Symmetry.None, blankRate * (1 - oddEvenRate));

            Grid resultSudoku = new Grid();
            BruteForceAnalysis bruteLite = new BruteForceAnalysis(true);
            bruteLite.setRebuild(false);
            // Candidates are rebuilt on the generated grid before it is copied into both the
            // answer grid and resultGrid.
            new Solver(generatedSudoku).rebuildPotentialValues();
            generatedSudoku.copyTo(resultSudoku);
            Solver resultSolver = new Solver(resultSudoku);//해답용 Solver
            resultSolver.rebuildPotentialValues();
            resultSolver.solve();

            generatedSudoku.copyTo(resultGrid);

            // Number of restricted cells to make; the loop can stop short when every clue has been
            // tried.
            int removeOddCells = java.lang.Math.round(gridSize * blankRate * oddEvenRate);
            int removedBlank = 0;

            // Each set lists the digits to strip, not the ones to keep. oddValues gets the even
            // digits 2, 4, …, 16 and evenValues the odd ones, so removing oddValues from a cell
            // leaves it odd-only.
            BitSet oddValues = new BitSet(numCount);
            BitSet evenValues = new BitSet(numCount);
            for (int index = 1; index <= numCount; index++)
            {
                if (index % 2 == 1) evenValues.set(index);
                else oddValues.set(index);
            }
            ArrayList cells = new ArrayList();
            CancelIndexes indexes = new CancelIndexes();

            int[] loadedCellsCount = new int[numCount];
            // cells collects every clue position, and loadedCellsCount records how many clues each
            // digit has, with digit d counted in slot d − 1.
            for (int index = 0; index < gridSize; index++)
            {
                int cellValue = generatedSudoku.getCellValue(index % numCount, index / numCount);
                if (cellValue > 0)
                {
                    cells.add(index);
                    loadedCellsCount[cellValue - 1]++;
                }
            }

            while (removedBlank < removeOddCells)
            {
                if (cells.isEmpty()) break;

                // The chosen position is taken out of the list before any test, so a clue that
                // fails is never tried again and the loop ends once cells is empty.
                Collections.shuffle(cells, random);
                int pos = (int)cells.remove(0);
                int cellValue = resultGrid.getCellValue(pos % numCount, pos / numCount);

                if (cellValue > 0)
                {
                    Int32 sameCount = 0;
                    // The digit's count is lowered just for the check and restored right after.
                    // For example, if digit 7 already has no clues and this is the last clue of
                    // digit 3, sameCount reaches 2 and the cell stays a clue.
                    loadedCellsCount[cellValue - 1]--;
                    //이번 숫자가 제거된다면 총 제거될 숫자의 수량을 체크 2개 이상이면 제거불가
                    foreach (int cellValCount in loadedCellsCount)
                    {
                        if (cellValCount <= 0)
                        {
                            sameCount++;
                        }
                    }
                    loadedCellsCount[cellValue - 1]++;

                    if (sameCount <= 1)
                    {
                        Grid targetGrid = new Grid();
                        resultGrid.copyTo(targetGrid);
                        // The work happens on a copy, so a rejected attempt leaves resultGrid
                        // untouched.
                        targetGrid.setCellValue(pos % numCount, pos / numCount, 0);

                        // Rebuilding recomputes candidates from the clues, which drops the earlier
                        // restrictions. The loops below therefore apply every earlier odd/even
                        // removal again before restricting the new cell by the parity of its
                        // digit.
                        new Solver(targetGrid).rebuildPotentialValues();

                        foreach (int oddCancelIndex in indexes.oddIndexes)
                        {
                            targetGrid.getCell(oddCancelIndex % numCount, oddCancelIndex / numCount).removePotentialValues(oddValues);
                        }
                        foreach (int evenCancelIndex in indexes.evenIndexes)
                        {
                            targetGrid.getCell(evenCancelIndex % numCount, evenCancelIndex / numCount).removePotentialValues(evenValues);
                        }
                        BitSet pvs = (cellValue % 2 == 1) ? oddValues : evenValues;
                        targetGrid.getCell(pos % numCount, pos / numCount).removePotentialValues(pvs);

                        // The removal is kept only when getCountSolutions returns exactly 1 for
                        // the restricted grid against the solved grid.
                        if (bruteLite.getCountSolutions(resultSudoku, targetGrid) == 1)
                        {
                            // On success, the restricted copy becomes the new puzzle, the digit's
                            // clue count drops for good, and the position is recorded under its
                            // digit's parity.
                            targetGrid.copyTo(resultGrid);

                            removedBlank++;
                            loadedCellsCount[cellValue - 1]--;
                            if (cellValue % 2 == 1)
                            {
                                indexes.oddIndexes.Add(pos);
                            }
                            else
                            {
                                indexes.evenIndexes.Add(pos);
                            }

                            if (gListener != null)
                            {
                                gListener.onBlanksCountAdded(1);
                            }
                        }
                    }
                }
            }

            return indexes;
        }

        /// <summary>
        /// Row-major positions of the cells restricted to odd and to even digits. GetTotalCancel is
        /// their combined count, which Generate uses to decide whether to retry.
        /// </summary>
        private class CancelIndexes
        {
            public List<int> oddIndexes = new List<int>();
            public List<int> evenIndexes = new List<int>();

            public int GetTotalCancel()
            {
                return oddIndexes.Count + evenIndexes.Count;
            }
        }
    }
}
