using Firebase.Auth;
using Firebase.Database.Query;
using Sudoku16App.DAO;
using Sudoku16App.VO;
using System.Threading.Tasks;

namespace Sudoku16App.Tests
{
    /// <summary>
    /// Users made and signed in with the calls RegisterForm and LoginForm make, for tests whose
    /// job is not the forms' own; the password is always "secret12".
    /// </summary>
    internal static class Accounts
    {
        private static FirebaseAuthProvider Auth()
        {
            return new FirebaseAuthProvider(new FirebaseConfig(ShareCode.FIREBASE_API_KEY));
        }

        /// <summary>Registers as RegisterForm does: the account, then the user's record. Returns the new account.</summary>
        public static async Task<FirebaseAuthLink> RegisterAsync(string email, string nickname)
        {
            FirebaseAuthLink link = await Auth().CreateUserWithEmailAndPasswordAsync(email, "secret12", nickname, true);
            await ShareCode.GetFirebaseClient(link.FirebaseToken).Child("users").Child(link.User.LocalId).PutAsync(new UserReadVO { nickname = nickname, hintCoupon = 8 });
            return link;
        }

        /// <summary>Signs in as LoginForm does and reads the user's record. Returns the user's id.</summary>
        public static async Task<string> SignInAsync(string email)
        {
            FirebaseAuthLink link = await Auth().SignInWithEmailAndPasswordAsync(email, "secret12");
            ShareCode.authUser = link.User;
            ShareCode.dbClient = ShareCode.GetFirebaseClient(link.FirebaseToken);
            await new GetUserDAO().Refresh();
            return link.User.LocalId;
        }

        public static FirebaseAuthLink Register(Ui ui, string email, string nickname)
        {
            return ui.Await(RegisterAsync(email, nickname));
        }

        public static string SignIn(Ui ui, string email)
        {
            return ui.Await(SignInAsync(email));
        }

        /// <summary>Registers and signs in. Returns the user's id.</summary>
        public static string RegisterAndSignIn(Ui ui, string email, string nickname)
        {
            Register(ui, email, nickname);
            return SignIn(ui, email);
        }

        public static UserReadVO Read(Ui ui, string uid)
        {
            return ui.Await(ShareCode.dbClient.Child("users").Child(uid).OnceSingleAsync<UserReadVO>());
        }
    }
}
