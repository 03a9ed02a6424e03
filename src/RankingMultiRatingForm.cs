using Firebase.Database;
using Firebase.Database.Query;
using Sudoku16App.VO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sudoku16App.Views;
using Sudoku16App.DAO;
using static ShareCode;

namespace Sudoku16App
{
    /// <summary>
    /// 스도쿠 랭킹 화면
    /// </summary>
    public partial class RankingMultiRatingForm : Form
    {
        /// <summary>
        /// 전체 출력할 리스트
        /// </summary>
        readonly List<UserReadVO> rankingList = new List<UserReadVO>();

        /// <summary>
        /// ID를 추가할 리스트
        /// </summary>
        readonly List<string> uidList = new List<string>();

        /// <summary>
        /// 미리 불러온 마지막 아이템의 점수
        /// </summary>
        double beforeScore = int.MaxValue;

        /// <summary>
        /// 미리 불러온 아이템 중 점수가 beforeScore인 아이템의 수
        /// </summary>
        int beforeCount;

        /// <summary>
        /// 화면에 추가할 시작 위치
        /// </summary>
        int start;

        /// <summary>
        /// 생성자
        /// </summary>
        public RankingMultiRatingForm()
        {
            InitializeComponent();

            Program.InitializeFormDesign(this, 9f);
            SetControlsFont();
            SetControlsDesign();
        }

        /// <summary>
        /// [프로퍼티 설정]화면에 사용되는 폰트 설정
        /// </summary>
        void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18f, FontStyle.Bold);
        }

        /// <summary>
        /// [프로퍼티 설정]화면에 사용되는 색 변경
        /// </summary>
        void SetControlsDesign()
        {
            BtnLoadRanking.BackColor = System.Drawing.Color.Pink;
            BtnLoadMore.BackColor = System.Drawing.Color.LightGreen;
        }

        /// <summary>
        /// 질문 알림 메시지 창 호출
        /// </summary>
        /// <param name="message">질문 알림 메시지</param>
        /// <returns></returns>
        DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 주의 알림 메시지 창 호출
        /// </summary>
        /// <param name="message">주의 알림 메시지</param>
        void ShowNoticeWarningMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 랭킹 데이터로 화면 구현
        /// </summary>
        void AddRankData()
        {
            for (int i = start; i < rankingList.Count; i++)
            {
                UserReadVO user = rankingList[i];
                var view = new RankingMultiRatingView();
                // Rows are placed by their overall index, so appended pages continue below the
                // earlier ones.
                view.Top = view.Height * i + PnlRankingList.AutoScrollPosition.Y;
                view.SetRankData(i + 1, user);
                view.UserInfoClick += new RankingMultiRatingView.UserInfoEventHandler(ShowUserInfoDialog);
                PnlRankingList.Controls.Add(view);
            }
            // The next call only builds views for items added after this point.
            start = rankingList.Count;
        }

        /// <summary>
        /// [랭킹 조회]버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnShowRanking_Click(object sender, EventArgs e)
        {
            rankingList.Clear();
            uidList.Clear();
            // Resetting to int.MaxValue makes the next query start again from the highest rating.
            beforeScore = int.MaxValue;
            beforeCount = 0;
            start = 0;
            Program.ClearRows(PnlRankingList);
            await LoadRanking();
        }

        /// <summary>
        /// [더 불러오기]버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void BtnLoadMore_Click(object sender, EventArgs e)
        {
            await LoadRanking();
        }

        /// <summary>
        /// 서버에서 순위 데이터 가져와 출력하기
        /// </summary>
        /// <returns></returns>
        async Task LoadRanking()
        {
            // Disabling the form keeps both load buttons from being clicked while a page is being
            // fetched and added.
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

        /// <summary>
        /// 랭킹 데이터 가져오기
        /// </summary>
        /// <returns></returns>
        async Task GetRankingData()
        {
            // Ratings are ordered ascending, so LimitToLast takes the highest ratings at or below
            // beforeScore. Example: if the last loaded rating is 1500 and three players with 1500
            // were fetched, this page ends at 1500 and holds those three again and the ten next.
            List<FirebaseObject<UserReadVO>> remoteData = (await dbClient
                .Child("users")
                .OrderBy("pvpRating")
                .EndAt(beforeScore)
                .LimitToLast(10 + beforeCount)
                .OnceAsync<UserReadVO>()).ToList();

            // Sorts the page with the highest rating first and breaks ties by the higher
            // expRating. Ranks then count down, and the loop below leaves the page's lowest rating
            // in beforeScore.
            remoteData.Sort((o1, o2) =>
            {
                UserReadVO u1 = o1.Object;
                UserReadVO u2 = o2.Object;
                if (u1.pvpRating.CompareTo(u2.pvpRating) == 0)
                {
                    double rating1 = new GetUserDAO().CalcExpRating(u1.expRating, u1.lastPlayed);
                    double rating2 = new GetUserDAO().CalcExpRating(u2.expRating, u2.lastPlayed);
                    return rating2.CompareTo(rating1);
                }
                return u2.pvpRating.CompareTo(u1.pvpRating);
            });

            foreach (FirebaseObject<UserReadVO> item in remoteData)
            {
                // Updated for every item, including skipped ones, so the next page starts at this
                // page's lowest rating. An empty result leaves it unchanged and adds no rows.
                beforeScore = item.Object.pvpRating;
                string uid = item.Key;
                // Players with no matches are not listed, and a key already listed is never added
                // twice.
                if (!uidList.Contains(uid) && item.Object.pvpMatched > 0)
                {
                    uidList.Add(uid);
                    rankingList.Add(item.Object);
                }
            }
            // This page holds every player fetched so far with the lowest rating, and the next
            // page fetches them again.
            beforeCount = remoteData.Count(item => item.Object.pvpRating == beforeScore);
        }

        /// <summary>
        /// 유저 정보 창 호출
        /// </summary>
        /// <param name="user"></param>
        void ShowUserInfoDialog(UserReadVO user)
        {
            var form = new UserInfoForm();
            form.SetUser(user);
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// 화면 닫기 버튼 누를 때
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RankingMultiRatingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요?") != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            // The form on top of formList is shown again only once the close is confirmed.
            if (formList.Count > 0) formList.Pop().Show();
        }
    }
}
