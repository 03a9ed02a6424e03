/*
 * Pairs a snapshot's ID with its read-side metadata.
 */
using Newtonsoft.Json.Linq;

namespace Sudoku16App.VO
{
    public class SnapshotMetadataVO
    {
        public string SnapshotID { get; set; }
        public SudokuSnapshotInfoReadVO SnapshotMeta { get; set; }
    }
}
