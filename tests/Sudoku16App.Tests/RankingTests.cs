/*
 * Checks the four ranking forms against data written straight to the database: each user's totals
 * through UserWriteVO under users, and game records under records. Fixed tables give each seeded
 * index its totals, rating, grade and nickname, so every test can compute the order it expects. A
 * test signs in as player 0, opens a ranking from the main window, or from the lobby for the
 * multiplayer rating, loads the first page, scrolls to the end and loads more, then checks ranks,
 * texts, row layout and the profile dialog. Further tests cover score spans, tie breaking, ties
 * across a page boundary and a load that fails.
 */
using Firebase.Database;
using Firebase.Database.Query;
using Sudoku16App.VO;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sudoku16App.Tests
{
    public class RankingTests
    {
        // Eleven players (index 1..11) and the viewer (index 0), who has just registered.
        private static readonly double[] ExpRatings = { 0, 3000, 5000, 7000, 9000, 13000, 17000, 23000, 31000, 40000, 53000, 2000 };
        private static readonly string[] Grades = { "입문", "입문", "초급", "중급", "상급", "고급", "숙련", "전문가", "마스터", "그랜드마스터", "레전드", "입문" };

        /// <summary>
        /// Grows with the index, so totalExp order is index order reversed; the .5 checks that the
        /// form truncates, since index 3 has 3037.5 and is expected as 3,037.
        /// </summary>
        private static double TotalExp(int i) => i == 0 ? 0 : 1000 * i + 37.5;
        /// <summary>
        /// i * 7 % 11 takes every value 1..10 once for indexes 1..10 and 0 for index 11, so ratings
        /// run from 2000 to 2500 with no ties; index 3, for example, has 2500.
        /// </summary>
        private static double PvpRating(int i) => i == 0 ? 0 : 2000 + 50 * (i * 7 % 11);
        private static string Nickname(int i) => "선수" + i;

        [Fact]
        public void ScoreRankingShowsEachUsersBestRecordBestFirstAndPagesOn()
        {
            using (Ui ui = new Ui())
            {
                string[] uids = SeedPlayers(ui);
                Dictionary<int, double> best = new Dictionary<int, double>();
                for (int i = 1; i <= 11; i++)
                {
                    // i * 5 % 11 is distinct for 1..11, so the best scores run from 50 to 1050
                    // with no ties; index 2 has 1050 and index 11 has 50.
                    best[i] = 100 * (i * 5 % 11) + 50;
                    // Every other player also has a weaker game, which ranks among the others' best.
                    WriteRecord(ui, uids[i], best[i]);
                    // The weaker game, for example 430 for index 1, beats index 5's best of 350,
                    // yet only each user's best may be listed.
                    if (i % 2 == 1) WriteRecord(ui, uids[i], best[i] - 120);
                }
                int[] order = best.OrderByDescending(p => p.Value).Select(p => p.Key).ToArray();
                MainForm main = SignedInMain(ui);

                RankingScoreForm form = Open<RankingScoreForm>(main, "BtnRankingScore");
                Load(ui, form, "BtnLoadRanking");
                // Eleven players have records, so the first page shows ten and the next page adds
                // the last one.
                AssertRows(form, order.Take(10), i => new[] { Nickname(i), $"{best[i]:N0}점" }, "LblNickname", "LblScore");
                ScrollToEnd(ui, form);
                Load(ui, form, "BtnLoadMore");
                AssertStacked(form);
                AssertRows(form, order, i => new[] { Nickname(i), $"{best[i]:N0}점" }, "LblNickname", "LblScore");
                // The timestamp is shown in +09:00 local time and must fall within the minute
                // before now.
                DateTimeOffset shown = DateTimeOffset.ParseExact(Ui.Find<Label>(Rows(form)[0], "LblTimestamp").Text + " +09:00", "yyyy-MM-dd HH:mm:ss zzz", CultureInfo.InvariantCulture);
                Assert.InRange(DateTimeOffset.UtcNow - shown, TimeSpan.Zero, TimeSpan.FromMinutes(1));

                AssertUserInfo(ui, Rows(form)[2], order[2]);
                CloseTo(ui, form, main);
            }
        }

        [Fact]
        public void TotalExpRankingShowsUsersByTotalExpAndPagesOn()
        {
            using (Ui ui = new Ui())
            {
                SeedPlayers(ui);
                MainForm main = SignedInMain(ui);
                // Index 11 has the most totalExp and the viewer, with none, comes last.
                int[] order = Enumerable.Range(0, 12).Reverse().ToArray();

                RankingTotalExpForm form = Open<RankingTotalExpForm>(main, "BtnRankingTotalExp");
                Load(ui, form, "BtnLoadRanking");
                AssertRows(form, order.Take(10), i => new[] { Nickname(i), $"누적 경험치 {(long)TotalExp(i):N0} EXP" }, "LblNickname", "LblTotalExp");
                ScrollToEnd(ui, form);
                Load(ui, form, "BtnLoadMore");
                AssertStacked(form);
                AssertRows(form, order, i => new[] { Nickname(i), $"누적 경험치 {(long)TotalExp(i):N0} EXP" }, "LblNickname", "LblTotalExp");

                AssertUserInfo(ui, Rows(form)[3], order[3]);
                CloseTo(ui, form, main);
            }
        }

        [Fact]
        public void ExpRatingRankingShowsUsersByRatingWithTheirGradeAndPagesOn()
        {
            using (Ui ui = new Ui())
            {
                SeedPlayers(ui);
                MainForm main = SignedInMain(ui);
                // The viewer is listed last, with a rating of 0.
                int[] order = Enumerable.Range(0, 12).OrderByDescending(i => ExpRatings[i]).ToArray();

                RankingExpRatingForm form = Open<RankingExpRatingForm>(main, "BtnRankingExpRating");
                Load(ui, form, "BtnLoadRanking");
                AssertRows(form, order.Take(10), i => new[] { Nickname(i), "등급: " + Grades[i], $"누적 경험치 {(long)TotalExp(i):N0} EXP" }, "LblNickname", "LblExpRating", "LblTotalExp");
                ScrollToEnd(ui, form);
                Load(ui, form, "BtnLoadMore");
                AssertStacked(form);
                AssertRows(form, order, i => new[] { Nickname(i), "등급: " + Grades[i] }, "LblNickname", "LblExpRating");

                AssertUserInfo(ui, Rows(form)[1], order[1]);
                CloseTo(ui, form, main);
            }
        }

        [Fact]
        public void MultiRatingRankingFromTheLobbyShowsOnlyUsersWhoPlayed()
        {
            using (Ui ui = new Ui())
            {
                SeedPlayers(ui);
                MainForm main = SignedInMain(ui);
                // The viewer has never played a match and is left out.
                int[] order = Enumerable.Range(1, 11).OrderByDescending(PvpRating).ToArray();

                Ui.Click(main, "BtnMultiPlay");
                MultiLobbyForm lobby = Ui.OpenForm<MultiLobbyForm>();
                RankingMultiRatingForm form = Open<RankingMultiRatingForm>(lobby, "BtnRankingMultiRating");
                Load(ui, form, "BtnLoadRanking");
                // The third label shows the number of matches, which equals the index.
                AssertRows(form, order.Take(10), i => new[] { Nickname(i), $"Rating: {PvpRating(i)}", $"대전 {i}회" }, "LblNickname", "LblRating", "LblMatched");
                ScrollToEnd(ui, form);
                Load(ui, form, "BtnLoadMore");
                AssertStacked(form);
                AssertRows(form, order, i => new[] { Nickname(i), $"Rating: {PvpRating(i)}" }, "LblNickname", "LblRating");

                AssertUserInfo(ui, Rows(form)[0], order[0]);
                CloseTo(ui, form, lobby);
            }
        }

        [Fact]
        public void ScoreRankingSpansKeepEachUsersBestRecordWithinTheSpan()
        {
            using (Ui ui = new Ui())
            {
                string[] uids = SeedPlayers(ui);
                // The spans are worked out from network time, the same clock the records are
                // stamped with.
                long now = ShareCode.GetNetworkTime();
                DateTime today = DateTimeOffset.FromUnixTimeMilliseconds(now).LocalDateTime.Date;
                long dayStart = new DateTimeOffset(today).ToUnixTimeMilliseconds();
                // (DayOfWeek + 6) % 7 counts days since Monday: 0 on a Monday, 2 on a Wednesday, 6
                // on a Sunday.
                long weekStart = new DateTimeOffset(today.AddDays(-(((int)today.DayOfWeek + 6) % 7))).ToUnixTimeMilliseconds();
                // 선수1: a great game last week and a poor one today; 선수2: yesterday; 선수3: today.
                WriteRecord(ui, uids[1], 900, weekStart - 3600000);
                WriteRecord(ui, uids[1], 100);
                // One hour before today starts, so this record counts in the week but not in the
                // day, unless today is a Monday.
                WriteRecord(ui, uids[2], 500, dayStart - 3600000);
                WriteRecord(ui, uids[3], 300);
                MainForm main = SignedInMain(ui);
                RankingScoreForm form = Open<RankingScoreForm>(main, "BtnRankingScore");

                Ui.Find<RadioButton>(form, "RdoDailySpan").Checked = true;
                Load(ui, form, "BtnLoadRanking");
                // Player 1's 900 falls outside the day, so its 100 from today is the best it has
                // there.
                AssertRows(form, new[] { 3, 1 }, i => new[] { Nickname(i), i == 3 ? "300점" : "100점" }, "LblNickname", "LblScore");

                // Yesterday is in this week unless today is a Monday.
                Ui.Find<RadioButton>(form, "RdoWeeklySpan").Checked = true;
                // Switching span clears the list until it is loaded again.
                Assert.Empty(Rows(form));
                Load(ui, form, "BtnLoadRanking");
                AssertRows(form, weekStart < dayStart ? new[] { 2, 3, 1 } : new[] { 3, 1 }, Nickname, "LblNickname");

                Ui.Find<RadioButton>(form, "RdoTotalSpan").Checked = true;
                Load(ui, form, "BtnLoadRanking");
                // Over all time each user's best counts, so player 1 ranks first with 900.
                AssertRows(form, new[] { 1, 2, 3 }, i => new[] { Nickname(i), i == 1 ? "900점" : i == 2 ? "500점" : "300점" }, "LblNickname", "LblScore");
            }
        }

        [Fact]
        public void TiesAreBrokenAsEachRankingSays()
        {
            using (Ui ui = new Ui())
            {
                string viewer = Accounts.Register(ui, "viewer@example.com", "선수0").User.Email;
                // The winner of each tie gets the later key, which Firebase's order puts second.
                string[] uids = new[] { Accounts.Register(ui, "a@example.com", "가"), Accounts.Register(ui, "b@example.com", "나"), Accounts.Register(ui, "c@example.com", "다") }
                    .Select(link => link.User.LocalId).OrderBy(uid => uid, StringComparer.Ordinal).ToArray();
                // totalExp and pvpRating tie between the first two (the second has the higher expRating);
                // expRating ties between the last two (the second has the higher totalExp).
                WriteUser(ui, uids[0], "앞키", 5000, 7000, 2100, 1);
                WriteUser(ui, uids[1], "중간키", 5000, 8000, 2100, 1);
                WriteUser(ui, uids[2], "뒷키", 6000, 8000, 2000, 1);
                Accounts.SignIn(ui, viewer);
                MainForm main = new MainForm();
                main.Show();

                RankingTotalExpForm totalExp = Open<RankingTotalExpForm>(main, "BtnRankingTotalExp");
                Load(ui, totalExp, "BtnLoadRanking");
                // The tie at 5000 puts the later key first, and the viewer, with no totals, comes
                // last.
                AssertRows(totalExp, new[] { "뒷키", "중간키", "앞키", "선수0" }, s => s, "LblNickname");
                CloseTo(ui, totalExp, main);

                RankingExpRatingForm expRating = Open<RankingExpRatingForm>(main, "BtnRankingExpRating");
                Load(ui, expRating, "BtnLoadRanking");
                // The tie at 8000 puts the later key first, ahead of the one at 7000.
                AssertRows(expRating, new[] { "뒷키", "중간키", "앞키", "선수0" }, s => s, "LblNickname");
                CloseTo(ui, expRating, main);

                Ui.Click(main, "BtnMultiPlay");
                RankingMultiRatingForm multi = Open<RankingMultiRatingForm>(Ui.OpenForm<MultiLobbyForm>(), "BtnRankingMultiRating");
                Load(ui, multi, "BtnLoadRanking");
                // The tie at 2100 puts the later key first, and the one at 2000 follows.
                AssertRows(multi, new[] { "중간키", "앞키", "뒷키" }, s => s, "LblNickname");
            }
        }

        [Fact]
        public void PlayersTiedPastAPageAreListedOnTheNext()
        {
            using (Ui ui = new Ui())
            {
                // Twelve players tie on every ranking; the viewer (선수0) has no match and no record.
                Accounts.Register(ui, "player0@example.com", Nickname(0));
                for (int i = 1; i <= 12; i++)
                {
                    string uid = Accounts.Register(ui, $"tie{i}@example.com", Nickname(i)).User.LocalId;
                    WriteUser(ui, uid, Nickname(i), 3000, 5000, 2100, 1);
                    WriteRecord(ui, uid, 500);
                }
                MainForm main = SignedInMain(ui);
                string[] tied = Enumerable.Range(1, 12).Select(Nickname).ToArray();
                // The viewer has no record and no match, so it is listed only in the totalExp and
                // expRating rankings.
                foreach (var (button, names) in new[] { ("BtnRankingScore", tied), ("BtnRankingTotalExp", tied.Append(Nickname(0)).ToArray()),
                    ("BtnRankingExpRating", tied.Append(Nickname(0)).ToArray()), ("BtnRankingMultiRating", tied) })
                {
                    Form form = OpenRanking(main, button, out Form from);
                    Load(ui, form, "BtnLoadRanking");
                    ScrollToEnd(ui, form);
                    Load(ui, form, "BtnLoadMore");
                    // Asking again past the end adds nothing.
                    Load(ui, form, "BtnLoadMore");
                    // Names are compared sorted, since the order among tied players is not checked
                    // here, only that every one of them appears.
                    Assert.Equal(names.OrderBy(n => n), Rows(form).Select(row => Ui.Find<Label>(row, "LblNickname").Text).OrderBy(n => n));
                    CloseTo(ui, form, from);
                }
            }
        }

        [Fact]
        public void ARankingThatCannotBeLoadedSaysSo()
        {
            using (Ui ui = new Ui())
            {
                Accounts.Register(ui, "player0@example.com", Nickname(0));
                MainForm main = SignedInMain(ui);
                foreach (string button in new[] { "BtnRankingScore", "BtnRankingTotalExp", "BtnRankingExpRating", "BtnRankingMultiRating" })
                {
                    Form form = OpenRanking(main, button, out Form from);
                    // The network is cut only while the first page loads.
                    using (new NoNetwork())
                    {
                        Load(ui, form, "BtnLoadRanking");
                    }
                    Assert.Equal("순위를 불러오는 중 오류가 발생했습니다.", ui.Messages.Last());
                    CloseTo(ui, form, from);
                }
            }
        }

        /// <summary>
        /// Registers the viewer and eleven players, and writes each player's totals with the
        /// UserWriteVO the game forms write. Returns the user ids by index.
        /// </summary>
        private static string[] SeedPlayers(Ui ui)
        {
            string[] uids = new string[12];
            // The viewer is registered but gets no totals, so its index 0 entries in the tables
            // are never written.
            uids[0] = Accounts.Register(ui, "player0@example.com", Nickname(0)).User.LocalId;
            for (int i = 1; i <= 11; i++)
            {
                uids[i] = Accounts.Register(ui, $"player{i}@example.com", Nickname(i)).User.LocalId;
                WriteUser(ui, uids[i], Nickname(i), TotalExp(i), ExpRatings[i], PvpRating(i), i);
            }
            return uids;
        }

        private static void WriteUser(Ui ui, string uid, string nickname, double totalExp, double expRating, double pvpRating, int pvpMatched)
        {
            // PutAsync replaces the whole users/{uid} node with these fields.
            UserWriteVO user = new UserWriteVO
            {
                nickname = nickname,
                totalExp = totalExp,
                expRating = expRating,
                pvpRating = pvpRating,
                pvpMatched = pvpMatched,
                comment = nickname + "의 소개",
                hintCoupon = 8,
            };
            ui.Await(ShareCode.dbClient.Child("users").Child(uid).PutAsync(user));
        }

        /// <summary>Writes a record as SudokuPlayForm does, or with a past timestamp.</summary>
        private static void WriteRecord(Ui ui, string uid, double score, long? timestamp = null)
        {
            // Without a timestamp, the write VO sets its own; a past time needs the read VO, whose
            // timestamp field can be set.
            SudokuRecordBaseVO record = timestamp == null ? new SudokuRecordWriteVO() : (SudokuRecordBaseVO)new SudokuRecordReadVO { timestamp = timestamp.Value };
            record.userID = uid;
            record.blockSize = 16;
            record.sudokuType = 0;
            record.score = score;
            record.recordTime = 600000;
            // Each record gets its own key from FirebaseKeyGenerator, so one user can have several
            // records.
            ui.Await(ShareCode.dbClient.Child("records").Child(FirebaseKeyGenerator.Next()).PutAsync(record));
        }

        private static MainForm SignedInMain(Ui ui)
        {
            // Signs in as the viewer, index 0, before the main window opens.
            Accounts.SignIn(ui, "player0@example.com");
            MainForm main = new MainForm();
            main.Show();
            return main;
        }

        private static T Open<T>(Form from, string button) where T : Form
        {
            Ui.Click(from, button);
            T form = Ui.OpenForm<T>();
            Assert.NotNull(form);
            // The opening form is hidden while the ranking is open, and CloseTo waits for it to
            // show again.
            Assert.False(from.Visible);
            return form;
        }

        /// <summary>Opens a ranking from where its button sits: the multiplayer one in the lobby, the others in the main window.</summary>
        private static Form OpenRanking(MainForm main, string button, out Form from)
        {
            from = main;
            // The multiplayer ranking's button is in the lobby, which is opened first.
            if (button == "BtnRankingMultiRating")
            {
                Ui.Click(main, "BtnMultiPlay");
                from = Ui.OpenForm<MultiLobbyForm>();
            }
            return Open<Form>(from, button);
        }

        private static void Load(Ui ui, Form form, string button)
        {
            Ui.Click(form, button);
            // The form is enabled again once its load has finished.
            ui.PumpUntil(() => form.Enabled);
        }

        /// <summary>Scrolls the list to its last row, as a user does before asking for more.</summary>
        private static void ScrollToEnd(Ui ui, Form form)
        {
            Panel list = Ui.Find<Panel>(form, "PnlRankingList");
            list.AutoScrollPosition = new System.Drawing.Point(0, list.DisplayRectangle.Height);
            // AutoScrollPosition.Y turns negative once the list has scrolled down.
            ui.PumpUntil(() => list.AutoScrollPosition.Y < 0);
        }

        /// <summary>The rows follow one another down the list, whatever its scroll position.</summary>
        private static void AssertStacked(Form form)
        {
            List<UserControl> rows = Rows(form);
            // Worked example: if the first row's top is -500 after scrolling and rows are 60 high,
            // the tops must be -500, -440, -380, and so on.
            Assert.Equal(rows.Select((row, n) => rows[0].Top + n * row.Height), rows.Select(row => row.Top));
        }

        private static List<UserControl> Rows(Form form)
        {
            // Every control in the panel counts as a row, in control order, so AssertStacked also
            // checks that this order matches their place on screen.
            return Ui.Find<Panel>(form, "PnlRankingList").Controls.Cast<UserControl>().ToList();
        }

        /// <summary>The rows show 1위, 2위, … and the expected texts of each entry in order.</summary>
        private static void AssertRows<T>(Form form, IEnumerable<T> expected, Func<T, string[]> texts, params string[] labels)
        {
            var actual = Rows(form).Select(row => new[] { Ui.Find<Label>(row, "LblRank").Text }.Concat(labels.Select(l => Ui.Find<Label>(row, l).Text)));
            var wanted = expected.Select((e, n) => new[] { $"{n + 1}위" }.Concat(texts(e)));
            // Each row is joined with " / " so a failing assert shows whole rows.
            Assert.Equal(wanted.Select(r => string.Join(" / ", r)), actual.Select(r => string.Join(" / ", r)));
        }

        private static void AssertRows<T>(Form form, IEnumerable<T> expected, Func<T, string> text, string label)
        {
            // The single-label form of the check, wrapping the one text in an array.
            AssertRows(form, expected, e => new[] { text(e) }, label);
        }

        /// <summary>Clicks the row's user button; the user's profile opens in UserInfoForm.</summary>
        private static void AssertUserInfo(Ui ui, UserControl row, int player)
        {
            string[] shown = null;
            ui.OnDialog = dialog =>
            {
                Assert.IsType<UserInfoForm>(dialog);
                // The profile loads after the dialog opens, so its labels are read only once the
                // nickname is filled in.
                ui.PumpUntil(() => Ui.Find<Label>(dialog, "LblNickname").Text != "");
                shown = new[] { "LblNickname", "LblComment", "LblMultiRating", "LblExpRating" }.Select(l => Ui.Find<Label>(dialog, l).Text).ToArray();
                dialog.Close();
            };
            Ui.Click(row, "BtnUserInfo");
            // The expected rating is the plain number and the grade is the same label the
            // expRating ranking shows.
            Assert.Equal(new[] { Nickname(player), Nickname(player) + "의 소개", $"{PvpRating(player)}", Grades[player] }, shown);
        }

        private static void CloseTo(Ui ui, Form form, Form previous)
        {
            form.Close();
            // Closing asks for confirmation; the form is disposed once the previous screen shows
            // again.
            ui.PumpUntil(() => previous.Visible);
            Assert.True(form.IsDisposed);
            Assert.Equal("이전 화면으로 돌아갈까요?", ui.Messages.Last());
        }
    }
}
