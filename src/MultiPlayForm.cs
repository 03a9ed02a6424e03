/*
 * Runs one multiplayer 16×16 sudoku match for a room stored in a Firebase Realtime Database. On
 * load, only the room leader clears any old sudokuData, generates a puzzle on a pool thread, shows
 * it and uploads it; the form then subscribes to that sudokuData node and redraws the grid from
 * the encrypted XML it receives. Correct inputs raise the player's score and push the updated
 * puzzle; wrong inputs subtract a penalty that grows with each consecutive mistake. The match ends
 * when the grid is solved or the 20-minute countdown runs out. The form then resets the ready,
 * playing and user state in the room, shows the result dialog and closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Sudoku16App.VO;
using Sudoku16App.Views;
using Sudoku16App.DAO;
using Sudoku16App.Generator;
using Firebase.Database.Streaming;
using Firebase.Database.Query;
using System.Threading.Tasks;

namespace Sudoku16App
{
    public class MultiPlayForm : Form
    {
        private const string GENERATE_PROGRESS_FORMAT = "스도쿠 생성 중 ({0})";

        /// <summary>
        /// Compared with the room's leader to decide who generates the puzzle, and used as the key
        /// under roomData/users for every score and state write.
        /// </summary>
        private readonly string myUID = ShareCode.authUser.LocalId;
        /// <summary>
        /// The three references are built in Load as matches/{RoomID}, its roomData child and
        /// roomData/sudokuData, so nothing may use them before Load runs.
        /// </summary>
        private ChildQuery roomMetaRef;
        private ChildQuery roomDataRef;
        private ChildQuery sudokuRef;
        private SudokuGridLayout sudokuGrid;
        private SudokuType sType;

        /// <summary>
        /// Set by ShowResult; until then the form refuses to close, and a SudokuSolved that arrives
        /// afterwards does nothing.
        /// </summary>
        private bool done = false;
        private bool registeredRefListener = false;
        /// <summary>
        /// Makes InitSudoku build the grid and start the countdown only once; DisableSudoku clears
        /// it so the next received puzzle rebuilds both.
        /// </summary>
        private bool shownSudoku = false;

        private IDisposable sudokuRefListener;

        /// <summary>
        /// Numerator of the wrong-input penalty. It grows by 10 per wrong input and goes back to
        /// 100 after a correct one. With weight 2, a first mistake costs 100/2+10 = 60 and a second
        /// in a row costs 110/2+10 = 65.
        /// </summary>
        private int penaltyDivide = 100;

        // 게임 제한시간 (20분)
        private const long LIMIT_TIME = 20 * 60 * 1000;

        private IContainer components = null;
        private Label LblTitle;
        private Label LblRating;
        private ChronometerView Chronometer;

        public MultiPlayForm()
        {
            InitializeComponent();
            Program.InitializeFormDesign(this, 9f);
            SetControlsFont();
            SetControlsDesign();

            // Routes snapshots from the database listener into ChangeData; RegisterRefListener
            // raises this event through Invoke so the handler runs on the UI thread.
            OnChangeData += ChangeData;
        }

        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18f, FontStyle.Bold);
            LblRating.Font = Program.GetFont(12f);
            Chronometer.Font = Program.GetFont(12f);
        }

        private void SetControlsDesign()
        {
            Chronometer.SetTextAlign(ContentAlignment.MiddleCenter);
        }

        /// <summary>
        /// Deletes the room's sudokuData before generating, so a stale puzzle is gone before the
        /// new one is written.
        /// </summary>
        private async Task GenerateSudokuBackground()
        {
            await PutDataInternal(null);
            await GenerateSudoku();
        }

        /// <summary>
        /// The grid is only created and wired here; it is added to the form and shown later by
        /// InitSudoku.
        /// </summary>
        private void InitSudokuGrid()
        {
            sudokuGrid = new SudokuGridLayout();
            sudokuGrid.Location = new System.Drawing.Point(12, 160);

            sudokuGrid.SudokuSolved += SudokuSolved;
            sudokuGrid.OnCorrectInput += OnCorrectInput;
            sudokuGrid.OnWrongInput += OnWrongInput;

            Chronometer.CountDownFinished += OnCountDownFinished;
        }

        /// <summary>
        /// A 4×4 block unit gives the 16×16 board. Each attempt gets fresh listeners with step
        /// numbers 1 and 2, then 3 and 4 on a retry, so the title shows which attempt is running.
        /// </summary>
        private async Task GenerateSudoku()
        {
            ISudokuGenerator generator = ShareCode.generators.GetGenerator(sType.SudokuTypeID);
            int blockSize = 4;
            generator.SetSizeUnit(blockSize, blockSize);
            int totalBlanks = generator.GetTotalBlanks();

            // Progress
            int currProgress = 0;

            generator.SetGenerateProgressListener(new GenerateProgressListenerImpl(++currProgress, totalBlanks, this));
            generator.SetSolveProgressListener(new SolveProgressListenerImpl(++currProgress, totalBlanks, this));

            // Generation runs on a pool thread so the form stays responsive and shows the progress.
            GenerateResult generateResult = await Task.Run(() => generator.Generate(0.5f));

            // An attempt whose Rating or TotalDiff is not positive is thrown away and generation
            // is repeated until both are above zero.
            while (generateResult.Rating <= 0 || generateResult.TotalDiff <= 0)
            {
                generator.SetGenerateProgressListener(new GenerateProgressListenerImpl(++currProgress, totalBlanks, this));
                generator.SetSolveProgressListener(new SolveProgressListenerImpl(++currProgress, totalBlanks, this));
                generateResult = await Task.Run(() => generator.Generate(0.5f));
            }

            SudokuDataVO sudoku = new SudokuDataVO(new GenerateSudokuDAO().GenerateXml(generateResult));
            InitSudoku(sudoku);

            // Invoke throws if the form's handle is gone, and that exception is ignored here.
            try
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    this.Text = "스도쿠 16 퍼즐";
                }));
            }
            catch(Exception)
            {

            }

            // The designer creates the form disabled, so it stays unusable until the leader has a
            // puzzle.
            Enabled = true;

            diuf.sudoku16.Grid grid = sudokuGrid.SudokuVO.SudokuGrid;

            // 스도쿠 생성 주체가 방장일 경우
            MultiShareCode.roomData.roomData.sudokuData.InitVO(sudoku);
            // Copies the generated grid into the shared room data. The loop's i is the first index
            // of SetCellData but the second argument of getCellValue.
            for (int i = 0; i < sudoku.NumCount; i++)
            {
                for (int j = 0; j < sudoku.NumCount; j++)
                {
                    MultiShareCode.roomData.roomData.sudokuData.SetCellData(i, j, grid.getCellValue(j, i));
                }
            }
            await PutDataInternal(MultiShareCode.roomData.roomData.sudokuData);
        }

        /// <summary>
        /// A null argument removes the node; anything else replaces it wholesale with PutAsync.
        /// </summary>
        private async Task PutDataInternal(MultiSudokuVO sudokuData)
        {
            if (sudokuData == null)
            {
                await sudokuRef.DeleteAsync();
            }
            else
            {
                await sudokuRef.PutAsync(sudokuData);
            }
        }

        private void ShowNoticeWarningMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// While the match runs, closing is cancelled. Once it is done, the form popped from
        /// ShareCode.formList, if any, is shown again.
        /// </summary>
        private void MultiPlayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 경기 진행 중
            if (!done)
            {
                ShowNoticeWarningMessageBox("멀티플레이가 진행 중입니다.");
                e.Cancel = true;
            }
            else
            {
                if (ShareCode.formList.Count > 0)
                {
                    ShareCode.formList.Pop().Show();
                }
            }
        }

        /// <summary>
        /// Order matters. The 4×4 block size is applied before the grid is created, and the
        /// references exist before the leader's generation writes to sudokuRef. The listener is
        /// registered only after that generation has finished.
        /// </summary>
        private async void MultiPlayForm_Load(object sender, EventArgs e)
        {
            Program.ApplyCustomSudokuBlockSize(4, 4);
            sType = MultiShareCode.MultiPlayIntent.SelectedSudoku;
            Chronometer.SetFormatUnit(ChronometerFormat.MMSS);
            InitSudokuGrid();

            roomMetaRef = ShareCode.dbClient.Child("matches").Child(MultiShareCode.MultiPlayIntent.RoomID);
            roomDataRef = roomMetaRef.Child("roomData");
            sudokuRef = roomDataRef.Child("sudokuData");

            MultiShareCode.roomData.roomData.sudokuData = new MultiSudokuVO();
            if (MultiShareCode.roomData.roomData.leader == myUID)
            {
                await GenerateSudokuBackground();
            }
            else
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    this.Text = $"스도쿠 생성을 기다리는 중";
                }));
            }

            RegisterRefListener();
        }

        /// <summary>
        /// The listener is removed first so that no remote update can redraw the grid while the
        /// result is being shown.
        /// </summary>
        private async void SudokuSolved(object sender, EventArgs e)
        {
            RemoveRefListener();

            // 이미 끝난 경우 무시
            // 시간초과 후 뒤늦게 SudokuSolved 를 호출할 수 있기 때문
            if (done)
            {
                return;
            }

            Chronometer.Stop();
            await ShowResult();
        }

        /// <summary>
        /// Marks the match done, writes ready = false for this user and playing = false for the
        /// room, and then blocks on the result dialog.
        /// </summary>
        private async Task ShowResult()
        {
            done = true;

            // 경기 종료시 ready 상태 해제
            MultiShareCode.myVO.ready = false;
            await roomDataRef.Child("users").Child(myUID).Child("ready").PutAsync(false);

            await roomDataRef.Child("playing").PutAsync(false);

            new MultiResultForm().ShowDialog();

            // 퍼즐 생성자가 스도쿠 데이터 제거
            if (MultiShareCode.roomData.roomData.leader == myUID)
            {
                await sudokuRef.DeleteAsync();
            }

            // The reset user record replaces the whole users/{myUID} node, not just changed
            // fields.
            MultiShareCode.roomData.roomData.GetMyUserData().ResetState();
            await roomDataRef.Child("users").Child(myUID).PutAsync(MultiShareCode.roomData.roomData.GetMyUserData());

            Close();
        }

        /// <summary>
        /// Adds the cell's weight to the score and saves the user record. It then records the
        /// answer in the shared puzzle, re-encrypts it and writes only the xmlEncrypted child.
        /// </summary>
        private async void OnCorrectInput(int row, int column, int answer, double weight)
        {
            MultiShareCode.roomData.roomData.GetMyUserData().score += weight;
            await roomDataRef.Child("users").Child(myUID).PutAsync(MultiShareCode.roomData.roomData.GetMyUserData());

            // sudokuData 를 firebasedb 에 저장하기
            MultiShareCode.roomData.roomData.sudokuData.SetCellData(row, column, answer);
            MultiShareCode.roomData.roomData.sudokuData.EncryptXmlData();
            string encryptedXml = MultiShareCode.roomData.roomData.sudokuData.xmlEncrypted;
            await sudokuRef.Child("xmlEncrypted").PutAsync(encryptedXml);

            penaltyDivide = 100;
        }

        /// <summary>
        /// Weight divides the penalty numerator, so a larger weight gives a smaller penalty. A
        /// fixed 10 is always added.
        /// </summary>
        private async void OnWrongInput(int row, int column, int answer, double weight)
        {
            MultiShareCode.roomData.roomData.GetMyUserData().score -= penaltyDivide / weight + 10;
            await roomDataRef.Child("users").Child(myUID).PutAsync(MultiShareCode.roomData.roomData.GetMyUserData());

            penaltyDivide += 10;
        }

        /// <summary>
        /// Time is up: stop listening and finish through the same ShowResult path as a solve.
        /// </summary>
        private async void OnCountDownFinished(object sender, EventArgs e)
        {
            RemoveRefListener();
            await ShowResult();
        }

        /// <summary>
        /// The flag prevents a second subscription. Stream errors are only written to the console.
        /// </summary>
        private void RegisterRefListener()
        {
            if (registeredRefListener == false)
            {
                sudokuRefListener = sudokuRef.AsObservable<string>((s, ex) => Console.WriteLine(ex.Exception.ToString()), "").Subscribe(snapshot =>
                {
                    Invoke(OnChangeData, new object[] { snapshot });
                });
            }

            registeredRefListener = true;
        }

        private void RemoveRefListener()
        {
            if (registeredRefListener == true)
            {
                sudokuRefListener?.Dispose();
            }

            registeredRefListener = false;
        }

        private delegate void EventHandlerChangeData(FirebaseEvent<string> snapshot);
        private event EventHandlerChangeData OnChangeData;

        /// <summary>
        /// The form is disabled while a snapshot is applied. A blank InsertOrUpdate payload is
        /// ignored, and a Delete hides the puzzle.
        /// </summary>
        private void ChangeData(FirebaseEvent<string> snapshot)
        {
            Enabled = false;
            switch (snapshot.EventType)
            {
                case FirebaseEventType.InsertOrUpdate:
                    if (string.IsNullOrWhiteSpace(snapshot.Object))
                    {
                        return;
                    }

                    UpdateXmlEncrypted(snapshot.Object);
                    break;
                case FirebaseEventType.Delete:
                    // 스도쿠 생성 주체가 방을 나갔을 경우
                    DisableSudoku();
                    break;
            }
            Enabled = true;
        }

        /// <summary>
        /// Decoding runs Base64, then AES decrypt, then decompress, then UTF-8 XML into a
        /// SudokuDataVO. InitSudoku has no effect after the first puzzle, so later updates only
        /// rewrite cell values and locks from the parsed room data.
        /// </summary>
        private void UpdateXmlEncrypted(string xmlEncrypted)
        {
            MultiShareCode.roomData.roomData.sudokuData.xmlEncrypted = xmlEncrypted;
            byte[] decryptedBytes = ShareCode.DecryptAES(Convert.FromBase64String(xmlEncrypted));
            SudokuDataVO vo = new SudokuDataVO(Encoding.UTF8.GetString(ShareCode.DecompressData(decryptedBytes)));
            InitSudoku(vo);

            // 스도쿠 데이터 로컬 저장
            MultiShareCode.roomData.roomData.sudokuData.InitVO(vo);
            MultiShareCode.roomData.roomData.sudokuData.ParseData();

            for (int i = 0; i < sType.NumCount; i++)
            {
                for (int j = 0; j < sType.NumCount; j++)
                {
                    MultiCellVO cellVO = MultiShareCode.roomData.roomData.sudokuData.GetCellData(i, j);
                    sudokuGrid.SetCellValueForMultiPlay(i, j, cellVO.Value);

                    if (cellVO.Locked)
                    {
                        sudokuGrid.LockCellForMultiPlay(i, j);
                    }
                }
            }

            sudokuGrid.RefreshCell();
        }

        /// <summary>
        /// Builds and shows the grid once, locked, with the rating shown as Rating/TotalDiff.
        /// </summary>
        private void InitSudoku(SudokuDataVO sudoku)
        {
            if (shownSudoku)
            {
                return;
            }

            sudokuGrid.Visible = true;
            sudokuGrid.SetSudokuData(sudoku, false);
            sudokuGrid.LockGrid();
            sudokuGrid.RefreshCell();
            sudokuGrid.ResetCellStyles();
            Controls.Add(sudokuGrid);

            LblRating.Text = $"난이도: {sudoku.Rating}/{sudoku.TotalDiff}";

            shownSudoku = true;

            this.Invoke(new MethodInvoker(delegate ()
            {
                this.Text = "스도쿠 16 퍼즐";
            }));

            // The countdown ends at the shared clock's current time plus 20 minutes: with the
            // clock at 5,000 ms, ClockBase becomes 1,205,000.
            Chronometer.ClockBase = ShareCode.clock.ElapsedMilliseconds + LIMIT_TIME;
            Chronometer.Start();
        }

        /// <summary>
        /// Only hides the grid; the countdown is not stopped here.
        /// </summary>
        private void DisableSudoku()
        {
            sudokuGrid.Visible = false;

            LblRating.Text = "";
            shownSudoku = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the fixed 1024×800 window, which starts disabled, and the countdown-mode
        /// chronometer.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiPlayForm));
            this.LblTitle = new Label();
            this.LblRating = new Label();
            this.Chronometer = new ChronometerView();
            this.SuspendLayout();
            // 
            // LblTitle
            // 
            this.LblTitle.BackColor = Color.DeepPink;
            this.LblTitle.Dock = DockStyle.Top;
            this.LblTitle.Font = new Font("맑은 고딕", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            this.LblTitle.ForeColor = Color.White;
            this.LblTitle.Location = new System.Drawing.Point(0, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new Size(1008, 64);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "멀티플레이";
            this.LblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LblRating
            // 
            this.LblRating.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.LblRating.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.LblRating.ForeColor = Color.Black;
            this.LblRating.Location = new System.Drawing.Point(12, 90);
            this.LblRating.Name = "LblRating";
            this.LblRating.Size = new Size(984, 24);
            this.LblRating.TabIndex = 0;
            this.LblRating.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Chronometer
            // 
            this.Chronometer.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Chronometer.ClockBase = ((long)(0));
            this.Chronometer.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Chronometer.ForeColor = Color.Black;
            this.Chronometer.IsCountDown = true;
            this.Chronometer.Location = new System.Drawing.Point(12, 120);
            this.Chronometer.Margin = new Padding(4);
            this.Chronometer.Name = "Chronometer";
            this.Chronometer.Size = new Size(984, 32);
            this.Chronometer.TabIndex = 0;
            // 
            // MultiPlayForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Azure;
            this.ClientSize = new Size(1008, 761);
            this.Controls.Add(this.Chronometer);
            this.Controls.Add(this.LblRating);
            this.Controls.Add(this.LblTitle);
            this.Enabled = false;
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(1024, 800);
            this.MinimumSize = new Size(1024, 800);
            this.Name = "MultiPlayForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new FormClosingEventHandler(this.MultiPlayForm_FormClosing);
            this.Load += new EventHandler(this.MultiPlayForm_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Turns the generator's running blank count into a percentage in the title bar. With
        /// totalCount 120, an accumulated count of 60 gives 60*100/120 = 50, and the value is
        /// capped at 100. Integer division truncates.
        /// </summary>
        private class GenerateProgressListenerImpl : diuf.sudoku16.generator.GenerateProgressListener
        {
            private readonly int step;
            private readonly int totalCount;
            private readonly Form form;
            private int currCount;

            internal GenerateProgressListenerImpl(int step, int totalCount, Form form)
            {
                this.step = step;
                this.totalCount = totalCount;
                this.form = form;
            }

            public virtual void onBlanksCountAdded(int amount)
            {
                currCount += amount;
                var percent = Math.Min(currCount * 100 / totalCount, 100);
                var msg = string.Format("{0}단계: {1}%", step, percent);

                try
                {
                    form.Invoke(new MethodInvoker(delegate ()
                    {
                        form.Text = string.Format(GENERATE_PROGRESS_FORMAT, msg);
                    }));
                }
                catch (Exception)
                {

                }
            }
        }

        private class SolveProgressListenerImpl : diuf.sudoku16.solver.SolveProgressListener
        {
            private readonly int step;
            private readonly int totalCount;
            private readonly Form form;
            private int currCount;

            internal SolveProgressListenerImpl(int step, int totalCount, Form form)
            {
                this.step = step;
                this.totalCount = totalCount;
                this.form = form;
            }

            /// <summary>
            /// Only hints that point at a cell advance the count, so the percentage tracks cells
            /// solved, not hints received.
            /// </summary>
            public virtual void onSolveProgress(diuf.sudoku16.solver.Hint hint)
            {
                if (hint.getCell() != null)
                    currCount++;

                var percent = Math.Min(currCount * 100 / totalCount, 100);
                var msg = string.Format("{0}단계: {1}%", step, percent);

                try
                {
                    form.Invoke(new MethodInvoker(delegate ()
                    {
                        form.Text = string.Format(GENERATE_PROGRESS_FORMAT, msg);
                    }));
                }
                catch (Exception)
                {

                }
            }
        }
    }
}
