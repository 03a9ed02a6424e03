// Stand-in for FirebaseAuthentication.net 3.x (namespace Firebase.Auth), written for this program:
// only the members it calls. Accounts are kept by Firebase.StandIn.StandInServer (passwords as
// salted SHA-256), not by Google's servers.
using Firebase.StandIn;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    public class FirebaseConfig
    {
        /// <summary>
        /// Unlike the library, which sends the API key with every request to Firebase, this stub
        /// ignores it.
        /// </summary>
        public FirebaseConfig(string apiKey)
        {
        }
    }

    public enum FirebaseAuthType
    {
        Google
    }

    public enum AuthErrorReason
    {
        InvalidEmailAddress,
        WeakPassword,
        EmailExists,
        UnknownEmailAddress,
        WrongPassword,
        InvalidIDPResponse
    }

    public class FirebaseAuthException : Exception
    {
        /// <summary>
        /// Unlike the library's exception, this one keeps no Reason property, so callers get only
        /// the message chosen for the reason.
        /// </summary>
        public FirebaseAuthException(AuthErrorReason reason)
            : base(Describe(reason))
        {
        }

        private static string Describe(AuthErrorReason reason)
        {
            switch (reason)
            {
                case AuthErrorReason.InvalidEmailAddress:
                    return "이메일 형식이 올바르지 않습니다.";
                case AuthErrorReason.WeakPassword:
                    return "비밀번호는 6자 이상이어야 합니다.";
                case AuthErrorReason.EmailExists:
                    return "이미 가입된 이메일입니다.";
                case AuthErrorReason.UnknownEmailAddress:
                    return "가입되지 않은 이메일입니다.";
                case AuthErrorReason.WrongPassword:
                    return "비밀번호가 올바르지 않습니다.";
                default:
                    return "Google 로그인 정보가 올바르지 않습니다.";
            }
        }
    }

    public class User
    {
        public string LocalId { get; set; }

        public string Email { get; set; }
    }

    public class FirebaseAuthLink
    {
        public string FirebaseToken { get; set; }

        public User User { get; set; }
    }

    public class FirebaseAuthProvider
    {
        /// <summary>
        /// The configuration is ignored in this stub, unlike the library, whose requests use its
        /// API key.
        /// </summary>
        public FirebaseAuthProvider(FirebaseConfig config)
        {
        }

        /// <summary>
        /// Refuses a malformed or taken e-mail and a password shorter than 6 characters. No e-mail
        /// is sent.
        /// </summary>
        public Task<FirebaseAuthLink> CreateUserWithEmailAndPasswordAsync(string email, string password, string displayName = "", bool sendVerificationEmail = false)
        {
            return Task.Run(() =>
            {
                string key = CheckEmail(email);
                if (password == null || password.Length < 6)
                {
                    throw new FirebaseAuthException(AuthErrorReason.WeakPassword);
                }
                return StandInServer.UpdateAccounts(accounts =>
                {
                    if (Find(accounts, key) != null)
                    {
                        throw new FirebaseAuthException(AuthErrorReason.EmailExists);
                    }
                    byte[] salt = new byte[16];
                    using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                    {
                        random.GetBytes(salt);
                    }
                    JObject account = NewAccount(accounts, key);
                    account["displayName"] = displayName ?? "";
                    account["salt"] = Convert.ToBase64String(salt);
                    account["passwordHash"] = Hash(salt, password);
                    return Link(account);
                });
            });
        }

        public Task<FirebaseAuthLink> SignInWithEmailAndPasswordAsync(string email, string password)
        {
            return Task.Run(() =>
            {
                string key = CheckEmail(email);
                return StandInServer.UpdateAccounts(accounts =>
                {
                    JObject account = Find(accounts, key);
                    if (account == null)
                    {
                        throw new FirebaseAuthException(AuthErrorReason.UnknownEmailAddress);
                    }
                    if (account["passwordHash"] == null
                        || (string)account["passwordHash"] != Hash(Convert.FromBase64String((string)account["salt"]), password ?? ""))
                    {
                        throw new FirebaseAuthException(AuthErrorReason.WrongPassword);
                    }
                    return Link(account);
                });
            });
        }

        /// <summary>
        /// Takes an access token from GoogleSignInPage; the Google account's
        /// e-mail signs in to the account with that e-mail, made at its first sign-in.
        /// </summary>
        public Task<FirebaseAuthLink> SignInWithOAuthAsync(FirebaseAuthType authType, string oauthAccessToken)
        {
            // The authType argument is ignored, and the token is never checked with Google. Only a
            // token made by GoogleSignInPage yields an e-mail.
            return Task.Run(() =>
            {
                string email = GoogleSignInPage.EmailOf(oauthAccessToken);
                if (!IsEmail(email))
                {
                    throw new FirebaseAuthException(AuthErrorReason.InvalidIDPResponse);
                }
                string key = email.Trim().ToLowerInvariant();
                return StandInServer.UpdateAccounts(accounts => Link(Find(accounts, key) ?? NewAccount(accounts, key)));
            });
        }

        internal static bool IsEmail(string email)
        {
            return email != null && Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }

        private static string CheckEmail(string email)
        {
            if (!IsEmail(email))
            {
                throw new FirebaseAuthException(AuthErrorReason.InvalidEmailAddress);
            }
            return email.Trim().ToLowerInvariant();
        }

        private static JObject Find(JObject accounts, string email)
        {
            return accounts.Properties().Select(p => p.Value as JObject).FirstOrDefault(a => (string)a?["email"] == email);
        }

        private static JObject NewAccount(JObject accounts, string email)
        {
            const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            byte[] bytes = new byte[28];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            string localId = new string(bytes.Select(b => Letters[b % Letters.Length]).ToArray());
            JObject account = new JObject { ["localId"] = localId, ["email"] = email };
            accounts[localId] = account;
            return account;
        }

        private static string Hash(byte[] salt, string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(salt.Concat(Encoding.UTF8.GetBytes(password)).ToArray()));
            }
        }

        private static FirebaseAuthLink Link(JObject account)
        {
            // The token here is two random GUIDs that nothing checks or expires. Firebase instead
            // returns a signed JWT ID token.
            return new FirebaseAuthLink
            {
                FirebaseToken = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N"),
                User = new User { LocalId = (string)account["localId"], Email = (string)account["email"] }
            };
        }
    }
}
