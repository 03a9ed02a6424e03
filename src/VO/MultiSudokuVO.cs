/*
 * Wraps a SudokuDataVO for multiplayer. InitVO stores the puzzle, builds a NumCount-square grid of
 * blank MultiCellVO entries and stores the encrypted XML. SetCellData writes into the puzzle,
 * ParseData copies values, weights and lock state into the cell grid, and EncryptXmlData refreshes
 * xmlEncrypted. InitVO must come first, since sudoku and gridInfo stay null until then.
 */
using Sudoku16App.Generator;
using Sudoku16App.Share;
using System;
using System.Text;

namespace Sudoku16App.VO
{
    public class MultiSudokuVO
    {
        public string xmlEncrypted;
        private SudokuDataVO sudoku;
        private MultiCellVO[,] gridInfo;
        private int numCount = 1;

        public void InitVO(SudokuDataVO sudoku)
        {
            this.sudoku = sudoku;
            numCount = sudoku.NumCount;
            gridInfo = new MultiCellVO[numCount, numCount];

            for (int row = 0; row < numCount; row++)
            {
                for (int col = 0; col < numCount; col++)
                {
                    gridInfo[row, col] = new MultiCellVO()
                    {
                        Row = row,
                        Column = col,
                        Value = 0,
                        Weight = Rationals.Rational.Zero,
                        Locked = false
                    };
                }
            }

            // save encrypted sudoku data
            EncryptXmlData();
        }

        /// <summary>
        /// Steps: puzzle XML, then UTF-8 bytes, then ShareCode.CompressData, then
        /// ShareCode.EncryptAES, then Base64 text.
        /// </summary>
        public void EncryptXmlData()
        {
            string xmlString = sudoku.SaveToXmlString();
            byte[] gzipCompress = ShareCode.CompressData(Encoding.UTF8.GetBytes(xmlString));
            xmlEncrypted = Convert.ToBase64String(ShareCode.EncryptAES(gzipCompress));
        }

        /// <summary>
        /// Changes only the puzzle grid, passing column before row; run ParseData and
        /// EncryptXmlData afterwards to update gridInfo and xmlEncrypted. A value of zero adds no
        /// lock and leaves an existing lock in place.
        /// </summary>
        public void SetCellData(int row, int column, int value)
        {
            sudoku.SudokuGrid.setCellValue(column, row, value);
            if (value > 0)
            {
                sudoku.GetCellConstraints(row, column).Add(ConstraintCodes.CONSTRAINT_CODE_CELL_LOCK);
            }
        }

        public MultiCellVO GetCellData(int row, int column)
        {
            return gridInfo[row, column];
        }

        public void ParseData()
        {
            for (int row = 0; row < numCount; row++)
            {
                for (int col = 0; col < numCount; col++)
                {
                    gridInfo[row, col].Value = sudoku.SudokuGrid.getCellValue(col, row);
                    gridInfo[row, col].Weight = sudoku.GetCellWeight(row, col);
                    // Any nonzero value counts as locked here, whether it was a given or was
                    // entered later.
                    gridInfo[row, col].Locked = (sudoku.SudokuGrid.getCellValue(col, row) != 0);
                }
            }
        }
    }
}
