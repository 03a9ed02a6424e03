/*
 * Multiplayer room record: name, capacity, password, leader, users keyed by user ID, playing flag
 * and puzzle data. GetMyUserData returns the users entry whose key equals the signed-in user's
 * LocalId.
 */
using Sudoku16App.Generator;
using Sudoku16App.Share;
using System.Collections.Generic;

namespace Sudoku16App.VO
{
    public class MultiRoomMetaFireVO
    {
        public RoomDataFire roomData;

        public class RoomDataFire
        {
            public string roomName;
            public int maxUser;
            public string password;
            public string leader;
            public Dictionary<string, MultiUserFireVO> users;
            public bool playing;
            public MultiSudokuVO sudokuData;

            public MultiUserFireVO GetMyUserData()
            {
                string myID = ShareCode.authUser.LocalId;
                foreach (var pair in users)
                {
                    if (pair.Key == myID)
                    {
                        return pair.Value;
                    }
                }

                // Reached when no key matches, including when the dictionary is empty, so callers
                // must handle null.
                return null;
            }
        }
    }

}
