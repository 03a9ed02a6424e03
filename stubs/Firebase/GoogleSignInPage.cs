// Stand-in for Google's sign-in page (the OAuth consent screen), written for this program: a small
// dialog asks for the Google account's e-mail and hands back an access token that
// FirebaseAuthProvider.SignInWithOAuthAsync accepts. It sits in Firebase.Auth beside that method.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Firebase.Auth
{
    public static class GoogleSignInPage
    {
        private const string TokenPrefix = "standin-google.";

        /// <summary>
        /// Shows the dialog; returns the access token, or null when it is cancelled.
        /// </summary>
        public static string RequestAccessToken(IWin32Window owner)
        {
            using (Form form = new Form())
            {
                form.Text = "Google 로그인";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
                form.ClientSize = new Size(320, 125);

                Label label = new Label { Text = "Google 계정 이메일", Location = new Point(12, 15), AutoSize = true };
                TextBox emailBox = new TextBox { Location = new Point(12, 40), Width = 296 };
                Button okButton = new Button { Text = "로그인", DialogResult = DialogResult.OK, Location = new Point(152, 82), Size = new Size(75, 30) };
                Button cancelButton = new Button { Text = "취소", DialogResult = DialogResult.Cancel, Location = new Point(233, 82), Size = new Size(75, 30) };
                form.Controls.AddRange(new Control[] { label, emailBox, okButton, cancelButton });
                form.AcceptButton = okButton;
                form.CancelButton = cancelButton;
                form.FormClosing += (sender, e) =>
                {
                    if (form.DialogResult == DialogResult.OK && !FirebaseAuthProvider.IsEmail(emailBox.Text))
                    {
                        MessageBox.Show(form, "이메일 형식이 올바르지 않습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                };

                if (form.ShowDialog(owner) != DialogResult.OK)
                {
                    return null;
                }
                return TokenPrefix + Convert.ToBase64String(Encoding.UTF8.GetBytes(emailBox.Text.Trim()));
            }
        }

        /// <summary>
        /// The e-mail an access token was issued for, or null for a token this page did not issue.
        /// </summary>
        internal static string EmailOf(string accessToken)
        {
            if (accessToken == null || !accessToken.StartsWith(TokenPrefix, StringComparison.Ordinal))
            {
                return null;
            }
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(accessToken.Substring(TokenPrefix.Length)));
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
