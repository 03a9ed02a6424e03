/*
 * Saved puzzle snapshot with alias, size-unit text and data. The write form sends a
 * ServerTimestamp under "timestamp", and the read form gets that key as a long.
 */
using Newtonsoft.Json;

using static ShareCode;

namespace Sudoku16App.VO
{
    public class SudokuSnapshotInfoBaseVO
    {
        public string alias;
        public string sizeUnit;
        public string snapshotData;
        public int sudokuType = -1;
    }

    public class SudokuSnapshotInfoReadVO : SudokuSnapshotInfoBaseVO
    {
        public long timestamp;
    }

    public class SudokuSnapshotInfoWriteVO : SudokuSnapshotInfoBaseVO
    {
        [JsonProperty("timestamp")]
        public ServerTimestamp TimestampPlaceHolder { get; } = new ServerTimestamp();
    }
}
