/*
 * Generates a puzzle of each listed type, rebuilds it from the XML that GenerateSudokuDAO writes,
 * and checks that nothing is lost on the way. It also checks that the answer keeps the grid's
 * rules and every per-cell constraint. AssertSudokuRules is public and static, so any solved grid
 * made of unitRow × unitColumn blocks can be checked with it.
 */
using diuf.sudoku16;
using Sudoku16App.Generator;
using Sudoku16App.VO;
using System.Collections.Generic;
using Xunit;

namespace Sudoku16App.Tests
{
    public class GeneratorTests
    {
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(8)]
        public void GeneratedPuzzleSurvivesItsXmlAndItsAnswerKeepsEveryRule(int sudokuTypeID)
        {
            TestApp.Start();
            ISudokuGenerator generator = ShareCode.generators.GetGenerator(ShareCode.sTypes.GetSudokuType(sudokuTypeID).SudokuTypeID);
            generator.SetSizeUnit(SudokuCore.getSizeUnitRow(), SudokuCore.getSizeUnitColumn());
            GenerateResult result = generator.Generate(ShareCode.GetBlankRatePer() / 100f);

            SudokuDataVO data = new SudokuDataVO(new GenerateSudokuDAO().GenerateXml(result));

            // Every loop below runs to NumCount, and the grid is required to be 16 × 16.
            int n = result.NumCount;
            Assert.Equal(16, n);
            // The rating must be positive and no greater than TotalDiff.
            Assert.True(result.Rating > 0 && result.TotalDiff >= result.Rating);
            Assert.Equal(result.SudokuGrid.toString(), data.SudokuGrid.toString());
            Assert.Equal(result.SudokuAnswer.toString(), data.SudokuAnswer.toString());
            Assert.Equal(result.Rating, data.Rating);
            Assert.Equal(result.BlankCells, data.BlankCells);
            Assert.Equal(result.RandomSeed, data.RandomSeed);
            Assert.Equal(result.SudokuSeed, data.SudokuSeed);
            int constrained = 0;
            for (int row = 0; row < n; row++)
            {
                for (int col = 0; col < n; col++)
                {
                    // Constraints, weight and notes must come back from the XML unchanged for
                    // every cell. Weights are compared as text and notes as their long arrays.
                    Assert.Equal(result.GetCellConstraints(row, col), data.GetCellConstraints(row, col));
                    Assert.Equal(result.GetCellWeight(row, col).ToString(), data.GetCellWeight(row, col).ToString());
                    Assert.Equal(result.GetCellNotes(row, col).toLongArray(), data.GetCellNotes(row, col).toLongArray());

                    // getCellValue takes the column first and the row second.
                    int given = data.SudokuGrid.getCellValue(col, row);
                    int value = data.SudokuAnswer.getCellValue(col, row);
                    Assert.InRange(value, 1, n);
                    // A given is 0 (blank) or exactly the answer's value.
                    Assert.True(given == 0 || given == value);
                    // A cell carries "locked" exactly when it is a given, never on a blank.
                    Assert.Equal(given != 0, data.GetCellConstraints(row, col).Contains("locked"));
                    foreach (string constraint in data.GetCellConstraints(row, col))
                    {
                        if (constraint == "oddOnly") Assert.Equal(1, value % 2);
                        else if (constraint == "evenOnly") Assert.Equal(0, value % 2);
                        else if (constraint.StartsWith("group")) Assert.Equal(constraint[5] - '0', (value - 1) / 4);
                        if (constraint != "locked") constrained++;
                    }
                }
            }
            // Type 0 must carry no constraint besides "locked", and each other type must carry at
            // least one.
            Assert.Equal(sudokuTypeID != 0, constrained > 0);
            // The blocks are 4 × 4 here, matching the 16-value grid.
            AssertSudokuRules(data.SudokuAnswer, 4, 4);
        }

        public static void AssertSudokuRules(Grid answer, int unitRow, int unitColumn)
        {
            // Pass i gathers row i, column i and block i at the same time.
            int n = unitRow * unitColumn;
            for (int i = 0; i < n; i++)
            {
                var row = new HashSet<int>();
                var column = new HashSet<int>();
                var block = new HashSet<int>();
                for (int j = 0; j < n; j++)
                {
                    row.Add(answer.getCellValue(j, i));
                    column.Add(answer.getCellValue(i, j));
                    // Block i starts at column (i mod blocks per band) × unitColumn and row (i div
                    // blocks per band) × unitRow, and j walks it row by row. With 4 × 4 blocks, i
                    // = 5 and j = 6 give column 6 and row 5.
                    block.Add(answer.getCellValue(i % (n / unitColumn) * unitColumn + j % unitColumn, i / (n / unitColumn) * unitRow + j / unitColumn));
                }
                // Each set holds n distinct values only if its unit has no repeat.
                Assert.Equal(n, row.Count);
                Assert.Equal(n, column.Count);
                Assert.Equal(n, block.Count);
            }
        }
    }
}
