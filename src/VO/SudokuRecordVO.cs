/*
 * Game record with user, puzzle seeds, block size, type, score and record time. The write form
 * sends a ServerTimestamp under "timestamp", while the read form receives that key as a long.
 */
using Newtonsoft.Json;

using static ShareCode;

namespace Sudoku16App.VO
{
    public class SudokuRecordBaseVO
    {
        public string userID;
        public long randomSeed;
        public string sudokuSeed;
        /// <summary>
        /// These defaults, blockSize 1 and sudokuType -1, stay in place when the fields are never
        /// set.
        /// </summary>
        public int blockSize = 1;
        public int sudokuType = -1;
        public double score;
        public long recordTime;
    }

    public class SudokuRecordWriteVO : SudokuRecordBaseVO
    {
        [JsonProperty("timestamp")]
        public ServerTimestamp TimestampPlaceHolder { get; } = new ServerTimestamp();
    }

    public class SudokuRecordReadVO : SudokuRecordBaseVO
    {
        public long timestamp;
    }
}
