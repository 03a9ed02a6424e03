/*
 * Edits a private copy of the shared settings through the form's controls and publishes it only on
 * save. The constructor copies ShareCode.settings into the copy, pushes its values into the
 * controls, then shows the blank-cell ratio. Each control handler writes its change straight into
 * the copy. SaveSettings reads the chosen format, persists the copy with
 * Program.SaveSudokuSettings and, on success, makes it the shared settings. Closing pops the
 * previous form from ShareCode.formList and shows it again.
 */
using Sudoku16App.Share;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sudoku16App
{
    public partial class SudokuSettingsForm : Form
    {
        /// <summary>
        /// Working copy that the controls edit; ShareCode.settings is left alone until a successful
        /// save assigns this same object to it.
        /// </summary>
        private readonly SudokuSettings settings = new SudokuSettings();
        /// <summary>
        /// Set only by SaveSettings, so the close it triggers skips the unsaved-changes prompt in
        /// FormClosing.
        /// </summary>
        private bool done;

        public SudokuSettingsForm()
        {
            InitializeComponent();

            Program.InitializeFormDesign(this, 9);

            SetControlsFont();
            SetControlsDesign();

            // CopySettings must run before LoadSettings, since LoadSettings reads the local copy;
            // swapped, the controls would show whatever a new SudokuSettings holds.
            CopySettings();
            LoadSettings();

            RefreshBlankCell();
        }

        #region 초기화 작업

        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18, FontStyle.Bold);
            LblSudokuBlockSize.Font = Program.GetFont(12, FontStyle.Bold);
            LblBlankRate.Font = Program.GetFont(12, FontStyle.Bold);
            LblBlankRateView.Font = Program.GetFont(12);
            LblSudokuFormat.Font = Program.GetFont(12, FontStyle.Bold);
            LblOddEvenRate.Font = Program.GetFont(12, FontStyle.Bold);
            LblOddEvenRateView.Font = Program.GetFont(12);
            LblGroupCellRate.Font = Program.GetFont(12, FontStyle.Bold);
            LblGroupCellRateView.Font = Program.GetFont(12);
            LblAccount.Font = Program.GetFont(12, FontStyle.Bold);
        }

        private void SetControlsDesign()
        {
            BtnEditProfile.BackColor = Color.Pink;
            BtnRemoveAutoLogin.BackColor = Color.Orange;
            BtnSave.BackColor = Color.SpringGreen;
        }

        #endregion

        #region 메시지 박스

        private DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, @"알림",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void ShowNoticeWarningMessageBox(string message)
        {
            MessageBox.Show(message, @"알림",
                MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ShowNoticeInfoMessageBox(string message)
        {
            MessageBox.Show(message, @"알림",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion

        #region 저장 관련

        private void BtnSave_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Copies field by field so edits never touch the shared object before saving; a field
        /// added to SudokuSettings but not copied here is lost once a save replaces the shared
        /// settings.
        /// </summary>
        private void CopySettings()
        {
            this.settings.BlankCellRateLevel = ShareCode.settings.BlankCellRateLevel;
            this.settings.OddEvenCellRateLevel = ShareCode.settings.OddEvenCellRateLevel;
            this.settings.GroupCellRateLevel = ShareCode.settings.GroupCellRateLevel;
            this.settings.SudokuFormat = ShareCode.settings.SudokuFormat;
            this.settings.SudokuBlockSize = ShareCode.settings.SudokuBlockSize;
            this.settings.AutoLogininfo = ShareCode.settings.AutoLogininfo;
        }

        private void LoadSettings()
        {
            // Setting SelectedIndex raises SelectedIndexChanged, which writes the same index back
            // and refreshes the blank-rate label; an index outside the seven items throws.
            this.CmbSudokuBlockSize.SelectedIndex = this.settings.SudokuBlockSize;
            // Codes 1 to 3 match CheckSudokuFormat; any other value leaves every radio button
            // unchecked, and SaveSettings then keeps the stored value.
            switch (this.settings.SudokuFormat)
            {
                case 1:
                    this.RadFormatHex.Checked = true;
                    break;
                case 2:
                    this.RadFormatDigit.Checked = true;
                    break;
                case 3:
                    this.RadFormatAlphabet.Checked = true;
                    break;
            }

            // TrackBar.Value throws outside the designer ranges (0 to 4 here, 1 to 5 for the other
            // two); a value set in code raises no Scroll, so the odd/even and group labels keep
            // their designer text.
            this.TrkBlankRate.Value = this.settings.BlankCellRateLevel;
            this.TrkOddEvenRate.Value = this.settings.OddEvenCellRateLevel;
            this.TrkGroupCellRate.Value = this.settings.GroupCellRateLevel;
        }

        private void SaveSettings()
        {
            // A result of -1 means nothing is checked and leaves the previous format in place.
            int format = this.CheckSudokuFormat();
            if (format > 0)
            {
                this.settings.SudokuFormat = format;
            }

            if (Program.SaveSudokuSettings(this.settings))
            {
                // Shares this instance rather than a copy; the form closes right after, so no
                // later edit reaches it.
                ShareCode.settings = this.settings;
                this.ShowNoticeInfoMessageBox("설정이 저장되었습니다.");
            }
            else
            {
                this.ShowNoticeWarningMessageBox("설정이 저장되지 않았습니다.");
            }

            // Set even when saving failed, so the form closes without the prompt in both outcomes.
            this.done = true;
            this.Close();
        }

        private void RefreshBlankCell()
        {
            try
            {
                int level = this.settings.BlankCellRateLevel;
                // Guards the array index when no block size is stored; the label then keeps its
                // previous text.
                if (this.settings.SudokuBlockSize < 0)
                {
                    return;
                }

                // The label shows the zero-based level plus one, so trackbar value 2 reads as step
                // 3 with this block size's ratio; any exception from the lookup leaves the label
                // unchanged.
                int ratio = ShareCode.blankCellArray[this.settings.SudokuBlockSize].GetBlankRate(level);
                this.LblBlankRateView.Text = $@"{level + 1}단계 ({ratio}%)";
            }
            catch (Exception)
            {
                // pass
            }
        }

        private void TrkBlankRate_Scroll(object sender, EventArgs e)
        {
            int value = this.TrkBlankRate.Value;
            // Writes only into the local copy; nothing reaches ShareCode.settings until a save.
            this.settings.BlankCellRateLevel = value;
            this.RefreshBlankCell();
        }

        private void TrkOddEvenRate_Scroll(object sender, EventArgs e)
        {
            int value = this.TrkOddEvenRate.Value;
            this.settings.OddEvenCellRateLevel = value;
            this.LblOddEvenRateView.Text = $@"{value}단계";
        }

        private int CheckSudokuFormat()
        {
            if (this.RadFormatHex.Checked)
            {
                return 1;
            }

            if (this.RadFormatDigit.Checked)
            {
                return 2;
            }

            if (this.RadFormatAlphabet.Checked)
            {
                return 3;
            }

            return -1;
        }

        #endregion

        #region 이벤트 핸들러

        private void SudokuSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When done is true the message box is skipped entirely; otherwise any answer but Yes
            // cancels the close.
            if (!this.done && this.ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요? 설정이 저장되지 않습니다.") != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            // With an empty stack no form is reshown.
            if (ShareCode.formList.Count > 0)
            {
                ShareCode.formList.Pop().Show();
            }
        }

        private void BtnRemoveAutoLogin_Click(object sender, EventArgs e)
        {
            // Clears only the local copy, so the stored login info goes away only if the user then
            // saves.
            this.settings.AutoLogininfo = null;
            this.ShowNoticeInfoMessageBox("자동 로그인 정보가 삭제되었습니다.\n(설정 저장 시 반영됩니다.)");
        }

        private void BtnEditProfile_Click(object sender, EventArgs e)
        {
            if (ShareCode.authUser == null)
            {
                this.ShowNoticeWarningMessageBox("사용자 로그인이 필요한 기능입니다.");
                return;
            }

            EditProfileForm editProfileForm = new EditProfileForm();
            // ShowDialog blocks until the profile form closes and does not dispose it, which is
            // why Dispose follows.
            editProfileForm.ShowDialog();
            // Mono's finalizer of an undisposed dialog lays out the message boxes it owns and can crash.
            editProfileForm.Dispose();
        }

        private void TrkGroupCellRate_Scroll(object sender, EventArgs e)
        {
            int value = this.TrkGroupCellRate.Value;
            this.settings.GroupCellRateLevel = value;
            this.LblGroupCellRateView.Text = $@"{value}단계";
        }

        private void CmbSudokuBlockSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which keeps the stored size; the ratio
            // is refreshed either way so the new size shows at the current level.
            int index = this.CmbSudokuBlockSize.SelectedIndex;
            if (index >= 0)
            {
                this.settings.SudokuBlockSize = index;
            }

            this.RefreshBlankCell();
        }

        #endregion
    }
}
