/*
 * Holds puzzle-generation settings: blank, odd/even and group cell rates with their levels, grid
 * format, block size and a seed. The constructor sets the defaults and leaves the three rates at
 * zero.
 */
using diuf.sudoku16;

namespace Sudoku16App.Share
{
    public class SudokuSettings
    {
        public int BlankCellRate { get; set; }
        public int BlankCellRateLevel { get; set; }

        public int OddEvenCellRate { get; set; }
        public int OddEvenCellRateLevel { get; set; }

        public int GroupCellRate { get; set; }
        public int GroupCellRateLevel { get; set; }

        public int SudokuFormat { get; set; }
        public int SudokuBlockSize { get; set; }

        public long RandomSudokuSeed { get; set; }

        /*
         *  Device save data
         *  do not use in server side
         */
        public string AutoLogininfo { get; set; }

        public SudokuSettings()
        {
            BlankCellRateLevel = 2;
            OddEvenCellRateLevel = 3;
            GroupCellRateLevel = 3;

            SudokuFormat = 0;
            SudokuBlockSize = 0;

            // Fixed default, so every freshly built settings object carries the same seed until it
            // is changed.
            RandomSudokuSeed = 20184011;
        }
    }
}
