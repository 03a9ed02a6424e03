/*
 * Collects an email, password, confirmation and nickname, validates them locally, then checks the
 * nickname against the database's "users" node before creating a Firebase Auth account and writing
 * a user record under its uid. BtnRegister_Click drives the flow: field checks, a Yes/No
 * confirmation, CheckNickname, then Register. Register replaces the shared ShareCode.dbClient with
 * a client built from the new account's token before writing. The done flag lets FormClosing skip
 * its confirmation after success, and closing pops the previous form off ShareCode.formList and
 * shows it.
 */
using Firebase.Auth;
using Firebase.Database.Query;
using Sudoku16App.VO;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sudoku16App {
    public partial class RegisterForm : Form {

        /// <summary>
        /// Set only after a successful registration so FormClosing closes without asking.
        /// </summary>
        private bool done;

        public RegisterForm() {
            InitializeComponent();
            Program.InitializeFormDesign(this, 9f);
            // The fonts set here replace those assigned in InitializeComponent, so this call must
            // come after it.
            SetControlsFont();
            SetControlsDesign();
        }

        private void SetControlsFont() {
            LblTitle.Font = Program.GetFont(18, FontStyle.Bold);
            LblEmail.Font = Program.GetFont(12, FontStyle.Bold);
            LblPassword.Font = Program.GetFont(12, FontStyle.Bold);
            LblPasswordConfirm.Font = Program.GetFont(12, FontStyle.Bold);
            LblNickname.Font = Program.GetFont(12, FontStyle.Bold);
            LblWarning.Font = Program.GetFont(12, FontStyle.Bold);
        }

        private void SetControlsDesign() {
            BtnRegister.BackColor = Color.PaleGreen;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure with a warning. Email and
        /// nickname reject whitespace-only input, but the two password fields only reject empty
        /// input, so spaces count as password characters.
        /// </summary>
        async private void BtnRegister_Click(object sender, EventArgs e) {
            string email = TxtEmail.Text;
            string password = TxtPassword.Text;
            string passwordCheck = TxtPasswordConfirm.Text;
            string nickname = TxtNickname.Text;

            if (string.IsNullOrWhiteSpace(email)) {
                ShowNoticeWarningMessageBox("Email ID를 입력해주세요.");
                return;
            }
            if (string.IsNullOrEmpty(password)) {
                ShowNoticeWarningMessageBox("비밀번호를 입력해주세요.");
                return;
            }
            if (string.IsNullOrEmpty(passwordCheck)) {
                ShowNoticeWarningMessageBox("비밀번호 확인을 입력해주세요.");
                return;
            }
            if (string.IsNullOrWhiteSpace(nickname)) {
                ShowNoticeWarningMessageBox("닉네임을 입력해주세요.");
                return;
            }
            if (!System.Text.RegularExpressions.Regex.IsMatch(email, @"^[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,6}$")) {
                ShowNoticeWarningMessageBox("Email ID를 확인해주세요.");
                return;
            }
            if (password.Length < 6) {
                ShowNoticeWarningMessageBox("비밀번호는 6자 이상이어야 합니다.");
                return;
            }
            if (password.Length > 24) {
                ShowNoticeWarningMessageBox("비밀번호는 24자 이하여야 합니다.");
                return;
            }
            if (!password.Equals(passwordCheck)) {
                ShowNoticeWarningMessageBox("비밀번호가 일치하지 않습니다.");
                return;
            }
            // Uses the weighted size from GetStringBytes, so "홍길" (2 chars, weight 4) passes while
            // "abc" (weight 3) is rejected.
            int nicknameLength = GetStringBytes(nickname);
            if (nicknameLength < 4) {
                ShowNoticeWarningMessageBox("닉네임이 너무 짧습니다.");
                return;
            }
            if (nicknameLength > 24) {
                ShowNoticeWarningMessageBox("닉네임이 너무 깁니다.");
                return;
            }

            if (ShowNoticeQuestionMessageBox("사용자를 등록할까요?") == DialogResult.Yes) {
                try {
                    // A failed query is reported as a failed registration rather than as a
                    // duplicate nickname.
                    if (!await CheckNickname()) {
                        ShowNoticeWarningMessageBox("닉네임이 중복되었습니다.");
                        return;
                    }
                }
                catch (Exception) {
                    ShowNoticeWarningMessageBox("사용자가 등록되지 않았습니다.");
                    return;
                }

                if (await Register(email, password, nickname)) {
                    done = true;
                    ShowNoticeInfoMessageBox("사용자가 등록되었습니다. Email 인증을 진행해주세요.");
                    // Mono ignores Close() on a disabled form.
                    Enabled = true;
                    Close();
                }
                else {
                    ShowNoticeWarningMessageBox("사용자가 등록되지 않았습니다.");
                }
            }
        }

        /// <summary>
        /// Reads the nickname from the TextBox again and returns true only when no user record has
        /// an equal nickname.
        /// </summary>
        private async Task<bool> CheckNickname() {
            var result = await ShareCode.dbClient
                                     .Child("users")
                                     .OrderBy("nickname")
                                     .EqualTo(TxtNickname.Text)
                                     .OnceAsync<UserReadVO>();
            return result.Count == 0;
        }

        private async Task<bool> Register(string email, string password, string nickname) {
            bool result = false;
            // Blocks repeat clicks while the awaits run. It is re-enabled here only on failure;
            // success re-enables it just before closing the form.
            Enabled = false;
            try {
                FirebaseAuthProvider firebaseAuthentication = new FirebaseAuthProvider(new FirebaseConfig(ShareCode.FIREBASE_API_KEY));
                // The nickname is passed along with the credentials; the returned link supplies
                // both the uid and the token used below.
                FirebaseAuthLink firebaseAuthLink = await firebaseAuthentication.CreateUserWithEmailAndPasswordAsync(email, password, nickname, true);
                string uid = firebaseAuthLink.User.LocalId;

                UserReadVO userReadVO = new UserReadVO {
                    nickname = nickname,
                    hintCoupon = 8
                };

                // Swapped before the write so that PutAsync goes through a client built from the
                // newly created account's token.
                ShareCode.dbClient = ShareCode.GetFirebaseClient(firebaseAuthLink.FirebaseToken);

                FirebaseQuery dbUser = ShareCode.dbClient.Child("users").Child(uid);
                // Stores the record under the Auth uid, starting the user with 8 hint coupons.
                await dbUser.PutAsync(userReadVO);

                result = true;
            }
            catch (Exception) {
                // Any failure, in account creation or the database write, yields false; an account
                // already created before a failed write is not removed here.
                Enabled = true;
            }
            return result;
        }

        private void ShowNoticeWarningMessageBox(string message) {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void ShowNoticeInfoMessageBox(string message) {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private DialogResult ShowNoticeQuestionMessageBox(string message) {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Counts each char above 255 as two units and every other char as one; "ab가" gives 1 + 1 +
        /// 2 = 4.
        /// </summary>
        private int GetStringBytes(string str) {
            int byteLength = 0;
            foreach (char c in str.ToCharArray()) {
                byteLength += 1;
                if (c > 255) {
                    byteLength += 1;
                }
            }
            return byteLength;
        }

        private void RegisterForm_FormClosing(object sender, FormClosingEventArgs e) {
            // Before a successful registration, any answer other than Yes cancels the close and
            // keeps the form open.
            if (!done && ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요?") != DialogResult.Yes) {
                e.Cancel = true;
                return;
            }

            // Runs whenever the close goes ahead, showing the form on top of the shared stack;
            // with an empty stack nothing is shown.
            if (ShareCode.formList.Count > 0) {
                ShareCode.formList.Pop().Show();
            }
        }
    }
}
