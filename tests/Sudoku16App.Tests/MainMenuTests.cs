using Firebase.Database.Query;
using Sudoku16App.VO;
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sudoku16App.Tests
{
    /// <summary>
    /// Steps through the program's own forms that LoginTests, MainMenuTests and
    /// SettingsProfileHelpTests share.
    /// </summary>
    internal static class MenuSteps
    {
        /// <summary>Registers an account through LoginForm's register button and RegisterForm.</summary>
        public static void Register(Ui ui, LoginForm login, string email, string nickname)
        {
            Ui.Click(login, "BtnRegister");
            RegisterForm register = Ui.OpenForm<RegisterForm>();
            Ui.Type(register, "TxtEmail", email);
            Ui.Type(register, "TxtPassword", "secret12");
            Ui.Type(register, "TxtPasswordConfirm", "secret12");
            Ui.Type(register, "TxtNickname", nickname);
            Ui.Click(register, "BtnRegister");
            ui.PumpUntil(() => login.Visible);
        }

        /// <summary>Signs in through LoginForm and waits for the main window.</summary>
        public static MainForm SignIn(Ui ui, LoginForm login, string email, bool autoLogin = false)
        {
            Ui.Type(login, "TxtEmail", email);
            Ui.Type(login, "TxtPassword", "secret12");
            Ui.Find<CheckBox>(login, "ChkAutoLogin").Checked = autoLogin;
            Ui.Click(login, "BtnLogin");
            ui.PumpUntil(() => Ui.OpenForm<MainForm>() != null);
            return Ui.OpenForm<MainForm>();
        }

        /// <summary>
        /// Activates the main window as a window manager does (Ui.Activate), and waits for the
        /// handler's server round trips to end.
        /// </summary>
        public static void Activate(Ui ui, MainForm main)
        {
            Ui.Activate(main);
            ui.PumpUntil(() => main.Enabled);
        }

        /// <summary>
        /// Runs an action later on the UI thread, e.g. from OnDialog inside a modal loop; a failure
        /// in it is kept in ui.Messages (Mono drops exceptions thrown by BeginInvoke's actions).
        /// </summary>
        public static void Later(Ui ui, Control control, Action action)
        {
            control.BeginInvoke(new Action(() => Guard(ui, action)));
        }

        /// <summary>
        /// Runs the action; on a failure the failure is kept and every modal dialog is closed, so
        /// the test's own code, held up by the dialog, goes on and fails.
        /// </summary>
        private static void Guard(Ui ui, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                ui.Messages.Add("[exception] " + e);
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Runs an action on the UI thread once the condition holds; it keeps checking inside
        /// modal loops, where the test's own code is held up.
        /// </summary>
        public static void When(Ui ui, Func<bool> condition, Action action)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (condition() || DateTime.Now > end)
                {
                    timer.Dispose();
                    Guard(ui, () =>
                    {
                        Assert.True(condition(), "timed out; messages: " + string.Join(" | ", ui.Messages));
                        action();
                    });
                }
            };
            timer.Start();
        }

        public static UserReadVO ReadUser(Ui ui)
        {
            return Accounts.Read(ui, ShareCode.authUser.LocalId);
        }

        /// <summary>
        /// Ends this run's windows and starts the program again as Program.Main does: the
        /// settings file is read back and a new login window is shown.
        /// </summary>
        public static LoginForm Restart()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            ShareCode.authUser = null;
            ShareCode.currentUserData = null;
            ShareCode.dbClient = ShareCode.GetFirebaseClient(null);
            ShareCode.formList.Clear();
            ShareCode.settings = null;
            TestApp.CallProgram("LoadSudokuSettings");
            LoginForm login = new LoginForm();
            login.Show();
            return login;
        }
    }

    public class MainMenuTests
    {
        private const string EMAIL = "player@example.com";

        [Fact]
        public void EveryButtonOpensItsScreenAndClosingItReturnsToTheMainWindow()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                MenuSteps.Register(ui, login, EMAIL, "걷는사람");
                MainForm main = MenuSteps.SignIn(ui, login, EMAIL);
                MenuSteps.Activate(ui, main);

                var screens = new (string button, Type form)[]
                {
                    ("BtnNewSudoku", typeof(SudokuPlayForm)),
                    ("BtnLoadSudoku", typeof(SavedSudokuForm)),
                    ("BtnAIBattle", typeof(AIBattlePlayForm)),
                    ("BtnRankingScore", typeof(RankingScoreForm)),
                    ("BtnRankingTotalExp", typeof(RankingTotalExpForm)),
                    ("BtnRankingExpRating", typeof(RankingExpRatingForm)),
                    ("BtnMultiPlay", typeof(MultiLobbyForm)),
                    ("BtnSettings", typeof(SudokuSettingsForm)),
                    ("BtnHelp", typeof(HelpMenuForm)),
                };
                // The AI battle's difficulty prompt: pick the first level and confirm.
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () =>
                {
                    Ui.Descendants<RadioButton>(dialog).First().Checked = true;
                    Ui.Descendants<Button>(dialog).Single(b => b.Text == "확인").PerformClick();
                });
                foreach (var (button, formType) in screens)
                {
                    Ui.Click(main, button);
                    Form screen = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == formType);
                    ui.PumpUntil(() => screen.Visible && screen.Enabled);
                    Assert.False(main.Visible, button);
                    screen.Close();
                    ui.PumpUntil(() => main.Visible && screen.IsDisposed);
                    Assert.Equal(new Form[] { login }, ShareCode.formList);
                }
                Assert.Contains("[Form] 난이도 선택", ui.Messages);

                // Program info: a modal page over the main window.
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () =>
                {
                    Assert.Single(Ui.Descendants<WebBrowser>(dialog));
                    dialog.Close();
                });
                Ui.Click(main, "BtnProgramAbout");
                Assert.Contains("[Form] 프로그램 정보", ui.Messages);
                Assert.True(main.Visible);
                Assert.DoesNotContain(ui.Messages, m => m.StartsWith("[exception]"));
            }
        }

        [Fact]
        public void AttendanceGivesTwoHintCouponsOnceADay()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                MenuSteps.Register(ui, login, EMAIL, "매일출석");
                MainForm main = MenuSteps.SignIn(ui, login, EMAIL);
                const string reward = "출석 보상으로 힌트 사용권 2개가 지급되었습니다.";

                MenuSteps.Activate(ui, main);
                Assert.Equal("매일출석 (입문)님 환영합니다.", Ui.Find<Label>(main, "LblWelcome").Text);
                Assert.Single(ui.Messages, reward);
                Assert.Equal(10, MenuSteps.ReadUser(ui).hintCoupon);
                var history = ui.Await(ShareCode.dbClient.Child("itemHistories").OnceAsync<ItemHistoryFireVO>());
                Assert.Equal(ShareCode.authUser.LocalId, history.Single().Object.userID);
                Assert.Equal(2, history.Single().Object.amount);

                // Later the same day: nothing more.
                MenuSteps.Activate(ui, main);
                Assert.Single(ui.Messages, reward);
                Assert.Equal(10, MenuSteps.ReadUser(ui).hintCoupon);

                // Last attended two days ago: the next activation rewards again.
                UserReadVO user = MenuSteps.ReadUser(ui);
                user.lastAttended -= 2 * 24 * 3600 * 1000L;
                ui.Await(ShareCode.dbClient.Child("users").Child(ShareCode.authUser.LocalId).PutAsync(user));
                MenuSteps.Activate(ui, main);
                Assert.Equal(2, ui.Messages.Count(m => m == reward));
                Assert.Equal(12, MenuSteps.ReadUser(ui).hintCoupon);
            }
        }
    }
}
