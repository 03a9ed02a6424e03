/*
 * End-to-end tests of single-player games through the real forms, reading results back from the
 * Firebase database through ShareCode.dbClient and ui.Await. They cover solving a game for a
 * record and exp, each hint and its coupons, saving, loading and deleting a game, exp for leaving
 * early, and what a guest cannot do. Accounts.RegisterAndSignIn creates and signs in a user.
 * OpenMain waits for the attendance reward, and NewGame picks a puzzle type and waits for its
 * grid. NoNetwork scopes make database calls fail to test the error paths.
 */
using Firebase.Database.Query;
using Newtonsoft.Json.Linq;
using Sudoku16App.Views;
using Sudoku16App.VO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Sudoku16App.Tests
{
    public class SoloPlayTests
    {
        [Fact]
        public void SignedInUserSolvesANewGameAndGetsARecordAndExp()
        {
            using (Ui ui = new Ui())
            {
                string uid = Accounts.RegisterAndSignIn(ui, "solo@example.com", "솔로");
                string[] result = null;
                // Stores the labels of the result dialog and confirms it, so result can be checked
                // after the game closes.
                ui.OnDialog = form =>
                {
                    if (form.Text == "스도쿠 풀이 결과")
                    {
                        result = Ui.Descendants<Label>(form).Select(l => l.Text).ToArray();
                        Ui.ClickButton(form, "확인");
                    }
                };
                MainForm main = OpenMain(ui);
                SudokuPlayForm play = NewGame(ui, main, 0);
                SudokuGridLayout grid = Ui.Descendants<SudokuGridLayout>(play).Single();
                SudokuDataVO sudoku = grid.SudokuVO;

                // ToList takes the empty cells before any entry changes them; filling the last one
                // completes the puzzle.
                foreach (CellView cell in Ui.Cells(grid).Cast<CellView>().Where(c => c.ValueIndex < 0).ToList())
                {
                    Ui.Enter(grid, cell, Ui.AnswerDigit(grid, cell));
                }
                // A completed game closes the play form and shows the main form again.
                ui.PumpUntil(() => main.Visible);

                Assert.True(play.IsDisposed);
                // The result labels must include the 100.0% rate and, further down, the score
                // formatted as #,##0.00 (for example 1,234.50).
                Assert.Contains("방어율: 100.0%", result);
                // Single also requires that exactly one record exists.
                SudokuRecordReadVO record = ui.Await(ShareCode.dbClient.Child("records").OnceAsync<SudokuRecordReadVO>()).Single().Object;
                Assert.Equal(uid, record.userID);
                Assert.Equal(0, record.sudokuType);
                // The first combo entry produces a 16-wide puzzle.
                Assert.Equal(16, record.blockSize);
                Assert.Equal(sudoku.RandomSeed, record.randomSeed);
                Assert.True(record.score > 0 && record.recordTime > 0 && record.timestamp > 0);
                Assert.Contains(record.score.ToString("#,##0.00"), result);
                UserReadVO user = Accounts.Read(ui, uid);
                // For a new user, both totals equal the first score to 6 decimal places.
                Assert.Equal(record.score, user.totalExp, 6);
                Assert.Equal(record.score, user.expRating, 6);
            }
        }

        [Fact]
        public void EachHintPlacesTheAnswerOrFillsTheNotesAndUsesItsCoupons()
        {
            using (Ui ui = new Ui())
            {
                string uid = Accounts.RegisterAndSignIn(ui, "hint@example.com", "힌트");
                MainForm main = OpenMain(ui);
                SudokuPlayForm play = NewGame(ui, main, 1);
                SudokuGridLayout grid = Ui.Descendants<SudokuGridLayout>(play).Single();
                SudokuDataVO sudoku = grid.SudokuVO;
                CellView[,] cells = Ui.Cells(grid);
                int coupons = ShareCode.currentUserData.hintCoupon;

                // A cell hint with no cell or a filled cell selected asks nothing and uses no
                // coupon; a coupon that cannot be written says so and leaves the game usable.
                Ui.Click(grid, "BtnCellHint");
                // Invoking the label's OnClick selects this filled cell the way a user click
                // would.
                Ui.Invoke(Ui.Field<Label>(cells.Cast<CellView>().First(c => c.ValueIndex >= 0), "LblCell"), "OnClick", EventArgs.Empty);
                Ui.Click(grid, "BtnCellHint");
                using (new NoNetwork())
                {
                    Ui.Click(grid, "BtnRandomHint");
                    // The random hint fails to write its coupon here; the wait ends only when the
                    // error is shown and the form is enabled again.
                    ui.PumpUntil(() => ui.Messages.Contains("힌트 사용 중 오류가 발생했습니다.") && play.Enabled);
                }
                // Exactly one confirmation was asked, and it came from the random hint, not the
                // two cell-hint clicks.
                Assert.Single(ui.Messages, m => m.StartsWith("힌트 사용 시"));
                Assert.Equal(coupons, ShareCode.currentUserData.hintCoupon);
                Assert.Empty(HintCells(grid));

                // Random hint: one empty cell gets its answer, locked as a hint cell.
                long hintTime = UseHint(ui, play, grid, "BtnRandomHint");
                CellView random = HintCells(grid).Single();
                // ValueIndex is zero-based, so digit 7 is stored as 6.
                Assert.Equal(Ui.AnswerDigit(grid, random), random.ValueIndex + 1);
                Assert.True(random.IsLocked);

                // A second hint within HINT_WAIT_MILLIS is refused without using a coupon.
                CellView selected = cells.Cast<CellView>().First(c => c.ValueIndex < 0);
                Ui.Invoke(Ui.Field<Label>(selected, "LblCell"), "OnClick", EventArgs.Empty);
                Ui.Click(grid, "BtnCellHint");
                Assert.Equal("아직 힌트를 사용할 수 없습니다.", ui.Messages.Last());
                Assert.Equal(-1, selected.ValueIndex);
                Assert.Equal(coupons - 1, ShareCode.currentUserData.hintCoupon);

                // Cell hint: the selected cell gets its answer.
                ui.PumpUntil(() => ShareCode.clock.ElapsedMilliseconds > hintTime + 10000, 15000);
                hintTime = UseHint(ui, play, grid, "BtnCellHint");
                Assert.Equal(Ui.AnswerDigit(grid, selected), selected.ValueIndex + 1);
                Assert.Equal(2, HintCells(grid).Count);

                // Kind hint: a cell the solver can deduce gets its answer.
                ui.PumpUntil(() => ShareCode.clock.ElapsedMilliseconds > hintTime + 10000, 15000);
                hintTime = UseHint(ui, play, grid, "BtnKindHint");
                // The kind hint's cell must differ from the two hint cells placed before it.
                CellView kind = HintCells(grid).Single(c => c != random && c != selected);
                Assert.Equal(Ui.AnswerDigit(grid, kind), kind.ValueIndex + 1);

                // Auto-fill notes: the notes are filled (what they hold is SlipTests' part).
                ui.PumpUntil(() => ShareCode.clock.ElapsedMilliseconds > hintTime + 10000, 15000);
                UseHint(ui, play, grid, "BtnAutoFillNotesHint");
                Assert.True(sudoku.AutoFillNoteHint);

                // 1 + 1 + 1 + 4 coupons, in memory, in the user's record and in the history; each
                // placed hint's penalty is on the clock.
                Assert.Equal(coupons - 7, ShareCode.currentUserData.hintCoupon);
                Assert.Equal(coupons - 7, Accounts.Read(ui, uid).hintCoupon);
                List<JObject> uses = ui.Await(ShareCode.dbClient.Child("itemHistories").OnceAsync<JObject>())
                    .Select(h => h.Object).Where(h => (string)h["details"] == "UseHint").ToList();
                // The amounts must come back in this order, with the auto-notes use last.
                Assert.Equal(new[] { -1, -1, -1, -4 }, uses.Select(h => (int)h["amount"]));
                // Each "감점: M분 S초" message adds M × 60000 + S × 1000 ms; for example, 1분 30초 adds
                // 90000.
                long penalties = ui.Messages.Select(m => Regex.Match(m, @"감점: (\d+)분 (\d+)초")).Where(m => m.Success)
                    .Sum(m => long.Parse(m.Groups[1].Value) * 60000 + long.Parse(m.Groups[2].Value) * 1000);
                Assert.True(penalties > 0);
                // The play clock must include at least all the penalties shown.
                Assert.True(Chronometer(play).ElapsedTime >= penalties);

                // Leaving when the exp cannot be saved says so and still goes back.
                using (new NoNetwork())
                {
                    play.Close();
                    ui.PumpUntil(() => main.Visible);
                }
                Assert.Contains("경험치 저장 중 오류가 발생했습니다.", ui.Messages);
            }
        }

        [Fact]
        public void SavedGameIsListedLoadedWithItsTimeAndDeleted()
        {
            using (Ui ui = new Ui())
            {
                string uid = Accounts.RegisterAndSignIn(ui, "save@example.com", "저장");
                string alias = "점심 스도쿠";
                // The closure reads alias each time the dialog opens, so the later change to ""
                // affects only later save dialogs.
                ui.OnDialog = form =>
                {
                    if (form.Text == "스도쿠 저장하기")
                    {
                        Ui.Descendants<TextBox>(form).Single().Text = alias;
                        Ui.ClickButton(form, "확인");
                    }
                };
                MainForm main = OpenMain(ui);
                SudokuPlayForm play = NewGame(ui, main, 0);
                SudokuGridLayout grid = Ui.Descendants<SudokuGridLayout>(play).Single();
                SudokuDataVO saved = grid.SudokuVO;
                List<CellView> empty = Ui.Cells(grid).Cast<CellView>().Where(c => c.ValueIndex < 0).ToList();
                Ui.Enter(grid, empty[0], Ui.AnswerDigit(grid, empty[0]));
                // answer % 16 + 1 always differs from the answer; for example, 16 becomes 1 and 7
                // becomes 8.
                Ui.Enter(grid, empty[1], Ui.AnswerDigit(grid, empty[1]) % 16 + 1);
                // A right-button entry sets 5 as a note, not as a value.
                Ui.Enter(grid, empty[2], 5, MouseButtons.Right);

                Ui.Click(grid, "BtnSave");
                ui.PumpUntil(() => main.Visible);
                Assert.Contains("스도쿠가 저장되었습니다.", ui.Messages);
                Assert.True(play.IsDisposed);
                Assert.True(saved.PlayedTime > 0);

                Ui.Click(main, "BtnLoadSudoku");
                SavedSudokuForm list = Ui.OpenForm<SavedSudokuForm>();
                // The snapshot views appear only after activation and a load, which is why the
                // wait follows.
                Ui.Activate(list);
                ui.PumpUntil(() => Ui.Descendants<SudokuSnapshotView>(list).Any());
                SudokuSnapshotView view = Ui.Descendants<SudokuSnapshotView>(list).Single();
                Assert.Equal(alias, Ui.Field<Label>(view, "LblAlias").Text);
                Assert.Equal("기본 스도쿠 (4×4 블록)", Ui.Field<Label>(view, "LblSudokuType").Text);

                Ui.Click(view, "BtnLoad");
                SudokuPlayForm loaded = Ui.OpenForm<SudokuPlayForm>();
                ui.PumpUntil(() => Ui.Descendants<SudokuGridLayout>(loaded).Any());
                SudokuDataVO sudoku = Ui.Descendants<SudokuGridLayout>(loaded).Single().SudokuVO;
                CellView[,] cells = Ui.Cells(Ui.Descendants<SudokuGridLayout>(loaded).Single());
                Assert.Equal(saved.SudokuGrid.toString(), sudoku.SudokuGrid.toString());
                Assert.Equal(saved.SudokuAnswer.toString(), sudoku.SudokuAnswer.toString());
                // The wrong entry is restored as it was, and the note 5 comes back set.
                Assert.Equal(empty[1].ValueIndex, cells[empty[1].Row, empty[1].Column].ValueIndex);
                Assert.True(cells[empty[2].Row, empty[2].Column].GetNumberNoteSet().get(5));
                Assert.Equal(saved.PlayedTime, sudoku.PlayedTime);
                // Waiting penalty: 1000 ms for waits up to 1.1 s, growing with the square root.
                Assert.InRange(sudoku.PenaltyTime - saved.PenaltyTime, 1000, 3000);
                Assert.True(Chronometer(loaded).ElapsedTime >= sudoku.PlayedTime + sudoku.PenaltyTime);

                // Leaving a loaded game saves it again under its name; a failed save stays in it.
                using (new NoNetwork())
                {
                    loaded.Close();
                    ui.PumpUntil(() => ui.Messages.Contains("스도쿠가 저장되지 않았습니다."));
                }
                Assert.True(loaded.Visible);
                // A save dialog shown from now on would get an empty name, yet the listed name
                // must still be the first one.
                alias = "";
                loaded.Close();
                ui.PumpUntil(() => list.Visible);
                Ui.Activate(list);
                // The list is rebuilt, so the wait is for a view other than the old one.
                SudokuSnapshotView before = view;
                ui.PumpUntil(() => Ui.Descendants<SudokuSnapshotView>(list).Any(v => v != before));
                Assert.True(loaded.IsDisposed);
                view = Ui.Descendants<SudokuSnapshotView>(list).Single();
                Assert.Equal("점심 스도쿠", Ui.Field<Label>(view, "LblAlias").Text);

                Ui.Click(view, "BtnDelete");
                ui.PumpUntil(() => !Ui.Descendants<SudokuSnapshotView>(list).Any());
                // No snapshot may remain under this user.
                Assert.Empty(ui.Await(ShareCode.dbClient.Child("snapshots").Child(uid).OnceAsync<SudokuSnapshotInfoReadVO>()));
            }
        }

        [Fact]
        public void SignedInUserLeavingAnUnsavedGameGetsExpForItsCorrectCellsOnly()
        {
            using (Ui ui = new Ui())
            {
                string uid = Accounts.RegisterAndSignIn(ui, "leave@example.com", "중단");
                MainForm main = OpenMain(ui);
                SudokuPlayForm play = NewGame(ui, main, 0);
                SudokuGridLayout grid = Ui.Descendants<SudokuGridLayout>(play).Single();
                SudokuDataVO sudoku = grid.SudokuVO;
                List<CellView> empty = Ui.Cells(grid).Cast<CellView>().Where(c => c.ValueIndex < 0).ToList();
                int correct = Ui.AnswerDigit(grid, empty[0]);
                Ui.Enter(grid, empty[0], correct);
                // A wrong digit, not the correct one's: two equal digits in a row would both be
                // conflicts, and a conflict earns nothing.
                int wrong = Ui.AnswerDigit(grid, empty[1]) % 16 + 1;
                // If the wrong digit equals the first cell's digit, it is moved up by one; for
                // example, an answer of 7 gives 8, and if correct is 8 it becomes 9.
                Ui.Enter(grid, empty[1], wrong == correct ? wrong % 16 + 1 : wrong);

                play.Close();
                ui.PumpUntil(() => main.Visible);

                // Exp as SaveUserDataInternal gives it, the correct cell's weight alone counting
                // (the time score at an endless record time is negligible).
                double ratio = grid.GetModifiedCellWeight(empty[0].Row, empty[0].Column) / sudoku.TotalDiff;
                double ratingScore = (sudoku.Rating * 191 + sudoku.TotalDiff * 11) * sudoku.GridSize / 256d
                    * Math.Pow(sudoku.BlankCells, 0.8) / Math.Pow(4011d, 0.6);
                // The exp grows with the square of that share; a share of 0.1 gives 0.1 × 0.1 ×
                // 0.8 = 0.8% of the rating score.
                double expected = ratingScore * ratio * ratio * 0.8;
                UserReadVO user = Accounts.Read(ui, uid);
                Assert.True(expected > 0);
                // The stored total must be within 0.1% of the expected value.
                Assert.InRange(user.totalExp, expected * 0.999, expected * 1.001);
                Assert.Equal(user.totalExp, user.expRating, 6);
                Assert.Equal(user.totalExp, ShareCode.currentUserData.totalExp, 6);
                // An unsolved game stores no record.
                Assert.Empty(ui.Await(ShareCode.dbClient.Child("records").OnceAsync<object>()));
            }
        }

        [Fact]
        public void GuestPlaysButCannotSaveOrUseHints()
        {
            using (Ui ui = new Ui())
            {
                MainForm main = new MainForm();
                main.Show();
                SudokuPlayForm play = NewGame(ui, main, 0);
                SudokuGridLayout grid = Ui.Descendants<SudokuGridLayout>(play).Single();
                CellView cell = Ui.Cells(grid).Cast<CellView>().First(c => c.ValueIndex < 0);
                Ui.Enter(grid, cell, Ui.AnswerDigit(grid, cell));
                Assert.Equal(Ui.AnswerDigit(grid, cell), cell.ValueIndex + 1);

                Ui.Click(grid, "BtnSave");
                Assert.Equal("사용자 로그인이 필요한 기능입니다.", ui.Messages.Last());
                Ui.Click(grid, "BtnRandomHint");
                Assert.Equal("힌트 사용권이 부족합니다.", ui.Messages.Last());
                // No recorded message may start with "[".
                Assert.DoesNotContain(ui.Messages, m => m.StartsWith("["));

                // Leaving asks first; No stays in the game.
                ui.Answer = message => DialogResult.No;
                play.Close();
                Assert.True(play.Visible);
                ui.Answer = message => DialogResult.Yes;
                play.Close();
                ui.PumpUntil(() => main.Visible);
                Assert.Equal("이전 화면으로 돌아갈까요? 스도쿠가 저장되지 않습니다.", ui.Messages.Last());
                Assert.Empty(ui.Await(ShareCode.dbClient.Child("snapshots").OnceAsync<object>()));
            }
        }

        /// <summary>Uses one hint through its button and waits until it is applied; returns the clock then.</summary>
        private static long UseHint(Ui ui, SudokuPlayForm play, SudokuGridLayout grid, string button)
        {
            int before = ShareCode.currentUserData.hintCoupon;
            Ui.Click(grid, button);
            // The coupon drop and the re-enabled form together mark the hint as applied.
            ui.PumpUntil(() => ShareCode.currentUserData.hintCoupon < before && play.Enabled);
            // The next hint's 10 s wait is measured from this clock reading.
            return ShareCode.clock.ElapsedMilliseconds;
        }

        private static List<CellView> HintCells(SudokuGridLayout grid)
        {
            // Hint cells are the cells whose constraints include "hintCell".
            return Ui.Cells(grid).Cast<CellView>().Where(c => grid.SudokuVO.GetCellConstraints(c.Row, c.Column).Contains("hintCell")).ToList();
        }

        /// <summary>Picks the type in MainForm's combo, starts a new game and waits for its puzzle.</summary>
        private static SudokuPlayForm NewGame(Ui ui, MainForm main, int comboIndex)
        {
            Ui.Find<ComboBox>(main, "CmbSudokuType").SelectedIndex = comboIndex;
            Ui.Click(main, "BtnNewSudoku");
            SudokuPlayForm play = Ui.OpenForm<SudokuPlayForm>();
            // The main form must be hidden while a game is open.
            Assert.False(main.Visible);
            // The grid appears only after the puzzle is generated, which can take up to three
            // minutes here.
            ui.PumpUntil(() => Ui.Descendants<SudokuGridLayout>(play).Any(), 180000);
            return play;
        }

        private static MainForm OpenMain(Ui ui)
        {
            MainForm main = new MainForm();
            main.Show();
            Ui.Activate(main);
            // Waits for the attendance reward of 2 coupons, so coupon counts read later already
            // include it.
            ui.PumpUntil(() => ui.Messages.Contains("출석 보상으로 힌트 사용권 2개가 지급되었습니다.") && main.Enabled);
            return main;
        }

        private static ChronometerView Chronometer(SudokuPlayForm play)
        {
            // Single also requires that the play form holds exactly one chronometer.
            return Ui.Descendants<ChronometerView>(play).Single();
        }
    }
}
