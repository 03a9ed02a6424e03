using diuf.sudoku16;
using Newtonsoft.Json.Linq;
using Sudoku16App.Share;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Sudoku16App
{
    static class Program
    {
        static readonly PrivateFontCollection fonts = new PrivateFontCollection();

        [DllImport("gdi32.dll")]
        static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts);

        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LoadEmbedFont();

            // 프로그램 구동 시간 측정
            ShareCode.clock.Start();

            // 스도쿠 전역 코드값 초기해
            ShareCode.sTypes = new SudokuTypes();
            ShareCode.generators = new GeneratorList();

            // 이전 Sudoku 게임 Data 제거 및 AIBattle 초기화
            ShareCode.SudokuIntent.ResetData();
            ShareCode.AIBattleIntent.ResetData();

            // 핵심 Data 읽어오기
            LoadCoreData();
            LoadSudokuSettings();

            // Login 모듈 구동
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new LoginForm());
        }

        #region 글꼴 관련 코드
        static void LoadEmbedFont()
        {
            // 이미 다른 창에서 글꼴이 로드된 경우 메모리 누수를 막기 위해 다시 읽지 않는다.
            if (fonts.Families.Length > 0)
                return;

            byte[] fontData = Properties.Resources.NanumGothicBold;
            IntPtr fpdwBuffer = Marshal.AllocCoTaskMem(fontData.Length);
            Marshal.Copy(fontData, 0, fpdwBuffer, fontData.Length);
            uint ecount = 0;
            fonts.AddMemoryFont(fpdwBuffer, fontData.Length);
            // Registering the same bytes with GDI as well lets controls that draw text through GDI
            // render the family held in the private collection.
            AddFontMemResourceEx(fpdwBuffer, (uint)fontData.Length, IntPtr.Zero, ref ecount);
            // AddFontMemResourceEx makes its own copy, but the PrivateFontCollection reads the font
            // from this buffer for as long as it lives (the whole run), so the buffer is not freed.
        }

        public static Font GetFont(float size)
        {
            return GetFont(size, FontStyle.Regular);
        }

        public static Font GetFont(float size, FontStyle style)
        {
            // Families[0] exists only after LoadEmbedFont has run, which is why the form and
            // control helpers call it first. The font is made by the family's name: libgdiplus
            // (Mono) cannot measure a family held in a PrivateFontCollection.
            return new Font(fonts.Families[0].Name, size, style);
        }

        public static void InitializeFormDesign(Form form, float fontSize)
        {
            LoadEmbedFont();
            form.Font = GetFont(fontSize);
            // A hidden form is no longer the active one. Mono drops the deactivation that reaches a
            // form while a modal dialog has disabled it, so a form hidden right after a dialog got
            // no Activated when shown again; it is told here, as Windows tells it.
            form.VisibleChanged += (sender, e) =>
            {
                if (!form.Visible && form.IsHandleCreated)
                    FormWndProc.Invoke(form, new object[] { Message.Create(form.Handle, WM_ACTIVATE, IntPtr.Zero, IntPtr.Zero) });
            };
        }

        const int WM_ACTIVATE = 0x0006;
        static readonly MethodInfo FormWndProc = typeof(Form).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);

        public static void InitializeControlDesign(UserControl control, float fontSize)
        {
            LoadEmbedFont();
            control.Font = GetFont(fontSize);
        }

        /// <summary>
        /// Empties a list panel before its rows are built again. Controls.Clear alone only takes
        /// the rows out and leaves their window handles behind; disposing a row also takes it out.
        /// </summary>
        public static void ClearRows(Control panel)
        {
            while (panel.Controls.Count > 0)
            {
                panel.Controls[0].Dispose();
            }
        }
        #endregion

        #region Sudoku Settings
        static void LoadSudokuSettings()
        {
            SudokuSettings settings = new SudokuSettings();

            // Without a settings file the default SudokuSettings object is used.
            if (File.Exists(ShareCode.SETTINGS_FILE_NAME))
            {
                byte[] encrypted = File.ReadAllBytes(ShareCode.SETTINGS_FILE_NAME);
                // 대상 파일이 없을 경우 기본값으로 나 혼자 스도쿠를 진행한다.
                byte[] data = ShareCode.DecryptAES(encrypted);
                // A decryption or JSON failure here is not caught and propagates out of Main
                // before the login window opens.
                settings = (SudokuSettings)JObject.Parse(Encoding.UTF8.GetString(data)).ToObject(typeof(SudokuSettings));
            }
            ShareCode.settings = settings;
        }

        public static bool SaveSudokuSettings(SudokuSettings settings)
        {
            try
            {
                string json = JObject.FromObject(settings).ToString();
                byte[] data = Encoding.UTF8.GetBytes(json);
                byte[] encrypted = ShareCode.EncryptAES(data);
                // Any failure in serialising, encrypting or writing is caught and reported only
                // through the false return value.
                File.WriteAllBytes(ShareCode.SETTINGS_FILE_NAME, encrypted);
                return true;
            }
            catch (Exception) { }
            return false;
        }
        #endregion

        #region Core Data Loader
        #region Level Exp
        static void LoadCoreData()
        {
            GetLevelEXPs();
        }

        static void GetLevelEXPs()
        {
            #region 해당 Level이 되기 위해 필요한 Exp 값
            double exp = Math.Sqrt(1.6184011e+07);
            ExpIncRateData[] levels = CalcExpIncRateData();
            // Levels 0 and 1 are seeded directly, so the loop starts at 2; the base threshold is
            // the square root of 1.6184011e+07, about 4022.9.
            List<ShareCode.LevelExp> exps = new List<ShareCode.LevelExp>() { new ShareCode.LevelExp(0.0, 0), new ShareCode.LevelExp(exp, 0) };
            // One LevelExp is added per entry, so the result always has the same length as the
            // rate table, 256 entries.
            for (int i = 2; i < levels.Length; i++)
            {
                ExpIncRateData level = levels[i];
                // Each threshold compounds the previous one, e.g. level 2 needs about 4022.9 ×
                // 1.20 ≈ 4827.5 and level 3 about 4827.5 × 1.15 ≈ 5551.6.
                exps.Add(new ShareCode.LevelExp((exp *= level.ExpIncRate), level.ColorCode));
            }
            ShareCode.levelEXPs = exps.ToArray();
            #endregion
        }

        private static ExpIncRateData[] CalcExpIncRateData()
        {
            // Entries 0 and 1 keep the default rate of 1.0 and are never read as rates by
            // GetLevelEXPs.
            ExpIncRateData[] levels = new ExpIncRateData[256];
            for (int i = 0; i < 256; i++)
                levels[i] = new ExpIncRateData();

            levels[2].ExpIncRate = 1.20;
            levels[3].ExpIncRate = 1.15;

            for (int i = 4; i < 8; i++)
                levels[i].ExpIncRate = 1.125;
            for (int i = 8; i < 16; i++)
                levels[i].ExpIncRate = 1.10;
            for (int i = 16; i < 32; i++)
                levels[i].ExpIncRate = 1.075;
            for (int i = 32; i < 64; i++)
                levels[i].ExpIncRate = 1.05;
            for (int i = 64; i < 80; i++)
                levels[i].ExpIncRate = 1.025;
            for (int i = 80; i < 96; i++)
                levels[i].ExpIncRate = 1.02;
            for (int i = 96; i < 127; i++)
                levels[i].ExpIncRate = 1.0175;

            // Levels 127, 191, 223 and 255 break their bands with a larger rate, making a steeper
            // step at each of those levels.
            levels[127].ExpIncRate = 1.10;

            for (int i = 128; i < 191; i++)
                levels[i].ExpIncRate = 1.015;

            levels[191].ExpIncRate = 1.075;

            for (int i = 192; i < 223; i++)
                levels[i].ExpIncRate = 1.0125;

            levels[223].ExpIncRate = 1.05;

            for (int i = 224; i < 255; i++)
                levels[i].ExpIncRate = 1.01;

            levels[255].ExpIncRate = 1.10;

            // Colours are written at i - 1, so each colour band starts one level earlier than its
            // loop bound, e.g. 0x888888 covers levels 7 to 14.
            for (int i = 8; i < 16; i++)
                levels[i - 1].ColorCode = 0x888888;
            for (int i = 16; i < 32; i++)
                levels[i - 1].ColorCode = 0x884400;
            for (int i = 32; i < 48; i++)
                levels[i - 1].ColorCode = 0x008800;
            for (int i = 48; i < 64; i++)
                levels[i - 1].ColorCode = 0x00CCCC;
            for (int i = 64; i < 80; i++)
                levels[i - 1].ColorCode = 0x0000FF;
            for (int i = 80; i < 96; i++)
                levels[i - 1].ColorCode = 0x880088;
            for (int i = 96; i < 128; i++)
                levels[i - 1].ColorCode = 0xCCCC00;
            for (int i = 128; i < 192; i++)
                levels[i - 1].ColorCode = 0xFF8800;
            for (int i = 192; i < 256; i++)
                levels[i - 1].ColorCode = 0xFF0000;
            // Level 255 is given its own colour after the 0xFF0000 band has been filled, so this
            // line must stay after that loop.
            levels[255].ColorCode = 0xFF88AA;

            return levels;
        }

        private class ExpIncRateData
        {
            public double ExpIncRate { get; set; }
            public int ColorCode { get; set; }

            public ExpIncRateData()
            {
                this.ExpIncRate = 1.0;
                this.ColorCode = 0;
            }
        }
        #endregion

        #endregion

        public static void ApplySudokuBlockSize()
        {
            // Values 0 to 6 pick a box size from 4×4 down to 2×2; any other value falls back to
            // 4×4.
            switch (ShareCode.settings.SudokuBlockSize)
            {
                case 0:
                    SudokuCore.setSizeUnit(4, 4);
                    break;

                case 1:
                    SudokuCore.setSizeUnit(3, 5);
                    break;

                case 2:
                    SudokuCore.setSizeUnit(3, 4);
                    break;

                case 3:
                    SudokuCore.setSizeUnit(3, 3);
                    break;

                case 4:
                    SudokuCore.setSizeUnit(2, 4);
                    break;

                case 5:
                    SudokuCore.setSizeUnit(2, 3);
                    break;

                case 6:
                    SudokuCore.setSizeUnit(2, 2);
                    break;

                default:
                    SudokuCore.setSizeUnit(4, 4);
                    break;
            }
        }

        /// <summary>
        /// The row and column values are passed straight to setSizeUnit without checking their
        /// range.
        /// </summary>
        public static void ApplyCustomSudokuBlockSize(int row, int column)
        {
            SudokuCore.setSizeUnit(row, column);
        }
    }
}
