using Sudoku16App.DAO;
using Sudoku16App.VO;
using System;
using System.Windows.Forms;
using static ShareCode;

namespace Sudoku16App.Views
{
    /// <summary>
    /// 누적 경험치 랭킹 항목을 표현하는 UI 컨트롤
    /// </summary>
    public partial class RankingTotalExpView : UserControl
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
        public RankingTotalExpView()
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
            // The total is cast to long and shown without decimals and with group separators.
            LblTotalExp.Text = $"누적 경험치 {(long)rankData.totalExp:N0} EXP";
            // Level and progress as the profile shows them, in the level's colour.
            GetUserDAO.ExpPerResult levelObject = getUserDAO.GetLevelExp(rankData.totalExp);
            LblLevel.Text = $"레벨 {levelObject.Level} (EXP {levelObject.ExpPer * 100:F2}%)";
            LblLevel.ForeColor = ParseColorCode(0xFF, levelObject.ColorCode);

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
