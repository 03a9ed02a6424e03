// Stand-in for Google's Firebase servers (Realtime Database and Authentication), written for this
// program: the database is one JSON tree in a file, shared by every copy of the program on the
// machine through an exclusive lock file.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Firebase.StandIn
{
    public static class StandInServer
    {
        private const string DatabaseFileName = "database.json";
        private const string AccountsFileName = "accounts.json";
        private const string LockFileName = "lock";

        private static readonly object Gate = new object();
        private static string folder;

        // The tree last read or written by this process, good while the lock file holds cachedVersion.
        private static string cachedFolder;
        private static string cachedVersion;
        private static JObject cachedRoot;

        /// <summary>
        /// The folder holding the database and the accounts. Unless set, it is the environment
        /// variable SUDOKU16_FIREBASE_DIR when that is set, else "Sudoku16App/firebase" under the
        /// local application data folder.
        /// </summary>
        public static string Folder
        {
            get
            {
                if (!string.IsNullOrEmpty(folder))
                {
                    return folder;
                }
                string fromEnvironment = Environment.GetEnvironmentVariable("SUDOKU16_FIREBASE_DIR");
                if (!string.IsNullOrEmpty(fromEnvironment))
                {
                    return fromEnvironment;
                }
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Sudoku16App", "firebase");
            }
            set
            {
                folder = value;
            }
        }

        internal static long ServerTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// Returns a copy of the node at path, or null when there is none.
        /// </summary>
        internal static JToken Read(IList<string> path)
        {
            return Locked(lockStream =>
            {
                JToken node = LoadRoot(lockStream);
                foreach (string name in path)
                {
                    node = (node as JObject)?[name];
                }
                return node?.DeepClone();
            });
        }

        /// <summary>
        /// Replaces the node at path with value, as the server does: server timestamps are filled
        /// in, nulls and empty objects vanish, and a null value (or one left empty) deletes the
        /// node and every ancestor it leaves empty.
        /// </summary>
        internal static void Write(IList<string> path, JToken value)
        {
            Locked<object>(lockStream =>
            {
                JObject root = LoadRoot(lockStream);
                try
                {
                    JToken stored = Normalize(value, ServerTime());
                    if (path.Count == 0)
                    {
                        root = stored as JObject ?? new JObject();
                    }
                    else if (stored == null)
                    {
                        Remove(root, path, 0);
                    }
                    else
                    {
                        JObject parent = root;
                        for (int i = 0; i < path.Count - 1; i++)
                        {
                            JObject next = parent[path[i]] as JObject;
                            if (next == null)
                            {
                                next = new JObject();
                                parent[path[i]] = next;
                            }
                            parent = next;
                        }
                        parent[path[path.Count - 1]] = stored;
                    }
                    File.WriteAllText(Path.Combine(Folder, DatabaseFileName), root.ToString(Formatting.None), new UTF8Encoding(false));
                    SetVersion(lockStream, root);
                }
                catch
                {
                    cachedVersion = null;
                    throw;
                }
                return null;
            });
        }

        /// <summary>
        /// Runs change on the accounts tree ({ localId: account }) under the lock and saves it.
        /// </summary>
        internal static T UpdateAccounts<T>(Func<JObject, T> change)
        {
            return Locked(lockStream =>
            {
                string file = Path.Combine(Folder, AccountsFileName);
                JObject accounts = File.Exists(file) ? (JObject)Parse(File.ReadAllText(file, Encoding.UTF8)) : new JObject();
                T result = change(accounts);
                File.WriteAllText(file, accounts.ToString(Formatting.Indented), new UTF8Encoding(false));
                return result;
            });
        }

        private static JToken Normalize(JToken value, long now)
        {
            if (value == null || value.Type == JTokenType.Null || value.Type == JTokenType.Undefined)
            {
                return null;
            }
            JObject source = value as JObject;
            if (source == null)
            {
                return value.DeepClone();
            }
            if (source.Count == 1 && (string)(source[".sv"] as JValue) == "timestamp")
            {
                return new JValue(now);
            }
            JObject result = new JObject();
            foreach (JProperty property in source.Properties())
            {
                JToken child = Normalize(property.Value, now);
                if (child != null)
                {
                    result[property.Name] = child;
                }
            }
            return result.Count > 0 ? result : null;
        }

        /// <summary>
        /// Removes the node at path[index..] under parent; true when parent is left empty.
        /// </summary>
        private static bool Remove(JObject parent, IList<string> path, int index)
        {
            if (index == path.Count - 1)
            {
                parent.Remove(path[index]);
            }
            else if (parent[path[index]] is JObject child && Remove(child, path, index + 1))
            {
                parent.Remove(path[index]);
            }
            return parent.Count == 0;
        }

        private static JObject LoadRoot(FileStream lockStream)
        {
            string version = ReadVersion(lockStream);
            if (cachedRoot != null && cachedFolder == Folder && cachedVersion == version)
            {
                return cachedRoot;
            }
            string file = Path.Combine(Folder, DatabaseFileName);
            cachedRoot = File.Exists(file) ? Parse(File.ReadAllText(file, Encoding.UTF8)) as JObject ?? new JObject() : new JObject();
            cachedFolder = Folder;
            cachedVersion = version;
            return cachedRoot;
        }

        private static JToken Parse(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return null;
            }
            using (JsonTextReader reader = new JsonTextReader(new StringReader(json)) { DateParseHandling = DateParseHandling.None })
            {
                return JToken.ReadFrom(reader);
            }
        }

        private static string ReadVersion(FileStream lockStream)
        {
            lockStream.Position = 0;
            byte[] bytes = new byte[lockStream.Length];
            int read = 0;
            while (read < bytes.Length)
            {
                read += lockStream.Read(bytes, read, bytes.Length - read);
            }
            return Encoding.ASCII.GetString(bytes);
        }

        private static void SetVersion(FileStream lockStream, JObject root)
        {
            string version = Guid.NewGuid().ToString("N");
            byte[] bytes = Encoding.ASCII.GetBytes(version);
            lockStream.SetLength(0);
            lockStream.Position = 0;
            lockStream.Write(bytes, 0, bytes.Length);
            lockStream.Flush();
            cachedRoot = root;
            cachedFolder = Folder;
            cachedVersion = version;
        }

        /// <summary>
        /// Runs action while holding the folder's lock file exclusively (other threads wait on
        /// Gate, other processes on the file), retrying for a few seconds.
        /// </summary>
        private static T Locked<T>(Func<FileStream, T> action)
        {
            lock (Gate)
            {
                Directory.CreateDirectory(Folder);
                string lockPath = Path.Combine(Folder, LockFileName);
                DateTime giveUp = DateTime.UtcNow.AddSeconds(5);
                while (true)
                {
                    FileStream lockStream = null;
                    try
                    {
                        lockStream = new FileStream(lockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                        lockStream.Lock(0, 1);
                    }
                    catch (IOException ex)
                    {
                        lockStream?.Dispose();
                        if (DateTime.UtcNow > giveUp)
                        {
                            throw new Firebase.Database.FirebaseException("The stand-in database in " + Folder + " stayed locked.", ex);
                        }
                        Thread.Sleep(10);
                        continue;
                    }
                    using (lockStream)
                    {
                        try
                        {
                            return action(lockStream);
                        }
                        finally
                        {
                            lockStream.Unlock(0, 1);
                        }
                    }
                }
            }
        }
    }
}
