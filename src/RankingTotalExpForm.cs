/*
 * Shows a paged ranking of users from the Firebase "users" path ordered by total experience,
 * highest first. The load button resets the list and fetches the first page, and load more fetches
 * the next page at or below the last total seen. GetRankingData queries from beforeScore down,
 * sorts the result and appends users not yet listed, while AddRankData creates row views only for
 * the newly appended users. There is no time span, and each load makes a single query.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Sudoku16App.VO;
using Sudoku16App.Views;
using Sudoku16App.DAO;
using Firebase.Database.Query;
using static ShareCode;

namespace Sudoku16App
{
    public class RankingTotalExpForm : Form
    {
        /// <summary>
        /// Users listed so far in rank order; index + 1 is the rank.
        /// </summary>
        private readonly List<UserReadVO> rankingList = new List<UserReadVO>();
        /// <summary>
        /// Firebase keys of listed users, used to skip users fetched again at the boundary total.
        /// </summary>
        private readonly List<string> uidList = new List<string>();
        private int start;
        /// <summary>
        /// Total experience of the last user fetched, the inclusive upper bound of the next query;
        /// starts at int.MaxValue so the first query begins at the top.
        /// </summary>
        private double beforeScore = int.MaxValue;

        private System.ComponentModel.IContainer components = null;
        private Label LblTitle;
        private Panel PnlRankingList;
        private Button BtnLoadRanking;
        private Button BtnLoadMore;

        public RankingTotalExpForm()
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
        /// Creates rows only for entries from start onward, then advances start, so each user gets
        /// one row.
        /// </summary>
        private void AddRankData()
        {
            for (int i = start; i < rankingList.Count; i++)
            {
                UserReadVO user = rankingList[i];

                RankingTotalExpView ranking = new RankingTotalExpView();
                // Adding the scroll offset, which is zero or negative, keeps new rows aligned with
                // rows already placed when the panel is scrolled.
                ranking.Top = ranking.Height * i + PnlRankingList.AutoScrollPosition.Y;
                ranking.SetRankData(i + 1, user);
                ranking.UserInfoClick += new RankingTotalExpView.UserInfoEventHandler(ShowUserInfoDialog);

                PnlRankingList.Controls.Add(ranking);
            }

            start = rankingList.Count;
        }

        /// <summary>
        /// Clears paging state and rows so the ranking starts again from the highest total.
        /// </summary>
        private async void BtnShowRanking_Click(object sender, EventArgs e)
        {
            rankingList.Clear();
            uidList.Clear();
            beforeScore = int.MaxValue;
            start = 0;
            Program.ClearRows(PnlRankingList);

            await LoadRanking();
        }

        private async void BtnLoadMore_Click(object sender, EventArgs e)
        {
            await LoadRanking();
        }

        /// <summary>
        /// The form stays disabled during the fetch so overlapping loads cannot change beforeScore
        /// and the lists at once; after an error AddRankData still runs and shows whatever was
        /// appended.
        /// </summary>
        private async Task LoadRanking()
        {
            this.Enabled = false;

            try
            {
                await GetRankingData();
            }
            catch (Exception)
            {
                ShowNoticeWarningMessageBox("순위를 불러오는 중 오류가 발생했습니다.");
            }
            AddRankData();

            this.Enabled = true;
        }

        private async Task GetRankingData()
        {
            // The bound includes beforeScore, so users tied at the previous page's last total are
            // not lost. Those already listed at it are fetched again and skipped below, so the
            // limit takes ten more than them.
            var query = dbClient.Child("users")
                    .OrderBy("totalExp")
                    .EndAt(beforeScore)
                    .LimitToLast(10 + rankingList.Count(u => u.totalExp == beforeScore));

            // Example: if three listed users share the boundary total, the limit is 13, so up to
            // ten users beyond them can come back.
            var data = await query.OnceAsync<UserReadVO>();

            List<Firebase.Database.FirebaseObject<UserReadVO>> dataList = data.ToList();
            // Highest total first; on equal totals, the higher value from CalcExpRating over
            // expRating and lastPlayed comes first.
            dataList.Sort(delegate (Firebase.Database.FirebaseObject<UserReadVO> o1, Firebase.Database.FirebaseObject<UserReadVO> o2)
            {
                UserReadVO d1 = o1.Object, d2 = o2.Object;
                if (d1.totalExp.CompareTo(d2.totalExp) == 0)
                {
                    double rating1 = new GetUserDAO().CalcExpRating(d1.expRating, d1.lastPlayed);
                    double rating2 = new GetUserDAO().CalcExpRating(d2.expRating, d2.lastPlayed);
                    return rating2.CompareTo(rating1);
                }
                return d2.totalExp.CompareTo(d1.totalExp);
            });

            foreach (var item in dataList)
            {
                // After the loop beforeScore holds the lowest total in the batch, including users
                // skipped as repeats.
                beforeScore = item.Object.totalExp;
                string uid = item.Key;
                if (uidList.Contains(uid)) continue;
                uidList.Add(uid);
                rankingList.Add(item.Object);
            }
        }

        /// <summary>
        /// ShowDialog does not dispose the form, so it is disposed here once the dialog closes.
        /// </summary>
        private void ShowUserInfoDialog(UserReadVO user)
        {
            UserInfoForm form = new UserInfoForm();
            form.SetUser(user);
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Yes lets the close proceed and shows the form popped from formList; No cancels it.
        /// </summary>
        private void RankingTotalExpForm_FormClosing(object sender, FormClosingEventArgs e)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RankingTotalExpForm));
            this.LblTitle = new Label();
            this.PnlRankingList = new Panel();
            this.BtnLoadRanking = new Button();
            this.BtnLoadMore = new Button();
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
            this.LblTitle.Text = "순위 조회 (누적 경험치)";
            this.LblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // PnlRankingList
            // 
            this.PnlRankingList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.PnlRankingList.AutoScroll = true;
            this.PnlRankingList.Location = new Point(12, 150);
            this.PnlRankingList.Name = "PnlRankingList";
            this.PnlRankingList.Size = new Size(984, 510);
            this.PnlRankingList.TabIndex = 3;
            // 
            // BtnLoadRanking
            // 
            this.BtnLoadRanking.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.BtnLoadRanking.Location = new Point(12, 80);
            this.BtnLoadRanking.Name = "BtnLoadRanking";
            this.BtnLoadRanking.Size = new Size(984, 64);
            this.BtnLoadRanking.TabIndex = 1;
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
            this.BtnLoadMore.TabIndex = 2;
            this.BtnLoadMore.Text = "더 불러오기";
            this.BtnLoadMore.UseVisualStyleBackColor = true;
            this.BtnLoadMore.Click += new EventHandler(this.BtnLoadMore_Click);
            // 
            // RankingTotalExpForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Ivory;
            this.ClientSize = new Size(1008, 761);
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
            this.Name = "RankingTotalExpForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new FormClosingEventHandler(this.RankingTotalExpForm_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
