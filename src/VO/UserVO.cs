/*
 * User profile holding nickname, experience, ratings, PvP match count, comment, profile image,
 * hint coupons and last attendance. The read form carries lastPlayed as a long. The write form
 * sends a ServerTimestamp under that same key instead.
 */
using Newtonsoft.Json;

using static ShareCode;

namespace Sudoku16App.VO
{
    public class UserBaseVO
    {
        public string nickname;
        // point
        public double totalExp;
        public double expRating;
        public double pvpRating;
        public int pvpMatched;
        // status message
        public string comment;
        public string profileImage;
        // item
        public int hintCoupon;
        // etc
        public long lastAttended;

        /// <summary>
        /// Replaces the rating and counts one more match, so each call records exactly one match.
        /// </summary>
        public void UpdatePvpRating(double rating)
        {
            pvpRating = rating;
            pvpMatched++;
        }
    }

    public class UserReadVO : UserBaseVO
    {
        public long lastPlayed;
    }

    public class UserWriteVO : UserBaseVO
    {
        // 쓰기 작업에서는 timestamp 가 아니라 lastPlayed 필드에 기록됨
        [JsonProperty("lastPlayed")] 
        public ServerTimestamp TimestampPlaceHolder { get; } = new ServerTimestamp();

        public UserWriteVO()
        {
        }

        /// <summary>
        /// Copies every base field. lastPlayed is not part of the base class and is sent through
        /// the ServerTimestamp placeholder instead.
        /// </summary>
        public UserWriteVO(UserBaseVO user)
        {
            this.nickname = user.nickname;
            this.totalExp = user.totalExp;
            this.expRating = user.expRating;
            this.pvpRating = user.pvpRating;
            this.pvpMatched = user.pvpMatched;
            this.comment = user.comment;
            this.profileImage = user.profileImage;
            this.hintCoupon = user.hintCoupon;
            this.lastAttended = user.lastAttended;
        }
    }
}
