using Sudoku16App.VO;
using System;
using System.Windows.Forms;
using static ShareCode;

namespace Sudoku16App.Views
{
    /// <summary>
    /// 랭킹 항목을 표현하는 UI 컨트롤
    /// </summary>
    public partial class RankingScoreView : UserControl
    {
        /// <summary>
        /// 유저정보 클릭 이벤트 델리게이트 선언
        /// </summary>
        public delegate void UserInfoEventHandler(string userID);

        /// <summary>
        /// 유저정보 클릭 이벤트
        /// </summary>
        public event UserInfoEventHandler UserInfoClick;

        /// <summary> 랭킹 데이터 </summary>
        private SudokuRecordReadVO rankData;

        /// <summary>
        /// 생성자
        /// </summary>
        public RankingScoreView()
        {
            // The font and colour setup below assigns to designer-created controls, so they must
            // exist first.
            InitializeComponent();
            // The fonts set next come after this call, so they are the last ones applied to the
            // labels.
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
        /// 스도쿠 랭킹 데이터 설정
        /// </summary>
        public void SetRankData(int rank, SudokuRecordReadVO rankData)
        {
            // 랭킹 데이터 저장
            this.rankData = rankData;

            // 포맷팅된 텍스트 설정
            LblRank.Text = $"{rank:N0}위";
            // The score is cast to long and shown without decimals and with group separators.
            LblScore.Text = $"{(long)rankData.score:N0}점";
            // Timestamps are Unix milliseconds shown at a fixed UTC+9 offset, not local time; 0
            // becomes 1970-01-01 09:00:00.
            LblTimestamp.Text = DateTimeOffset.FromUnixTimeMilliseconds(rankData.timestamp).ToOffset(new TimeSpan(9, 0, 0)).ToString("yyyy-MM-dd HH:mm:ss");

            // 컨트롤 배경색 설정
            BackColor = GetRankBackColor(rank);
        }

        /// <summary>
        /// The background of a ranking row, shared by every ranking list.
        /// </summary>
        internal static System.Drawing.Color GetRankBackColor(int rank)
        {
            int bgColor = 0x00CC00;
            // Places 1 to 3 get their own colours; later places alternate by parity so
            // neighbouring rows differ.
            if (rank == 1)
            {
                bgColor = 0xFFCC44;
            }
            else if (rank == 2)
            {
                bgColor = 0xAAAAAA;
            }
            else if (rank == 3)
            {
                bgColor = 0xCC8800;
            }
            else if (rank % 2 == 0)
            {
                bgColor = 0x00AA00;
            }
            return ParseColorCode(0x22, bgColor);
        }

        /// <summary>
        /// 스도쿠 닉네임 설정
        /// </summary>
        public void SetNickname(string nickname)
        {
            // 닉네임 포맷팅된 텍스트 설정
            LblNickname.Text = nickname;
        }

        /// <summary>
        /// 유저정보 클릭시 이벤트 핸들러
        /// </summary>
        /// <param name="sender">이벤트 수신자</param>
        /// <param name="e">이벤트 인수</param>
        private void BtnUserInfo_Click(object sender, EventArgs e)
        {
            // 유저정보 클릭 이벤트 콜백 호출
            UserInfoClick?.Invoke(rankData.userID);
        }
    }
}
