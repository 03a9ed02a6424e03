/*
 * Produces a plain puzzle with no extra cell constraints. The shared generator blanks cells at the
 * requested rate, then a Solver works the puzzle hint by hint to rate it and spreads each hint's
 * difficulty over the cells it touches. Every remaining clue is then locked. The size fields start
 * from SudokuCore, and SetSizeUnit keeps them in step with it, so the GenerateResult arrays match
 * the grid. Listeners are attached to the generator and the solver on each Generate call.
 */
using java.util;
using Rationals;
using Sudoku16App.Tools;
using System;
using System.Collections.Generic;
using System.Text;
using diuf.sudoku16;
using diuf.sudoku16.generator;
using diuf.sudoku16.solver;

namespace Sudoku16App.Generator
{
    public class SudokuGenerator000 : ISudokuGenerator
    {
        private int sizeUnitRow = SudokuCore.getSizeUnitRow();
        private int sizeUnitColumn = SudokuCore.getSizeUnitColumn();
        private int numCount = SudokuCore.getNumCount();
        private int gridSize = SudokuCore.getGridSize();
        private diuf.sudoku16.generator.Generator generator = new diuf.sudoku16.generator.Generator();
        private GenerateProgressListener gListener;
        private SolveProgressListener sListener;

        /// <summary>
        /// Updates SudokuCore first and then the local copies, so both agree; for 3 and 4, numCount
        /// becomes 12 and gridSize 144. The generator is rebuilt after the core size is set.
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
        /// Target blank count from the share settings percentage, rounded: 256 cells at 55 percent
        /// is 140.8, returned as 141.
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

            DDRandom ddRandom = new DDRandom();
            generator.setProgressListener(gListener);
            // answer starts as a copy of the puzzle and is the grid handed to the solver below,
            // while grid stays as the clue grid.
            Grid grid = generator.generate(ddRandom, Symmetry.None, blankRate);
            Grid answer = new Grid();
            grid.copyTo(answer);

            Solver solver = new Solver(answer);
            solver.setProgressListener(sListener);
            solver.rebuildPotentialValues();
            List hints = solver.solveWithHints();

            int maxRating = 0;
            int totalDiff = 0;
            // Every hint counts once toward TotalDiff, and the largest difficulty becomes Rating.
            // Direct hints credit their single cell in full, using getY as the row and getX as the
            // column.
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

                // Difficulty is read through Rule for every hint, so a hint that is neither direct
                // nor indirect still counts toward the totals without adding any cell weight.
                int diff = ((Rule)item).getDifficulty();
                totalDiff += diff;
                maxRating = Math.Max(maxRating, diff);
            }

            // Cells the generator left filled are the clues, and each one gets the lock code.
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

            grid.copyTo(resultData.SudokuGrid);
            answer.copyTo(resultData.SudokuAnswer);

            // The clue line is kept as SudokuSeed, and RandomSeed is read from the same random
            // source that drove generation.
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

        /// <summary>
        /// Counts the '.' characters in the grid text, the same character GenerateXml treats as an
        /// empty cell.
        /// </summary>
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
    }
}
