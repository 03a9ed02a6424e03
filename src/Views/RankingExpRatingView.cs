using Sudoku16App.DAO;
using Sudoku16App.VO;
using System;
using System.Windows.Forms;
using static ShareCode;

namespace Sudoku16App.Views
{
    /// <summary>
    /// 경험치 등급 랭킹 항목을 표현하는 UI 컨트롤
    /// </summary>
    public partial class RankingExpRatingView : UserControl
    {
        /// <summary>
        /// 유저정보 클릭 이벤트 델리게이트 선언
        /// </summary>
        public delegate void UserInfoEventHandler(UserReadVO user);

        /// <summary>
        /// 유저정보 클릭 이벤트
        /// </summary>
        public event UserInfoEventHandler UserInfoClick;

        /// <summary> 랭킹 데이터 </summary>
        private UserReadVO rankData;

        /// <summary>
        /// 생성자
        /// </summary>
        public RankingExpRatingView()
        {
            InitializeComponent();
            Program.InitializeControlDesign(this, 12);
            SetControlsFont();
            SetControlsDesign();
        }

        /// <summary>
        /// 컨트롤의 폰트 설정
        /// </summary>
        private void SetControlsFont()
        {
            LblRank.Font = Program.GetFont(15, System.Drawing.FontStyle.Bold);
            LblNickname.Font = Program.GetFont(12, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// 컨트롤의 디자인을 설정
        /// </summary>
        private void SetControlsDesign()
        {
            // 컨트롤 배경색 설정
            BtnUserInfo.BackColor = System.Drawing.Color.SkyBlue;
        }

        /// <summary>
        /// 랭킹 데이터 설정
        /// </summary>
        /// <param name="rank">순위 (1부터)</param>
        /// <param name="rankData">사용자 데이터</param>
        public void SetRankData(int rank, UserReadVO rankData)
        {
            // 랭킹 데이터 저장
            this.rankData = rankData;
            GetUserDAO getUserDAO = new GetUserDAO();

            // 포맷팅된 텍스트 설정
            LblRank.Text = $"{rank:N0}위";
            LblNickname.Text = rankData.nickname;
            // The grade is that of the stored rating the list is ordered by, so the rows read in
            // grade order; the form warns that it can differ from the profile, which first
            // applies the decay since the last play. GetExpRatingLevel is 1-based.
            ExpRatingLevel ratingLevel = EXP_RATING_LEVELS[getUserDAO.GetExpRatingLevel(rankData.expRating) - 1];
            LblExpRating.Text = $"등급: {ratingLevel.LevelText}";
            LblExpRating.ForeColor = ParseColorCode(0xFF, ratingLevel.ColorCode);
            LblTotalExp.Text = $"누적 경험치 {(long)rankData.totalExp:N0} EXP";

            // 컨트롤 배경색 설정
            BackColor = RankingScoreView.GetRankBackColor(rank);
        }

        /// <summary>
        /// 유저정보 클릭시 이벤트 핸들러
        /// </summary>
        /// <param name="sender">이벤트 수신자</param>
        /// <param name="e">이벤트 인수</param>
        private void BtnUserInfo_Click(object sender, EventArgs e)
        {
            if (rankData == null)
            {
                return;
            }
            // 유저정보 클릭 이벤트 콜백 호출
            UserInfoClick?.Invoke(rankData);
        }
    }
}
