/*
 * Item change record holding user, item name, amount and details, serialized with a
 * ServerTimestamp under the JSON key "timestamp".
 */
using Newtonsoft.Json;

using static ShareCode;

namespace Sudoku16App.VO
{
    public class ItemHistoryFireVO
    {
        public string userID;
        public string itemName;
        public int amount;
        public string details;

        [JsonProperty("timestamp")]
        public ServerTimestamp TimestampPlaceHolder { get; } = new ServerTimestamp();
    }
}
