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
        public async Task SavedGameIsListedLoadsBackWithTheWaitingPenaltyAndIsDeleted()
        {
            TestApp.Start();
            await Accounts.RegisterAsync("saver@example.com", "player");
            await Accounts.SignInAsync("saver@example.com");
            SudokuDataVO game = Generate(1);
            game.PlayedTime = 61000;
            game.PenaltyTime = 5000;
            string xml = game.SaveToXmlString();
            SnapshotDAO dao = new SnapshotDAO();

            long before = ShareCode.GetNetworkTime();
            Assert.True(await dao.SaveSnapshot(null, "첫 저장", 1, 4, 4, xml));
            SnapshotMetadataVO saved = Assert.Single(await dao.ListSnapshot());
            Assert.Equal("첫 저장", saved.SnapshotMeta.alias);
            Assert.Equal(1, saved.SnapshotMeta.sudokuType);
            Assert.Equal("4/4", saved.SnapshotMeta.sizeUnit);
            Assert.InRange(saved.SnapshotMeta.timestamp, before - 1000, ShareCode.GetNetworkTime() + 1000);

            // Saved 110 s ago: the penalty is 1000 * sqrt(wait / 1100) ms, about 10 s.
            long created = await Backdate(saved.SnapshotID, 110000);
            long loadStart = ShareCode.GetNetworkTime();
            SudokuDataVO loaded = await dao.LoadSnapshot(saved.SnapshotID);
            long loadEnd = ShareCode.GetNetworkTime();
            Assert.InRange(loaded.PenaltyTime - 5000, Penalty(loadStart - created) - 1, Penalty(loadEnd - created) + 1);
            loaded.PenaltyTime = 5000;
            Assert.Equal(xml, loaded.SaveToXmlString());

            // Saved days ago: the penalty stops at 10 minutes.
            await Backdate(saved.SnapshotID, 30L * 24 * 3600 * 1000);
            Assert.Equal(5000 + 600000, (await dao.LoadSnapshot(saved.SnapshotID)).PenaltyTime);

            // Saving a loaded game again replaces it.
            Assert.True(await dao.SaveSnapshot(saved.SnapshotID, "다시 저장", 1, 4, 4, xml));
            Assert.Equal("다시 저장", Assert.Single(await dao.ListSnapshot()).SnapshotMeta.alias);

            await dao.DeleteSnapshot(saved.SnapshotID);
            Assert.Empty(await dao.ListSnapshot());
        }

        [Fact]
        public async Task RefreshReadsTheSignedInUsersRecordAsWritten()
        {
            TestApp.Start();
            await Accounts.RegisterAsync("reader@example.com", "player");
            await Accounts.SignInAsync("reader@example.com");
            UserWriteVO written = new UserWriteVO
            {
                nickname = "읽는이",
                totalExp = 1234.5,
                expRating = 321.25,
                pvpRating = 2100.5,
                pvpMatched = 3,
                comment = "안녕",
                profileImage = "face",
                hintCoupon = 5,
                lastAttended = 1700000000000
            };
            long before = ShareCode.GetNetworkTime();
            await ShareCode.dbClient.Child("users").Child(ShareCode.authUser.LocalId).PutAsync(written);
            long after = ShareCode.GetNetworkTime();

            await new GetUserDAO().Refresh();

            UserReadVO read = ShareCode.currentUserData;
            Assert.Equal(Newtonsoft.Json.JsonConvert.SerializeObject(new UserWriteVO(written)), Newtonsoft.Json.JsonConvert.SerializeObject(new UserWriteVO(read)));
            Assert.InRange(read.lastPlayed, before - 1000, after + 1000);
        }

        [Fact]
        public void HintsGiveTheAnswersValueForTheCellTheyName()
        {
            TestApp.Start();
            SudokuDAO dao = new SudokuDAO();
            SudokuDataVO plain = Generate(0);
            HintResult random = dao.HintRandom(plain);
            Assert.True(plain.SudokuGrid.getCell(random.Column, random.Row).isEmpty());
            Assert.Equal(plain.SudokuAnswer.getCellValue(random.Column, random.Row), random.Value);
            Assert.Equal(plain.SudokuAnswer.getCellValue(random.Column, random.Row), dao.HintCell(plain, random.Row, random.Column));

            // The kind hint, taken again and again, solves each kind of puzzle to its answer.
            foreach (int sudokuTypeID in new[] { 0, 1, 8 })
            {
                SudokuDataVO sudoku = sudokuTypeID == 0 ? plain : Generate(sudokuTypeID);
                Task<int> solving = Task.Run(() =>
                {
                    int hints = 0;
                    HintResult hint;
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
            int given = Array.FindIndex(sudoku.SudokuGrid.toString().ToCharArray(), c => c != '.');
            Assert.Equal(-1, dao.HintCell(sudoku, given / 16, given % 16));

            sudoku.SudokuGrid = sudoku.SudokuAnswer;
            Assert.Null(dao.HintRandom(sudoku));
            Assert.Null(dao.HintKind(sudoku));
        }

        /// <summary>Generates a puzzle as SudokuPlayForm.GenerateSudoku does.</summary>
        internal static SudokuDataVO Generate(int sudokuTypeID)
        {
            ISudokuGenerator generator = ShareCode.generators.GetGenerator(ShareCode.sTypes.GetSudokuType(sudokuTypeID).SudokuTypeID);
            generator.SetSizeUnit(SudokuCore.getSizeUnitRow(), SudokuCore.getSizeUnitColumn());
            GenerateResult result = generator.Generate(ShareCode.GetBlankRatePer() / 100f);
            return new SudokuDataVO(new GenerateSudokuDAO().GenerateXml(result));
        }

        /// <summary>Moves a stored snapshot's server timestamp back; returns the new one.</summary>
        private static async Task<long> Backdate(string snapshotID, long millis)
        {
            var node = ShareCode.dbClient.Child("snapshots").Child(ShareCode.authUser.LocalId).Child(snapshotID);
            SudokuSnapshotInfoReadVO meta = await node.OnceSingleAsync<SudokuSnapshotInfoReadVO>();
            meta.timestamp -= millis;
            await node.PutAsync(meta);
            return meta.timestamp;
        }

        private static long Penalty(long wait)
        {
            return (long)(Math.Sqrt(wait / 1100.0) * 1000.0);
        }
    }
}
