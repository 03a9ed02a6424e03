using Sudoku16App.VO;
using System;
using System.Drawing;
using System.Windows.Forms;
using static ShareCode;

namespace Sudoku16App.Views
{
    /// <summary>
    /// 멀티플레이 방 목록의 항목을 표현하는 UI 컨트롤
    /// </summary>
    public partial class MultiRoomView : UserControl
    {
        /// <summary>
        /// 방 입장 이벤트 델리게이트 선언
        /// </summary>
        public delegate void EnterRoomEventHandler(string roomID);

        /// <summary>
        /// 방 입장 이벤트. Raised only for a room that is neither full nor playing and whose
        /// password, if it has one, was entered correctly.
        /// </summary>
        public event EnterRoomEventHandler EnterRoom;

        /// <summary> 방 데이터 </summary>
        private MultiRoomMetaVO roomData;

        /// <summary>
        /// 생성자
        /// </summary>
        public MultiRoomView()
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
            LblNo.Font = Program.GetFont(15, FontStyle.Bold);
            LblRoomName.Font = Program.GetFont(12, FontStyle.Bold);
        }

        /// <summary>
        /// 컨트롤의 디자인을 설정
        /// </summary>
        private void SetControlsDesign()
        {
            // 컨트롤 배경색 설정
            BtnEnter.BackColor = Color.SkyBlue;
        }

        /// <summary>
        /// 알림 메시지 창 호출
        /// </summary>
        /// <param name="message">알림 메시지</param>
        private void ShowNoticeWarningMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 방 데이터 설정
        /// </summary>
        /// <param name="no">목록 번호 (1부터)</param>
        /// <param name="roomData">방 데이터</param>
        public void SetRoomData(int no, MultiRoomMetaVO roomData)
        {
            // 방 데이터 저장
            this.roomData = roomData;

            bool locked = !string.IsNullOrEmpty(roomData.Password);
            bool full = roomData.CurrentUsers >= roomData.MaxUsers;

            // 포맷팅된 텍스트 설정
            LblNo.Text = $"{no:N0}";
            LblRoomName.Text = roomData.RoomName;
            // The leader's nickname arrives later through SetLeader, and only when it is known.
            LblLeader.Text = "방장: 알 수 없음";
            LblLeader.ForeColor = Color.Black;

            string state = roomData.Playing ? "게임 중" : (full ? "인원 가득" : "대기 중");
            string lockText = locked ? " · 암호 설정됨" : "";
            LblRoomState.Text = $"인원 {roomData.CurrentUsers}/{roomData.MaxUsers}명 · {state}{lockText}";

            // 컨트롤 배경색 설정: rooms that cannot be entered are greyed, the others alternate
            // by number so neighbouring rows differ.
            int bgColor = (no % 2 == 0) ? 0x00AA00 : 0x00CC00;
            if (roomData.Playing || full)
            {
                bgColor = 0x888888;
            }
            BackColor = ParseColorCode(0x22, bgColor);
        }

        /// <summary>
        /// 방장 정보 설정
        /// </summary>
        /// <param name="nickname">방장 닉네임</param>
        /// <param name="colorCode">방장의 멀티 등급 색상 (RGB)</param>
        public void SetLeader(string nickname, int colorCode)
        {
            LblLeader.Text = $"방장: {nickname ?? "알 수 없음"}";
            LblLeader.ForeColor = ParseColorCode(0xFF, colorCode);
        }

        /// <summary>
        /// 입장하기 클릭시 이벤트 핸들러
        /// </summary>
        /// <param name="sender">이벤트 수신자</param>
        /// <param name="e">이벤트 인수</param>
        private void BtnEnter_Click(object sender, EventArgs e)
        {
            if (roomData == null)
            {
                return;
            }
            // The checks use the room as it was when the list was loaded.
            if (roomData.Playing)
            {
                ShowNoticeWarningMessageBox("이미 게임이 진행 중인 방입니다.");
                return;
            }
            if (roomData.CurrentUsers >= roomData.MaxUsers)
            {
                ShowNoticeWarningMessageBox("방의 인원이 가득 찼습니다.");
                return;
            }
            if (!string.IsNullOrEmpty(roomData.Password))
            {
                string password = AskRoomPassword();
                // 취소한 경우
                if (password == null)
                {
                    return;
                }
                if (password.Length == 0)
                {
                    ShowNoticeWarningMessageBox("방 암호를 입력해주세요.");
                    return;
                }
                if (!string.Equals(MultiLobbyForm.GetPasswordHash(password), roomData.Password, StringComparison.OrdinalIgnoreCase))
                {
                    ShowNoticeWarningMessageBox("방 암호가 일치하지 않습니다.");
                    return;
                }
            }
            // 방 입장 이벤트 콜백 호출
            EnterRoom?.Invoke(roomData.RoomID);
        }

        /// <summary>
        /// 방 암호 입력 다이얼로그를 띄움
        /// </summary>
        /// <returns>입력된 암호, 취소하면 null</returns>
        private string AskRoomPassword()
        {
            using (Form dialog = new Form())
            {
                Label lblMessage = new Label
                {
                    Location = new Point(12, 12),
                    Size = new Size(376, 30),
                    Text = $"'{roomData.RoomName}' 방의 암호를 입력해주세요.",
                    TextAlign = ContentAlignment.MiddleLeft
                };
                TextBox txtPassword = new TextBox
                {
                    Location = new Point(12, 50),
                    MaxLength = 32,
                    Size = new Size(376, 29),
                    UseSystemPasswordChar = true
                };
                Button btnConfirm = new Button
                {
                    BackColor = Color.PaleGreen,
                    DialogResult = DialogResult.OK,
                    Location = new Point(172, 100),
                    Size = new Size(100, 40),
                    Text = "확인"
                };
                Button btnCancel = new Button
                {
                    BackColor = Color.Pink,
                    DialogResult = DialogResult.Cancel,
                    Location = new Point(288, 100),
                    Size = new Size(100, 40),
                    Text = "취소"
                };

                dialog.AutoScaleMode = AutoScaleMode.None;
                dialog.ClientSize = new Size(400, 152);
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.MaximizeBox = false;
                dialog.MinimizeBox = false;
                dialog.ShowInTaskbar = false;
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.Text = "방 암호 입력";
                dialog.Controls.Add(lblMessage);
                dialog.Controls.Add(txtPassword);
                dialog.Controls.Add(btnConfirm);
                dialog.Controls.Add(btnCancel);
                dialog.AcceptButton = btnConfirm;
                dialog.CancelButton = btnCancel;
                Program.InitializeFormDesign(dialog, 12);

                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return null;
                }
                return txtPassword.Text;
            }
        }
    }
}
