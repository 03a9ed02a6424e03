using Xunit;

namespace Sudoku16App.Tests
{
    public class LoginTests
    {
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
                ui.PumpUntil(() => login.Visible);
                Assert.Contains("사용자가 등록되었습니다. Email 인증을 진행해주세요.", ui.Messages);

                Ui.Type(login, "TxtEmail", "player@example.com");
                Ui.Type(login, "TxtPassword", "wrong-password");
                Ui.Click(login, "BtnLogin");
                ui.PumpUntil(() => ui.Messages.Count == 3);
                Assert.Null(ShareCode.authUser);

                Ui.Type(login, "TxtPassword", "secret12");
                Ui.Click(login, "BtnLogin");
                ui.PumpUntil(() => Ui.OpenForm<MainForm>() != null);
                Assert.False(login.Visible);
                Assert.Equal("player@example.com", ShareCode.authUser.Email);
                Assert.Equal("플레이어", ShareCode.currentUserData.nickname);
                Assert.Equal(8, ShareCode.currentUserData.hintCoupon);
            }
        }
    }
}
