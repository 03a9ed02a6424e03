/*
 * Checks the data-access classes against the live database and the generator: the penalty a saved
 * game carries when loaded, the three hint methods, and the daily decay of the rating. Tests that
 * use the database call TestApp.Start first and sign in through Accounts, which sets ShareCode's
 * shared client and user; Backdate relies on both. Generate builds a puzzle the way the play form
 * does, and Backdate ages a stored snapshot so that time appears to have passed.
 */
using diuf.sudoku16;
using Firebase.Database.Query;
using Sudoku16App.DAO;
using Sudoku16App.Generator;
using Sudoku16App.VO;
using System;
using System.Threading.Tasks;
using Xunit;

namespace Sudoku16App.Tests
{
    public class DaoTests
    {
        [Fact]
        public async Task AGameSavedLongAgoLoadsWithTheWaitingPenaltyCappedAtTenMinutes()
        {
            TestApp.Start();
            await Accounts.RegisterAsync("saver@example.com", "player");
            await Accounts.SignInAsync("saver@example.com");
            SudokuDataVO game = Generate(1);
            game.PenaltyTime = 5000;
            SnapshotDAO dao = new SnapshotDAO();
            Assert.True(await dao.SaveSnapshot(null, "첫 저장", 1, 4, 4, game.SaveToXmlString()));
            SnapshotMetadataVO saved = Assert.Single(await dao.ListSnapshot());

            // Thirty days in milliseconds (30 × 24 × 3600 × 1000 = 2,592,000,000). The L makes the
            // product a long, because it exceeds int's range.
            await Backdate(saved.SnapshotID, 30L * 24 * 3600 * 1000);
            // The expected value is 605000. The waiting time is added to the stored 5000 but held
            // to 600000 ms (ten minutes), instead of growing by the thirty days.
            Assert.Equal(5000 + 600000, (await dao.LoadSnapshot(saved.SnapshotID)).PenaltyTime);
        }

        [Fact]
        public void KindHintTakenAgainAndAgainSolvesEachKindOfPuzzleToItsAnswer()
        {
            TestApp.Start();
            SudokuDAO dao = new SudokuDAO();
            foreach (int sudokuTypeID in new[] { 0, 1, 8 })
            {
                SudokuDataVO sudoku = Generate(sudokuTypeID);
                // The loop runs off the test thread so that a hint loop which never ends is caught
                // by the 60-second Wait instead of hanging the run. A failing Assert inside faults
                // the task and surfaces again when Wait or Result is read.
                Task<int> solving = Task.Run(() =>
                {
                    int hints = 0;
                    HintResult hint;
                    // The loop stops when HintKind returns null. Each hint must name an empty cell
                    // and carry that cell's answer, so the number of hints should equal the blank
                    // count.
                    while ((hint = dao.HintKind(sudoku)) != null)
                    {
                        Assert.True(sudoku.SudokuGrid.getCell(hint.Column, hint.Row).isEmpty());
                        Assert.Equal(sudoku.SudokuAnswer.getCellValue(hint.Column, hint.Row), hint.Value);
                        sudoku.SudokuGrid.setCellValue(hint.Column, hint.Row, hint.Value);
                        hints++;
                    }
                    return hints;
                });
                Assert.True(solving.Wait(60000), "HintKind did not end on sudoku type " + sudokuTypeID);
                Assert.Equal(sudoku.BlankCells, solving.Result);
                Assert.Equal(sudoku.SudokuAnswer.toString(), sudoku.SudokuGrid.toString());
            }
        }

        [Fact]
        public void HintsNameNoCellThatIsAlreadyFilled()
        {
            TestApp.Start();
            SudokuDAO dao = new SudokuDAO();
            SudokuDataVO sudoku = Generate(0);
            // Finds the index of the first given in the grid's text, where '.' marks a blank. At
            // 16 cells a row, index 37 gives quotient 2 and remainder 5 as the two coordinates.
            int given = Array.FindIndex(sudoku.SudokuGrid.toString().ToCharArray(), c => c != '.');
            Assert.Equal(-1, dao.HintCell(sudoku, given / 16, given % 16));

            // Using the answer as the grid leaves no blank cell, so both hint methods are expected
            // to return null.
            sudoku.SudokuGrid = sudoku.SudokuAnswer;
            Assert.Null(dao.HintRandom(sudoku));
            Assert.Null(dao.HintKind(sudoku));
        }

        [Fact]
        public void RatingDecaysOncePerCalendarDayOfThePlayersOwnZone()
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            try
            {
                foreach (string playerZone in new[] { "Asia/Seoul", "America/New_York" })
                {
                    Environment.SetEnvironmentVariable("TZ", playerZone);
                    TimeZoneInfo.ClearCachedData();
                    // Local midnight in the zone just set, in Unix milliseconds. ClearCachedData
                    // makes the local zone be read again from TZ, so each loop pass sees its own
                    // zone.
                    long midnight = new DateTimeOffset(DateTime.Now.Date).ToUnixTimeMilliseconds();
                    // Last played at today's midnight: no day has passed; an hour before: one day.
                    Assert.Equal(1000, new GetUserDAO().CalcExpRating(1000, midnight));
                    // An hour before midnight falls on the previous calendar day, so one day of
                    // decay applies. The result is compared to six decimal places.
                    Assert.Equal(961.436771, new GetUserDAO().CalcExpRating(1000, midnight - 3600000), 6);
                }
            }
            finally
            {
                // Restores the caller's TZ and clears the cache again, so later tests do not
                // inherit a player's zone.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        /// <summary>Generates a puzzle as SudokuPlayForm.GenerateSudoku does.</summary>
        internal static SudokuDataVO Generate(int sudokuTypeID)
        {
            // The type's own ID is looked up again through sTypes before its generator is chosen.
            ISudokuGenerator generator = ShareCode.generators.GetGenerator(ShareCode.sTypes.GetSudokuType(sudokuTypeID).SudokuTypeID);
            generator.SetSizeUnit(SudokuCore.getSizeUnitRow(), SudokuCore.getSizeUnitColumn());
            // GetBlankRatePer is turned into a fraction, so 60 would become 0.6.
            GenerateResult result = generator.Generate(ShareCode.GetBlankRatePer() / 100f);
            // The puzzle goes through the XML that GenerateSudokuDAO writes, as a saved game
            // would.
            return new SudokuDataVO(new GenerateSudokuDAO().GenerateXml(result));
        }

        /// <summary>Moves a stored snapshot's server timestamp back.</summary>
        private static async Task Backdate(string snapshotID, long millis)
        {
            var node = ShareCode.dbClient.Child("snapshots").Child(ShareCode.authUser.LocalId).Child(snapshotID);
            SudokuSnapshotInfoReadVO meta = await node.OnceSingleAsync<SudokuSnapshotInfoReadVO>();
            // Only the timestamp changes. The whole record is written back with PutAsync, so the
            // other fields keep the values just read.
            meta.timestamp -= millis;
            await node.PutAsync(meta);
        }
    }
}
