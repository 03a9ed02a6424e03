/*
 * Shows a help menu whose three buttons each decrypt an embedded resource with
 * ShareCode.DecryptAES, read the bytes as UTF-8 HTML and show it in a fixed-size modal window with
 * a WebBrowser. The constructor runs the shared form setup first and then sets per-control fonts
 * and button colours. When this form closes, the form on top of the shared form stack is popped
 * and shown again.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Sudoku16App.Properties;

namespace Sudoku16App
{
    public partial class HelpMenuForm : Form
    {
        public HelpMenuForm()
        {
            InitializeComponent();
            // The per-control font and colour calls come after this shared setup, so theirs are
            // the last values applied to those controls.
            Program.InitializeFormDesign(this, 9f);

            SetControlsFont();
            SetControlsDesign();
        }

        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18, System.Drawing.FontStyle.Bold);
            LblHelpSudokuRule.Font = Program.GetFont(12, System.Drawing.FontStyle.Bold);
            LblHelpSVS.Font = Program.GetFont(12, System.Drawing.FontStyle.Bold);
        }

        private void SetControlsDesign()
        {
            BtnHelpSudokuRule.BackColor = System.Drawing.Color.Orange;
            BtnHelpSVS001.BackColor = System.Drawing.Color.PaleGreen;
            BtnHelpSVS008.BackColor = System.Drawing.Color.PaleGreen;
        }

        #region //from Base form
        private void HelpMenuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The count check keeps Pop from running when no earlier form was pushed.
            if (ShareCode.formList.Count > 0)
            {
                ShareCode.formList.Pop().Show();
            }
        }
        #endregion

        private void BtnHelpSudokuRule_Click(object sender, EventArgs e)
        {
            var html = Encoding.UTF8.GetString(ShareCode.DecryptAES(Resources.HelpSudokuRule));

            var mForm = new Form() { Width = 800, Height = 800, FormBorderStyle = FormBorderStyle.FixedDialog, Text = "스도쿠 기본 규칙", Font = Program.GetFont(12) };
            // The browser is sized once to the dialog's client area and is not docked, which works
            // because a FixedDialog border keeps the user from resizing the window.
            var wb = new WebBrowser() { Top = 0, Left = 0, Size = mForm.ClientSize, DocumentText = html };

            mForm.Controls.Add(wb);
            // ShowDialog blocks until the help window closes, and a form shown modally is not
            // disposed on close, so the explicit Dispose releases it and the browser it holds.
            mForm.ShowDialog();
            mForm.Dispose();
        }

        private void BtnHelpSVS001_Click(object sender, EventArgs e)
        {
            // Same flow as the basic-rules button, with a different resource and window title.
            var html = Encoding.UTF8.GetString(ShareCode.DecryptAES(Resources.HelpSVS001));

            var mForm = new Form() { Width = 800, Height = 800, FormBorderStyle = FormBorderStyle.FixedDialog, Text = "홀짝 스도쿠 도움말", Font = Program.GetFont(12) };
            var wb = new WebBrowser() { Top = 0, Left = 0, Size = mForm.ClientSize, DocumentText = html };

            mForm.Controls.Add(wb);
            mForm.ShowDialog();
            mForm.Dispose();
        }

        private void BtnHelpSVS008_Click(object sender, EventArgs e)
        {
            // Same flow again, for the third help resource.
            var html = Encoding.UTF8.GetString(ShareCode.DecryptAES(Resources.HelpSVS008));

            var mForm = new Form() { Width = 800, Height = 800, FormBorderStyle = FormBorderStyle.FixedDialog, Text = "숫자 묶음 스도쿠 도움말", Font = Program.GetFont(12) };
            var wb = new WebBrowser() { Top = 0, Left = 0, Size = mForm.ClientSize, DocumentText = html };

            mForm.Controls.Add(wb);
            mForm.ShowDialog();
            mForm.Dispose();
        }
    }
}
