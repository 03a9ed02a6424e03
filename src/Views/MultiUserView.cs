using Sudoku16App.DAO;
using Sudoku16App.VO;
using System;
using System.Drawing;
using System.Windows.Forms;
using static ShareCode;

namespace Sudoku16App.Views
{
    /// <summary>
    /// 멀티플레이 방의 참가자 항목을 표현하는 UI 컨트롤
    /// </summary>
    public partial class MultiUserView : UserControl
    {
        /// <summary>
        /// 유저정보 클릭 이벤트 델리게이트 선언
        /// </summary>
        public delegate void UserInfoEventHandler(string userID);

        /// <summary>
        /// 유저정보 클릭 이벤트
        /// </summary>
        public event UserInfoEventHandler UserInfoClick;

        /// <summary> 참가자 데이터 </summary>
        private MultiShareCode.MultiUserData userData;

        /// <summary>
        /// 생성자
        /// </summary>
        public MultiUserView()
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
            LblNickname.Font = Program.GetFont(12, FontStyle.Bold);
            LblState.Font = Program.GetFont(12, FontStyle.Bold);
        }

        /// <summary>
        /// 컨트롤의 디자인을 설정
        /// </summary>
        private void SetControlsDesign()
        {
            // 컨트롤 배경색 설정
            BtnUserInfo.BackColor = Color.SkyBlue;
        }

        /// <summary>
        /// 참가자 데이터 설정. The row colour is left to the caller.
        /// </summary>
        /// <param name="userData">참가자 데이터</param>
        public void SetUserData(MultiShareCode.MultiUserData userData)
        {
            // 참가자 데이터 저장
            this.userData = userData;

            // 포맷팅된 텍스트 설정
            string nickname = userData.Nickname ?? "알 수 없는 사용자";
            if (authUser != null && userData.UserID == authUser.LocalId)
            {
                nickname += " (나)";
            }
            LblNickname.Text = nickname;

            // The rating colour is the player's PvP level colour, as in the lobby and the profile;
            // the cast drops the fraction.
            int level = new GetUserDAO().GetPvpRatingLevel(userData.Rating, userData.MatchedCount);
            LblRating.Text = $"Rating: {(int)userData.Rating} ({userData.MatchedCount:N0}전)";
            LblRating.ForeColor = ParseColorCode(0xFF, PVP_RATING_COLORS[level]);

            // The leader starts the game and has no ready state of its own.
            string leaderID = MultiShareCode.roomData?.roomData?.leader;
            if (leaderID != null && userData.UserID == leaderID)
            {
                LblState.Text = "방장";
                LblState.ForeColor = Color.DeepPink;
            }
            else if (userData.UserData != null && userData.UserData.ready)
            {
                LblState.Text = "준비 완료";
                LblState.ForeColor = Color.Green;
            }
            else
            {
                LblState.Text = "대기 중";
                LblState.ForeColor = Color.Gray;
            }
        }

        /// <summary>
        /// 유저정보 클릭시 이벤트 핸들러
        /// </summary>
        /// <param name="sender">이벤트 수신자</param>
        /// <param name="e">이벤트 인수</param>
        private void BtnUserInfo_Click(object sender, EventArgs e)
        {
            if (userData == null)
            {
                return;
            }
            // 유저정보 클릭 이벤트 콜백 호출
            UserInfoClick?.Invoke(userData.UserID);
        }
    }
}
