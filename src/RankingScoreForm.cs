/*
 * Shows a paged ranking of single-game records from the Firebase "records" path, highest score
 * first, limited to today, this week or all time by the checked radio button. The load button
 * resets all paging state and fetches from the top, while the load-more button continues from
 * where the last fetch stopped. LoadRanking calls GetRankingData repeatedly; each call reads
 * records at or below beforeScore, keeps each user's first in-span record, and moves beforeScore
 * and beforeCount on for the next query. AddRankData then turns only the entries added since its
 * last call into row views. Choosing another span clears everything, since the paging cursor
 * belongs to one span.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Sudoku16App.VO;
using Sudoku16App.Views;
using Firebase.Database.Query;
using static ShareCode;

namespace Sudoku16App
{
    public class RankingScoreForm : Form
    {
        /// <summary>
        /// Records chosen as rows, in rank order; index + 1 is the rank shown.
        /// </summary>
        private readonly List<SudokuRecordReadVO> rankingList = new List<SudokuRecordReadVO>();
        /// <summary>
        /// Maps each listed user ID to its nickname; a user already in it gets no further row, so
        /// each user appears once.
        /// </summary>
        private readonly Dictionary<string, string> uidList = new Dictionary<string, string>();
        /// <summary>
        /// Index in rankingList of the first entry that has no row view yet.
        /// </summary>
        private int start;
        /// <summary>
        /// Score of the last record fetched, used as the query's inclusive upper bound;
        /// int.MaxValue before the first fetch so the first query starts from the top score.
        /// </summary>
        private double beforeScore = int.MaxValue;
        /// <summary>
        /// How many records fetched so far have the score beforeScore.
        /// </summary>
        private int beforeCount;

        private System.ComponentModel.IContainer components = null;
        private Label LblTitle;
        private Panel PnlRankingList;
        private Button BtnLoadRanking;
        private Button BtnLoadMore;
        private TableLayoutPanel PnlTimeSpan;
        private RadioButton RdoTotalSpan;
        private RadioButton RdoDailySpan;
        private RadioButton RdoWeeklySpan;

        public RankingScoreForm()
        {
            InitializeComponent();

            Program.InitializeFormDesign(this, 9.0f);

            SetControlsFont();
            SetControlsDesign();
        }

        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18.0f, FontStyle.Bold);
        }

        private void SetControlsDesign()
        {
            BtnLoadRanking.BackColor = Color.Pink;
            BtnLoadMore.BackColor = Color.LightGreen;
        }

        private DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void ShowNoticeWarningMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Adds a view for each entry from start onward and then moves start to the end, so
        /// repeated calls never duplicate rows.
        /// </summary>
        private void AddRankData()
        {
            for (int i = start; i < rankingList.Count; i++)
            {
                SudokuRecordReadVO record = rankingList[i];

                RankingScoreView ranking = new RankingScoreView();
                // AutoScrollPosition.Y is zero or negative once the panel is scrolled, so adding
                // it places row i at its slot in the panel's content rather than relative to the
                // visible area.
                ranking.Top = ranking.Height * i + PnlRankingList.AutoScrollPosition.Y;
                ranking.SetRankData(i + 1, record);
                if (uidList.ContainsKey(record.userID))
                {
                    ranking.SetNickname(uidList[record.userID]);
                }
                ranking.UserInfoClick += new RankingScoreView.UserInfoEventHandler(ShowUserInfoDialog);

                PnlRankingList.Controls.Add(ranking);
            }

            start = rankingList.Count;
        }

        /// <summary>
        /// Resets every paging field and the panel so the fetch starts over from the top score.
        /// </summary>
        private async void BtnShowRanking_Click(object sender, EventArgs e)
        {
            rankingList.Clear();
            uidList.Clear();
            beforeScore = int.MaxValue;
            beforeCount = 0;
            start = 0;
            Program.ClearRows(PnlRankingList);

            await LoadRanking();
        }

        private async void BtnLoadMore_Click(object sender, EventArgs e)
        {
            await LoadRanking();
        }

        /// <summary>
        /// The whole form is disabled until the load ends, so another click cannot start a second
        /// load that shares beforeScore, beforeCount and the lists.
        /// </summary>
        private async Task LoadRanking()
        {
            this.Enabled = false;

            DateTime dateTimeNow = DateTimeOffset.FromUnixTimeMilliseconds(GetNetworkTime()).LocalDateTime.Date;
            // Days since Monday: Wednesday gives (3 - 1 + 7) % 7 = 2, Sunday gives (0 - 1 + 7) % 7
            // = 6.
            int dayOfWeekIndex = ((int)dateTimeNow.DayOfWeek - (int)DayOfWeek.Monday + 7) % 7;

            long daySpan = new DateTimeOffset(dateTimeNow).ToUnixTimeMilliseconds();
            // Local midnight of this week's Monday in milliseconds; daySpan above is local
            // midnight today.
            long weekSpan = new DateTimeOffset(dateTimeNow.Subtract(new TimeSpan(dayOfWeekIndex, 0, 0, 0))).ToUnixTimeMilliseconds();

            // Number of new rows still wanted in this load.
            int limitCount = 10;
            try
            {
                while (limitCount > 0)
                {
                    RankingLoadResultData data;
                    if (RdoDailySpan.Checked)
                    {
                        data = await GetRankingData(daySpan, limitCount);
                    }
                    else if (RdoWeeklySpan.Checked)
                    {
                        data = await GetRankingData(weekSpan, limitCount);
                    }
                    else
                    {
                        // A lower bound of 0 lets every record with a non-negative timestamp
                        // through.
                        data = await GetRankingData(0, limitCount);
                    }
                    // No new record means none remain after the ones already fetched. Without
                    // this break the loop would never end.
                    if (data.ResultCount <= 0) break;
                    // Only records that became rows count toward the ten: if a query returns 10
                    // new records and 6 pass the filter, the next query asks for 4 more plus the
                    // repeated ties.
                    limitCount -= data.ValidCount;
                }
            }
            catch (Exception)
            {
                // Rows gathered before the error are still added below.
                ShowNoticeWarningMessageBox("순위를 불러오는 중 오류가 발생했습니다.");
            }
            AddRankData();

            this.Enabled = true;
        }

        /// <summary>
        /// Returns how many new records came back and how many were kept, and along the way adds
        /// kept records and nicknames to the lists and moves the paging cursor.
        /// </summary>
        private async Task<RankingLoadResultData> GetRankingData(long timeSpanAfter, int limitCount)
        {
            // The bound includes beforeScore, so records tied at the last fetched score are not
            // lost. Those already fetched at it come again and are counted out of ResultCount.
            var query = dbClient.Child("records")
                    .OrderBy("score")
                    .EndAt(beforeScore)
                    .LimitToLast(limitCount + beforeCount);

            var data = await query.OnceAsync<SudokuRecordReadVO>();

            List<SudokuRecordReadVO> records = new List<SudokuRecordReadVO>();
            foreach (var item in data)
            {
                records.Add(item.Object);
            }
            // Highest score first and, among equal scores, earliest timestamp first, so a user's
            // first record seen is their best and the last record holds the lowest score fetched.
            records.Sort(delegate (SudokuRecordReadVO o1, SudokuRecordReadVO o2)
            {
                if (o1.score.CompareTo(o2.score) != 0)
                {
                    return o2.score.CompareTo(o1.score);
                }
                return o1.timestamp.CompareTo(o2.timestamp);
            });

            // Starts negative so repeats are not counted: if the last batch ended with 2 records
            // at the bound and 12 come back, resultCount ends at 10.
            int resultCount = -beforeCount;
            int validCount = 0;
            foreach (var scoreData in records)
            {
                resultCount++;

                // The bound advances to every fetched record, including ones filtered out below,
                // and beforeCount keeps the next query from counting them again.
                beforeScore = scoreData.score;

                string userID = scoreData.userID;

                // Keeps only records inside the span whose user has no row yet; because of the
                // sort, that is each user's best in-span record.
                if (scoreData.timestamp >= timeSpanAfter && !uidList.ContainsKey(userID))
                {
                    // Each kept record costs one extra read, to fetch the nickname from "users".
                    uidList.Add(userID, await GetUserNickname(userID));
                    rankingList.Add(scoreData);

                    validCount++;
                }
            }
            // Example: a batch ending with scores 700, 650, 650 leaves beforeScore 650 and
            // beforeCount 2, so the next limit is raised by 2 for those two repeats.
            beforeCount = records.Count(record => record.score == beforeScore);
            return new RankingLoadResultData
            {
                ResultCount = resultCount,
                ValidCount = validCount
            };
        }

        private async Task<string> GetUserNickname(string userID)
        {
            UserReadVO userData = await dbClient.Child("users").Child(userID).OnceSingleAsync<UserReadVO>();
            // The null check yields a null nickname when no user object comes back.
            return userData?.nickname;
        }

        private void CmbTimeSpan_SelectedIndexChanged(object sender, EventArgs e)
        {
            rankingList.Clear();
            uidList.Clear();
            beforeScore = int.MaxValue;
            beforeCount = 0;
            start = 0;
            Program.ClearRows(PnlRankingList);
        }

        /// <summary>
        /// CheckedChanged fires both for the button being checked and for the one being unchecked;
        /// the Checked test makes only the newly chosen span reset the list.
        /// </summary>
        private void RdoDailySpan_CheckedChanged(object sender, EventArgs e)
        {
            if (RdoDailySpan.Checked)
            {
                rankingList.Clear();
                uidList.Clear();
                beforeScore = int.MaxValue;
                beforeCount = 0;
                start = 0;
                Program.ClearRows(PnlRankingList);
            }
        }

        private void RdoWeeklySpan_CheckedChanged(object sender, EventArgs e)
        {
            if (RdoWeeklySpan.Checked)
            {
                rankingList.Clear();
                uidList.Clear();
                beforeScore = int.MaxValue;
                beforeCount = 0;
                start = 0;
                Program.ClearRows(PnlRankingList);
            }
        }

        private void RdoTotalSpan_CheckedChanged(object sender, EventArgs e)
        {
            if (RdoTotalSpan.Checked)
            {
                rankingList.Clear();
                uidList.Clear();
                beforeScore = int.MaxValue;
                beforeCount = 0;
                start = 0;
                Program.ClearRows(PnlRankingList);
            }
        }

        private void ShowUserInfoDialog(string userid)
        {
            UserInfoForm form = new UserInfoForm();
            form.SetUser(userid);
            form.ShowDialog();
        }

        /// <summary>
        /// Answering Yes lets the form close and shows the form popped from formList; No cancels
        /// the close.
        /// </summary>
        private void RankingScoreForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var result = ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요?");
            if (result == DialogResult.Yes)
            {
                if (formList.Count > 0)
                {
                    formList.Pop().Show();
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RankingScoreForm));
            this.LblTitle = new Label();
            this.PnlRankingList = new Panel();
            this.BtnLoadRanking = new Button();
            this.BtnLoadMore = new Button();
            this.PnlTimeSpan = new TableLayoutPanel();
            this.RdoTotalSpan = new RadioButton();
            this.RdoDailySpan = new RadioButton();
            this.RdoWeeklySpan = new RadioButton();
            this.PnlTimeSpan.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblTitle
            // 
            this.LblTitle.BackColor = Color.DeepPink;
            this.LblTitle.Dock = DockStyle.Top;
            this.LblTitle.Font = new Font("맑은 고딕", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.LblTitle.ForeColor = Color.White;
            this.LblTitle.Location = new Point(0, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new Size(1008, 64);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "순위 조회 (단판 점수)";
            this.LblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // PnlRankingList
            // 
            this.PnlRankingList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.PnlRankingList.AutoScroll = true;
            this.PnlRankingList.Location = new Point(12, 150);
            this.PnlRankingList.Name = "PnlRankingList";
            this.PnlRankingList.Size = new Size(984, 510);
            this.PnlRankingList.TabIndex = 4;
            // 
            // BtnLoadRanking
            // 
            this.BtnLoadRanking.Location = new Point(518, 80);
            this.BtnLoadRanking.Name = "BtnLoadRanking";
            this.BtnLoadRanking.Size = new Size(150, 64);
            this.BtnLoadRanking.TabIndex = 2;
            this.BtnLoadRanking.Text = "조회하기";
            this.BtnLoadRanking.UseVisualStyleBackColor = true;
            this.BtnLoadRanking.Click += new EventHandler(this.BtnShowRanking_Click);
            // 
            // BtnLoadMore
            // 
            this.BtnLoadMore.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.BtnLoadMore.Location = new Point(12, 680);
            this.BtnLoadMore.Name = "BtnLoadMore";
            this.BtnLoadMore.Size = new Size(984, 64);
            this.BtnLoadMore.TabIndex = 3;
            this.BtnLoadMore.Text = "더 불러오기";
            this.BtnLoadMore.UseVisualStyleBackColor = true;
            this.BtnLoadMore.Click += new EventHandler(this.BtnLoadMore_Click);
            // 
            // PnlTimeSpan
            // 
            this.PnlTimeSpan.ColumnCount = 3;
            this.PnlTimeSpan.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.PnlTimeSpan.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.PnlTimeSpan.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            this.PnlTimeSpan.Controls.Add(this.RdoTotalSpan, 2, 0);
            this.PnlTimeSpan.Controls.Add(this.RdoDailySpan, 0, 0);
            this.PnlTimeSpan.Controls.Add(this.RdoWeeklySpan, 1, 0);
            this.PnlTimeSpan.Location = new Point(12, 80);
            this.PnlTimeSpan.Name = "PnlTimeSpan";
            this.PnlTimeSpan.RowCount = 1;
            this.PnlTimeSpan.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.PnlTimeSpan.Size = new Size(500, 64);
            this.PnlTimeSpan.TabIndex = 1;
            // 
            // RdoTotalSpan
            // 
            this.RdoTotalSpan.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.RdoTotalSpan.AutoSize = true;
            this.RdoTotalSpan.Location = new Point(335, 3);
            this.RdoTotalSpan.Name = "RdoTotalSpan";
            this.RdoTotalSpan.Size = new Size(162, 58);
            this.RdoTotalSpan.TabIndex = 3;
            this.RdoTotalSpan.TabStop = true;
            this.RdoTotalSpan.Text = "전체 기간";
            this.RdoTotalSpan.UseVisualStyleBackColor = true;
            this.RdoTotalSpan.CheckedChanged += new EventHandler(this.RdoTotalSpan_CheckedChanged);
            // 
            // RdoDailySpan
            // 
            this.RdoDailySpan.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.RdoDailySpan.AutoSize = true;
            this.RdoDailySpan.Location = new Point(3, 3);
            this.RdoDailySpan.Name = "RdoDailySpan";
            this.RdoDailySpan.Size = new Size(160, 58);
            this.RdoDailySpan.TabIndex = 1;
            this.RdoDailySpan.TabStop = true;
            this.RdoDailySpan.Text = "오늘\r\n(매일 0시 갱신)";
            this.RdoDailySpan.UseVisualStyleBackColor = true;
            this.RdoDailySpan.CheckedChanged += new EventHandler(this.RdoDailySpan_CheckedChanged);
            // 
            // RdoWeeklySpan
            // 
            this.RdoWeeklySpan.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.RdoWeeklySpan.AutoSize = true;
            this.RdoWeeklySpan.Location = new Point(169, 3);
            this.RdoWeeklySpan.Name = "RdoWeeklySpan";
            this.RdoWeeklySpan.Size = new Size(160, 58);
            this.RdoWeeklySpan.TabIndex = 2;
            this.RdoWeeklySpan.TabStop = true;
            this.RdoWeeklySpan.Text = "주간\r\n(매주 월요일 0시 갱신)";
            this.RdoWeeklySpan.UseVisualStyleBackColor = true;
            this.RdoWeeklySpan.CheckedChanged += new EventHandler(this.RdoWeeklySpan_CheckedChanged);
            // 
            // RankingScoreForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Ivory;
            this.ClientSize = new Size(1008, 761);
            this.Controls.Add(this.PnlTimeSpan);
            this.Controls.Add(this.BtnLoadMore);
            this.Controls.Add(this.BtnLoadRanking);
            this.Controls.Add(this.PnlRankingList);
            this.Controls.Add(this.LblTitle);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1024, 800);
            this.MinimumSize = new Size(1024, 800);
            this.Name = "RankingScoreForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new FormClosingEventHandler(this.RankingScoreForm_FormClosing);
            this.PnlTimeSpan.ResumeLayout(false);
            this.PnlTimeSpan.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// ResultCount is the number of new records a query returned. ValidCount is how many of
        /// them became rows.
        /// </summary>
        private class RankingLoadResultData
        {
            internal int ResultCount
            {
                get;
                set;
            }

            internal int ValidCount
            {
                get;
                set;
            }
        }
    }
}
