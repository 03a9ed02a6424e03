using System.Drawing;
using System.Windows.Forms;
using static ShareCode;

namespace Sudoku16App.Views
{
    /// <summary>
    /// 멀티플레이 결과 순위 항목을 표현하는 UI 컨트롤
    /// </summary>
    public partial class MultiResultUserView : UserControl
    {
        /// <summary>
        /// 생성자
        /// </summary>
        public MultiResultUserView()
        {
            InitializeComponent();
            Program.InitializeControlDesign(this, 12);
            SetControlsFont();
        }

        /// <summary>
        /// 컨트롤의 폰트 설정
        /// </summary>
        private void SetControlsFont()
        {
            LblRank.Font = Program.GetFont(15, FontStyle.Bold);
            LblNickname.Font = Program.GetFont(12, FontStyle.Bold);
        }

        /// <summary>
        /// 참가자 결과 데이터 설정
        /// </summary>
        /// <param name="rank">순위 (1부터)</param>
        /// <param name="nickname">닉네임</param>
        /// <param name="score">게임 점수</param>
        public void SetUserData(int rank, string nickname, double score)
        {
            // 포맷팅된 텍스트 설정
            LblRank.Text = $"{rank:N0}위";
            LblNickname.Text = nickname ?? "알 수 없는 사용자";
            // One decimal, as the form shows the player's own score.
            LblScore.Text = $"{score:F1}점";

            // 컨트롤 배경색 설정: the first three places get their own colours, later places
            // alternate by parity.
            BackColor = RankingScoreView.GetRankBackColor(rank);
        }
    }
}
