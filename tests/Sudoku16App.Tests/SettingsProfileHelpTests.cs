/*
 * UI tests for the settings, profile-edit and help screens. They drive real forms through the Ui
 * helper, clicking controls by name and waiting with PumpUntil until the expected form is visible
 * again. Then they check the control values, the shared ShareCode state and the messages Ui
 * records. Modal dialogs are driven from ui.OnDialog callbacks that hand their steps to
 * MenuSteps.Later, and yes/no prompts are answered through ui.Answer. The Save helper chains each
 * profile save to the next step through MenuSteps.When, so the next step starts only after the
 * expected message has appeared.
 */
using Sudoku16App.Views;
using Sudoku16App.VO;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sudoku16App.Tests
{
    public class SettingsProfileHelpTests
    {
        /// <summary>
        /// Saved settings must survive a restart: they are checked in ShareCode.settings, then in
        /// the settings form's controls, and finally in the shape of the next generated puzzle.
        /// </summary>
        [Fact]
        public void SavedSettingsAreReadBackAtStartAndShapeTheNextGame()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = StartAsGuest();
                Ui.Click(main, "BtnSettings");
                SudokuSettingsForm settings = Ui.OpenForm<SudokuSettingsForm>();
                // Combo index 6 is stored as SudokuBlockSize 6, and the last assertions show it
                // yields units of 2 rows by 2 columns.
                Ui.Find<ComboBox>(settings, "CmbSudokuBlockSize").SelectedIndex = 6;
                Ui.Find<RadioButton>(settings, "RadFormatDigit").Checked = true;
                // Slide moves the bar as a drag would, so the handlers that update the rate labels
                // run.
                Slide(settings, "TrkBlankRate", 4);
                Slide(settings, "TrkOddEvenRate", 5);
                Slide(settings, "TrkGroupCellRate", 1);
                // Track value 4 is shown as step 5 (50%), so the displayed step is one above the
                // stored level.
                Assert.Equal("5단계 (50%)", Ui.Find<Label>(settings, "LblBlankRateView").Text);
                Ui.Click(settings, "BtnSave");
                Assert.Equal("설정이 저장되었습니다.", ui.Messages.Last());
                // Saving closes the settings form, and the restart must wait until the main form
                // is shown again.
                ui.PumpUntil(() => main.Visible);

                // The values are asserted before anyone signs in, so they must have been read back
                // from storage when the app started.
                LoginForm login = MenuSteps.Restart();
                Assert.Equal(6, ShareCode.settings.SudokuBlockSize);
                // The digit-format radio button is stored as format 2.
                Assert.Equal(2, ShareCode.settings.SudokuFormat);
                Assert.Equal(4, ShareCode.settings.BlankCellRateLevel);
                Assert.Equal(5, ShareCode.settings.OddEvenCellRateLevel);
                Assert.Equal(1, ShareCode.settings.GroupCellRateLevel);

                Ui.Click(login, "BtnGuest");
                main = Ui.OpenForm<MainForm>();
                Ui.Click(main, "BtnSettings");
                settings = Ui.OpenForm<SudokuSettingsForm>();
                Assert.Equal(6, Ui.Find<ComboBox>(settings, "CmbSudokuBlockSize").SelectedIndex);
                Assert.True(Ui.Find<RadioButton>(settings, "RadFormatDigit").Checked);
                // All three track bars must show the saved levels 4, 5 and 1, in that order.
                Assert.Equal(new[] { 4, 5, 1 }, new[] { "TrkBlankRate", "TrkOddEvenRate", "TrkGroupCellRate" }.Select(t => Ui.Find<TrackBar>(settings, t).Value));
                settings.Close();
                ui.PumpUntil(() => main.Visible);

                Ui.Click(main, "BtnNewSudoku");
                SudokuPlayForm play = Ui.OpenForm<SudokuPlayForm>();
                SudokuGridLayout grid = null;
                // The grid layout appears only after the puzzle is built, so the lambda both finds
                // it and keeps it in grid for the assertions below.
                ui.PumpUntil(() => (grid = Ui.Descendants<SudokuGridLayout>(play).FirstOrDefault())?.SudokuVO != null);
                Assert.Equal(2, grid.SudokuVO.SizeUnitRow);
                Assert.Equal(2, grid.SudokuVO.SizeUnitColumn);
                Assert.DoesNotContain(ui.Messages, m => m.StartsWith("[exception]"));
            }
        }

        /// <summary>
        /// A close with unsaved changes must ask for confirmation. No keeps the form open, and Yes
        /// closes it without storing anything.
        /// </summary>
        [Fact]
        public void ClosingTheSettingsWithoutSavingAsksAndKeepsTheOldSettings()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = StartAsGuest();
                Ui.Click(main, "BtnSettings");
                SudokuSettingsForm settings = Ui.OpenForm<SudokuSettingsForm>();
                // This change is never saved, so it must not reach ShareCode.settings.
                Ui.Find<ComboBox>(settings, "CmbSudokuBlockSize").SelectedIndex = 3;

                // ui.Answer replies to the confirmation prompt; No cancels the close.
                ui.Answer = message => DialogResult.No;
                settings.Close();
                Assert.Equal("이전 화면으로 돌아갈까요? 설정이 저장되지 않습니다.", ui.Messages.Last());
                Assert.True(settings.Visible);

                ui.Answer = message => DialogResult.Yes;
                settings.Close();
                ui.PumpUntil(() => main.Visible);
                // The block size is still 0, not the unsaved 3.
                Assert.Equal(0, ShareCode.settings.SudokuBlockSize);
            }
        }

        /// <summary>
        /// The profile dialog must reject a two-letter nickname and a nickname another user holds.
        /// It must then save a new nickname and comment to both the database and
        /// ShareCode.currentUserData.
        /// </summary>
        [Fact]
        public void ProfileEditSavesNicknameAndCommentAndRefusesATakenNickname()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                // This second account makes "다른사람" a nickname that is already taken.
                MenuSteps.Register(ui, login, "other@example.com", "다른사람");
                MenuSteps.Register(ui, login, "player@example.com", "플레이어");
                MainForm main = MenuSteps.SignIn(ui, login, "player@example.com");
                Ui.Click(main, "BtnSettings");
                SudokuSettingsForm settings = Ui.OpenForm<SudokuSettingsForm>();

                string shown = null;
                // The three saves run strictly in order, because each one starts only after the
                // previous save's message has appeared.
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () =>
                {
                    shown = Ui.Find<TextBox>(dialog, "TxtNickname").Text;
                    Save(ui, dialog, "ab", "닉네임이 너무 짧습니다.", () =>
                        Save(ui, dialog, "다른사람", "닉네임이 중복되었습니다.", () =>
                        {
                            Ui.Type(dialog, "TxtComment", "반갑습니다");
                            Save(ui, dialog, "새닉네임", "프로필이 저장되었습니다.", () => { });
                        }));
                });
                // The assertions below read values set inside the dialog steps, so they rely on
                // the click returning only after the dialog is done.
                Ui.Click(settings, "BtnEditProfile");
                Assert.Equal("플레이어", shown);
                Assert.Contains("프로필이 저장되었습니다.", ui.Messages);
                // ReadUser reads the stored record, so this checks the database and not only
                // memory.
                UserReadVO saved = MenuSteps.ReadUser(ui);
                Assert.Equal("새닉네임", saved.nickname);
                Assert.Equal("반갑습니다", saved.comment);
                Assert.Equal(8, saved.hintCoupon);
                Assert.Equal("새닉네임", ShareCode.currentUserData.nickname);

                // Keeping one's own nickname is no clash: only the comment changes.
                ui.Messages.Clear();
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () =>
                {
                    Ui.Type(dialog, "TxtComment", "다시 반갑습니다");
                    Save(ui, dialog, "새닉네임", "프로필이 저장되었습니다.", () => { });
                });
                Ui.Click(settings, "BtnEditProfile");
                Assert.DoesNotContain("닉네임이 중복되었습니다.", ui.Messages);
                Assert.Equal("다시 반갑습니다", MenuSteps.ReadUser(ui).comment);

                // A write that cannot reach the database is told, and the shared data stays as stored.
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () =>
                {
                    // NoNetwork is created inside the dialog, so only this save loses the
                    // database. The test then disposes it and closes the dialog itself after the
                    // failure message.
                    NoNetwork noNetwork = new NoNetwork();
                    Ui.Type(dialog, "TxtComment", "저장 안 됨");
                    Save(ui, dialog, "새닉네임", "프로필이 저장되지 않았습니다.", () =>
                    {
                        noNetwork.Dispose();
                        dialog.Close();
                    });
                });
                Ui.Click(settings, "BtnEditProfile");
                // The in-memory comment still holds the last stored value, not the failed one.
                Assert.Equal("다시 반갑습니다", ShareCode.currentUserData.comment);
                Assert.DoesNotContain(ui.Messages, m => m.StartsWith("[exception]"));
            }
        }

        /// <summary>
        /// Each help button must open a dialog holding exactly one WebBrowser, and closing the help
        /// menu must dispose it.
        /// </summary>
        [Fact]
        public void EachHelpButtonShowsItsPage()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = StartAsGuest();
                Ui.Click(main, "BtnHelp");
                HelpMenuForm help = Ui.OpenForm<HelpMenuForm>();
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () =>
                {
                    Assert.Single(Ui.Descendants<WebBrowser>(dialog));
                    dialog.Close();
                });
                foreach (string button in new[] { "BtnHelpSudokuRule", "BtnHelpSVS001", "BtnHelpSVS008" })
                {
                    Ui.Click(help, button);
                }
                // The whole message list must equal these three form titles, so each button opened
                // exactly one dialog and nothing else was reported.
                Assert.Equal(new[] { "[Form] 스도쿠 기본 규칙", "[Form] 홀짝 스도쿠 도움말", "[Form] 숫자 묶음 스도쿠 도움말" }, ui.Messages);

                help.Close();
                ui.PumpUntil(() => main.Visible);
                Assert.True(help.IsDisposed);
            }
        }

        /// <summary>
        /// Opens the login form, continues as a guest and returns the main form that opens.
        /// </summary>
        private static MainForm StartAsGuest()
        {
            LoginForm login = new LoginForm();
            login.Show();
            Ui.Click(login, "BtnGuest");
            return Ui.OpenForm<MainForm>();
        }

        /// <summary>Moves a track bar as a user's drag does, raising its Scroll event.</summary>
        private static void Slide(Form form, string name, int value)
        {
            TrackBar bar = Ui.Find<TrackBar>(form, name);
            bar.Value = value;
            // Setting Value alone does not raise Scroll, so OnScroll is called directly to run the
            // same handlers a drag would.
            Ui.Invoke(bar, "OnScroll", EventArgs.Empty);
        }

        /// <summary>Saves the profile with a nickname, then goes on once the expected message is shown.</summary>
        private static void Save(Ui ui, Form dialog, string nickname, string expected, Action next)
        {
            Ui.Type(dialog, "TxtNickname", nickname);
            // Only messages after this count are searched, so a matching text left by an earlier
            // save cannot trigger next too soon.
            int count = ui.Messages.Count;
            Ui.Click(dialog, "BtnSave");
            MenuSteps.When(ui, () => ui.Messages.Skip(count).Contains(expected), next);
        }
    }
}
