/*
 * Shows users ranked by expRating, highest first, with ties ordered by totalExp, loading up to ten
 * new users per page. GetRankingData queries Firebase for users at or below beforeScore, sorts the
 * page locally, skips keys already in uidList and appends the rest to rankingList. AddRankData
 * then adds a row for every entry from start onward. The load button resets this state and the
 * load-more button continues from it; both run through LoadRanking, which disables the form while
 * it works.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Firebase.Database;
using Firebase.Database.Query;
using Sudoku16App.VO;
using Sudoku16App.Views;

namespace Sudoku16App
{
	/// <summary>
	/// 순위 조회 (경험치 등급) 폼
	/// 경험치 등급(expRating)을 내림차순으로 조회함.
	/// 닉네임, 경험치 등급, 총 경험치를 출력함.
	/// 등급이 동일하다면 총 경험치 내림차순
	/// </summary>
	public class RankingExpRatingForm : Form
	{
		/// <summary>
		/// Every user loaded since the last reset, in display order.
		/// </summary>
		private readonly List<UserReadVO> rankingList = new List<UserReadVO>();
        /// <summary>
        /// Keys of the loaded users, used to drop users fetched again at a tie boundary.
        /// </summary>
        private readonly List<string> uidList = new List<string>();

		/// <summary>
		/// Lowest expRating seen so far; the start value lets the first query reach every user.
		/// </summary>
		private double beforeScore = int.MaxValue;
        private int start = 0;

		private System.ComponentModel.IContainer components = null;
		private Label LblTitle;
		private Panel PnlRankingList;
		private Button BtnLoadRanking;
		private Button BtnLoadMore;
		private Label LblEditWarning;

		public RankingExpRatingForm()
		{
			InitializeComponent();
			Program.InitializeFormDesign(this, 9.0F);
			SetControlsFont();
			SetControlsDesign();
		}

		private void SetControlsFont()
		{
			LblTitle.Font = Program.GetFont(18.0F, FontStyle.Bold);
			LblEditWarning.Font = Program.GetFont(12.0F, FontStyle.Bold);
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
		/// 랭킹 데이터를 추가함
		/// </summary>
		private void AddRankData()
		{
			for (int i = start; i < rankingList.Count; i++)
			{
				UserReadVO rankUser = rankingList[i];
				RankingExpRatingView rankView = new RankingExpRatingView();
				// AutoScrollPosition.Y is zero or negative, so new rows line up under the existing
				// ones even when the panel is scrolled.
				rankView.Top = rankView.Height * i + PnlRankingList.AutoScrollPosition.Y;
				rankView.SetRankData(i + 1, rankUser);
				rankView.UserInfoClick += ShowUserInfoDialog;
				PnlRankingList.Controls.Add(rankView);
			}
			start = rankingList.Count;
		}

		/// <summary>
		/// 순위 조회 버튼 클릭
		/// </summary>
		private async void BtnShowRanking_Click(object sender, EventArgs e)
		{
			// Clearing the keys and restoring the top score makes the next query start again from
			// the highest rating.
			rankingList.Clear();
			uidList.Clear();
			beforeScore = int.MaxValue;
			start = 0;
			Program.ClearRows(PnlRankingList);
			await LoadRanking();
		}

		/// <summary>
		/// 더 불러오기 버튼 클릭
		/// </summary>
		private async void BtnLoadMore_Click(object sender, EventArgs e)
		{
			await LoadRanking();
		}

		private async Task LoadRanking()
		{
			// A failed query still adds whatever users were collected before the failure, and the
			// form is enabled again either way.
			Enabled = false;
			try
			{
				await GetRankingData();
			}
			catch (Exception)
			{
				ShowNoticeWarningMessageBox("순위를 불러오는 중 오류가 발생했습니다.");
			}
			AddRankData();
			Enabled = true;
		}

		private async Task GetRankingData()
		{
            // EndAt includes beforeScore itself, so users tied at the boundary come back; with 3
            // loaded users at score 50, the limit becomes 13, giving the 3 repeats plus up to 10
            // new ones.
            List<FirebaseObject<UserReadVO>> users = (await ShareCode.dbClient
                .Child("users")
                .OrderBy("expRating")
                .EndAt(beforeScore)
                .LimitToLast(10 + rankingList.Count(u => u.expRating == beforeScore))
                .OnceAsync<UserReadVO>())
                .ToList(); // 서버에서 OrderBy()로 오름차순 정렬한 결과를 받아옴. 이미 받은 동점 사용자는 다시 받아 아래에서 건너뜀.
            // The server sorts ascending, so the page is re-sorted here into descending rank order
            // before it is appended.
            users.Sort(delegate (FirebaseObject<UserReadVO> o1, FirebaseObject<UserReadVO> o2)
            {
                UserReadVO u1 = o1.Object, u2 = o2.Object;
                if (u1.expRating.CompareTo(u2.expRating) == 0)
                {
					return u2.totalExp.CompareTo(u1.totalExp); // 총 경험치 내림차순 정렬
                }
			    return u2.expRating.CompareTo(u1.expRating); // exp Rating 내림차순 정렬
            });
			foreach (FirebaseObject<UserReadVO> item in users)
            {
                // Set even for skipped users, so after the loop it holds the lowest score on the
                // page.
                beforeScore = item.Object.expRating;
                string uid = item.Key;
                if (uidList.Contains(uid))
                {
                    continue;
                }
                uidList.Add(uid);
                rankingList.Add(item.Object);
            }
		}

		/// <summary>
		/// 사용자 정보 관련 다이얼로그를 띄움
		/// </summary>
		/// <param name="user">대상 사용자 정보</param>
		private void ShowUserInfoDialog(UserReadVO user)
		{
			// The dialog is modal and is disposed once it closes.
			UserInfoForm dialog = new UserInfoForm();
			dialog.SetUser(user);
			dialog.ShowDialog();
			dialog.Dispose();
		}

		private void RankingExpRatingForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요?") != DialogResult.Yes)
			{
				e.Cancel = true;
				return;
			}
			if (ShareCode.formList.Count != 0)
			{
				Form prevForm = ShareCode.formList.Pop();
				prevForm.Show();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RankingExpRatingForm));
			this.LblTitle = new Label();
			this.PnlRankingList = new Panel();
			this.BtnLoadRanking = new Button();
			this.BtnLoadMore = new Button();
			this.LblEditWarning = new Label();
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
			this.LblTitle.Text = "순위 조회 (사용자 등급)";
			this.LblTitle.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// PnlRankingList
			// 
			this.PnlRankingList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.PnlRankingList.AutoScroll = true;
			this.PnlRankingList.Location = new Point(12, 220);
			this.PnlRankingList.Name = "PnlRankingList";
			this.PnlRankingList.Size = new Size(984, 440);
			this.PnlRankingList.TabIndex = 3;
			// 
			// BtnLoadRanking
			// 
			this.BtnLoadRanking.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.BtnLoadRanking.Location = new Point(12, 150);
			this.BtnLoadRanking.Name = "BtnLoadRanking";
			this.BtnLoadRanking.Size = new Size(984, 64);
			this.BtnLoadRanking.TabIndex = 1;
			this.BtnLoadRanking.Text = "조회하기";
			this.BtnLoadRanking.UseVisualStyleBackColor = true;
			this.BtnLoadRanking.Click += new EventHandler(this.BtnShowRanking_Click);
			// 
			// BtnLoadMore
			// 
			this.BtnLoadMore.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.BtnLoadMore.Location = new Point(12, 680);
			this.BtnLoadMore.Name = "BtnLoadMore";
			this.BtnLoadMore.Size = new Size(984, 64);
			this.BtnLoadMore.TabIndex = 2;
			this.BtnLoadMore.Text = "더 불러오기";
			this.BtnLoadMore.UseVisualStyleBackColor = true;
			this.BtnLoadMore.Click += new EventHandler(this.BtnLoadMore_Click);
			// 
			// LblEditWarning
			// 
			this.LblEditWarning.AutoSize = true;
			this.LblEditWarning.Font = new Font("맑은 고딕", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
			this.LblEditWarning.ForeColor = Color.Red;
			this.LblEditWarning.Location = new Point(12, 80);
			this.LblEditWarning.Margin = new Padding(3);
			this.LblEditWarning.Name = "LblEditWarning";
			this.LblEditWarning.Size = new Size(596, 21);
			this.LblEditWarning.TabIndex = 0;
			this.LblEditWarning.Text = "사용자 등급 순위는 경험치 획득 시 반영되며, 프로필의 정보와 다를 수 있습니다.";
			this.LblEditWarning.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// RankingExpRatingForm
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Ivory;
			this.ClientSize = new Size(1008, 761);
			this.Controls.Add(this.LblEditWarning);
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
			this.Name = "RankingExpRatingForm";
			this.Text = "스도쿠 16 퍼즐";
			this.FormClosing += new FormClosingEventHandler(this.RankingExpRatingForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
