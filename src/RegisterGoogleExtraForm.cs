/*
 * Collects a nickname after a Google sign-in and creates the player's profile. The confirm handler
 * checks the nickname's weighted length, asks for confirmation, and queries Firebase for an
 * identical nickname. It then writes a new profile under users/{uid}. The done flag is set only
 * after a successful write; the closing handler uses it to decide whether to ask before closing,
 * and RegisterDone passes it to the caller.
 */
using System;
using System.Threading.Tasks;
using System.Drawing;
using System.Windows.Forms;
using Sudoku16App.VO;
using Firebase.Database.Query;

namespace Sudoku16App
{
    public partial class RegisterGoogleExtraForm : Form
    {
        private bool done = false;

        public RegisterGoogleExtraForm()
        {
            this.InitializeComponent();
            Program.InitializeFormDesign(this, 12f);
            this.SetControlsFont();
        }

        private void SetControlsFont()
        {
            this.LblInfoText.Font = Program.GetFont(12, FontStyle.Bold);
        }

        private DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void ShowNoticeWarningMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ShowNoticeInfoMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public bool RegisterDone()
        {
            return this.done;
        }

        private async void BtnOkay_Click(object sender, EventArgs e)
        {
            // Length is weighted and accepted from 4 to 24: "ab" counts 2 and is rejected, while
            // two Hangul characters count 4 and pass.
            int nicknameLength = this.GetStringBytes(this.TxtNickname.Text);
            if (nicknameLength < 4)
            {
                this.ShowNoticeWarningMessageBox("닉네임이 너무 짧습니다.");
                return;
            }
            else if (nicknameLength > 24)
            {
                this.ShowNoticeWarningMessageBox("닉네임이 너무 깁니다.");
                return;
            }

            if (this.ShowNoticeQuestionMessageBox("사용자를 등록할까요?") == DialogResult.Yes)
            {
                try
                {
                    // A failed query is reported as a failed registration rather than as a
                    // duplicate nickname.
                    if (!await this.CheckNickname())
                    {
                        this.ShowNoticeWarningMessageBox("닉네임이 중복되었습니다.");
                        return;
                    }
                }
                catch (Exception)
                {
                    this.ShowNoticeWarningMessageBox("사용자가 등록되지 않았습니다.");
                    return;
                }

                if (await this.Register())
                {
                    // Set before Close so that the closing handler lets the form close without
                    // asking.
                    this.done = true;
                    this.ShowNoticeInfoMessageBox("사용자가 등록되었습니다.");
                    // Mono ignores Close() on a disabled form.
                    this.Enabled = true;
                    this.Close();
                }
                else
                {
                    this.ShowNoticeWarningMessageBox("사용자가 등록되지 않았습니다.");
                }
            }
        }

        private void RegisterGoogleExtraForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled unless registration has finished or the user confirms the
            // cancellation.
            if (this.done == false && this.ShowNoticeQuestionMessageBox("사용자 등록을 취소할까요?") != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
        }

        private async Task<bool> Register()
        {
            // On success the form stays disabled until the click handler re-enables it just before
            // closing; on failure it is re-enabled here.
            this.Enabled = false;
            try
            {
                string uid = ShareCode.authUser.LocalId;
                // Only the nickname and a starting hint coupon count of 8 are set, and PutAsync
                // replaces whatever is stored at users/{uid}.
                UserReadVO newUser = new UserReadVO
                {
                    nickname = this.TxtNickname.Text,
                    hintCoupon = 8
                };

                await ShareCode.dbClient.Child("users").Child(uid).PutAsync<UserReadVO>(newUser);
            }
            catch (Exception)
            {
                this.Enabled = true;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Characters above code point 255 count twice and all others count once, so "ab가" weighs
        /// 4.
        /// </summary>
        private int GetStringBytes(string str)
        {
            int n = 0;
            foreach (char c in str.ToCharArray())
            {
                ++n;
                if (c > 255)
                {
                    ++n;
                }
            }
            return n;
        }

        private async Task<bool> CheckNickname()
        {
            var users = await ShareCode.dbClient
                .Child("users")
                .OrderBy("nickname")
                .EqualTo(this.TxtNickname.Text)
                .OnceAsync<UserReadVO>();

            // Only an exact match on the stored nickname counts as a duplicate.
            return users.Count == 0;
        }
    }
}
