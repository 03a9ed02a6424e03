using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sudoku16App
{
    /// <summary>
    /// 멀티 플레이 방 만들기 화면
    /// </summary>
    public partial class MultiCreateRoomForm : Form
    {
        /// <summary>
        /// 정상적으로 방 만들기를 완료했는지 여부
        /// </summary>
        bool done = false;

        /// <summary>
        /// 생성자
        /// </summary>
        public MultiCreateRoomForm()
        {
            InitializeComponent();

            Program.InitializeFormDesign(this, 12f);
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
            BtnCreateRoom.BackColor = System.Drawing.Color.PaleGreen;
        }

        /// <summary>
        /// 주의 알림 메시지 창 호출
        /// </summary>
        /// <param name="message">주의 알림 메시지</param>
        void ShowNoticeWarningMessageBox(string message)
        {
            _ = MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
        /// 방 이름 반환
        /// </summary>
        /// <returns>방 이름에 입력된 값</returns>
        public string GetRoomName() => TxtRoomName.Text;

        /// <summary>
        /// 최대 인원 반환
        /// </summary>
        /// <returns>최대 인원</returns>
        public int GetMaxUsers()
        {
            // Returns -1 when no radio button is checked, which BtnCreate_Click treats as "not
            // selected"; otherwise the result is only 2, 3 or 4.
            if (RdoMaxUser2.Checked) return 2;
            else if (RdoMaxUser3.Checked) return 3;
            else if (RdoMaxUser4.Checked) return 4;
            else return -1;
        }

        /// <summary>
        /// 방 암호 반환
        /// </summary>
        /// <returns>방 암호</returns>
        public string GetRoomPassword()
        {
            // Null means the room has no password. Text left in the hidden box is ignored while
            // the checkbox is off.
            if (!ChkPasswordSet.Checked) return null;
            else return TxtRoomPassword.Text;
        }

        /// <summary>
        /// 정상적으로 방 만들기를 완료했는지 여부 반환
        /// </summary>
        /// <returns>정상적으로 방 만들기를 완료했으면 true, 그렇지 않으면 false</returns>
        public bool CreateDone() => done;

        /// <summary>
        /// [생성하기]버튼
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCreate_Click(object sender, EventArgs e)
        {
            // Names made only of spaces are rejected; the 32-character limit comes from the text
            // box's MaxLength.
            if (string.IsNullOrWhiteSpace(GetRoomName()))
            {
                ShowNoticeWarningMessageBox("방 이름을 입력해주세요.");
                return;
            }
            if (GetMaxUsers() < 0)
            {
                ShowNoticeWarningMessageBox("최대 인원을 선택해주세요.");
                return;
            }
            // GetRoomPassword returns null when the checkbox is off, so this check only stops an
            // enabled but empty password.
            if (GetRoomPassword() == "")
            {
                ShowNoticeWarningMessageBox("방 암호를 입력해주세요.");
                return;
            }
            // Set before Close so FormClosing skips the confirmation and callers reading
            // CreateDone see true.
            done = true;
            Close();
        }

        /// <summary>
        /// [암호 설정]체크박스
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkPasswordSet_CheckedChanged(object sender, EventArgs e)
        {
            // Hiding the panel does not clear the typed password.
            if (ChkPasswordSet.Checked)
            {
                PnlRoomPassword.Visible = true;
            }
            else
            {
                PnlRoomPassword.Visible = false;
            }
        }

        /// <summary>
        /// [암호 표시]체크박스
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChkShowPassword_CheckedChanged(object sender, EventArgs e)
        {
            TxtRoomPassword.UseSystemPasswordChar = !ChkShowPassword.Checked;
        }

        /// <summary>
        /// 화면 닫기 버튼 누를 때
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiCreateRoomForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing before a completed create asks first; any answer other than Yes keeps the
            // form open.
            if (!done && ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요? 변경 사항이 저장되지 않습니다.") != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
        }
    }
}
