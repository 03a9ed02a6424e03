/*
 * Drives the login, registration and Google sign-in windows through a Ui harness. The harness
 * records each message and dialog title shown in ui.Messages, answers message boxes through
 * ui.Answer, and hands each modal dialog to ui.OnDialog. Every test shows a new LoginForm, clicks
 * and types into controls found by name, and pumps messages until a window or state appears. It
 * then checks ShareCode's signed-in user and user record. Work inside a modal dialog is queued
 * with MenuSteps.Later or MenuSteps.When, because the test's own code stays blocked until the
 * dialog closes.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sudoku16App.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// The text a guest sees for every sign-in-only feature. It is compared word for word with
        /// what the program shows.
        /// </summary>
        private const string LOGIN_NEEDED = "사용자 로그인이 필요한 기능입니다.";

        [Fact]
        public void RegisteredUserSignsInAndReachesTheMainWindow()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                Ui.Click(login, "BtnRegister");
                RegisterForm register = Ui.OpenForm<RegisterForm>();
                Assert.NotNull(register);
                Ui.Type(register, "TxtEmail", "player@example.com");
                Ui.Type(register, "TxtPassword", "secret12");
                Ui.Type(register, "TxtPasswordConfirm", "secret12");
                Ui.Type(register, "TxtNickname", "플레이어");
                Ui.Click(register, "BtnRegister");
                // Registering closes RegisterForm and shows the login window again. Waiting for
                // that ensures the registration's server calls have ended.
                ui.PumpUntil(() => login.Visible);
                Assert.Contains("사용자가 등록되었습니다. Email 인증을 진행해주세요.", ui.Messages);

                Ui.Type(login, "TxtEmail", "player@example.com");
                Ui.Type(login, "TxtPassword", "wrong-password");
                Ui.Click(login, "BtnLogin");
                // The failed sign-in is done once two messages have followed the one left by
                // registration.
                ui.PumpUntil(() => ui.Messages.Count == 3);
                Assert.Null(ShareCode.authUser);

                Ui.Type(login, "TxtPassword", "secret12");
                Ui.Click(login, "BtnLogin");
                // Signing in hides the login window and opens MainForm once the user's record is
                // read.
                ui.PumpUntil(() => Ui.OpenForm<MainForm>() != null);
                Assert.False(login.Visible);
                Assert.Equal("player@example.com", ShareCode.authUser.Email);
                Assert.Equal("플레이어", ShareCode.currentUserData.nickname);
                // A new user starts with 8 hint coupons.
                Assert.Equal(8, ShareCode.currentUserData.hintCoupon);
            }
        }

        [Fact]
        public void GuestPlaysWithoutAUserAndSignInOnlyButtonsWarn()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                Ui.Click(login, "BtnGuest");
                MainForm main = Ui.OpenForm<MainForm>();
                Assert.False(login.Visible);
                Assert.Null(ShareCode.authUser);
                // The welcome label is set when the window is activated, so it can only be read
                // after Activate.
                MenuSteps.Activate(ui, main);
                Assert.Equal("Guest 모드입니다.", Ui.Find<Label>(main, "LblWelcome").Text);

                string[] signInOnly = { "BtnLoadSudoku", "BtnRankingScore", "BtnRankingTotalExp", "BtnRankingExpRating", "BtnMultiPlay" };
                foreach (string button in signInOnly)
                {
                    Ui.Click(main, button);
                }
                // Each click must show the warning once, in order, with nothing else shown.
                Assert.Equal(signInOnly.Select(b => LOGIN_NEEDED), ui.Messages);
                // None of the buttons opened a screen, so only the main window stays visible.
                Assert.Equal(new Form[] { main }, Application.OpenForms.Cast<Form>().Where(f => f.Visible));

                // Profile edit in the settings needs a user too.
                Ui.Click(main, "BtnSettings");
                // The settings screen opens for a guest, but its profile button warns instead of
                // opening EditProfileForm.
                Ui.Click(Ui.OpenForm<SudokuSettingsForm>(), "BtnEditProfile");
                Assert.Equal(LOGIN_NEEDED, ui.Messages.Last());
                Assert.Null(Ui.OpenForm<EditProfileForm>());
            }
        }

        [Fact]
        public void ClosingTheMainWindowAsksAndOnYesSignsOutToTheLoginWindow()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                MenuSteps.Register(ui, login, "player@example.com", "플레이어");
                MainForm main = MenuSteps.SignIn(ui, login, "player@example.com");

                // Answering No keeps the window open and the user signed in.
                ui.Answer = message => DialogResult.No;
                main.Close();
                Assert.Equal("이전 화면으로 돌아갈까요?", ui.Messages.Last());
                Assert.True(main.Visible);
                Assert.NotNull(ShareCode.authUser);

                // Answering Yes disposes the main window, clears the user, the user's record and
                // formList, and shows the login window.
                ui.Answer = message => DialogResult.Yes;
                main.Close();
                ui.PumpUntil(() => login.Visible);
                Assert.True(main.IsDisposed);
                Assert.Null(ShareCode.authUser);
                Assert.Null(ShareCode.currentUserData);
                Assert.Empty(ShareCode.formList);
            }
        }

        [Fact]
        public void NewGoogleAccountFinishesRegistrationThenSignsInStraightAway()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                // Later queues the work with BeginInvoke, so it runs inside the modal loop after
                // the dialog is shown. The extra-registration form and Google's page are told
                // apart by type.
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () =>
                {
                    if (dialog is RegisterGoogleExtraForm)
                    {
                        Ui.Type(dialog, "TxtNickname", "구글사용자");
                        Ui.Click(dialog, "BtnOkay");
                    }
                    else
                    {
                        GoogleSignIn(dialog, "Gamer@Gmail.com");
                    }
                });
                Ui.Click(login, "BtnGoogleLogin");
                ui.PumpUntil(() => Ui.OpenForm<MainForm>() != null);
                // The expected order is Google's page, the extra-registration form, the
                // confirmation question, and then the success message.
                Assert.Equal(new[] { "[Form] Google 로그인", "[RegisterGoogleExtraForm] 스도쿠 16 퍼즐", "사용자를 등록할까요?", "사용자가 등록되었습니다." }, ui.Messages);
                // The address typed with capitals comes back in lower case.
                Assert.Equal("gamer@gmail.com", ShareCode.authUser.Email);
                Assert.Equal("구글사용자", ShareCode.currentUserData.nickname);
                Assert.Equal(8, ShareCode.currentUserData.hintCoupon);
                string userID = ShareCode.authUser.LocalId;

                // The second time the account is known: no extra registration.
                Ui.OpenForm<MainForm>().Close();
                ui.PumpUntil(() => login.Visible);
                ui.Messages.Clear();
                Ui.Click(login, "BtnGoogleLogin");
                ui.PumpUntil(() => Ui.OpenForm<MainForm>() != null);
                // For a known account, only Google's page is shown before MainForm opens.
                Assert.Equal(new[] { "[Form] Google 로그인" }, ui.Messages);
                Assert.Equal(userID, ShareCode.authUser.LocalId);
                Assert.Equal("구글사용자", ShareCode.currentUserData.nickname);
            }
        }

        [Fact]
        public void GoogleSignInCanBeCancelledAndRegistrationRefusesATakenNickname()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                MenuSteps.Register(ui, login, "player@example.com", "플레이어");

                // Cancelling Google's page does nothing.
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () => dialog.DialogResult = DialogResult.Cancel);
                Ui.Click(login, "BtnGoogleLogin");
                Assert.Equal("[Form] Google 로그인", ui.Messages.Last());
                Assert.Null(ShareCode.authUser);

                // A taken nickname is refused; giving up the registration leaves no one signed in.
                ui.Messages.Clear();
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () =>
                {
                    if (dialog is RegisterGoogleExtraForm)
                    {
                        Ui.Type(dialog, "TxtNickname", "플레이어");
                        Ui.Click(dialog, "BtnOkay");
                        // Closing waits for the duplicate-nickname message. Closing earlier would
                        // skip the refusal being tested.
                        MenuSteps.When(ui, () => ui.Messages.Contains("닉네임이 중복되었습니다."), dialog.Close);
                    }
                    else
                    {
                        GoogleSignIn(dialog, "gamer@gmail.com");
                    }
                });
                Ui.Click(login, "BtnGoogleLogin");
                // The test waits for both the cancel question and the login window being enabled
                // again, which marks the end of the flow.
                ui.PumpUntil(() => ui.Messages.Contains("사용자 등록을 취소할까요?") && login.Enabled);
                Assert.Null(ShareCode.authUser);
                Assert.Null(Ui.OpenForm<MainForm>());
                Assert.True(login.Visible && login.Enabled);
            }
        }

        [Fact]
        public void RegistrationWarnsWhenTheNicknameLookupFails()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                const string notRegistered = "사용자가 등록되지 않았습니다.";

                // The database cannot be reached while the nickname is looked up.
                Ui.Click(login, "BtnRegister");
                RegisterForm register = Ui.OpenForm<RegisterForm>();
                Ui.Type(register, "TxtEmail", "player@example.com");
                Ui.Type(register, "TxtPassword", "secret12");
                Ui.Type(register, "TxtPasswordConfirm", "secret12");
                Ui.Type(register, "TxtNickname", "플레이어");
                // The network is cut only around the click and until the warning appears. The form
                // then stays open and usable.
                using (new NoNetwork())
                {
                    Ui.Click(register, "BtnRegister");
                    ui.PumpUntil(() => ui.Messages.Contains(notRegistered));
                }
                Assert.True(register.Visible && register.Enabled);
                register.Close();
                ui.PumpUntil(() => login.Visible);

                // The same on the Google registration's nickname.
                ui.Messages.Clear();
                ui.OnDialog = dialog => MenuSteps.Later(ui, dialog, () =>
                {
                    if (dialog is RegisterGoogleExtraForm)
                    {
                        // Here the cut cannot be a using block, since it must last past this
                        // callback. It is ended inside When, just before closing the dialog, so
                        // the cancellation that follows can still reach the server.
                        NoNetwork noNetwork = new NoNetwork();
                        Ui.Type(dialog, "TxtNickname", "구글사용자");
                        Ui.Click(dialog, "BtnOkay");
                        MenuSteps.When(ui, () => ui.Messages.Contains(notRegistered), () =>
                        {
                            noNetwork.Dispose();
                            dialog.Close();
                        });
                    }
                    else
                    {
                        GoogleSignIn(dialog, "gamer@gmail.com");
                    }
                });
                Ui.Click(login, "BtnGoogleLogin");
                ui.PumpUntil(() => ui.Messages.Contains("사용자 등록을 취소할까요?") && login.Enabled);
                Assert.Contains(notRegistered, ui.Messages);
                // Guard adds failures from queued dialog work as "[exception]" messages, so an
                // empty set means the dialog steps all ran.
                Assert.DoesNotContain(ui.Messages, m => m.StartsWith("[exception]"));
            }
        }

        [Fact]
        public void AutoLoginSignsInAtTheNextStartUntilRemovedInTheSettings()
        {
            using (Ui ui = new Ui())
            {
                LoginForm login = new LoginForm();
                login.Show();
                MenuSteps.Register(ui, login, "player@example.com", "플레이어");
                // Ticking the auto-login box makes the next start sign in without input.
                MenuSteps.SignIn(ui, login, "player@example.com", autoLogin: true);

                // Restart reads the settings file back and shows a new login window, as a fresh
                // start does.
                login = MenuSteps.Restart();
                ui.PumpUntil(() => Ui.OpenForm<MainForm>() != null);
                Assert.False(login.Visible);
                Assert.Equal("player@example.com", ShareCode.authUser.Email);
                Assert.Equal("플레이어", ShareCode.currentUserData.nickname);

                Ui.Click(Ui.OpenForm<MainForm>(), "BtnSettings");
                SudokuSettingsForm settings = Ui.OpenForm<SudokuSettingsForm>();
                Ui.Click(settings, "BtnRemoveAutoLogin");
                Ui.Click(settings, "BtnSave");
                Assert.Equal("설정이 저장되었습니다.", ui.Messages.Last());

                login = MenuSteps.Restart();
                // Removing auto-login and saving leaves no sign-in data in the reloaded settings.
                Assert.Null(ShareCode.settings.AutoLogininfo);
                // Half a second gives a possible automatic sign-in time to happen before the
                // asserts show that none did.
                ui.Pump(500);
                Assert.True(login.Visible);
                Assert.Null(Ui.OpenForm<MainForm>());
                Assert.Null(ShareCode.authUser);
            }
        }

        /// <summary>Fills Google's sign-in page (the stand-in's dialog) and confirms it.</summary>
        private static void GoogleSignIn(Form page, string email)
        {
            // Single expects exactly one text box and one OK button on the page, and throws
            // otherwise.
            Ui.Descendants<TextBox>(page).Single().Text = email;
            Ui.Descendants<Button>(page).Single(b => b.DialogResult == DialogResult.OK).PerformClick();
        }
    }
}
