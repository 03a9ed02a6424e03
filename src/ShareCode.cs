/*
 * Holds the static state and helpers that the program's windows share. The Firebase session lives
 * in authUser, currentUserData and dbClient; LoginForm fills these and clears them again. Intent
 * classes carry selections between windows, and formList keeps hidden windows. The file also
 * provides AES and GZip byte helpers, an SNTP clock query and lookup tables for rating colours and
 * blank-cell rates. Those tables are indexed by values from the settings object, so the indexes
 * must stay within the table sizes.
 */
using Firebase.Database;
using Newtonsoft.Json;
using Sudoku16App;
using Sudoku16App.Share;
using Sudoku16App.Tools;
using Sudoku16App.VO;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// Values and helpers shared by every window of the program.
/// </summary>
public static class ShareCode
{
    #region Firebase
    public const string FIREBASE_API_KEY = "sudoku16-firebase-api-key";
    public const string FIREBASE_DATABASE_URL = "https://sudoku16-puzzle.firebaseio.com/";

    public static Firebase.Auth.User authUser;
    public static UserReadVO currentUserData;
    // Signed-out client; sign-in replaces it with one that carries the user's token.
    public static FirebaseClient dbClient = GetFirebaseClient(null);

    /// <summary>
    /// Each call builds a new client. Its token factory always returns the token captured here;
    /// null gives the signed-out client.
    /// </summary>
    public static FirebaseClient GetFirebaseClient(string token)
    {
        return new FirebaseClient(FIREBASE_DATABASE_URL, new FirebaseOptions
        {
            AuthTokenAsyncFactory = () => Task.FromResult(token)
        });
    }

    /// <summary>
    /// Written as Firebase's server value placeholder, {".sv":"timestamp"}.
    /// </summary>
    public class ServerTimestamp
    {
        /// <summary>
        /// Newtonsoft.Json serialises this get-only property, so every instance writes the fixed
        /// "timestamp" value under the ".sv" key.
        /// </summary>
        [JsonProperty(".sv")]
        public string ServerValue { get; } = "timestamp";
    }
    #endregion

    #region Program state
    /// <summary>
    /// LoginForm pushes itself here before hiding, so hidden windows stay referenced in push order.
    /// </summary>
    public static Stack<Form> formList = new Stack<Form>();
    public static Stopwatch clock = new Stopwatch();
    public static SudokuTypes sTypes;
    public static GeneratorList generators;
    /// <summary>
    /// Default settings are used until a loaded set replaces them. LoginForm writes this object
    /// back through Program.SaveSudokuSettings.
    /// </summary>
    public static SudokuSettings settings = new SudokuSettings();
    public const string SETTINGS_FILE_NAME = "Sudoku16Settings.dat";

    public enum AIBattleDifficulty { NONE, EASY, MEDIUM, HARD }

    public static class SudokuIntent
    {
        public static SudokuType SelectedSudoku { get; set; }
        public static string SnapshotID { get; set; }
        public static string SnapshotAlias { get; set; }

        /// <summary>
        /// Clears the selection so that a later window does not pick up a stale puzzle or snapshot.
        /// </summary>
        public static void ResetData()
        {
            SelectedSudoku = null;
            SnapshotID = null;
            SnapshotAlias = null;
        }
    }

    public static class AIBattleIntent
    {
        public static SudokuType SelectedSudoku { get; set; }
        public static AIBattleDifficulty Difficulty { get; set; }

        /// <summary>
        /// NONE is the cleared state, matching the enum's first value.
        /// </summary>
        public static void ResetData()
        {
            SelectedSudoku = null;
            Difficulty = AIBattleDifficulty.NONE;
        }
    }
    #endregion

    #region Encryption and compression
    /// <summary>
    /// One shared cipher instance serves both directions, so data encrypted here can be decrypted
    /// only with the same key and IV.
    /// </summary>
    private static readonly AESCipher cipher = new AESCipher(
        Encoding.ASCII.GetBytes("Sudoku16App.Key!"), Encoding.ASCII.GetBytes("Sudoku16App.IV.."));

    public static byte[] EncryptAES(byte[] plain)
    {
        return cipher.Encrypt(plain);
    }

    public static byte[] DecryptAES(byte[] encrypted)
    {
        return cipher.Decrypt(encrypted);
    }

    public static byte[] CompressData(byte[] data)
    {
        using (MemoryStream output = new MemoryStream())
        {
            // Disposing the GZip stream before ToArray flushes the final block and the GZip
            // footer; reading output earlier would give truncated data.
            using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
            {
                gzip.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }
    }

    public static byte[] DecompressData(byte[] data)
    {
        // Disposing the GZip stream also disposes the input MemoryStream it wraps.
        using (GZipStream gzip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
        using (MemoryStream output = new MemoryStream())
        {
            gzip.CopyTo(output);
            return output.ToArray();
        }
    }
    #endregion

    #region Network time
    // The SNTP server is a setting (appSettings "TimeServer").
    public static string TIME_SERVER = ConfigurationManager.AppSettings["TimeServer"];

    /// <summary>
    /// Asks the time server by SNTP and returns its time in Unix milliseconds.
    /// </summary>
    public static long GetNetworkTime()
    {
        // A 48-byte buffer is the SNTP packet size, and the same buffer is reused to hold the
        // reply.
        byte[] ntpData = new byte[48];
        // LI = 0, version 3, mode 3 (client)
        ntpData[0] = 0x1B;
        IPAddress[] addresses = Dns.GetHostAddresses(TIME_SERVER);
        using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
        {
            // Receive throws a SocketException if no reply arrives within 3000 ms.
            socket.ReceiveTimeout = 3000;
            // Only the first IPv4 address is used, because the socket is created for IPv4.
            socket.Connect(new IPEndPoint(Array.Find(addresses, a => a.AddressFamily == AddressFamily.InterNetwork), 123));
            socket.Send(ntpData);
            socket.Receive(ntpData);
        }
        // Transmit timestamp: seconds and fraction since 1900-01-01, big-endian, at byte 40.
        ulong seconds = (ulong)ntpData[40] << 24 | (ulong)ntpData[41] << 16 | (ulong)ntpData[42] << 8 | ntpData[43];
        // The fraction is in units of 1/2^32 second, e.g. 0x80000000 adds 500 ms.
        ulong fraction = (ulong)ntpData[44] << 24 | (ulong)ntpData[45] << 16 | (ulong)ntpData[46] << 8 | ntpData[47];
        ulong millis = seconds * 1000 + fraction * 1000 / 0x100000000UL;
        // 2208988800000 is the number of milliseconds from the NTP epoch of 1900 to the Unix epoch
        // of 1970.
        return (long)millis - 2208988800000L;
    }
    #endregion

    #region Levels, ratings and colours
    /// <summary>
    /// The value is read as 0xRRGGBB, e.g. 0x123456 gives red 0x12, green 0x34 and blue 0x56; bits
    /// above 24 are ignored.
    /// </summary>
    public static Color ParseColorCode(int alpha, int rgb)
    {
        return Color.FromArgb(alpha, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
    }

    public class LevelExp
    {
        public double Exp { get; }
        public int ColorCode { get; }

        public LevelExp(double exp, int colorCode)
        {
            Exp = exp;
            ColorCode = colorCode;
        }
    }

    /// <summary>
    /// Null until assigned.
    /// </summary>
    public static LevelExp[] levelEXPs;

    public class ExpRatingLevel
    {
        public string LevelText { get; }
        public int ColorCode { get; }

        public ExpRatingLevel(string levelText, int colorCode)
        {
            LevelText = levelText;
            ColorCode = colorCode;
        }
    }

    /// <summary>
    /// Ten levels whose colours are 0xRRGGBB codes for ParseColorCode.
    /// </summary>
    public static readonly ExpRatingLevel[] EXP_RATING_LEVELS =
    {
        new ExpRatingLevel("입문", 0x888888),
        new ExpRatingLevel("초급", 0x884400),
        new ExpRatingLevel("중급", 0x008800),
        new ExpRatingLevel("상급", 0x00CCCC),
        new ExpRatingLevel("고급", 0x0000FF),
        new ExpRatingLevel("숙련", 0x880088),
        new ExpRatingLevel("전문가", 0xCCCC00),
        new ExpRatingLevel("마스터", 0xFF8800),
        new ExpRatingLevel("그랜드마스터", 0xFF0000),
        new ExpRatingLevel("레전드", 0xFF88AA),
    };

    // Index 0 is a player with no matches, 1..10 the PvP rating levels.
    public static readonly int[] PVP_RATING_COLORS =
    {
        0x000000, 0x888888, 0x884400, 0x008800, 0x00CCCC, 0x0000FF,
        0x880088, 0xCCCC00, 0xFF8800, 0xFF0000, 0xFF88AA
    };
    #endregion

    #region Blank cell rates
    public class BlankCellRate
    {
        private readonly int[] rates;

        public BlankCellRate(params int[] rates)
        {
            this.rates = rates;
        }

        public int GetBlankRate(int level)
        {
            // Throws IndexOutOfRangeException for a level outside the array; every table below has
            // five entries, so levels 0..4 are valid.
            return rates[level];
        }
    }

    // Block sizes in Program.ApplySudokuBlockSize order (4×4, 3×5, 3×4, 3×3, 2×4, 2×3, 2×2), levels 0..4.
    public static readonly BlankCellRate[] blankCellArray =
    {
        new BlankCellRate(40, 45, 50, 55, 60),
        new BlankCellRate(40, 45, 50, 55, 60),
        new BlankCellRate(40, 45, 50, 55, 60),
        new BlankCellRate(45, 50, 55, 60, 65),
        new BlankCellRate(40, 45, 50, 55, 60),
        new BlankCellRate(35, 40, 45, 50, 55),
        new BlankCellRate(30, 35, 40, 45, 50),
    };

    public static int GetBlankRatePer()
    {
        // Example: SudokuBlockSize 3 (3×3) with BlankCellRateLevel 2 returns 55. Both settings
        // must be in range, block size 0..6 and level 0..4.
        return blankCellArray[settings.SudokuBlockSize].GetBlankRate(settings.BlankCellRateLevel);
    }
    #endregion
}
