/*
 * Runs one puzzle session in a window. On load it either generates a new board on a worker thread
 * or loads a saved one, then shows it in the grid and starts a chronometer. Grid events drive four
 * paid hints. Each is checked against a ten-second cooldown and the coupon count, spends coupons
 * in the Firebase database before the hint is applied, and adds a time penalty by moving the
 * chronometer's base back. Saving stores played time and penalty time apart, so a reload resumes
 * the same clock. On solve, or on leaving a new puzzle, experience is computed and written to the
 * user record, and the done flag lets closing skip its prompts.
 */
using Firebase.Database;
using Firebase.Database.Query;
using Sudoku16App.DAO;
using Sudoku16App.Generator;
using Sudoku16App.VO;
using System;
using System.Text;
using System.Windows.Forms;

namespace Sudoku16App
{
    /// <summary>
    /// Expects ShareCode.SudokuIntent to be filled before it is shown. The Load handler reads the
    /// selected type, snapshot id and alias from it, and closing resets it and shows the form
    /// popped from ShareCode.formList.
    /// </summary>
    public class SudokuPlayForm : Form
    {
        /// <summary>
        /// The {0} slot receives the step number and percentage built by both progress listeners
        /// while generation runs off the UI thread.
        /// </summary>
        private const string GENERATE_PROGRESS_FORMAT = "스도쿠 생성 중 ({0})";

        /// <summary>
        /// Created in the Load handler rather than in the constructor. It is added to Controls only
        /// once a board exists, so it never appears empty.
        /// </summary>
        private Views.SudokuGridLayout sudokuGrid;

        private SudokuType sType;

        /// <summary>
        /// Kept in a field so that closing the form can call Interrupt on a generation that is
        /// still running.
        /// </summary>
        private ISudokuGenerator generator;

        /// <summary>
        /// Null means a freshly generated puzzle; otherwise it is the id of the saved snapshot
        /// being resumed. This choice decides both the Load path and the closing behaviour.
        /// </summary>
        private string snapshotID;
        /// <summary>
        /// Used as the save alias when the user leaves the save prompt blank.
        /// </summary>
        private string defaultAlias = "";
        private SudokuDataVO sudoku;
        /// <summary>
        /// Penalty milliseconds accumulated from hints, including any restored from a snapshot.
        /// Saving subtracts it from the chronometer's elapsed time to get the pure played time.
        /// </summary>
        private long totalPenaltyTime;
        /// <summary>
        /// Starts one full wait in the past, so the first hint passes the cooldown check even when
        /// the clock reads 0: 0 &lt; -10000 + 10000 is false.
        /// </summary>
        private long lastHint = -HINT_WAIT_MILLIS;

        private readonly SudokuDAO sudokuDAO = new SudokuDAO();

        private const long HINT_WAIT_MILLIS = 10000;

        /// <summary>
        /// Set once the board is saved or solved, so that FormClosing closes without asking again.
        /// </summary>
        private bool done;
        /// <summary>
        /// Set on solve, which makes the three per-cell hint dialogs and auto-fill notes do
        /// nothing.
        /// </summary>
        private bool solved;

        private System.ComponentModel.IContainer components;
        private Label LblTitle;
        private Label LblRating;
        private Views.ChronometerView Chronometer;

        public SudokuPlayForm()
        {
            // Must run first, because it creates the labels and chronometer that the font and
            // design setters below touch.
            InitializeComponent();
            Program.InitializeFormDesign(this, 9);

            // 폰트 설정
            SetControlsFont();

            // 디자인 설정
            SetControlsDesign();
        }

        private void SetControlsFont()
        {
            // These fonts replace the ones set in InitializeComponent, so the fonts from
            // Program.GetFont are what the user sees.
            LblTitle.Font = Program.GetFont(18, System.Drawing.FontStyle.Bold);
            LblRating.Font = Program.GetFont(12);
            Chronometer.Font = Program.GetFont(12);
        }

        private void SetControlsDesign()
        {
            Chronometer.SetTextAlign(System.Drawing.ContentAlignment.MiddleCenter);
        }

        /// <summary>
        /// Async void because it is fired without being awaited from the Load handler. Generation
        /// runs on the thread pool, and the code after the await runs back on the UI thread, where
        /// the grid and labels can be changed.
        /// </summary>
        private async void GenerateSudokuBackground()
        {
            // Called before Task.Run, so it takes effect before GenerateSudoku reads SudokuCore's
            // size units on the worker thread.
            Program.ApplySudokuBlockSize();
            sudoku = await System.Threading.Tasks.Task.Run(() => {
                return GenerateSudoku();
            });

            // 스도쿠 보드 생성
            sudokuGrid.SetSudokuData(sudoku, true);
            // Lock and style reset follow SetSudokuData so the new board starts with its given
            // cells fixed and no leftover highlighting.
            sudokuGrid.LockGrid();
            sudokuGrid.ResetCellStyles();

            this.Controls.Add(sudokuGrid);
            LblRating.Text = string.Format("난이도: {0}/{1}", sudoku.Rating, sudoku.TotalDiff);
            // A base equal to the current clock makes the chronometer start at zero elapsed time.
            Chronometer.ClockBase = ShareCode.clock.ElapsedMilliseconds;
            Chronometer.Start();
        }

        /// <summary>
        /// Wires every grid event to its handler here, before either the generate or the load path
        /// can raise one.
        /// </summary>
        private void InitSudokuGrid()
        {
            sudokuGrid = new Views.SudokuGridLayout();
            sudokuGrid.Location = new System.Drawing.Point(12, 160);
            sudokuGrid.SaveClick += ShowSavePrompt;
            sudokuGrid.SudokuSolved += SudokuSolved;
            sudokuGrid.RandomHintClick += ShowRandomHintDialog;
            sudokuGrid.CellHintClick += ShowCellHintDialog;
            sudokuGrid.KindHintClick += ShowKindHintDialog;
            sudokuGrid.AutoFillNotesHintClick += ShowAutoFillNotesHintDialog;
        }

        /// <summary>
        /// Runs on a worker thread, so it touches the form only through Invoke. Each Generate call
        /// gets fresh listeners, so progress counts restart per attempt.
        /// </summary>
        private SudokuDataVO GenerateSudoku()
        {
            // Pre-incremented for every listener, so the first attempt reports steps 1 and 2, a
            // first retry steps 3 and 4, and so on.
            int step = 0;

            generator = ShareCode.generators.GetGenerator(sType.SudokuTypeID);
            generator.SetSizeUnit(diuf.sudoku16.SudokuCore.getSizeUnitRow(), diuf.sudoku16.SudokuCore.getSizeUnitColumn());
            // The blank count becomes the 100 percent mark for both listeners.
            int totalStep = generator.GetTotalBlanks();
            generator.SetGenerateProgressListener(new GenerateProgressListenerImpl(++step, totalStep, this));
            generator.SetSolveProgressListener(new SolveProgressListenerImpl(++step, totalStep, this));
            // GetBlankRatePer is divided by 100f, so a setting of 60 asks the generator for a 0.6
            // blank rate.
            GenerateResult sudokuData = generator.Generate(ShareCode.GetBlankRatePer() / 100f);

            // Retries until both the rating and the total difficulty are positive. Later scoring
            // divides by the total difficulty, and the result dialog shows both values.
            while (sudokuData.Rating <= 0 || sudokuData.TotalDiff <= 0)
            {
                generator.SetGenerateProgressListener(new GenerateProgressListenerImpl(++step, totalStep, this));
                generator.SetSolveProgressListener(new SolveProgressListenerImpl(++step, totalStep, this));
                sudokuData = generator.Generate(ShareCode.GetBlankRatePer() / 100f);
            }

            try
            {
                // Restores the window title that the progress listeners overwrote. An exception
                // here, for example when the form has already closed, is swallowed so the
                // generated board is still returned.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.Text = "스도쿠 16 퍼즐";
                }));
            }
            catch (Exception)
            {
                // ignored
            }

            // The generated result is turned into XML and parsed back into the value object that
            // the grid, hints and saving all use.
            return new SudokuDataVO(new GenerateSudokuDAO().GenerateXml(sudokuData));
        }

        /// <summary>
        /// Awaited by the Load handler. It rebuilds the board from a snapshot and restores the
        /// clock so that elapsed time continues where the save left off.
        /// </summary>
        private async System.Threading.Tasks.Task LoadSudoku()
        {
            var result = await sudokuDAO.LoadSudoku(snapshotID);

            // 스도쿠 보드 생성
            sudoku = result.SudokuData;
            // Applies the saved block dimensions before the grid receives the data, since a
            // snapshot can differ from the current size setting.
            Program.ApplyCustomSudokuBlockSize(sudoku.SizeUnitRow, sudoku.SizeUnitColumn);
            sudokuGrid.SetSudokuData(sudoku, true);
            sudokuGrid.LockGrid();
            sudokuGrid.RefreshCell();
            sudokuGrid.ResetCellStyles();
            // The auto-fill flag travels with the board data, so a puzzle that paid for
            // auto-filled notes gets them filled again after loading.
            if (sudoku.AutoFillNoteHint)
            {
                FillNotes();
            }

            this.Controls.Add(sudokuGrid);
            LblRating.Text = string.Format("난이도: {0}/{1}", sudoku.Rating, sudoku.TotalDiff);

            long playedTime = sudoku.PlayedTime;
            totalPenaltyTime = sudoku.PenaltyTime;
            // Example: 60000 ms played and 31600 ms penalty give a base 91600 ms before now, so
            // the chronometer resumes at 1:31.6 with the penalty still included.
            long timeBase = playedTime + totalPenaltyTime;
            Chronometer.ClockBase = ShareCode.clock.ElapsedMilliseconds - timeBase;
            Chronometer.Start();
        }

        /// <summary>
        /// The three per-cell hint dialogs share one sequence: cooldown check, at least one coupon,
        /// a confirmation showing the penalty, spending one coupon, then applying the hint. They
        /// differ only in the penalty scale (10, 15, 12) and in their extra preconditions.
        /// </summary>
        private async void ShowRandomHintDialog(object sender, EventArgs e)
        {
            // Cooldown: another hint is refused until HINT_WAIT_MILLIS has passed since the last
            // hint that was actually applied.
            if (ShareCode.clock.ElapsedMilliseconds < lastHint + HINT_WAIT_MILLIS)
            {
                ShowNoticeWarningMessageBox("아직 힌트를 사용할 수 없습니다.");
                return;
            }
            
            // A missing user record counts as zero coupons, so a guest always gets the shortage
            // warning.
            int hintAmount = ShareCode.currentUserData?.hintCoupon ?? 0;
            if (hintAmount <= 0)
            {
                ShowNoticeWarningMessageBox("힌트 사용권이 부족합니다.");
                return;
            }

            if (!solved)
            {
                int blanks = sudokuGrid.CountBlankCells();
                // The penalty is computed before the coupon is spent and then passed on unchanged.
                // The confirmation therefore shows exactly the amount that will be charged.
                long penaltyTime = CalcPenaltyMillis(blanks, 10);
                // Minutes are whole minutes; seconds are the remainder padded to two digits. For
                // example, 31600 ms shows as 0분 31초.
                string penaltyString = $"{penaltyTime / 60000}분 {penaltyTime / 1000 % 60:D2}초";
                string confirmMsg = $"힌트 사용 시 풀이 시간의 감점이 주어지며, 힌트 사용권 1개가 소비됩니다.\n힌트를 사용할까요?\n(감점: {penaltyString}, 힌트 사용권 {hintAmount}개 보유 중)";
                // A board with no empty cell has none to reveal, so no coupon is taken.
                if (blanks > 0 && ShowNoticeQuestionMessageBox(confirmMsg) == DialogResult.Yes)
                {
                    if (await UseHintCoupon(1))
                    {
                        GetRandomHint(penaltyTime);
                    }
                }
            }
        }

        private async void ShowCellHintDialog(object sender, EventArgs e)
        {
            if (ShareCode.clock.ElapsedMilliseconds < lastHint + HINT_WAIT_MILLIS)
            {
                ShowNoticeWarningMessageBox("아직 힌트를 사용할 수 없습니다.");
                return;
            }
            
            int hintAmount = ShareCode.currentUserData?.hintCoupon ?? 0;
            if (hintAmount <= 0)
            {
                ShowNoticeWarningMessageBox("힌트 사용권이 부족합니다.");
                return;
            }

            if (!solved)
            {
                // For a 256-cell grid with rating 100, total difficulty 200 and 150 blanks, the
                // scale of 15 gives 3160 × 15 = 47400 ms.
                int blanks = sudokuGrid.CountBlankCells();
                long penaltyTime = CalcPenaltyMillis(blanks, 15);
                string penaltyString = $"{penaltyTime / 60000}분 {penaltyTime / 1000 % 60:D2}초";
                string confirmMsg = $"힌트 사용 시 풀이 시간의 감점이 주어지며, 힌트 사용권 1개가 소비됩니다.\n힌트를 사용할까요?\n(감점: {penaltyString}, 힌트 사용권 {hintAmount}개 보유 중)";
                // Only a selected empty cell has an answer to reveal, so no coupon is taken otherwise.
                if (sudokuGrid.SelectedCell != null && sudokuGrid.SelectedCell.ValueIndex < 0 && ShowNoticeQuestionMessageBox(confirmMsg) == DialogResult.Yes)
                {
                    if (await UseHintCoupon(1))
                    {
                        GetCellHint(penaltyTime);
                    }
                }
            }
        }

        private async void ShowKindHintDialog(object sender, EventArgs e)
        {
            if (ShareCode.clock.ElapsedMilliseconds < lastHint + HINT_WAIT_MILLIS)
            {
                ShowNoticeWarningMessageBox("아직 힌트를 사용할 수 없습니다.");
                return;
            }
            
            int hintAmount = ShareCode.currentUserData?.hintCoupon ?? 0;
            if (hintAmount <= 0)
            {
                ShowNoticeWarningMessageBox("힌트 사용권이 부족합니다.");
                return;
            }

            if (!solved)
            {
                int blanks = sudokuGrid.CountBlankCells();
                // This dialog asks without a blank-count or selection check, so the coupon is
                // taken whenever the user confirms.
                long penaltyTime = CalcPenaltyMillis(blanks, 12);
                string penaltyString = $"{penaltyTime / 60000}분 {penaltyTime / 1000 % 60:D2}초";
                string confirmMsg = $"힌트 사용 시 풀이 시간의 감점이 주어지며, 힌트 사용권 1개가 소비됩니다.\n힌트를 사용할까요?\n(감점: {penaltyString}, 힌트 사용권 {hintAmount}개 보유 중)";
                if (ShowNoticeQuestionMessageBox(confirmMsg) == DialogResult.Yes)
                {
                    if (await UseHintCoupon(1))
                    {
                        GetKindHint(penaltyTime);
                    }
                }
            }
        }

        /// <summary>
        /// Auto-fill notes is a one-time purchase per puzzle. It returns silently when the puzzle
        /// is solved or the flag is already set, and it costs four coupons with no time penalty and
        /// no cooldown update.
        /// </summary>
        private async void ShowAutoFillNotesHintDialog(object sender, EventArgs e)
        {
            if (solved || sudoku.AutoFillNoteHint)
            {
                return;
            }
            
            if (ShareCode.clock.ElapsedMilliseconds < lastHint + HINT_WAIT_MILLIS)
            {
                ShowNoticeWarningMessageBox("아직 힌트를 사용할 수 없습니다.");
                return;
            }
            
            int hintAmount = ShareCode.currentUserData?.hintCoupon ?? 0;
            if (hintAmount < 4)
            {
                ShowNoticeWarningMessageBox("힌트 사용권이 부족합니다.");
                return;
            }

            string confirmMsg = $"자동 노트 채우기를 사용할까요? 기존 노트를 덮어쓰며, 힌트 사용권 4개가 소비됩니다.\n(힌트 사용권 {hintAmount}개 보유 중)";
            if (ShowNoticeQuestionMessageBox(confirmMsg) == DialogResult.Yes) {
                if (await UseHintCoupon(4)) {
                    // The flag is set before filling so that a later save and reload repeats the
                    // fill in LoadSudoku.
                    sudoku.AutoFillNoteHint = true;
                    FillNotes();
                }
            }
        }

        /// <summary>
        /// The whole form is disabled while the database writes are awaited, which blocks a second
        /// hint click in the meantime. Any exception becomes a warning and a false result, and the
        /// form is enabled again in both cases.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> UseHintCoupon(int amount)
        {
            Enabled = false;
            bool result = false;
            try
            {
                result = await UseHintCouponInternal(amount);
            }
            catch (Exception)
            {
                ShowNoticeWarningMessageBox("힌트 사용 중 오류가 발생했습니다.");
            }
            Enabled = true;
            return result;
        }

        /// <summary>
        /// Checks the balance on a copy of the cached user data. It writes a negative item-history
        /// entry under a new key, then the reduced user record, and only after both writes succeed
        /// updates the cached count.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> UseHintCouponInternal(int amount)
        {
            string userID = ShareCode.authUser.LocalId;
            var userData = new UserWriteVO(ShareCode.currentUserData);

            // A balance below the amount returns false before any write, so nothing is recorded or
            // spent.
            if (userData.hintCoupon < amount)
            {
                return false;
            }

            var fireVO = new ItemHistoryFireVO {
                userID = userID,
                itemName = "HintCoupon",
                amount = -amount,
                details = "UseHint"
            };
            string key = FirebaseKeyGenerator.Next();
            await ShareCode.dbClient.Child("itemHistories").Child(key).PutAsync(fireVO);

            userData.hintCoupon -= amount;
            await ShareCode.dbClient.Child("users").Child(userID).PutAsync(userData);
            ShareCode.currentUserData.hintCoupon = userData.hintCoupon;

            return true;
        }

        private void FillNotes()
        {
            sudokuGrid.FillNotes();
        }

        /// <summary>
        /// Penalty = (rating × 15 + total difficulty × 3 + filled cells × 10) × scale, where filled
        /// cells = GridSize − blanks. For example, with rating 100, total difficulty 200, GridSize
        /// 256 and 150 blanks: (1500 + 600 + 1060) × 10 = 31600 ms. The cost grows as the board
        /// fills.
        /// </summary>
        private long CalcPenaltyMillis(int blanks, long scale)
        {
            return (sudoku.Rating * 15 + sudoku.TotalDiff * 3 + (sudoku.GridSize - blanks) * 10) * scale;
        }

        /// <summary>
        /// When the DAO has no hint to give, it only resets the cell styles and leaves the
        /// chronometer, the penalty total and the cooldown untouched.
        /// </summary>
        private void GetRandomHint(long penaltyTime)
        {
            var hint = sudokuDAO.HintRandom(sudoku);

            if (hint == null)
            {
                sudokuGrid.ResetCellStyles();
                return;
            }

            // Lowering the base raises the displayed elapsed time by the penalty immediately.
            // totalPenaltyTime keeps the same amount so that saving can separate it out again.
            Chronometer.ClockBase -= penaltyTime;
            totalPenaltyTime += penaltyTime;

            lastHint = ShareCode.clock.ElapsedMilliseconds;
            sudokuGrid.ApplyHint(hint.Row, hint.Column, hint.Value);
        }

        /// <summary>
        /// The selection is read again here, because it can change while the coupon write is being
        /// awaited after the dialog checked it.
        /// </summary>
        private void GetCellHint(long penaltyTime)
        {
            var selectedCell = sudokuGrid.SelectedCell;

            if (selectedCell == null)
            {
                sudokuGrid.SetSelectedNull();
                sudokuGrid.ResetCellStyles();
                return;
            }

            int row = selectedCell.Row;
            int col = selectedCell.Column;

            var value = sudokuDAO.HintCell(sudoku, row, col);

            // A negative value means the DAO has no answer for that cell. The selection is cleared
            // and no penalty is charged.
            if (value < 0)
            {
                sudokuGrid.SetSelectedNull();
                sudokuGrid.ResetCellStyles();
                return;
            }

            Chronometer.ClockBase -= penaltyTime;
            totalPenaltyTime += penaltyTime;

            lastHint = ShareCode.clock.ElapsedMilliseconds;
            sudokuGrid.ApplyHint(row, col, value);
        }
        /// <summary>
        /// Same flow as the random hint, with the hint chosen by HintKind instead.
        /// </summary>
        private void GetKindHint(long penaltyTime)
        {
            var hint = sudokuDAO.HintKind(sudoku);

            if (hint == null)
            {
                sudokuGrid.ResetCellStyles();
                return;
            }

            Chronometer.ClockBase -= penaltyTime;
            totalPenaltyTime += penaltyTime;

            lastHint = ShareCode.clock.ElapsedMilliseconds;
            sudokuGrid.ApplyHint(hint.Row, hint.Column, hint.Value);
        }

        private void ShowNoticeWarningMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ShowNoticeInfoMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns the user's Yes or No choice; every confirmation in this form acts only on Yes.
        /// </summary>
        private DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Same disable, catch and enable pattern as UseHintCoupon. A failed experience save
        /// becomes a warning instead of an exception during closing.
        /// </summary>
        private async System.Threading.Tasks.Task SaveUserData()
        {
            Enabled = false;
            try
            {
                await SaveUserDataInternal();
            }
            catch (Exception)
            {
                ShowNoticeWarningMessageBox("경험치 저장 중 오류가 발생했습니다.");
            }
            Enabled = true;
        }

        /// <summary>
        /// Grants experience for an abandoned puzzle. Passing long.MaxValue as the record time
        /// pushes the time score to almost zero, so the score rests on difficulty and filled cells.
        /// It is then scaled by the filled share of the total difficulty and by 0.8.
        /// </summary>
        private async System.Threading.Tasks.Task SaveUserDataInternal()
        {
            if (sudoku == null)
            {
                return;
            }

            // This uses the save-specific filled weight, not the CalcFilledWeight used on solve.
            double filledRating = sudokuGrid.CalcFilledWeightForSave();
            double scoreOnlyRating = CalcScore(sudoku.Rating, sudoku.TotalDiff, filledRating, sudoku.BlankCells, long.MaxValue).TotalScore;
            double exp = scoreOnlyRating * (filledRating / sudoku.TotalDiff) * 0.8d;

            string userID = ShareCode.authUser.LocalId;
            var userReadVO = ShareCode.currentUserData;
            long currTime = ShareCode.GetNetworkTime();

            var userVO = new UserWriteVO(userReadVO);
            userVO.totalExp += exp;
            // CalcExpRating first adjusts the stored rating for the current network time, and the
            // new experience is added on top of that.
            userVO.expRating = new GetUserDAO().CalcExpRating(userVO.expRating, currTime) + exp;

            await ShareCode.dbClient.Child("users").Child(userID).PutAsync(userVO);
            ShareCode.currentUserData.totalExp = userVO.totalExp;
            ShareCode.currentUserData.expRating = userVO.expRating;
        }

        /// <summary>
        /// Async void closing handler. A new, unsaved puzzle asks before leaving, and the user
        /// record is saved only when the answer is Yes and someone is signed in. A resumed puzzle
        /// must save again before the form can close. Closes that follow done skip straight to
        /// cleanup.
        /// </summary>
        private async void SudokuPlayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!done)
            {
                if (snapshotID == null)
                {
                    if (ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요? 스도쿠가 저장되지 않습니다.") == DialogResult.Yes)
                    {
                        if (ShareCode.authUser != null)
                        {
                            await SaveUserData();
                        }
                    }
                    else
                    {
                        // Answering No keeps the form open, and the cleanup below is skipped.
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    // Closing waits for the save: a cancel set after an await would be ignored.
                    // A successful save sets done, so the form is closed again.
                    e.Cancel = true;
                    if (await ShowSaveDialogInternal())
                    {
                        Close();
                    }
                    return;
                }
            }

            // Cleanup stops any running generation, clears the intent, and shows the previous form
            // from the form stack, if any.
            generator?.Interrupt();
            ShareCode.SudokuIntent.ResetData();
            if (ShareCode.formList.Count > 0)
            {
                var form = ShareCode.formList.Pop();
                form.Show();
            }
        }

        private async void SudokuPlayForm_Load(object sender, EventArgs e)
        {
            sType = ShareCode.SudokuIntent.SelectedSudoku;
            snapshotID = ShareCode.SudokuIntent.SnapshotID;
            // The alias falls back first to one built from the user's nickname, then to one built
            // from Guest when no user data exists.
            defaultAlias = ShareCode.SudokuIntent.SnapshotAlias ?? $"{ShareCode.currentUserData?.nickname ?? "Guest"}의 스도쿠";

            InitSudokuGrid();

            if (snapshotID == null)
            {
                GenerateSudokuBackground();
            }
            else
            {
                await LoadSudoku();
            }
        }

        /// <summary>
        /// Converts the seed to UTF-8 bytes, compresses them, encrypts the result and encodes it as
        /// Base64. Anything reading the value back must undo these steps in reverse order. Returns
        /// null when no board exists.
        /// </summary>
        private string CompressSudokuSeed()
        {
            if (sudoku == null)
            {
                return null;
            }
            return Convert.ToBase64String(ShareCode.EncryptAES(ShareCode.CompressData(Encoding.UTF8.GetBytes(sudoku.SudokuSeed))));
        }

        /// <summary>
        /// Returns true only after a successful snapshot save, which also sets done. A missing
        /// sign-in, a cancelled prompt or a failed save all return false and leave the form open.
        /// </summary>
        private async System.Threading.Tasks.Task<bool> ShowSaveDialogInternal()
        {
            if (ShareCode.authUser == null)
            {
                ShowNoticeWarningMessageBox("사용자 로그인이 필요한 기능입니다.");
                return false;
            }

            var prompt = new SaveDialogPrompt();
            var result = prompt.ShowDialog();

            // A null result means the prompt was cancelled; an empty string means OK with no text,
            // which falls back to the default alias.
            if (result == null)
            {
                return false;
            }

            string alias = string.IsNullOrWhiteSpace(result) ? defaultAlias : result;

            // Elapsed time on the chronometer still includes hint penalties. Splitting it into
            // played and penalty time lets LoadSudoku add them back together.
            long elapsedTime = ShareCode.clock.ElapsedMilliseconds - Chronometer.ClockBase;
            sudoku.PlayedTime = elapsedTime - totalPenaltyTime;
            sudoku.PenaltyTime = totalPenaltyTime;

            string xmlString = sudoku.SaveToXmlString();

            // For a new puzzle, snapshotID is passed as null.
            if (await new SnapshotDAO().SaveSnapshot(snapshotID, alias, sType.SudokuTypeID, sudoku.SizeUnitRow, sudoku.SizeUnitColumn, xmlString))
            {
                ShowNoticeInfoMessageBox("스도쿠가 저장되었습니다.");
                done = true;
                return true;
            }
            else
            {
                ShowNoticeInfoMessageBox("스도쿠가 저장되지 않았습니다.");
                return false;
            }
        }

        /// <summary>
        /// Handles the grid's save button. A successful save closes the form, and FormClosing then
        /// goes straight to cleanup because done is set.
        /// </summary>
        private async void ShowSavePrompt(object sender, EventArgs e)
        {
            if (ShareCode.authUser == null)
            {
                ShowNoticeWarningMessageBox("사용자 로그인이 필요한 기능입니다.");
                return;
            }

            if (await ShowSaveDialogInternal())
            {
                Close();
            }
        }

        /// <summary>
        /// Stops the clock first, so the recorded time excludes the time spent on the network
        /// writes and in the result dialog.
        /// </summary>
        private async void SudokuSolved(object sender, EventArgs e)
        {
            solved = true;
            Chronometer.Stop();

            long recordTime = Chronometer.ElapsedTime;
            double filledRating = sudokuGrid.CalcFilledWeight();
            // Defense rate is the filled weight as a percentage of the total difficulty, and it is
            // 0 when the total difficulty is 0. For example, 150 out of 200 gives 75.0%.
            double defenseRate = sudoku.TotalDiff == 0
                ? 0
                : filledRating / sudoku.TotalDiff * 100;

            var scoreData = await UpdateUserVO(sudoku.Rating, sudoku.TotalDiff, filledRating, sudoku.BlankCells, recordTime);

            new SudokuResultDialog().ShowDialog(scoreData, defenseRate, recordTime);

            // Set before Close so that FormClosing does no prompting or saving.
            done = true;
            Close();
        }

        /// <summary>
        /// Always computes the score so the result dialog has figures. Only a signed-in user gets
        /// the database writes: a record under a new key, then the updated user record, then
        /// removal of the resumed snapshot, and finally the cached totals.
        /// </summary>
        private async System.Threading.Tasks.Task<ResultScoreVO> UpdateUserVO(int rating, int totalDiff, double filledRating, int blankCells, long recordTime)
        {
            var scoreData = CalcScore(rating, totalDiff, filledRating, blankCells, recordTime);

            if (ShareCode.authUser != null)
            {
                string userID = ShareCode.authUser.LocalId;
                long currTime = ShareCode.GetNetworkTime();

                var userData = new UserWriteVO(ShareCode.currentUserData);

                double exp = scoreData.TotalScore;

                var firebaseVO = new SudokuRecordWriteVO {
                    userID = userID,
                    blockSize = sudoku.NumCount,
                    randomSeed = sudoku.RandomSeed,
                    sudokuType = sType.SudokuTypeID,
                    sudokuSeed = CompressSudokuSeed(),
                    score = exp,
                    recordTime = recordTime,
                };

                userData.totalExp += exp;
                userData.expRating = new GetUserDAO().CalcExpRating(userData.expRating, currTime) + exp;

                // Firebase 클라우드 DB에 값 저장
                string key = FirebaseKeyGenerator.Next();
                await ShareCode.dbClient.Child("records").Child(key).PutAsync(firebaseVO);
                await ShareCode.dbClient.Child("users").Child(userID).PutAsync(userData);

                // A solved resumed puzzle no longer needs its saved snapshot, so the snapshot is
                // deleted.
                if (snapshotID != null)
                {
                    await ShareCode.dbClient.Child("snapshots").Child(userID).Child(snapshotID).DeleteAsync();
                }

                ShareCode.currentUserData.totalExp = userData.totalExp;
                ShareCode.currentUserData.expRating = userData.expRating;
            }

            return scoreData;
        }

        /// <summary>
        /// Zero total difficulty yields an all-zero score. Otherwise, baseScore mixes rating and
        /// difficulty, scaled by GridSize / 256. For example, rating 100 and difficulty 200 on a
        /// 256-cell grid give (19100 + 2200) × 1 = 21300.
        /// </summary>
        private ResultScoreVO CalcScore(int rating, int totalDiff, double filledRating, int blankCells, long recordTime)
        {
            if (totalDiff == 0)
            {
                return new ResultScoreVO {
                    RatingScore = 0,
                    RecordScore = 0,
                    DefensePenalty = 0,
                };
            }

            double baseScore = (rating * 191 + totalDiff * 11) * sudoku.GridSize / 256d;
            // This reads sudoku.TotalDiff rather than the totalDiff argument; both callers pass
            // the same value.
            double defenseRatio = filledRating / sudoku.TotalDiff;
            // The time score shrinks with the square root of the record time in seconds, so a
            // faster solve scores more. Math.Min caps it at baseScore.
            double timeScore = Math.Min(Math.Pow(baseScore, 1.4) / (Math.Sqrt(recordTime / 1000d) * Math.Pow(2.0184011e+07, 0.3) * Math.Sqrt(15.66796875 * sudoku.GridSize)), baseScore);
            // The blank count enters as blankCells^0.8, divided by a fixed constant, and this
            // factor scales both score parts.
            double blankScale = Math.Pow(blankCells, 0.8) / Math.Pow(4011d, 0.6);
            double ratingScore = baseScore * blankScale;
            double recordScore = timeScore * blankScale;

            return new ResultScoreVO {
                RatingScore = ratingScore,
                RecordScore = recordScore,
                DefensePenalty = (ratingScore + recordScore) * (1d - defenseRatio),
            };
        }

        /// <summary>
        /// Holds the three score parts shown in the result dialog. TotalScore is derived rather
        /// than stored, so it always matches them.
        /// </summary>
        private class ResultScoreVO
        {
            internal double RatingScore { get; set; }
            internal double RecordScore { get; set; }
            internal double DefensePenalty { get; set; }
            internal double TotalScore
            {
                get => RatingScore + RecordScore - DefensePenalty;
            }
        }

        private class SudokuResultDialog
        {
            /// <summary>
            /// Builds and shows a modal result window with the defense rate, the formatted record
            /// time and a two-column table of score parts. The window is disposed once it closes.
            /// </summary>
            public void ShowDialog(ResultScoreVO scoreData, double defenseRate, long recordTime)
            {
                // 결과 대화상자 생성
                var resultForm = new Form
                {
                    Width = 500,
                    Height = 400,
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    Text = "스도쿠 풀이 결과",
                    Font = Program.GetFont(12),
                };

                var recordLabel = new Label
                {
                    Left = 50,
                    Top = 70,
                    Width = 400,
                    Height = 40,
                    Text = $"기록: {FormatRecordTime(recordTime)}",
                };

                var defenseLabel = new Label
                {
                    Left = 50,
                    Top = 20,
                    Width = 400,
                    Height = 40,
                    Text = $"방어율: {defenseRate:F1}%",
                };

                var tableLayout = new TableLayoutPanel {
                    Left = 50,
                    Top = 120,
                    Width = 280,
                    Height = 180,
                };

                tableLayout.RowStyles.Add(
                    new RowStyle(SizeType.Absolute, 40F));
                tableLayout.RowStyles.Add(
                    new RowStyle(SizeType.Absolute, 40F));
                tableLayout.RowStyles.Add(
                    new RowStyle(SizeType.Absolute, 40F));
                tableLayout.RowStyles.Add(
                    new RowStyle(SizeType.Absolute, 60F));
                
                tableLayout.ColumnStyles.Add(
                    new ColumnStyle(SizeType.Absolute, 160F));
                tableLayout.ColumnStyles.Add(
                    new ColumnStyle(SizeType.Absolute, 120F));

                var ratingCaptionLabel = new Label {
                    Anchor =
                        (((AnchorStyles.Top |
                        AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right),
                    Text = "난이도 점수",
                    TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                };

                var recordCaptionLabel = new Label {
                    Anchor =
                        (((AnchorStyles.Top |
                        AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right),
                    Text = "풀이 시간 점수",
                    TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                };

                var penaltyCaptionLabel = new Label {
                    Anchor =
                        (((AnchorStyles.Top |
                        AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right),
                    Text = "방어율 감점",
                    TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                };

                var totalCaptionLabel = new Label {
                    Anchor =
                        (((AnchorStyles.Top |
                        AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right),
                    Text = "획득 경험치",
                    Font = Program.GetFont(14, System.Drawing.FontStyle.Bold),
                    TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                };

                // The format puts an explicit + sign on positive values and a - sign on negative
                // ones, both with two decimals and thousands separators.
                string ratingScoreText = scoreData.RatingScore.ToString("+#,##0.00;-#,##0.00");
                string recordScoreText = scoreData.RecordScore.ToString("+#,##0.00;-#,##0.00");
                // The penalty is negated for display, so a penalty of 12.5 shows as -12.50 in red.
                string penaltyScoreText = (-scoreData.DefensePenalty).ToString("#,##0.00;-#,##0.00");
                string totalScoreText = scoreData.TotalScore.ToString("#,##0.00");

                var ratingScoreLabel = new Label {
                    Anchor =
                        (((AnchorStyles.Top |
                        AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right),
                    Text = ratingScoreText,
                    TextAlign = System.Drawing.ContentAlignment.MiddleRight,
                    Font = Program.GetFont(12, System.Drawing.FontStyle.Bold),
                    ForeColor = scoreData.RatingScore >= 0 ? System.Drawing.Color.Blue : System.Drawing.Color.Red,
                };

                var recordScoreLabel = new Label {
                    Anchor =
                        (((AnchorStyles.Top |
                        AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right),
                    Text = recordScoreText,
                    TextAlign = System.Drawing.ContentAlignment.MiddleRight,
                    Font = Program.GetFont(12, System.Drawing.FontStyle.Bold),
                    ForeColor = scoreData.RecordScore >= 0 ? System.Drawing.Color.Blue : System.Drawing.Color.Black,
                };

                var penaltyScoreLabel = new Label {
                    Anchor =
                        (((AnchorStyles.Top |
                        AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right),
                    Text = penaltyScoreText,
                    TextAlign = System.Drawing.ContentAlignment.MiddleRight,
                    Font = Program.GetFont(12, System.Drawing.FontStyle.Bold),
                    ForeColor = scoreData.DefensePenalty > 0 ? System.Drawing.Color.Red : System.Drawing.Color.Black,
                };

                var totalScoreLabel = new Label {
                    Anchor =
                        (((AnchorStyles.Top |
                        AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right),
                    Text = totalScoreText,
                    TextAlign = System.Drawing.ContentAlignment.MiddleRight,
                    Font = Program.GetFont(14, System.Drawing.FontStyle.Bold),
                    ForeColor = System.Drawing.Color.Purple,
                };

                var okButton = new Button
                {
                    Text = "확인",
                    Left = 350,
                    Width = 100,
                    Height = 40,
                    Top = 300,
                    DialogResult = DialogResult.OK
                };

                okButton.Click += (sender, e) => { resultForm.Close(); };

                resultForm.Controls.Add(okButton);
                resultForm.Controls.Add(defenseLabel);
                resultForm.Controls.Add(recordLabel);

                tableLayout.Controls.Add(ratingCaptionLabel, 0, 0);
                tableLayout.Controls.Add(recordCaptionLabel, 0, 1);
                tableLayout.Controls.Add(penaltyCaptionLabel, 0, 2);
                tableLayout.Controls.Add(totalCaptionLabel, 0, 3);
                tableLayout.Controls.Add(ratingScoreLabel, 1, 0);
                tableLayout.Controls.Add(recordScoreLabel, 1, 1);
                tableLayout.Controls.Add(penaltyScoreLabel, 1, 2);
                tableLayout.Controls.Add(totalScoreLabel, 1, 3);
                resultForm.Controls.Add(tableLayout);

                resultForm.AcceptButton = okButton;

                resultForm.ShowDialog();
                resultForm.Dispose();
            }

            /// <summary>
            /// Example: 3723456 ms gives 3723 s, shown as 1시간 02분 03초 456ms.
            /// </summary>
            private string FormatRecordTime(long timeMillis)
            {
                long seconds = timeMillis / 1000;

                return $"{seconds / 3600}시간 {seconds / 60 % 60:D2}분 {seconds % 60:D2}초 {timeMillis % 1000:D3}ms";
            }
        }

        private class SaveDialogPrompt
        {
            /// <summary>
            /// Returns the typed alias on OK and null on cancel or when the window is closed. The
            /// text is read before the using block disposes the form.
            /// </summary>
            public string ShowDialog()
            {
                Form prompt = new Form
                {
                    Width = 500,
                    Height = 240,
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    Text = "스도쿠 저장하기",
                    Font = Program.GetFont(12),
                };

                Label label = new Label
                {
                    Left = 50,
                    Top = 20,
                    Width = 400,
                    Height = 80,
                    Text = "스도쿠를 저장하기 위한 별칭을 입력해주세요.\n(휴식 시간에 따른 감점이 주어집니다.)",
                };

                // Caps the alias at 64 characters.
                TextBox textBox = new TextBox
                {
                    Left = 50,
                    Top = 80,
                    Width = 400,
                    MaxLength = 64,
                };

                Button okButton = new Button
                {
                    Text = "확인",
                    Left = 240,
                    Width = 100,
                    Height = 40,
                    Top = 120,
                    DialogResult = DialogResult.OK
                };

                // The Cancel DialogResult alone closes the modal form, so no click handler is
                // needed.
                Button cancelButton = new Button
                {
                    Text = "취소",
                    Left = 350,
                    Width = 100,
                    Height = 40,
                    Top = 120,
                    DialogResult = DialogResult.Cancel
                };

                okButton.Click += (sender, e) => { prompt.Close(); };

                prompt.Controls.Add(textBox);
                prompt.Controls.Add(okButton);
                prompt.Controls.Add(cancelButton);
                prompt.Controls.Add(label);

                prompt.AcceptButton = okButton;

                using (prompt)
                {
                    return prompt.ShowDialog() == DialogResult.OK ? textBox.Text : null;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimum and maximum sizes are both 1024x800, so the window cannot be resized. The grid
        /// added later at y = 160 sits just below the chronometer at y = 120.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SudokuPlayForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.LblRating = new System.Windows.Forms.Label();
            this.Chronometer = new Sudoku16App.Views.ChronometerView();
            this.SuspendLayout();
            // LblTitle
            this.LblTitle.BackColor = System.Drawing.Color.DeepPink;
            this.LblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.LblTitle.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblTitle.ForeColor = System.Drawing.Color.White;
            this.LblTitle.Location = new System.Drawing.Point(0, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(1008, 64);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "스도쿠 풀이";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // LblRating
            this.LblRating.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblRating.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblRating.ForeColor = System.Drawing.Color.Black;
            this.LblRating.Location = new System.Drawing.Point(12, 90);
            this.LblRating.Name = "LblRating";
            this.LblRating.Size = new System.Drawing.Size(984, 24);
            this.LblRating.TabIndex = 0;
            this.LblRating.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // Chronometer
            this.Chronometer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Chronometer.ClockBase = ((long)(0));
            this.Chronometer.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Chronometer.ForeColor = System.Drawing.Color.Black;
            this.Chronometer.IsCountDown = false;
            this.Chronometer.Location = new System.Drawing.Point(12, 120);
            this.Chronometer.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Chronometer.Name = "Chronometer";
            this.Chronometer.Size = new System.Drawing.Size(984, 30);
            this.Chronometer.TabIndex = 0;
            // SudokuPlayForm
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(1008, 761);
            this.Controls.Add(this.Chronometer);
            this.Controls.Add(this.LblRating);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 800);
            this.MinimumSize = new System.Drawing.Size(1024, 800);
            this.Name = "SudokuPlayForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SudokuPlayForm_FormClosing);
            this.Load += new System.EventHandler(this.SudokuPlayForm_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Receives blank-count increments from the generator on its worker thread and turns them
        /// into a window title through Invoke. Invoke failures, for example after the form has
        /// closed, are ignored.
        /// </summary>
        private class GenerateProgressListenerImpl : diuf.sudoku16.generator.GenerateProgressListener
        {
            private readonly int step;
            private readonly int totalCount;
            private readonly Form form;

            private int currCount = 0;

            internal GenerateProgressListenerImpl(int step, int totalCount, Form form)
            {
                this.step = step;
                this.totalCount = totalCount;
                this.form = form;
            }

            public void onBlanksCountAdded(int amount)
            {
                currCount += amount;
                // The percentage uses integer division and is capped at 100. For example, 30
                // blanks out of 120 give 25%.
                int percentage = Math.Min(currCount * 100 / totalCount, 100);
                string msg = $"{step}단계: {percentage}%";
                try
                {
                    form.Invoke(new MethodInvoker(() =>
                    {
                        form.Text = string.Format(GENERATE_PROGRESS_FORMAT, msg);
                    }));
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Counts only solver hints that carry a cell toward the blank total. Other hints still
        /// refresh the title with the unchanged percentage.
        /// </summary>
        private class SolveProgressListenerImpl : diuf.sudoku16.solver.SolveProgressListener
        {
            private readonly int step;
            private readonly int totalCount;
            private readonly Form form;

            private int currCount = 0;

            internal SolveProgressListenerImpl(int step, int totalCount, Form form)
            {
                this.step = step;
                this.totalCount = totalCount;
                this.form = form;
            }

            public void onSolveProgress(diuf.sudoku16.solver.Hint hint)
            {
                if (hint.getCell() != null)
                {
                    currCount++;
                }
                int percentage = Math.Min(currCount * 100 / totalCount, 100);
                string msg = $"{step}단계: {percentage}%";
                try
                {
                    form.Invoke(new MethodInvoker(() =>
                    {
                        form.Text = string.Format(GENERATE_PROGRESS_FORMAT, msg);
                    }));
                }
                catch (Exception)
                {
                    // ignored
                }
            }
        }
    }
}
