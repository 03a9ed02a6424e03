/*
 * Produces a digit-group puzzle. The digits are split into sizeUnitRow groups of sizeUnitColumn
 * consecutive values, and some blank cells are restricted to the group holding their answer.
 * GenerateInternal restricts every blank the generator made, then clears further clues one at a
 * time with the same restriction, keeping each only while the solution stays unique. Generate
 * retries with a fresh seed while nothing was restricted, rates the puzzle with a Solver, locks
 * the clues and tags each restricted cell with its group's code.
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
    public class SudokuGenerator008 : ISudokuGenerator
    {
        private int sizeUnitRow = SudokuCore.getSizeUnitRow();
        private int sizeUnitColumn = SudokuCore.getSizeUnitColumn();
        private int numCount = SudokuCore.getNumCount();
        private int gridSize = SudokuCore.getGridSize();
        private diuf.sudoku16.generator.Generator generator = new diuf.sudoku16.generator.Generator();
        private GenerateProgressListener gListener;
        private SolveProgressListener sListener;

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
        /// Counts the blanks plus the extra group cells: the plain percentage, plus the level's
        /// share of the clues left over. For 256 cells, 50 percent and level 4, this is 256 × (0.5
        /// + 0.5 × 0.4) = 179.2, returned as 179.
        /// </summary>
        public int GetTotalBlanks()
        {
            float minCellRate = ShareCode.GetBlankRatePer() / 100f;
            return java.lang.Math.round(
                gridSize * (minCellRate + (1 - minCellRate) * (ShareCode.settings.GroupCellRateLevel / 10f))
            );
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
            // Share of the remaining clues to turn into group cells; level 4 gives 0.4.
            float rate = ShareCode.settings.GroupCellRateLevel / 10f;
            Grid grid = new Grid();
            DDRandom ddRandom = new DDRandom();
            CancelIndexes cancelIndexs = GenerateInternal(grid, blankRate, rate, ddRandom);
            // Every generator blank is recorded as a group cell, so a retry happens only when a
            // run has no blank at all and makes no removal.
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
            string[] groupTypes = { ConstraintCodes.CONSTRAINT_CODE_DIGIT_GROUP_0, ConstraintCodes.CONSTRAINT_CODE_DIGIT_GROUP_1, ConstraintCodes.CONSTRAINT_CODE_DIGIT_GROUP_2, ConstraintCodes.CONSTRAINT_CODE_DIGIT_GROUP_3 };
            // Group i is tagged with the i-th code, so the group index from GenerateInternal maps
            // straight onto DIGIT_GROUP_i.
            for (int i = 0; i < cancelIndexs.groupIndexes.Length; i++)
            {
                foreach (int index in cancelIndexs.groupIndexes[i])
                {
                    resultData.AddCellConstraint(
                            index / numCount,
                            index % numCount,
                            groupTypes[i]
                    );
                }
            }
            grid.copyTo(resultData.SudokuGrid);
            answer.copyTo(resultData.SudokuAnswer);

            string sudokuSeed = diuf.sudoku16.io.SudokuIO.writeToSingleLineWithClues(grid);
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
        /// Unlike the odd/even generator, this one has the generator blank the full blankRate.
        /// Every such blank is then restricted to its answer's group, and round(gridSize × (1 −
        /// blankRate) × constraintRate) clues are cleared and restricted on top. With 256 cells,
        /// blankRate 0.5 and rate 0.4, that is round(51.2) = 51 more. Returns the restricted
        /// positions per group, while resultGrid holds the final puzzle.
        /// </summary>
        private CancelIndexes GenerateInternal(Grid resultGrid, float blankRate, float constraintRate, DDRandom random)
        {
            Grid generatedSudoku = generator.generate(random, Symmetry.None, blankRate);

            Grid resultSudoku = new Grid();
            BruteForceAnalysis bruteLite = new BruteForceAnalysis(true);
            bruteLite.setRebuild(false);
            new Solver(generatedSudoku).rebuildPotentialValues();
            generatedSudoku.copyTo(resultSudoku);
            Solver resultSolver = new Solver(resultSudoku);//해답용 Solver
            resultSolver.rebuildPotentialValues();
            resultSolver.solve();

            generatedSudoku.copyTo(resultGrid);

            int removeGroupCells = java.lang.Math.round(gridSize * (1 - blankRate) * constraintRate);
            int removedBlank = 0;


            // groupValues[g] holds the digits outside group g, which are the ones to strip. For 4
            // × 4, group 1 first sets bits 5 to 8, and the flip over 1..16 turns that into 1 to 4
            // and 9 to 16, so removing it leaves 5 to 8.
            BitSet[] groupValues = new BitSet[sizeUnitRow];
            for (int upper = 0; upper < sizeUnitRow; upper++)
            {
                int initValue = sizeUnitColumn * upper;
                groupValues[upper] = new BitSet(numCount);
                groupValues[upper].set(initValue + 1, initValue + sizeUnitColumn + 1);
                groupValues[upper].flip(1, numCount + 1);
            }

            ArrayList cells = new ArrayList();
            CancelIndexes indexes = new CancelIndexes(sizeUnitRow);

            // Clues go into cells and into the per-digit counts, while each generator blank is
            // restricted right away using the solved digit from resultSudoku.
            int[] loadedCellsCount = new int[numCount];
            for (int index = 0; index < gridSize; index++)
            {
                int cellValue = generatedSudoku.getCellValue(index % numCount, index / numCount);
                if (cellValue > 0)
                {
                    cells.add(index);
                    loadedCellsCount[cellValue - 1]++;
                }
                else
                {
                    int answerValue = resultSudoku.getCellValue(index % numCount, index / numCount);
                    // The group is (answer − 1) / sizeUnitColumn: with groups of 4, answer 7 falls
                    // in group 1 and answer 4 in group 0.
                    BitSet availableValue = groupValues[((answerValue - 1) / sizeUnitColumn)];
                    resultGrid.getCell(index % numCount, index / numCount).removePotentialValues(availableValue);

                    indexes.groupIndexes[((answerValue - 1) / sizeUnitColumn)].Add(index);
                }
            }

            // Each pass draws one clue from a reshuffled list and removes it from the list, so the
            // loop ends once the target is met or every clue has been tried.
            while (removedBlank < removeGroupCells)
            {
                if (cells.isEmpty()) break;

                Collections.shuffle(cells, random);
                int pos = (int)cells.remove(0);
                int cellValue = resultGrid.getCellValue(pos % numCount, pos / numCount);

                if (cellValue > 0)
                {
                    Int32 sameCount = 0;
                    // Same rule as for odd/even cells: the clue stays when its removal would leave
                    // two or more digits with no clues at all.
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
                        targetGrid.setCellValue(pos % numCount, pos / numCount, 0);

                        // Rebuilding from the clues wipes the restrictions, so every recorded
                        // group cell, including the initial blanks, is restricted again before the
                        // new cell gets its own group's mask.
                        new Solver(targetGrid).rebuildPotentialValues();

                        for (int bitIndex = 0; bitIndex < indexes.groupIndexes.Length; bitIndex++)
                        {
                            foreach (int cancelIndex in indexes.groupIndexes[bitIndex])
                            {
                                targetGrid.getCell(cancelIndex % numCount, cancelIndex / numCount).removePotentialValues(groupValues[bitIndex]);
                            }
                        }

                        BitSet pvs = groupValues[((cellValue - 1) / sizeUnitColumn)];
                        targetGrid.getCell(pos % numCount, pos / numCount).removePotentialValues(pvs);

                        // Kept only when getCountSolutions returns exactly 1 against the solved
                        // grid. The copy then replaces resultGrid, and the position is filed under
                        // its digit's group.
                        if (bruteLite.getCountSolutions(resultSudoku, targetGrid) == 1)
                        {
                            targetGrid.copyTo(resultGrid);

                            removedBlank++;
                            loadedCellsCount[cellValue - 1]--;
                            indexes.groupIndexes[((cellValue - 1) / sizeUnitColumn)].Add(pos);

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
        /// One list of row-major positions per digit group, sized by the number of groups;
        /// GetTotalCancel adds up their lengths.
        /// </summary>
        private class CancelIndexes
        {
            public List<int>[] groupIndexes;

            public CancelIndexes(int sizeUnit)
            {
                groupIndexes = new List<int>[sizeUnit];
                for (int i = 0; i < sizeUnit; i++)
                {
                    groupIndexes[i] = new List<int>();
                }
            }

            public int GetTotalCancel()
            {
                int result = 0;
                foreach (List<int> index in groupIndexes)
                {
                    result += index.Count;
                }
                return result;
            }
        }
    }
}
