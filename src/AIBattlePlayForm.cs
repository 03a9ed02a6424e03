/*
 * Runs a timed match in which the player solves a generated sudoku while a countdown, each time it
 * runs out, applies the current hint to one cell of the same grid. Load reads the chosen puzzle
 * type and difficulty from AIBattleIntent, builds the grid and generates the puzzle on a worker
 * thread, with progress listeners writing into the window title. Once the puzzle is shown,
 * GetRandomHint picks the next target cell and sets the countdown deadline from that cell's weight
 * and the difficulty; correct inputs choose a new target, wrong inputs pull the deadline earlier
 * and raise the penalty count. Solving computes a score with CalcScore, writes it to the user's
 * Firebase record and shows it in a result dialog, while leaving early can save a reduced amount.
 */
using Firebase.Database;
using Firebase.Database.Query;
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static ShareCode;
using static Sudoku16App.Program;
using Task = System.Threading.Tasks.Task;

namespace Sudoku16App
{
    public partial class AIBattlePlayForm : Form
    {
        /// <summary>
        /// Title format shared by both progress listeners; the finished generation overwrites it
        /// with the plain title.
        /// </summary>
        private const string GENERATE_PROGRESS_FORMAT = "스도쿠 생성 중 ({0})";

        private Views.SudokuGridLayout sudokuGrid;
        private VO.SudokuType sType;
        /// <summary>
        /// Kept in a field so FormClosing can interrupt a generation that is still running.
        /// </summary>
        private Generator.ISudokuGenerator generator;

        private VO.SudokuDataVO sudoku;
        /// <summary>
        /// Milliseconds the deadline moves earlier on the next wrong input; it grows with each
        /// wrong input and is reset by a correct one.
        /// </summary>
        private long penaltyTime = 7305L;
        /// <summary>
        /// Count of wrong inputs for the whole match; it lowers the score through CalcScore.
        /// </summary>
        private int totalPenaltyCount;
        /// <summary>
        /// Set only after a solved puzzle has been scored, so the closing handler skips its
        /// question and its save.
        /// </summary>
        private bool done = false;
        /// <summary>
        /// Cell and value that the countdown applies next; GetRandomHint replaces it, and it may be
        /// null when no hint was found.
        /// </summary>
        HintResult hintData;

        private readonly DAO.SudokuDAO sudokuDAO = new DAO.SudokuDAO();

        private AIBattleDifficulty difficulty = AIBattleDifficulty.EASY;

        public AIBattlePlayForm()
        {
            InitializeComponent();
            // The designer fonts are then replaced by GetFont, so font changes belong in
            // SetControlsFont rather than the designer.
            InitializeFormDesign(this, 9f);

            SetControlsFont();
            SetControlsDesign();
        }

        private void SetControlsFont()
        {
            LblTitle.Font = GetFont(18, FontStyle.Bold);
            LblRating.Font = GetFont(12);
            LblNextAttack.Font = GetFont(12, FontStyle.Bold);
            Chronometer.Font = GetFont(12);
        }

        private void SetControlsDesign()
        {
            // Load later sets this alignment to MiddleRight, so the centered value lasts only
            // until the form loads.
            Chronometer.SetTextAlign(ContentAlignment.MiddleCenter);
        }

        // 스도쿠를 생성하는 함수 (UI 스레드에서 실행되는 방지를 위해)
        private async void GenerateSudokuBackground()
        {
            // The block size is applied before the puzzle exists, while still on the UI thread.
            ApplySudokuBlockSize();

            // Generation runs on a worker thread so the window keeps repainting; the await resumes
            // on the UI thread, so the grid calls below need no Invoke.
            sudoku = await Task.Run(() => GenerateSudoku());
            // A form closed while its puzzle was made starts no AI moves.
            if (IsDisposed)
            {
                return;
            }

            // The grid is filled and locked before it is added to the form, so it first appears
            // already in that state.
            sudokuGrid.SetSudokuData(sudoku, false);
            sudokuGrid.LockGrid();
            sudokuGrid.ResetCellStyles();
            Controls.Add(sudokuGrid);

            // 난이도 표시
            LblRating.Text = string.Format("난이도: {0}/{1}", sudoku.Rating, sudoku.TotalDiff);

            // The first hint must be set before the countdown starts, because it also sets the
            // first ClockBase deadline the countdown runs toward.
            GetRandomHint();

            // Subscribing before Start means the first expiry already reaches OnCountDownFinished.
            Chronometer.CountDownFinished += OnCountDownFinished;
            Chronometer.Start();

            PnlNextAttack.Visible = true;
        }

        // 스도쿠 그리드 초기화 (매번 새로운 그리드 생성)
        private void InitSudokuGrid()
        {
            // A fresh grid is made for each match, and its position below the countdown panel
            // matches the designer layout.
            sudokuGrid = new Views.SudokuGridLayout
            {
                Location = new Point(12, 160),
            };

            // These three handlers drive the match: solving ends it, and each input changes the
            // hint or the deadline.
            sudokuGrid.SudokuSolved += SudokuSolved;
            sudokuGrid.OnCorrectInput += OnCorrectInput;
            sudokuGrid.OnWrongInput += OnWrongInput;
        }

        // 스도쿠 생성 프로세스
        private VO.SudokuDataVO GenerateSudoku()
        {
            // Step numbers go up per listener, so the first attempt shows steps 1 and 2 and a
            // retry shows steps 3 and 4.
            int calcLevelStep = 0;

            generator = generators.GetGenerator(sType.SudokuTypeID);
            generator.SetSizeUnit(diuf.sudoku16.SudokuCore.getSizeUnitRow(), diuf.sudoku16.SudokuCore.getSizeUnitColumn());

            int totalBlanks = generator.GetTotalBlanks();
            generator.SetGenerateProgressListener(new GenerateProgressListenerImpl(++calcLevelStep, totalBlanks, this));
            generator.SetSolveProgressListener(new SolveProgressListenerImpl(++calcLevelStep, totalBlanks, this));

            // GetBlankRatePer gives a percentage, so dividing by 100 turns a value of 60 into a
            // 0.6 fraction.
            var result = generator.Generate(GetBlankRatePer() / 100f);
            // Puzzles whose rating or total difficulty is zero or below are discarded and
            // generated again, each time with new listeners whose counts start from zero.
            while (result.Rating <= 0 || result.TotalDiff <= 0)
            {
                generator.SetGenerateProgressListener(new GenerateProgressListenerImpl(++calcLevelStep, totalBlanks, this));
                generator.SetSolveProgressListener(new SolveProgressListenerImpl(++calcLevelStep, totalBlanks, this));

                result = generator.Generate(GetBlankRatePer() / 100f);
            }

            // The title is restored through Invoke because this method runs off the UI thread; any
            // exception, for example when the window is already gone, is ignored.
            try
            {
                Invoke(new MethodInvoker(() =>
                {
                    Text = "스도쿠 16 퍼즐";
                }));
            }
            catch (Exception) { }

            // The generator result goes through XML into the value object the grid and scoring
            // use.
            return new VO.SudokuDataVO(new Generator.GenerateSudokuDAO().GenerateXml(result));
        }

        // 스도쿠 무작위 힌트 가져오기
        private void GetRandomHint()
        {
            // 최적의 힌트를 찾아 설정
            hintData = sudokuDAO.HintKind(sudokuGrid.SudokuVO);

            if (hintData == null)
            {
                // With no hint the old deadline stays in place and only cell styles are reset.
                sudokuGrid.ResetCellStyles();
                return;
            }

            int row = hintData.Row;
            int col = hintData.Column;

            // 칸 난이도
            double calcCellRating = sudokuGrid.GetModifiedCellWeight(row, col);

            // 난이도 배수
            int diffMulti = CalcDiffMulti();

            // 다음 공격 허용 시간
            double timeMillis = calcCellRating * diffMulti * Math.Pow(2.0184011e+07, 0.4);
            // ClockBase is an absolute point on the shared clock, which is why it is the current
            // elapsed time plus the allowed time.
            Chronometer.ClockBase = clock.ElapsedMilliseconds + (long)timeMillis;
        }

        /// <summary>
        /// Returns the time multiplier for GetRandomHint: EASY gives 9 and the default gives 3, so
        /// at the default the AI waits one third as long as on EASY for the same cell.
        /// </summary>
        private int CalcDiffMulti()
        {
            switch (difficulty)
            {
                case AIBattleDifficulty.EASY:
                    return 9;
                case AIBattleDifficulty.MEDIUM:
                    return 6;
                case AIBattleDifficulty.HARD:
                    return 4;
                default:
                    return 3; // VERY_HARD
            }
        }

        private DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// The form is disabled while the write runs so no input reaches the grid in the meantime.
        /// </summary>
        private async Task SaveUserData()
        {
            Enabled = false;

            await SaveUserDataInternal();

            Enabled = true;
        }

        /// <summary>
        /// Saves experience for a match left before solving; without a generated puzzle there is
        /// nothing to score and nothing is written.
        /// </summary>
        private async Task SaveUserDataInternal()
        {
            if (sudoku == null) return;

            double filledRating = sudokuGrid.CalcFilledWeightForSave();
            var resultData = CalcScore(sudoku.Rating, sudoku.TotalDiff, filledRating, sudoku.BlankCells, totalPenaltyCount, difficulty);
            // The score is scaled by the filled fraction of total difficulty and by 0.8: a score
            // of 100 with half the difficulty filled gives 40.
            double updatedExp = resultData.TotalScore * (filledRating / sudoku.TotalDiff) * 0.8;

            string uid = authUser.LocalId;
            VO.UserReadVO beforeUserData = currentUserData;
            long networkTime = GetNetworkTime();

            VO.UserWriteVO userData = new VO.UserWriteVO(beforeUserData);
            userData.totalExp += updatedExp;
            // The earlier expRating is first passed through CalcExpRating with the network time,
            // and the new experience is added on top.
            userData.expRating = new DAO.GetUserDAO().CalcExpRating(userData.expRating, networkTime) + updatedExp;

            // PutAsync replaces the whole users/uid node with the object built from the earlier
            // user data.
            await dbClient.Child("users").Child(uid).PutAsync(userData);

            // As in UpdateUserVO, the next save starts from the values that were written.
            currentUserData.totalExp = userData.totalExp;
            currentUserData.expRating = userData.expRating;
        }

        private async void AIBattlePlayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only unfinished matches ask; after SudokuSolved the form closes without a prompt.
            if (!done)
            {
                var result = ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요? 기록이 저장되지 않습니다.");

                if (result == DialogResult.Yes)
                {
                    if (authUser != null)
                    {
                        // The save only runs for a signed-in user, because it needs authUser for
                        // the record key.
                        await SaveUserData();
                    }
                }
                else
                {
                    // Answering No cancels the close; this is set before any await, so WinForms
                    // still sees it.
                    e.Cancel = true;
                    return;
                }
            }

            // Stops a generation that may still be running on the worker thread.
            generator?.Interrupt();

            // Clearing the selection here means Load must read it before any close, which it does
            // at its start.
            AIBattleIntent.ResetData();

            // formList holds the previously shown forms, and the one on top is shown again.
            if (formList.Count > 0) formList.Pop().Show();
        }

        // AI 대전 초기화
        private void AIBattlePlayForm_Load(object sender, EventArgs e)
        {
            // Type and difficulty come from AIBattleIntent, set by the screen that opened this
            // form.
            sType = AIBattleIntent.SelectedSudoku;
            difficulty = AIBattleIntent.Difficulty;

            InitSudokuGrid();

            Chronometer.SetFormatUnit(Views.ChronometerFormat.SECONDS_MS);
            Chronometer.SetTextAlign(ContentAlignment.MiddleRight);

            // Returns at its first await, so Load ends while the puzzle is still being generated.
            GenerateSudokuBackground();
        }

        // 스도쿠를 풀었을 때 실행할 이벤트
        private async void SudokuSolved(object sender, EventArgs e)
        {
            // Stopping the countdown first keeps the AI from applying a hint while the score is
            // saved and shown.
            Chronometer.Stop();

            double filledRating = sudokuGrid.CalcFilledWeight();
            // Defense rate in percent, with zero when total difficulty is 0 to avoid dividing by
            // it.
            double defenseRate = sudoku.TotalDiff == 0 ? 0 : (filledRating / sudoku.TotalDiff) * 100;
            var scoreData = await UpdateUserVO(sudoku.Rating, sudoku.TotalDiff, filledRating, sudoku.BlankCells, totalPenaltyCount, difficulty);

            // The dialog is modal, so the form closes only after the player dismisses the result.
            new AIBattleResultDialog().ShowDialog(scoreData, defenseRate, totalPenaltyCount);

            // done must be set before Close so FormClosing neither asks nor saves a second time.
            done = true;
            Close();
        }

        private void OnCorrectInput(int row, int column, int answer, double weight)
        {
            // A correct input makes a new target and a new full deadline from now, dropping any
            // time lost to wrong inputs.
            GetRandomHint();
            penaltyTime = 7305L;
        }

        private void OnWrongInput(int row, int column, int answer, double weight)
        {
            totalPenaltyCount++;

            // 다음 AI 공격 시간 앞당김
            Chronometer.ClockBase -= penaltyTime;
            // Each wrong input costs more than the one before: 7305, then 7908, then 8511
            // milliseconds.
            penaltyTime += 603L;
        }

        private void OnCountDownFinished(object sender, EventArgs e)
        {
            // When time runs out, the AI fills its target cell and at once picks the next target
            // and deadline.
            sudokuGrid.ApplyHint(hintData.Row, hintData.Column, hintData.Value);
            GetRandomHint();
        }

        // 경험치 변경 처리
        private async Task<ResultScoreVO> UpdateUserVO(int rating, int totalDiff, double filledRating, int blankCells, int penaltyCount, AIBattleDifficulty aiSpeed)
        {
            var scoreData = CalcScore(rating, totalDiff, filledRating, blankCells, penaltyCount, aiSpeed);

            // Firebase에 경험치 저장
            if (authUser != null)
            {
                string uid = authUser.LocalId;
                long networkTime = GetNetworkTime();

                VO.UserWriteVO userData = new VO.UserWriteVO(currentUserData);
                double updatedExp = scoreData.TotalScore;
                userData.totalExp += updatedExp; // 누적 경험치 증가
                userData.expRating = new DAO.GetUserDAO().CalcExpRating(userData.expRating, networkTime) + updatedExp;

                await dbClient.Child("users").Child(uid).PutAsync(userData);

                // The local copy keeps the written values, so a later save builds on them.
                currentUserData.totalExp = userData.totalExp;
                currentUserData.expRating = userData.expRating;
            }

            return scoreData;
        }

        private ResultScoreVO CalcScore(int rating, int totalDiff, double filledRating, int blankCells, int penaltyCount, AIBattleDifficulty aiSpeed)
        {
            ResultScoreVO result = new ResultScoreVO();

            // With zero total difficulty, all parts of the score stay 0.
            if (totalDiff == 0) return result; // 예외처리

            // Example: rating 10, total difficulty 100 and grid size 256 give (1910 + 1100) * 256
            // / 256 = 3010.
            double totalRating = (rating * 191.0 + totalDiff * 11.0) * sudoku.GridSize / 256;

            double defenseRate = filledRating / sudoku.TotalDiff;

            double aiSpeedRate = 0;
            // EASY, MEDIUM and HARD scale the score by 0.8, 1.0 and 1.2; aiSpeedRate starts at 0
            // before the switch.
            switch (aiSpeed)
            {
                case AIBattleDifficulty.EASY:
                    aiSpeedRate = 0.8;
                    break;
                case AIBattleDifficulty.MEDIUM:
                    aiSpeedRate = 1.0;
                    break;
                case AIBattleDifficulty.HARD:
                    aiSpeedRate = 1.2;
                    break;
            }

            // The rate grows with the number of blanks, more slowly than in proportion because of
            // the 0.8 power.
            double scoringRate = Math.Pow(blankCells, 0.8) / (Math.Sqrt(4011) * 2.0) * aiSpeedRate;

            { // 점수 베이스
                result.RatingScore = totalRating * scoringRate;
            }
            { // 방어율 및 오답감점
                // Each wrong input keeps 99% of what remains, so 10 wrong inputs give about 0.904.
                double penaltyFactor = Math.Pow(0.99, penaltyCount);
                // The kept share is defense rate times penalty factor, so 0.8 and 0.904 keep about
                // 72% and lose about 28%.
                double totalPenaltyRate = 1 - defenseRate * penaltyFactor;
                double totalPenalty = result.RatingScore * totalPenaltyRate;

                // 전체 감점을 방어율과 오답 횟수에 비례하도록 안분
                double[] penaltyArr = new double[]
                {
                    1 - defenseRate,
                    1 - penaltyFactor,
                };
                // Zero only when the defense rate is 1 and there were no wrong inputs, and then
                // the total penalty is also zero and both penalties stay 0.
                double sum = penaltyArr.Sum();

                // 감점 계산
                if (sum > 0)
                {
                    // 정규화
                    for (int i = 0; i < penaltyArr.Length; i++)
                    {
                        // Each part gets its share of the total penalty, e.g. weights 0.2 and
                        // 0.096 split it about 68% and 32%; the two parts add up to totalPenalty,
                        // so TotalScore becomes RatingScore times defense rate times penalty
                        // factor.
                        penaltyArr[i] /= sum;
                        penaltyArr[i] *= totalPenalty;
                    }
                    result.DefensePenalty = penaltyArr[0];
                    result.WrongPenalty = penaltyArr[1];
                }
            }

            string strRatingScore = result.RatingScore.ToString("+#,##0.00;-#,##0.00");
            string strDefensePenalty = (-result.DefensePenalty).ToString("#,##0.00;-#,##0.00");
            string strWrongPenalty = (-result.WrongPenalty).ToString("#,##0.00;-#,##0.00");
            string strTotalScore = result.TotalScore.ToString("#,##0.00");
            string logMsg = string.Format("Mode: AI_Battle({0}x{0}), Rating: {1}, TotalDiff: {2}, DefenseRate: {3:F1}%, BlankCells: {4}, Wrong: {5}, AI_Speed: {6}", sudoku.NumCount, sudoku.Rating, sudoku.TotalDiff, defenseRate * 100, sudoku.BlankCells, penaltyCount, aiSpeed);
            string logMsg2 = string.Format(">> RatingScore: {0}, DefensePenalty: {1}, WrongPenalty: {2}", strRatingScore, strDefensePenalty, strWrongPenalty);
            string logMsg3 = string.Format(">> TotalScore: {0}", strTotalScore);

            return result;
        }

        // 생성 진행률을 폼 제목에 표시하는 리스너
        private class GenerateProgressListenerImpl : diuf.sudoku16.generator.GenerateProgressListener
        {
            private readonly int step;
            private readonly int totalCount;
            private readonly Form form;

            /// <summary>
            /// Starts at zero for each listener, which is why GenerateSudoku makes new listeners
            /// for each attempt.
            /// </summary>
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
                // Integer percent, capped at 100: with 120 total blanks and 30 added so far it
                // shows 25%.
                int percent = Math.Min(currCount * 100 / totalCount, 100);
                string msg = string.Format("{0}단계: {1}%", step, percent);
                try
                {
                    // Called from the generation thread, so the title is changed through Invoke
                    // and any exception is ignored.
                    form.Invoke(new MethodInvoker(() =>
                    {
                        form.Text = string.Format(GENERATE_PROGRESS_FORMAT, msg);
                    }));
                }
                catch (Exception) { }
            }
        }

        // 풀이 진행률을 폼 제목에 표시하는 리스너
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
                // Hints without a cell still refresh the title but do not raise the count.
                if (hint.getCell() != null)
                {
                    currCount++;
                }

                int percent = Math.Min(currCount * 100 / totalCount, 100);
                string msg = string.Format("{0}단계: {1}%", step, percent);
                try
                {
                    form.Invoke(new MethodInvoker(() =>
                    {
                        form.Text = string.Format(GENERATE_PROGRESS_FORMAT, msg);
                    }));
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Holds the score parts; the total is derived, so only the base score and two penalties
        /// are set.
        /// </summary>
        private class ResultScoreVO
        {
            internal double RatingScore { get; set; }
            internal double DefensePenalty { get; set; }
            internal double WrongPenalty { get; set; }
            internal double TotalScore => RatingScore - (DefensePenalty + WrongPenalty);
        }

        // 대전 결과창
        private class AIBattleResultDialog
        {
            /// <summary>
            /// Builds and shows a modal window with defense rate, wrong-input count and a
            /// two-column table of score parts, labels on the left and values on the right.
            /// </summary>
            public void ShowDialog(ResultScoreVO scoreData, double defenseRate, int penaltyCount)
            {
                Form resultForm = new Form
                {
                    Width = 500,
                    Height = 400,
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    Text = "AI 대전 결과",
                    Font = GetFont(12)
                };

                Label lblDefenseRate = new Label()
                {
                    Left = 50,
                    Top = 20,
                    Width = 400,
                    Height = 40,
                    Text = $"방어율: {defenseRate:F1}%"
                };

                Label lblPenaltyCount = new Label()
                {
                    Left = 50,
                    Top = 70,
                    Width = 400,
                    Height = 40,
                    Text = $"오답 횟수: {penaltyCount:N0}회"
                };

                TableLayoutPanel tblScore = new TableLayoutPanel
                {
                    Left = 50,
                    Top = 120,
                    Width = 280,
                    Height = 180
                };
                tblScore.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
                tblScore.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
                tblScore.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
                tblScore.RowStyles.Add(new RowStyle(SizeType.Absolute, 60f));
                tblScore.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160f));
                tblScore.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120f));

                var lblRatingScore = new Label()
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Text = "난이도 점수",
                    TextAlign = ContentAlignment.MiddleCenter
                };
                var lblDefensePenalty = new Label()
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Text = "방어율 감점",
                    TextAlign = ContentAlignment.MiddleCenter
                };
                var lblWrongPenalty = new Label()
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Text = "오답 횟수 감점",
                    TextAlign = ContentAlignment.MiddleCenter
                };
                var lblTotalScore = new Label()
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Text = "획득 경험치",
                    Font = GetFont(14, FontStyle.Bold),
                    TextAlign = ContentAlignment.MiddleCenter
                };
                // The plus sign comes from the first format section; penalties are negated, so a
                // penalty of 12.5 shows as -12.50, and 0 shows as 0.00.
                string strRatingScore = scoreData.RatingScore.ToString("+#,##0.00;-#,##0.00");
                string strDefensePenalty = (-scoreData.DefensePenalty).ToString("#,##0.00;-#,##0.00");
                string strWrongPenalty = (-scoreData.WrongPenalty).ToString("#,##0.00;-#,##0.00");
                string strTotalScore = scoreData.TotalScore.ToString("#,##0.00");
                var textRatingScore = new Label()
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Text = strRatingScore,
                    TextAlign = ContentAlignment.MiddleRight,
                    Font = GetFont(12, FontStyle.Bold),
                    ForeColor = scoreData.RatingScore >= 0 ? Color.Blue : Color.Red
                };
                var textDefensePenalty = new Label()
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Text = strDefensePenalty,
                    TextAlign = ContentAlignment.MiddleRight,
                    Font = GetFont(12, FontStyle.Bold),
                    ForeColor = scoreData.DefensePenalty > 0 ? Color.Red : Color.Black
                };
                var textWrongPenalty = new Label()
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Text = strWrongPenalty,
                    TextAlign = ContentAlignment.MiddleRight,
                    Font = GetFont(12, FontStyle.Bold),
                    ForeColor = scoreData.WrongPenalty > 0 ? Color.Red : Color.Black
                };
                var textTotalScore = new Label()
                {
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    Text = strTotalScore,
                    TextAlign = ContentAlignment.MiddleRight,
                    Font = GetFont(14, FontStyle.Bold),
                    ForeColor = Color.Purple
                };

                Button btnOk = new Button
                {
                    Text = "확인",
                    Left = 350,
                    Width = 100,
                    Height = 40,
                    Top = 300,
                    DialogResult = DialogResult.OK
                };
                // The button both closes the window and, through its DialogResult, sets the dialog
                // result.
                btnOk.Click += (sender, e) => resultForm.Close();

                resultForm.Controls.Add(btnOk);
                resultForm.Controls.Add(lblDefenseRate);
                resultForm.Controls.Add(lblPenaltyCount);

                tblScore.Controls.Add(lblRatingScore, 0, 0);
                tblScore.Controls.Add(lblDefensePenalty, 0, 1);
                tblScore.Controls.Add(lblWrongPenalty, 0, 2);
                tblScore.Controls.Add(lblTotalScore, 0, 3);

                tblScore.Controls.Add(textRatingScore, 1, 0);
                tblScore.Controls.Add(textDefensePenalty, 1, 1);
                tblScore.Controls.Add(textWrongPenalty, 1, 2);
                tblScore.Controls.Add(textTotalScore, 1, 3);

                resultForm.Controls.Add(tblScore);

                resultForm.AcceptButton = btnOk; // Enter 키와 OK 버튼 연결
                resultForm.ShowDialog();
                // ShowDialog does not dispose the window when it closes, so it is disposed here.
                resultForm.Dispose();
            }
        }
    }
}
