/*
 * Runs the program's sign-in window. A login can start three ways: the Shown handler replays a
 * saved auto-login string, the login button sends an e-mail and password, and the Google button
 * sends an access token from GoogleSignInPage. All three end in SignIn, which fills ShareCode's
 * shared session fields, makes sure the user has a record and then opens MainForm. Guest start and
 * every failure path call SignOut, so the shared fields always end up either fully set for one
 * user or cleared.
 */
using Firebase.Auth;
using Sudoku16App.DAO;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sudoku16App
{
    /// <summary>
    /// The first window: signs in with e-mail and password or a Google account, opens registration,
    /// or starts as a guest. Auto-login information is kept in the settings file.
    /// </summary>
    public partial class LoginForm : Form
    {
        /// <summary>
        /// These values are the first field of the saved auto-login string. SignIn compares only
        /// against PROVIDER_GOOGLE, so any other value, including a corrupted one, is treated as an
        /// e-mail sign-in.
        /// </summary>
        private const string PROVIDER_EMAIL = "email";
        private const string PROVIDER_GOOGLE = "google";

        public LoginForm()
        {
            InitializeComponent();
            // The shared form design is applied before the per-control fonts and colours below, so
            // those settings are applied last.
            Program.InitializeFormDesign(this, 12f);
            SetControlsFont();
            SetControlsDesign();
        }

        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18f, FontStyle.Bold);
            LblEmail.Font = Program.GetFont(12f, FontStyle.Bold);
            LblPassword.Font = Program.GetFont(12f, FontStyle.Bold);
        }

        private void SetControlsDesign()
        {
            BtnLogin.BackColor = Color.PaleGreen;
            BtnRegister.BackColor = Color.SkyBlue;
            BtnGoogleLogin.BackColor = Color.White;
            BtnGuest.BackColor = Color.Orange;
        }

        private void ShowNoticeWarningMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Auto-login runs when the program starts; after a logout the window stays open.
        /// </summary>
        private async void LoginForm_Shown(object sender, EventArgs e)
        {
            string info = ShareCode.settings.AutoLogininfo;
            if (string.IsNullOrEmpty(info))
            {
                return;
            }
            // "provider|account|secret": the secret is the password or the Google access token.
            string[] parts = info.Split(new[] { '|' }, 3);
            if (parts.Length == 3)
            {
                await SignIn(parts[0], parts[1], parts[2], true);
            }
        }

        private async void BtnLogin_Click(object sender, EventArgs e)
        {
            // Only the e-mail is trimmed and checked for whitespace; the password is sent exactly
            // as typed, spaces included.
            if (string.IsNullOrWhiteSpace(TxtEmail.Text))
            {
                ShowNoticeWarningMessageBox("Email ID를 입력해주세요.");
                return;
            }
            if (string.IsNullOrEmpty(TxtPassword.Text))
            {
                ShowNoticeWarningMessageBox("비밀번호를 입력해주세요.");
                return;
            }
            await SignIn(PROVIDER_EMAIL, TxtEmail.Text.Trim(), TxtPassword.Text, ChkAutoLogin.Checked);
        }

        private async void BtnGoogleLogin_Click(object sender, EventArgs e)
        {
            // A null token means the Google page produced no token, so nothing is changed.
            string accessToken = GoogleSignInPage.RequestAccessToken(this);
            if (accessToken == null)
            {
                return;
            }
            // The e-mail argument is unused for Google; the saved auto-login string takes the
            // address from the signed-in user instead.
            await SignIn(PROVIDER_GOOGLE, "", accessToken, ChkAutoLogin.Checked);
        }

        private void BtnRegister_Click(object sender, EventArgs e)
        {
            // The window is pushed before it hides so that it remains on the shared window stack.
            ShareCode.formList.Push(this);
            Hide();
            new RegisterForm().Show();
        }

        private void BtnGuest_Click(object sender, EventArgs e)
        {
            // Clears any earlier session so the guest starts with no user and a signed-out
            // database client.
            SignOut();
            OpenMainForm();
        }

        /// <summary>
        /// Signs in, reads the user's record (a Google account signing in for the first time
        /// registers it first), keeps the auto-login information when asked and opens the main
        /// window.
        /// </summary>
        private async Task SignIn(string provider, string email, string secret, bool autoLogin)
        {
            // Disabling the form blocks a second sign-in while this one awaits. The finally block
            // re-enables it on every exit, including the returns inside try and catch.
            Enabled = false;
            try
            {
                FirebaseAuthProvider authProvider = new FirebaseAuthProvider(new FirebaseConfig(ShareCode.FIREBASE_API_KEY));
                FirebaseAuthLink authLink = provider == PROVIDER_GOOGLE
                    ? await authProvider.SignInWithOAuthAsync(FirebaseAuthType.Google, secret)
                    : await authProvider.SignInWithEmailAndPasswordAsync(email, secret);

                // The shared session is set before the user record is read. Any later failure in
                // this try reaches SignOut, which clears it again.
                ShareCode.authUser = authLink.User;
                ShareCode.dbClient = ShareCode.GetFirebaseClient(authLink.FirebaseToken);

                GetUserDAO getUserDAO = new GetUserDAO();
                await getUserDAO.Refresh();
                // A missing record after Refresh sends either provider to the extra registration
                // dialog. If registration is not finished, the session is cleared and the window
                // stays open.
                if (ShareCode.currentUserData == null)
                {
                    // Disposed here: Mono's finalizer of an undisposed owned form lays out its
                    // owner again and can end the program.
                    using (RegisterGoogleExtraForm extraForm = new RegisterGoogleExtraForm())
                    {
                        extraForm.ShowDialog(this);
                        if (!extraForm.RegisterDone())
                        {
                            SignOut();
                            return;
                        }
                    }
                    // Reads again so the newly written record becomes the current user data.
                    await getUserDAO.Refresh();
                }

                // The settings are saved only after the record exists. When autoLogin is false,
                // any existing auto-login string is left unchanged.
                if (autoLogin)
                {
                    ShareCode.settings.AutoLogininfo = $"{provider}|{authLink.User.Email}|{secret}";
                    Program.SaveSudokuSettings(ShareCode.settings);
                }
            }
            catch (FirebaseAuthException)
            {
                // Sign-in errors get a message asking the user to check their credentials; other
                // exceptions below get a general error message. Both paths clear the session
                // first.
                SignOut();
                ShowNoticeWarningMessageBox("로그인에 실패했습니다. Email ID와 비밀번호를 확인해주세요.");
                return;
            }
            catch (Exception)
            {
                SignOut();
                ShowNoticeWarningMessageBox("로그인 중 오류가 발생했습니다.");
                return;
            }
            finally
            {
                Enabled = true;
            }

            // Reached only on success, after finally has re-enabled the form.
            TxtPassword.Text = "";
            OpenMainForm();
        }

        private void SignOut()
        {
            // Restores the same signed-out state as ShareCode's field initialisers: no user, no
            // record and a client built without a token.
            ShareCode.authUser = null;
            ShareCode.currentUserData = null;
            ShareCode.dbClient = ShareCode.GetFirebaseClient(null);
        }

        private void OpenMainForm()
        {
            ShareCode.formList.Push(this);
            Hide();
            new MainForm().Show();
        }
    }
}
