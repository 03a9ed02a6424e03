/*
 * Shows the result of a finished multiplayer room and updates the local player's rating and
 * experience. On load, the form reads every player's score for the room from Firebase and pairs it
 * with the room roster in MultiShareCode.roomUsers. It adds up the player's actual and expected
 * results against each opponent. It then writes the updated profile under users/{uid} and copies
 * the new values into ShareCode.currentUserData. Finally it sorts the roster and draws one row per
 * player into the ranking panel.
 */
using Sudoku16App.DAO;
using Sudoku16App.VO;
using Sudoku16App.Views;
using Firebase.Database.Query;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sudoku16App
{
    public partial class MultiResultForm : Form
    {
        /// <summary>
        /// Filled by the load handler with one entry per roster player who has a stored score, the
        /// local player included. CalcNewPvpRating reads its count, so the list must be filled
        /// before the rating is computed.
        /// </summary>
        private readonly List<MultiUserResult> userList = new List<MultiUserResult>();

        public MultiResultForm()
        {
            // Must run first, because the font and colour steps below change properties of
            // controls it creates.
            this.InitializeComponent();
            Program.InitializeFormDesign(this, 12f);
            this.SetControlsFont();
            this.SetControlsDesign();
        }

        private void SetControlsFont()
        {
            this.LblTitle.Font = Program.GetFont(18, FontStyle.Bold);
            this.LblMyScore.Font = Program.GetFont(12, FontStyle.Bold);
            this.LblMyNewRating.Font = Program.GetFont(12, FontStyle.Bold);
        }

        private void SetControlsDesign()
        {
            this.BtnConfirm.BackColor = Color.Pink;
        }

        private void BtnConfirm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private async void MultiResultForm_Load(object sender, EventArgs e)
        {
            // The form stays disabled across the awaits below so the confirm button cannot close
            // it in the middle of the update.
            this.Enabled = false;
            var myUID = ShareCode.authUser.LocalId;
            var userScores = await this.GetUsersScore();

            // A player missing from the room data scores 0. A rating of 2000 is used until the
            // player has at least one recorded match, and the same rule applies to opponents.
            var myScore = userScores.ContainsKey(myUID) ? userScores[myUID].score : 0;
            var myRating = (ShareCode.currentUserData.pvpMatched <= 0) ? 2000 : ShareCode.currentUserData.pvpRating;
            // Rank starts at 1 and rises once for each opponent with a strictly higher score, so
            // tied players share a rank: scores 50, 50 and 30 give ranks 1, 1 and 3.
            int myRank = 1;
            double mS = 0, mE = 0;

            userList.Clear();
            foreach (MultiShareCode.MultiUserData mud in MultiShareCode.roomUsers)
            {
                // Roster players with no score entry are neither listed nor counted as opponents.
                if (userScores.ContainsKey(mud.UserID))
                {
                    var curUser = userScores[mud.UserID];
                    var otherRating = (mud.MatchedCount <= 0) ? 2000 : mud.Rating;
                    this.userList.Add(new MultiUserResult()
                    {
                        Nickname = mud.Nickname,
                        Score = curUser.score,
                        Rating = otherRating
                    });

                    if (mud.UserID != myUID)
                    {
                        var otherScore = curUser.score;
                        // Each opponent adds 1 to mS for a win, 0.5 for a tie and 0 for a loss,
                        // while mE gains the expected result from CalcE. Against three opponents
                        // who are beaten, tied and lost to, mS is 1.5.
                        double score = 0.5;
                        int compare = myScore.CompareTo(otherScore);
                        if (compare > 0)
                        {
                            score = 1;
                        }
                        else if (compare < 0)
                        {
                            score = 0;
                        }

                        mS += score;                    // 승패 누적
                        mE += this.CalcE(myRating, otherRating);    // 승률 기대값 누적

                        if (otherScore > myScore) // 나보다 점수가 높으면 증가
                        {
                            myRank++;
                        }
                    }
                }
            }

            // 유저VO 가공
            var userVO = new UserWriteVO(ShareCode.currentUserData);
            // Experience grows in proportion to the score by a fixed factor and is clamped to 0,
            // so a negative score never removes experience.
            var addExp = Math.Max(Math.Pow(18.4011, 0.8) * myScore, 0);
            var networkTime = ShareCode.GetNetworkTime();
            var getUserDAO = new GetUserDAO();
            userVO.totalExp += addExp;
            // GetUserDAO first recomputes the stored exp rating against network time, and this
            // game's experience is added after that.
            userVO.expRating = getUserDAO.CalcExpRating(userVO.expRating, networkTime) + addExp;

            userVO.UpdatePvpRating(this.CalcNewPvpRating(myRating, mS, mE, myScore));
            // The profile is written before the in-memory copy below is updated, so a failed write
            // leaves ShareCode.currentUserData unchanged.
            await ShareCode.dbClient.Child("users").Child(myUID).PutAsync(userVO);

            // 결과창에 나타낼 새로운 값 가공
            var newRating = userVO.pvpRating;
            ShareCode.currentUserData.totalExp = userVO.totalExp;
            ShareCode.currentUserData.expRating = userVO.expRating;
            ShareCode.currentUserData.pvpRating = newRating;
            ShareCode.currentUserData.pvpMatched = userVO.pvpMatched;
            // Higher scores come first. Equal scores are ordered by ascending rating, so of two
            // players on 40 points, the one rated 1900 is listed above the one rated 2100.
            this.userList.Sort((MultiUserResult u1, MultiUserResult u2) =>
            {
                var compare = u1.Score.CompareTo(u2.Score);
                if (compare == 0) // 스코어가 같은경우는 레이팅으로 서열화
                {
                    return u1.Rating.CompareTo(u2.Rating);
                }
                else
                {
                    return u2.Score.CompareTo(u1.Score);
                }
            });
            var level = getUserDAO.GetPvpRatingLevel(newRating, userVO.pvpMatched);
            // The colour is looked up by the level index that GetPvpRatingLevel returns for the
            // new rating and match count.
            var color = ShareCode.PVP_RATING_COLORS[level];

            this.LblMyNewRating.Text = $"{(int)newRating}";
            this.LblMyScore.Text = $"{myScore:F1}점 ({myRank}위)";
            this.LblMyNewRating.ForeColor = ShareCode.ParseColorCode(0xFF, color);
            this.ShowRankList();
            this.Enabled = true;
        }

        private void ShowRankList()
        {
            for (int rank = 0; rank < this.userList.Count; rank++)
            {
                var user = this.userList[rank];
                var listView = new MultiResultUserView();

                // Rows are stacked by their own height, so row n starts n heights down. The shown
                // rank is one-based and follows sorted order, unlike myRank, which gives tied
                // players the same place.
                listView.Top = listView.Height * rank;
                listView.SetUserData(rank + 1, user.Nickname, user.Score);

                this.PnlMultiResultRanking.Controls.Add(listView);
            }
        }

        private double CalcNewPvpRating(double myRating, double mS, double mE, double myScore)
        {
            // The number of opponents is the listed players minus one, with a floor of one: four
            // players give 3, while one or none give 1, so the division below never divides by
            // zero.
            int opponentCount = Math.Max(this.userList.Count, 2) - 1;
            double kFactor = Math.Sqrt(4011d / opponentCount);
            // A signed fifth root of the score is added on top of the rating change: a score of 32
            // adds 2 and a score of -32 subtracts 2. The K factor shrinks as the number of
            // opponents grows.
            double formulaScore = Math.Pow(Math.Abs(myScore), 0.2) * Math.Sign(myScore);
            return myRating + (kFactor * (mS - mE)) + formulaScore;
        }

        private double CalcE(double myRating, double otherRating)
        {
            var ratingScale = Math.Pow(20184011.0, 0.4);
            // Logistic expected result: equal ratings give 1/(1+10^0) = 0.5, and a higher opponent
            // rating pushes the value toward 0.
            return 1 / (1 + Math.Pow(10, (otherRating - myRating) / ratingScale));
        }

        // 멀티유저 점수 불러오기
        private async System.Threading.Tasks.Task<Dictionary<string, MultiUserFireVO>> GetUsersScore()
        {
            // Keys are the child keys under the room's users node, which the load handler matches
            // against each roster player's UserID.
            var result = new Dictionary<string, MultiUserFireVO>();
            var roomID = MultiShareCode.MultiPlayIntent.RoomID;
            var firebaseObjects = await ShareCode.dbClient
                .Child("matches")
                .Child(roomID)
                .Child("roomData")
                .Child("users")
                .OnceAsync<MultiUserFireVO>();

            foreach (var firebaseObject in firebaseObjects)
            {
                result.Add(firebaseObject.Key, firebaseObject.Object);
            }

            return result;
        }

        /// <summary>
        /// Display-only record for one ranking row, sorted and drawn by the load handler.
        /// </summary>
        private class MultiUserResult
        {
            internal string Nickname { get; set; }
            internal double Score { get; set; }
            internal double Rating { get; set; }
        }
    }
}
