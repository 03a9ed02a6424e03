// Stand-in for FirebaseDatabase.net 3.x (namespace Firebase.Database), written for this program:
// only the members it calls. The data lives with Firebase.StandIn.StandInServer, not on Google's
// servers.
using Firebase.Database.Query;
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class FirebaseOptions
    {
        /// <summary>
        /// Kept for the callers; the stand-in server checks no tokens.
        /// </summary>
        public Func<Task<string>> AuthTokenAsyncFactory { get; set; }
    }

    public class FirebaseClient
    {
        public FirebaseClient(string baseUrl, FirebaseOptions options = null)
        {
        }

        public ChildQuery Child(string resourceName)
        {
            return new ChildQuery(this, new string[0], resourceName);
        }
    }

    public class FirebaseObject<T>
    {
        public FirebaseObject(string key, T obj)
        {
            Key = key;
            Object = obj;
        }

        public string Key { get; }

        public T Object { get; }
    }

    /// <summary>
    /// Push keys: 8 characters of the time in milliseconds and 12 random ones, from an alphabet in
    /// ASCII order, so keys sort by creation time; keys made in the same millisecond count up.
    /// </summary>
    public static class FirebaseKeyGenerator
    {
        private const string PushChars = "-0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ_abcdefghijklmnopqrstuvwxyz";
        private static readonly object Gate = new object();
        private static readonly int[] lastRandom = new int[12];
        private static long lastTime;

        public static string Next()
        {
            lock (Gate)
            {
                long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                if (now == lastTime)
                {
                    int i = 11;
                    while (i >= 0 && lastRandom[i] == 63)
                    {
                        lastRandom[i] = 0;
                        i--;
                    }
                    if (i >= 0)
                    {
                        lastRandom[i]++;
                    }
                }
                else
                {
                    byte[] bytes = new byte[12];
                    using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                    {
                        random.GetBytes(bytes);
                    }
                    for (int i = 0; i < 12; i++)
                    {
                        lastRandom[i] = bytes[i] % 64;
                    }
                    lastTime = now;
                }

                char[] key = new char[20];
                long time = now;
                for (int i = 7; i >= 0; i--)
                {
                    key[i] = PushChars[(int)(time % 64)];
                    time /= 64;
                }
                for (int i = 0; i < 12; i++)
                {
                    key[8 + i] = PushChars[lastRandom[i]];
                }
                return new string(key);
            }
        }
    }

    public class FirebaseException : Exception
    {
        public FirebaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class ContinueExceptionEventArgs<T> : EventArgs where T : Exception
    {
        public ContinueExceptionEventArgs(T exception)
        {
            Exception = exception;
        }

        public T Exception { get; }
    }
}
