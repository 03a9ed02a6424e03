/*
 * Reads the signed-in user's record and turns experience and rating numbers into display levels.
 * Refresh loads users/{LocalId} once and stores it in ShareCode.currentUserData. GetLevelExp falls
 * back to that record when given no experience value, so Refresh must have run first in that case.
 * GetLevelExp walks the shared ShareCode.levelEXPs table, GetExpRatingLevel uses only the length
 * of ShareCode.EXP_RATING_LEVELS, and CalcExpRating reads the local clock.
 */
using Firebase.Database;
using Firebase.Database.Query;
using Sudoku16App.VO;
using System;
using System.Threading.Tasks;

namespace Sudoku16App.DAO
{
    public class GetUserDAO
    {
        /// <summary>
        /// Result of GetLevelExp; its values are set once through the constructor, because the
        /// setters are private.
        /// </summary>
        public class ExpPerResult
        {
            public int Level { get; private set; }
            public double ExpPer { get; private set; }
            public int ColorCode { get; private set; }

            public ExpPerResult(int level, double expPer, int colorCode)
            {
                Level = level;
                ExpPer = expPer;
                ColorCode = colorCode;
            }
        }

        // Refresh User Data in Memory
        public async Task Refresh()
        {
            // Requires ShareCode.authUser to be set; its LocalId selects the record under users.
            string userId = ShareCode.authUser.LocalId;

            var userData = await ShareCode.dbClient.Child("users")
            .Child(userId)
            .OnceSingleAsync<UserReadVO>();

            // Replaces the shared reference wholesale, so code still holding the previous object
            // keeps the old data.
            ShareCode.currentUserData = userData;
        }

        // Convert EXP to Level
        public ExpPerResult GetLevelExp(double? plainExp)
        {
            int level = 0;
            double expPer;

            // A null argument means the cached user's totalExp is used, which needs Refresh to
            // have filled currentUserData.
            double totalExp = plainExp ?? ShareCode.currentUserData.totalExp;
            double cumulativeExpMin = 0;
            double cumulativeExpMax = 0;
            // Placeholder whose ColorCode is returned when not even the first table entry is
            // reached.
            ShareCode.LevelExp reachedLevelExp = new ShareCode.LevelExp(0, default(int));

            // Search Level
            foreach (ShareCode.LevelExp levelExp in ShareCode.levelEXPs)
            {
                // Each entry holds the experience needed for that one level, so the running sum is
                // the cumulative threshold. For example, entries 100, 200, 300 with totalExp 250
                // pass 100 (level 1, min 100) and then stop at 300.
                cumulativeExpMax += levelExp.Exp;
                if (totalExp >= cumulativeExpMax)
                {
                    cumulativeExpMin = cumulativeExpMax;
                    reachedLevelExp = levelExp;
                    level++;
                }
                else
                {
                    break;
                }
            }
            // Every threshold was passed, so level is pinned to the table length and progress
            // reports 0.
            if (level >= ShareCode.levelEXPs.Length)
            {
                level = ShareCode.levelEXPs.Length;
                expPer = 0.0;
            }
            else
            {
                // Calc percentage of next level
                double nextLevelExp = ShareCode.levelEXPs[level].Exp;
                // Progress through the next level's span: continuing the example, (250 - 100) /
                // 200 = 0.75. The clamps keep the result within 0 to 1.
                expPer = (totalExp - cumulativeExpMin) / nextLevelExp;
                if (expPer < 0.0) expPer = 0.0;
                if (expPer > 1.0) expPer = 1.0;
            }
            return new ExpPerResult(level, expPer, reachedLevelExp.ColorCode);
        }

        public int GetExpRatingLevel(double? plainRating)
        {
            // A null rating counts as 0, which always falls below the first threshold and gives
            // level 1.
            double rating = plainRating ?? 0;
            int ratingLevel = ShareCode.EXP_RATING_LEVELS.Length;
            double threshold = Math.Sqrt(20184011.0);

            double growth = 1.4;

            if (rating < threshold)
            {
                return 1;
            }
            // Each step multiplies the threshold by growth and then lowers growth by 0.012. The
            // second threshold is the first times 1.4, the third is that times 1.388, and so on. A
            // rating past every checked threshold gets ratingLevel.
            for (int i = 2; i < ratingLevel; i++)
            {
                threshold *= growth;
                growth -= 0.012;
                if (rating < threshold)
                {
                    return i;
                }
            }
            return ratingLevel;
        }

        public double CalcExpRating(double plain, long lastPlayed)
        {
            double decayRate = 0.961436771110747822516123101669;
            DateTime today = System.DateTime.Now.Date;
            DateTime last = DateTimeOffset.FromUnixTimeMilliseconds(lastPlayed).LocalDateTime.Date;
            // The gap counts local calendar days, not elapsed 24-hour spans. It is clamped to
            // 0..28, so a future timestamp adds no boost and decay stops after four weeks. For
            // example, last played three days ago returns plain * decayRate^3.
            int gap = (today - last).Days;
            if (gap < 0) gap = 0;
            if (gap > 7 * 4) gap = 7 * 4;

            return plain * Math.Pow(decayRate, gap);
        }

        public int GetPvpRatingLevel(double? plainRating, int matchedCount)
        {
            // No matches means unrated: 0 is returned before the rating is looked at.
            if (matchedCount == 0)
            {
                return 0;
            }
            double rating = plainRating ?? 0;
            double baseRating = 2000;

            double pow = 1.4;
            double delta = Math.Pow(18.4011, pow);

            double[] multipliers = { 1.11, 2.21, 3.3, 4.38, 5.45, 6.51, 7.56, 8.6, 9.63 };

            int level = 1;
            // The multipliers ascend, so counting the thresholds baseRating + delta * multiplier
            // that the rating reaches gives a level from 1 (below the first) to 10 (at or above
            // the last).
            foreach (double multiplier in multipliers)
            {
                if (rating >= baseRating + delta * multiplier)
                {
                    level++;
                }
            }
            return level;
        }
    }
}
