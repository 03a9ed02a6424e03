using Firebase.StandIn;
using Sudoku16App;
using Sudoku16App.Share;
using System;
using System.IO;
using System.Reflection;

namespace Sudoku16App.Tests
{
    /// <summary>
    /// Sets the program up as Program.Main does before its first window, with the Firebase
    /// stand-in in a fresh temporary folder and the time server on this machine.
    /// </summary>
    public static class TestApp
    {
        private static bool started;

        public static void Start()
        {
            StandInServer.Folder = Path.Combine(Path.GetTempPath(), "sudoku16-tests", Guid.NewGuid().ToString("N"));
            ShareCode.TIME_SERVER = "127.0.0.1";
            ShareCode.authUser = null;
            ShareCode.currentUserData = null;
            ShareCode.dbClient = ShareCode.GetFirebaseClient(null);
            ShareCode.formList.Clear();
            ShareCode.SudokuIntent.ResetData();
            ShareCode.AIBattleIntent.ResetData();
            if (File.Exists(ShareCode.SETTINGS_FILE_NAME))
            {
                File.Delete(ShareCode.SETTINGS_FILE_NAME);
            }
            ShareCode.settings = new SudokuSettings();
            Program.ApplySudokuBlockSize();
            if (started)
            {
                return;
            }
            started = true;
            CallProgram("LoadEmbedFont");
            ShareCode.clock.Start();
            ShareCode.sTypes = new SudokuTypes();
            ShareCode.generators = new GeneratorList();
            CallProgram("LoadCoreData");
        }

        public static object CallProgram(string name)
        {
            return typeof(Program).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }

    /// <summary>
    /// While it lives, the Firebase stand-in's folder lies under a file, so every database and
    /// account call fails as with no network.
    /// </summary>
    public sealed class NoNetwork : IDisposable
    {
        private readonly string folder = StandInServer.Folder;

        public NoNetwork()
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "no-network");
            File.WriteAllText(file, "");
            StandInServer.Folder = Path.Combine(file, "x");
        }

        public void Dispose()
        {
            StandInServer.Folder = folder;
        }
    }
}
