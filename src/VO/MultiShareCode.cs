/*
 * Static multiplayer state shared across the process: the current room data, this user's state and
 * the room's user list. MultiPlayIntent holds a chosen puzzle type and room ID until ResetData
 * sets both back to null.
 */
using diuf.sudoku16.io;
using Sudoku16App.Generator;
using System.Collections.Generic;

namespace Sudoku16App.VO
{
    public class MultiShareCode
    {
        public static MultiRoomMetaFireVO roomData;
        public static MultiUserFireVO myVO;
        /// <summary>
        /// Starts as an empty list rather than null, so it can be iterated before any room data is
        /// loaded.
        /// </summary>
        public static List<MultiUserData> roomUsers = new List<MultiUserData>();

        public class MultiUserData
        {
            public string UserID { get; set; }
            public MultiUserFireVO UserData { get; set; }
            public string Nickname { get; set; }
            public double Rating { get; set; }
            public int MatchedCount {get; set; }
        }

        public static class MultiPlayIntent
        {
            public static SudokuType SelectedSudoku { get; set; }
            public static string RoomID { get; set; }

            public static void ResetData()
            {
                SelectedSudoku = null;
                RoomID = null;
            }
        }
    }
}
