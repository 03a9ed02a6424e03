/*
 * Drives the AI battle screens through the Ui and Accounts helpers and checks what the player sees
 * and what gets stored. Every test shows MainForm and opens a battle. The ones that play go
 * through StartBattle, which answers the level prompt and waits for the puzzle. Then they enter
 * digits on the grid and check the result dialog's labels, the user record read back from the
 * database, and ShareCode's shared state (battle intent, currentUserData, formList). The last test
 * swaps ShareCode's generator for key 0 with HeldGenerator and always puts the original back in
 * its finally block.
 */
using Firebase.Database.Query;
using Sudoku16App.Generator;
using Sudoku16App.Views;
using Sudoku16App.VO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Sudoku16App.Tests
{
    public class AIBattleTests
    {
        [Fact]
        public void PlayerAndAIShareTheBoardAndTheWinAddsTheScoreToTheUser()
        {
            using (Ui ui = new Ui())
            {
                string uid = Accounts.RegisterAndSignIn(ui, "battle@example.com", "배틀러");
                string[] result = null;
                // The handler copies the result dialog's label texts and closes it with 확인;
                // StartBattle wraps it, so every dialog other than the level prompt still reaches
                // it.
                ui.OnDialog = form =>
                {
                    if (form.Text == "AI 대전 결과")
                    {
                        result = Ui.Descendants<Label>(form).Select(l => l.Text).ToArray();
                        Ui.ClickButton(form, "확인");
                    }
                };
                MainForm main = new MainForm();
                main.Show();
                AIBattlePlayForm battle = StartBattle(ui, main, "3단계");
                SudokuGridLayout grid = Ui.Descendants<SudokuGridLayout>(battle).Single();
                SudokuDataVO sudoku = grid.SudokuVO;
                // Snapshot of the grid's cells; each CellView stays live, so ValueIndex and
                // IsLocked are read fresh on every check.
                List<CellView> cells = Ui.Cells(grid).Cast<CellView>().ToList();

                // The AI fills a cell with its answer when the countdown ends; a wrong digit
                // leaves the cell empty and pulls the AI's next move forward.
                ui.PumpUntil(() => cells.Count(c => IsAIMove(sudoku, c)) == 1);
                // A cell that is still empty (ValueIndex below zero) once the AI has made its
                // first move.
                CellView first = cells.First(c => c.ValueIndex < 0);
                // A digit that is surely wrong: the answer modulo NumCount plus one is the next
                // digit, wrapping round. With 16 digits, an answer of 5 gives 6 and an answer of
                // 16 gives 1.
                Ui.Enter(grid, first, Ui.AnswerDigit(grid, first) % sudoku.NumCount + 1);
                Assert.Equal(-1, first.ValueIndex);
                // The wrong entry should leave the cell empty and bring the AI's second move, so
                // the test waits for two AI cells.
                ui.PumpUntil(() => cells.Count(c => IsAIMove(sudoku, c)) == 2);
                foreach (CellView cell in cells.Where(c => IsAIMove(sudoku, c)))
                {
                    // AI moves hold the answer digit (ValueIndex is zero-based) and are locked
                    // against player input.
                    Assert.Equal(Ui.AnswerDigit(grid, cell), cell.ValueIndex + 1);
                    Assert.True(cell.IsLocked);
                }

                // The player fills the rest through the digit pad; the last digit ends the game.
                foreach (CellView cell in cells.Where(c => c.ValueIndex < 0).ToList())
                {
                    // Checked again because an AI move may fill a cell after the list was taken.
                    if (cell.ValueIndex < 0)
                    {
                        Ui.Enter(grid, cell, Ui.AnswerDigit(grid, cell));
                    }
                }
                ui.PumpUntil(() => main.Visible);
                Assert.True(battle.IsDisposed);
                Assert.Equal(ShareCode.AIBattleDifficulty.NONE, ShareCode.AIBattleIntent.Difficulty);

                // The AI's share of the puzzle's weight. For example, a TotalDiff of 200 with AI
                // cells weighing 30 gives a defense rate of 0.85, shown as "방어율: 85.0%".
                double aiWeight = cells.Where(c => IsAIMove(sudoku, c)).Sum(c => c.ModifiedWeight);
                double defenseRate = 1 - aiWeight / sudoku.TotalDiff;
                // The base score of the chosen difficulty (3단계: ×1.2), cut by the defense rate and by 1% per wrong digit.
                double ratingScore = (sudoku.Rating * 191.0 + sudoku.TotalDiff * 11.0) * sudoku.GridSize / 256
                    * Math.Pow(sudoku.BlankCells, 0.8) / (Math.Sqrt(4011) * 2.0) * 1.2;
                // 0.99 takes 1% off for the single wrong digit entered above.
                double totalScore = ratingScore * defenseRate * 0.99;
                Assert.Equal(new[] { $"방어율: {defenseRate * 100:F1}%", "오답 횟수: 1회" }, result.Take(2));
                // Labels 6 and 9 of the result dialog hold the signed base score and the total,
                // both with thousands separators and two decimals.
                Assert.Equal(ratingScore.ToString("+#,##0.00"), result[6]);
                Assert.Equal(totalScore.ToString("#,##0.00"), result[9]);

                UserReadVO stored = Accounts.Read(ui, uid);
                // Both totals equal the single game's score, which requires the freshly registered
                // user to start from zero.
                Assert.Equal(totalScore, stored.totalExp, 6);
                Assert.Equal(totalScore, stored.expRating, 6);
                // lastPlayed must fall no more than 60000 before the network time read here.
                Assert.InRange(ShareCode.GetNetworkTime() - stored.lastPlayed, 0, 60000);
                Assert.Equal("배틀러", stored.nickname);
                Assert.Equal(8, stored.hintCoupon);
                Assert.Equal(stored.totalExp, ShareCode.currentUserData.totalExp);
            }
        }

        [Fact]
        public void LeavingAGameAsksFirstAndSavesOnlyPartOfTheScore()
        {
            using (Ui ui = new Ui())
            {
                string uid = Accounts.RegisterAndSignIn(ui, "leaver@example.com", "도망자");
                MainForm main = new MainForm();
                main.Show();
                AIBattlePlayForm battle = StartBattle(ui, main, "1단계");
                SudokuGridLayout grid = Ui.Descendants<SudokuGridLayout>(battle).Single();
                SudokuDataVO sudoku = grid.SudokuVO;
                // Takes three empty cells and fills them with their correct digits.
                List<CellView> filled = Ui.Cells(grid).Cast<CellView>().Where(c => c.ValueIndex < 0).Take(3).ToList();
                foreach (CellView cell in filled)
                {
                    Ui.Enter(grid, cell, Ui.AnswerDigit(grid, cell));
                }

                // Answering No to the leave prompt must keep the battle open and write nothing to
                // the user record.
                ui.Answer = message => DialogResult.No;
                battle.Close();
                ui.Pump(300);
                Assert.True(battle.Visible);
                Assert.Equal(0, Accounts.Read(ui, uid).totalExp);

                ui.Answer = message => DialogResult.Yes;
                battle.Close();
                ui.PumpUntil(() => main.Visible);
                // The leave prompt appears once for each Close call, so two calls give two
                // prompts.
                Assert.Equal(2, ui.Messages.Count(m => m == "이전 화면으로 돌아갈까요? 기록이 저장되지 않습니다."));
                Assert.True(battle.IsDisposed);

                // 1단계 scores ×0.8; a game left unfinished keeps its score × filled share × 0.8.
                double filledShare = filled.Sum(c => c.ModifiedWeight) / sudoku.TotalDiff;
                double ratingScore = (sudoku.Rating * 191.0 + sudoku.TotalDiff * 11.0) * sudoku.GridSize / 256
                    * Math.Pow(sudoku.BlankCells, 0.8) / (Math.Sqrt(4011) * 2.0) * 0.8;
                UserReadVO stored = Accounts.Read(ui, uid);
                // The expected value applies the filled share twice. For example, a base score of
                // 100 and a share of 0.1 give 100 × 0.1 × 0.1 × 0.8 = 0.8.
                Assert.Equal(ratingScore * filledShare * filledShare * 0.8, stored.totalExp, 6);
                Assert.Equal(stored.totalExp, stored.expRating, 6);
                // The next game's save starts from what this one wrote.
                Assert.Equal(stored.totalExp, ShareCode.currentUserData.totalExp);
            }
        }

        [Fact]
        public void AGuestPlaysToTheResultWithoutARecord()
        {
            using (Ui ui = new Ui())
            {
                bool result = false;
                ui.OnDialog = form =>
                {
                    // This is overwritten on each dialog, so it ends true only if the last dialog
                    // was the result.
                    result = form.Text == "AI 대전 결과";
                    Ui.ClickButton(form, "확인");
                };
                MainForm main = new MainForm();
                main.Show();
                AIBattlePlayForm battle = StartBattle(ui, main, "2단계");
                SudokuGridLayout grid = Ui.Descendants<SudokuGridLayout>(battle).Single();
                foreach (CellView cell in Ui.Cells(grid).Cast<CellView>().Where(c => c.ValueIndex < 0).ToList())
                {
                    if (cell.ValueIndex < 0)
                    {
                        Ui.Enter(grid, cell, Ui.AnswerDigit(grid, cell));
                    }
                }
                ui.PumpUntil(() => main.Visible);
                Assert.True(result);
                Assert.True(battle.IsDisposed);
                Assert.DoesNotContain(ui.Messages, m => m.StartsWith("[exception]"));
                // The guest game must leave the users node with no entries.
                Assert.Empty(ui.Await(ShareCode.dbClient.Child("users").OnceAsync<UserReadVO>()));
            }
        }

        [Fact]
        public void ABattleClosedWhileItsPuzzleIsMadeMakesNoMoves()
        {
            using (ManualResetEventSlim puzzleMayFinish = new ManualResetEventSlim())
            using (Ui ui = new Ui())
            {
                // Replacing the entry for key 0 in the shared dictionary changes the generator
                // every later battle gets, until the finally block restores it.
                var generators = Ui.Field<Dictionary<int, ISudokuGenerator>>(ShareCode.generators, "generators");
                ISudokuGenerator plain = generators[0];
                generators[0] = new HeldGenerator(plain, puzzleMayFinish);
                try
                {
                    MainForm main = new MainForm();
                    main.Show();
                    ui.OnDialog = form =>
                    {
                        // Picks the first level offered, whatever its text.
                        Ui.Descendants<RadioButton>(form).First().Checked = true;
                        Ui.ClickButton(form, "확인");
                    };
                    Ui.Click(main, "BtnAIBattle");
                    AIBattlePlayForm battle = Ui.OpenForm<AIBattlePlayForm>();
                    // Closed while HeldGenerator still blocks inside Generate.
                    battle.Close();
                    ui.PumpUntil(() => battle.IsDisposed && main.Visible);

                    // Lets the puzzle finish after the form is gone.
                    puzzleMayFinish.Set();
                    // The form stores the puzzle even after disposal. The 200 ms pump then gives
                    // any late start of the countdown a chance to happen before the checks.
                    ui.PumpUntil(() => Ui.Field<SudokuDataVO>(battle, "sudoku") != null);
                    ui.Pump(200);
                    ChronometerView countdown = Ui.Field<ChronometerView>(battle, "Chronometer");
                    // No countdown is running, so the AI makes no moves, and no form is left
                    // registered.
                    Assert.False(Ui.Field<System.Windows.Forms.Timer>(countdown, "Timer").Enabled);
                    Assert.Empty(ShareCode.formList);
                }
                finally
                {
                    generators[0] = plain;
                }
            }
        }

        /// <summary>The program's own generator, holding its puzzle back until the test lets it go.</summary>
        internal class HeldGenerator : ISudokuGenerator
        {
            private readonly ISudokuGenerator generator;
            private readonly ManualResetEventSlim mayFinish;

            public HeldGenerator(ISudokuGenerator generator, ManualResetEventSlim mayFinish)
            {
                this.generator = generator;
                this.mayFinish = mayFinish;
            }

            public void SetSizeUnit(int row, int column) => generator.SetSizeUnit(row, column);
            public int GetTotalBlanks() => generator.GetTotalBlanks();
            public void SetGenerateProgressListener(diuf.sudoku16.generator.GenerateProgressListener listener) => generator.SetGenerateProgressListener(listener);
            public void SetSolveProgressListener(diuf.sudoku16.solver.SolveProgressListener listener) => generator.SetSolveProgressListener(listener);
            public void Interrupt() => generator.Interrupt();

            /// <summary>
            /// Started and Finished are set around the held call and tell when generation began and
            /// ended.
            /// </summary>
            public bool Started { get; private set; }
            public bool Finished { get; private set; }

            public GenerateResult Generate(float blankRate)
            {
                Started = true;
                // Not for ever: held on the UI thread, it could not be let go.
                mayFinish.Wait(30000);
                GenerateResult result = generator.Generate(blankRate);
                Finished = true;
                return result;
            }
        }

        /// <summary>Clicks MainForm's AI battle button, picks the level in its prompt and waits for the puzzle.</summary>
        private static AIBattlePlayForm StartBattle(Ui ui, MainForm main, string level)
        {
            // The previous handler is kept so result dialogs still go to the test's own handler.
            Action<Form> onDialog = ui.OnDialog;
            ui.OnDialog = form =>
            {
                if (form.Text == "난이도 선택")
                {
                    Ui.Descendants<RadioButton>(form).Single(r => r.Text.StartsWith(level)).Checked = true;
                    Ui.ClickButton(form, "확인");
                }
                else
                {
                    onDialog(form);
                }
            };
            Ui.Click(main, "BtnAIBattle");
            AIBattlePlayForm battle = Ui.OpenForm<AIBattlePlayForm>();
            Assert.False(main.Visible);
            // The next-attack panel becoming visible is taken as the sign that the puzzle is
            // ready. The wait allows up to 120000, since generation can be slow.
            ui.PumpUntil(() => Ui.Find<Control>(battle, "PnlNextAttack").Visible, 120000);
            return battle;
        }

        private static bool IsAIMove(SudokuDataVO sudoku, CellView cell)
        {
            // AI-filled cells are the ones whose constraints carry "hintCell".
            return sudoku.GetCellConstraints(cell.Row, cell.Column).Contains("hintCell");
        }
    }
}
