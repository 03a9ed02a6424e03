/*
 * Flat room summary for listing: ID, name, leader, capacity, current user count, password and
 * playing flag.
 */
namespace Sudoku16App.VO
{
    public class MultiRoomMetaVO
    {
        public string RoomID { get; set; }
        public string RoomName { get; set; }
        public string LeaderID { get; set; }
        public int MaxUsers { get; set; }
        public int CurrentUsers { get; set; }
        public string Password { get; set; }
        public bool Playing { get; set; }
    }
}
