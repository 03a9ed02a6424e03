/*
 * Plays multiplayer games end to end: the signed-in user acts through the lobby, room and play
 * forms by way of the Ui harness, while every other player is played by writing straight to the
 * room's nodes under matches/{roomID}/roomData with that player's own token. Each test registers
 * its accounts, signs one of them in, opens the lobby from MainForm and then waits with PumpUntil
 * for the forms to react to each database write. The room a form has opened is read back from
 * MultiShareCode.MultiPlayIntent.RoomID once its room form is showing. Helpers build rooms,
 * decrypt the shared puzzle, hash room passwords as they are stored and list the rows the forms
 * show.
 */
using Firebase.Auth;
using Firebase.Database;
using Firebase.Database.Query;
using Sudoku16App.Generator;
using Sudoku16App.Views;
using Sudoku16App.VO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Sudoku16App.Tests
{
    /// <summary>
    /// The user's program plays through its forms; the other players' programs are their writes to
    /// the shared stand-in database, as MultiLobbyForm, MultiRoomForm and MultiPlayForm make them.
    /// </summary>
    public class MultiplayerTests
    {
        [Fact]
        public void RoomCreatedInTheLobbyIsPlayedWithASecondPlayerToItsResult()
        {
            // Gates the held generator so the test can check that the leader's window keeps
            // running while its puzzle is blocked; it is set in the finally block below so
            // generation can finish.
            using (ManualResetEventSlim puzzleMayFinish = new ManualResetEventSlim())
            using (Ui ui = new Ui())
            {
                FirebaseAuthLink me = Accounts.Register(ui, "leader@example.com", "방장");
                FirebaseAuthLink other = Accounts.Register(ui, "guest@example.com", "손님");
                // Both accounts exist first; signing in as the leader makes the forms act for it,
                // while the other account is only used through its own token.
                Accounts.SignIn(ui, me.User.Email);
                MultiLobbyForm lobby = OpenLobby(ui);

                // Handles the modal create-room dialog that the lobby's button opens: it names the
                // room, picks two players and confirms.
                ui.OnDialog = form =>
                {
                    Ui.Type(form, "TxtRoomName", "같이 풀어요");
                    Ui.Find<RadioButton>(form, "RdoMaxUser2").Checked = true;
                    Ui.Click(form, "BtnCreateRoom");
                };
                Ui.Click(lobby, "BtnCreateRoom");
                MultiRoomForm room = OpenRoomForm(ui);
                Assert.False(lobby.Visible);
                // The stored room is read with the other player's token, as that player's program
                // would read it.
                ChildQuery roomData = RoomData(other, MultiShareCode.MultiPlayIntent.RoomID);
                MultiRoomMetaFireVO.RoomDataFire stored = ui.Await(roomData.OnceSingleAsync<MultiRoomMetaFireVO.RoomDataFire>());
                // The four fields are compared as one array so a mismatch shows them all; the
                // password is null because none was set, and the leader is the creator's id.
                Assert.Equal(new object[] { "같이 풀어요", 2, null, me.User.LocalId }, new object[] { stored.roomName, stored.maxUser, stored.password, stored.leader });

                // The second player's program joins (MultiRoomForm.InsertUser), then gets ready.
                ChildQuery otherUser = roomData.Child("users").Child(other.User.LocalId);
                // One VO is kept for the whole game and written back whole each time, so its ready
                // flag and score build up the way the other program's own state would.
                MultiUserFireVO otherVO = new MultiUserFireVO();
                ui.Await(otherUser.PutAsync(otherVO));
                ui.PumpUntil(() => UserRows(room).Length == 2);
                Button start = Ui.Find<Button>(room, "BtnReady");
                // For the leader this button is the start button, and it stays disabled until the
                // other player is ready.
                Assert.Equal("시작하기", start.Text);
                Assert.False(start.Enabled);
                // Toggles the ready flag from false to true; the whole entry is then written
                // again.
                otherVO.ReadyOrCancel();
                ui.Await(otherUser.PutAsync(otherVO));
                ui.PumpUntil(() => start.Enabled);

                // The leader's window runs on while its puzzle is made (MultiPlayForm.GenerateSudoku).
                var generators = Ui.Field<Dictionary<int, ISudokuGenerator>>(ShareCode.generators, "generators");
                ISudokuGenerator plain = generators[0];
                AIBattleTests.HeldGenerator held = new AIBattleTests.HeldGenerator(plain, puzzleMayFinish);
                generators[0] = held;
                // The finally block releases the gate and puts the plain generator back whatever
                // the asserts do, so the game can go on and later tests get the normal generator.
                try
                {
                    Ui.Click(room, "BtnReady");
                    // Started being true while Finished is still false shows that the click
                    // returned and the window kept pumping while generation was blocked.
                    ui.PumpUntil(() => held.Started);
                    Assert.False(held.Finished);
                }
                finally
                {
                    puzzleMayFinish.Set();
                    generators[0] = plain;
                }
                SudokuGridLayout grid = PlayGrid(ui);
                // A negative ValueIndex marks a blank cell; the list keeps the grid's order, so
                // the last two entries are the ones left to the user.
                List<CellView> blanks = Ui.Descendants<CellView>(grid).Where(c => c.ValueIndex < 0).ToList();

                // The second player's program fills every blank but the last two (MultiPlayForm.OnCorrectInput).
                ChildQuery sudokuRef = roomData.Child("sudokuData");
                MultiSudokuVO otherSudoku = new MultiSudokuVO();
                // The other program starts from the puzzle as it is stored in the database, not
                // from the user's grid.
                otherSudoku.InitVO(SharedPuzzle(ui, roomData));
                foreach (CellView cell in blanks.Take(blanks.Count - 2))
                {
                    // Each correct cell adds its ModifiedWeight to the other player's score, which
                    // is written before the grid change, as the other program does.
                    otherVO.AddScore(cell.ModifiedWeight);
                    ui.Await(otherUser.PutAsync(otherVO));
                    otherSudoku.SetCellData(cell.Row, cell.Column, Ui.AnswerDigit(grid, cell));
                    // EncryptXmlData refreshes xmlEncrypted from the cell data, and only that
                    // child of sudokuData is written.
                    otherSudoku.EncryptXmlData();
                    ui.Await(sudokuRef.Child("xmlEncrypted").PutAsync(otherSudoku.xmlEncrypted));
                }
                // ValueIndex is zero-based, so a digit d shows as d - 1; each cell filled by the
                // other player must also be locked in the user's grid.
                ui.PumpUntil(() => blanks.Take(blanks.Count - 2).All(c => c.ValueIndex == Ui.AnswerDigit(grid, c) - 1 && c.IsLocked));
                Assert.False(blanks[blanks.Count - 1].IsLocked);

                // The user fills the last two through the grid; the last one finishes the puzzle.
                MultiResultForm result = null;
                string[][] ranking = null;
                // Handles the result dialog: it waits until the form is enabled and the new rating
                // is filled in, reads the ranking rows top to bottom, then confirms.
                ui.OnDialog = form =>
                {
                    result = (MultiResultForm)form;
                    ui.PumpUntil(() => result.Enabled && Ui.Find<Label>(result, "LblMyNewRating").Text != "");
                    ranking = Ui.Descendants<MultiResultUserView>(result).OrderBy(v => v.Top)
                        .Select(v => new[] { Ui.Find<Label>(v, "LblRank").Text, Ui.Find<Label>(v, "LblNickname").Text, Ui.Find<Label>(v, "LblScore").Text }).ToArray();
                    Ui.Click(result, "BtnConfirm");
                };
                // Adds up the weights the user earns for the last two cells, to compare with the
                // score the result form shows.
                double myScore = 0;
                foreach (CellView cell in blanks.Skip(blanks.Count - 2))
                {
                    myScore += cell.ModifiedWeight;
                    Ui.Enter(grid, cell, Ui.AnswerDigit(grid, cell));
                }
                // The room form comes back once the result is confirmed; the long wait covers the
                // end of the game and the rating update.
                ui.PumpUntil(() => room.Visible, 60000);
                Assert.Null(Ui.OpenForm<MultiPlayForm>());

                // The other player filled all but two blanks, so it ranks first; both scores are
                // shown with one decimal.
                Assert.Equal(new[] { new[] { "1위", "손님", $"{otherVO.score:F1}점" }, new[] { "2위", "방장", $"{myScore:F1}점" } }, ranking);
                Assert.Equal($"{myScore:F1}점 (2위)", Ui.Find<Label>(result, "LblMyScore").Text);
                // After a second place out of two, the stored record counts one match and a rating
                // under 2000, and the result form shows that rating truncated to an int.
                UserReadVO myRecord = ui.Await(ShareCode.dbClient.Child("users").Child(me.User.LocalId).OnceSingleAsync<UserReadVO>());
                Assert.Equal(1, myRecord.pvpMatched);
                Assert.True(myRecord.pvpRating < 2000);
                Assert.Equal($"{(int)myRecord.pvpRating}", Ui.Find<Label>(result, "LblMyNewRating").Text);
                // Messages the harness records with this prefix would mean an exception reached it
                // during the game.
                Assert.DoesNotContain(ui.Messages, m => m.StartsWith("[exception]"));
            }
        }

        [Fact]
        public void LobbyListsRoomsWithTheirLeadersAndRefusesFullPlayingAndWrongPasswordRooms()
        {
            using (Ui ui = new Ui())
            {
                FirebaseAuthLink me = Accounts.Register(ui, "player@example.com", "플레이어");
                FirebaseAuthLink host = Accounts.Register(ui, "host@example.com", "호스트");
                FirebaseAuthLink guest = Accounts.Register(ui, "guest@example.com", "게스트");
                // The first room is full (two of two), the second has room but is flagged as
                // playing, and the third is locked with the stored form of its password.
                OpenRoom(ui, host, "가득 찬 방", 2, null, guest);
                string playing = OpenRoom(ui, host, "게임 중인 방", 3, null, guest);
                ui.Await(RoomData(host, playing).Child("playing").PutAsync(true));
                string locked = OpenRoom(ui, host, "잠긴 방", 2, Sha1Twice("열쇠"));
                Accounts.SignIn(ui, me.User.Email);
                MultiLobbyForm lobby = OpenLobby(ui);

                MultiRoomView[] rooms = RoomRows(lobby);
                Assert.Equal(new[] { "가득 찬 방", "게임 중인 방", "잠긴 방" }, rooms.Select(v => Ui.Find<Label>(v, "LblRoomName").Text));
                Assert.All(rooms, v => Assert.Equal("방장: 호스트", Ui.Find<Label>(v, "LblLeader").Text));

                // The first two clicks are refused with a message each and open nothing.
                Ui.Click(rooms[0], "BtnEnter");
                Ui.Click(rooms[1], "BtnEnter");
                string typed = "틀림";
                // Handles the password dialog: it types the current value of typed and raises
                // OnClick on the button whose DialogResult is OK.
                ui.OnDialog = form =>
                {
                    Ui.Descendants<TextBox>(form).Single().Text = typed;
                    Ui.Invoke(Ui.Descendants<Button>(form).Single(b => b.DialogResult == DialogResult.OK), "OnClick", EventArgs.Empty);
                };
                Ui.Click(rooms[2], "BtnEnter");
                // Messages are in click order: the two refusals, the password form's title as the
                // harness logs it, then the mismatch.
                Assert.Equal(new[] { "방의 인원이 가득 찼습니다.", "이미 게임이 진행 중인 방입니다.", "[Form] 방 암호 입력", "방 암호가 일치하지 않습니다." }, ui.Messages);
                Assert.Null(Ui.OpenForm<MultiRoomForm>());

                // The dialog handler reads typed when it runs, so this changes what the next
                // password dialog receives.
                typed = "열쇠";
                Ui.Click(rooms[2], "BtnEnter");
                MultiRoomForm room = OpenRoomForm(ui);
                Assert.Equal(locked, MultiShareCode.MultiPlayIntent.RoomID);
                ui.PumpUntil(() => UserRows(room).Length == 2);
                // The user's own row carries a suffix, so ordering by length gives a fixed order
                // whatever order the rows are in.
                Assert.Equal(new[] { "호스트", "플레이어 (나)" }, UserRows(room).Select(v => Ui.Find<Label>(v, "LblNickname").Text).OrderBy(t => t.Length));
            }
        }

        [Fact]
        public void CreateRoomDialogRefusesMissingChoicesAndStoresOnlyThePasswordHash()
        {
            using (Ui ui = new Ui())
            {
                FirebaseAuthLink me = Accounts.Register(ui, "player@example.com", "플레이어");
                Accounts.SignIn(ui, me.User.Email);
                MultiLobbyForm lobby = OpenLobby(ui);

                // Run after the harness's timer tick, which must be free to answer the message boxes.
                ui.OnDialog = form => form.BeginInvoke((Action)form.Close);
                // Closing the dialog without any input asks for confirmation to go back, and no
                // room is made.
                Ui.Click(lobby, "BtnCreateRoom");
                Assert.Equal("이전 화면으로 돌아갈까요? 변경 사항이 저장되지 않습니다.", ui.Messages.Last());
                Assert.Null(Ui.OpenForm<MultiRoomForm>());

                ui.Messages.Clear();
                // Each refused click leaves the dialog open, so the handler can go on and fix one
                // choice at a time until the fourth click succeeds.
                ui.OnDialog = form => form.BeginInvoke((Action)(() =>
                {
                    // A name of spaces only counts as missing.
                    Ui.Type(form, "TxtRoomName", "   ");
                    Ui.Click(form, "BtnCreateRoom");
                    Ui.Type(form, "TxtRoomName", "잠긴 방");
                    Ui.Click(form, "BtnCreateRoom");
                    Ui.Find<RadioButton>(form, "RdoMaxUser4").Checked = true;
                    Ui.Find<CheckBox>(form, "ChkPasswordSet").Checked = true;
                    Ui.Click(form, "BtnCreateRoom");
                    Ui.Type(form, "TxtRoomPassword", "열쇠");
                    Ui.Click(form, "BtnCreateRoom");
                }));
                Ui.Click(lobby, "BtnCreateRoom");
                OpenRoomForm(ui);
                // After the dialog's title as the harness logs it, one message each for the
                // missing name, the missing player count and the missing password.
                Assert.Equal(new[] { "[MultiCreateRoomForm] 스도쿠 16 퍼즐", "방 이름을 입력해주세요.", "최대 인원을 선택해주세요.", "방 암호를 입력해주세요." }, ui.Messages);
                MultiRoomMetaFireVO.RoomDataFire stored = ui.Await(RoomData(me, MultiShareCode.MultiPlayIntent.RoomID).OnceSingleAsync<MultiRoomMetaFireVO.RoomDataFire>());
                // Only Sha1Twice of the typed password is stored, not the password itself.
                Assert.Equal(new object[] { "잠긴 방", 4, Sha1Twice("열쇠") }, new object[] { stored.roomName, stored.maxUser, stored.password });
            }
        }

        [Fact]
        public void LeavingARoomHandsLeadershipOnAndTheLastPlayerOutRemovesIt()
        {
            using (Ui ui = new Ui())
            {
                FirebaseAuthLink me = Accounts.Register(ui, "player@example.com", "플레이어");
                FirebaseAuthLink guest = Accounts.Register(ui, "guest@example.com", "게스트");
                Accounts.SignIn(ui, me.User.Email);
                MultiLobbyForm lobby = OpenLobby(ui);
                // The dialog handler reads name when it runs, so the second room gets the name set
                // before its click.
                string name = "첫 방";
                ui.OnDialog = form =>
                {
                    Ui.Type(form, "TxtRoomName", name);
                    Ui.Find<RadioButton>(form, "RdoMaxUser3").Checked = true;
                    Ui.Click(form, "BtnCreateRoom");
                };

                // Alone in the room: leaving removes it.
                Ui.Click(lobby, "BtnCreateRoom");
                MultiRoomForm room = OpenRoomForm(ui);
                ui.PumpUntil(() => UserRows(room).Length == 1);
                // Closing asks to leave; with no one else in the room the room is removed, so the
                // refreshed lobby lists nothing.
                room.Close();
                ui.PumpUntil(() => lobby.Visible);
                Assert.Empty(RefreshedRoomRows(ui, lobby));

                // With another player: leaving hands the room to the one who stays.
                name = "둘째 방";
                Ui.Click(lobby, "BtnCreateRoom");
                room = OpenRoomForm(ui);
                string roomID = MultiShareCode.MultiPlayIntent.RoomID;
                // The guest's program joins by writing its own entry with its own token.
                ui.Await(RoomData(guest, roomID).Child("users").Child(guest.User.LocalId).PutAsync(new MultiUserFireVO()));
                ui.PumpUntil(() => UserRows(room).Length == 2);
                room.Close();
                ui.PumpUntil(() => lobby.Visible);
                MultiRoomView listed = RefreshedRoomRows(ui, lobby).Single();
                // The guest who stays becomes the leader, and the room now counts one of its three
                // places.
                Assert.Equal("방장: 게스트", Ui.Find<Label>(listed, "LblLeader").Text);
                Assert.StartsWith("인원 1/3명", Ui.Find<Label>(listed, "LblRoomState").Text);
                // Bracketed messages are form titles the harness logs; what is left is one leave
                // confirmation per room closed.
                Assert.Equal(new[] { "방에서 나가시겠어요?", "방에서 나가시겠어요?" }, ui.Messages.Where(m => !m.StartsWith("[")));
            }
        }

        [Fact]
        public void JoinedPlayerGetsReadyPlaysTheLeadersPuzzleAndLosesMoreForEachWrongDigitInARow()
        {
            using (Ui ui = new Ui())
            {
                FirebaseAuthLink me = Accounts.Register(ui, "player@example.com", "플레이어");
                FirebaseAuthLink host = Accounts.Register(ui, "host@example.com", "호스트");
                string roomID = OpenRoom(ui, host, "대기실", 2, null);
                ChildQuery roomData = RoomData(host, roomID);
                ChildQuery myEntry = roomData.Child("users").Child(me.User.LocalId);
                Accounts.SignIn(ui, me.User.Email);
                MultiLobbyForm lobby = OpenLobby(ui);
                Ui.Click(RoomRows(lobby).Single(), "BtnEnter");
                MultiRoomForm room = OpenRoomForm(ui);
                ui.PumpUntil(() => UserRows(room).Length == 2);

                // Two snapshots in a row, the second while the first still looks the players up: each player is listed once.
                MultiRoomMetaFireVO.RoomDataFire snapshot = ui.Await(roomData.OnceSingleAsync<MultiRoomMetaFireVO.RoomDataFire>());
                // ChangeData is the room form's private handler for a room snapshot; it is called
                // twice with the same snapshot so the second call overlaps the lookups the first
                // one started.
                MethodInfo changeData = typeof(MultiRoomForm).GetMethod("ChangeData", BindingFlags.NonPublic | BindingFlags.Instance);
                changeData.Invoke(room, new object[] { snapshot });
                changeData.Invoke(room, new object[] { snapshot });
                // Gives both calls time to finish their lookups before the rows are counted.
                ui.Pump(1000);
                Assert.Equal(2, UserRows(room).Length);

                Button ready = Ui.Find<Button>(room, "BtnReady");
                // A player who is not the leader sees a ready button, whose text and stored flag
                // toggle with each click.
                Assert.Equal("준비", ready.Text);
                Ui.Click(room, "BtnReady");
                ui.PumpUntil(() => ui.Await(myEntry.OnceSingleAsync<MultiUserFireVO>()).ready && ready.Text == "준비 취소");
                Ui.Click(room, "BtnReady");
                ui.PumpUntil(() => !ui.Await(myEntry.OnceSingleAsync<MultiUserFireVO>()).ready && ready.Text == "준비");
                Ui.Click(room, "BtnReady");
                ui.PumpUntil(() => ui.Await(myEntry.OnceSingleAsync<MultiUserFireVO>()).ready);

                // The leader's program starts the game, then makes and shares the puzzle (MultiPlayForm.GenerateSudoku).
                ui.Await(roomData.Child("playing").PutAsync(true));
                ui.PumpUntil(() => Ui.OpenForm<MultiPlayForm>()?.Text == "스도쿠 생성을 기다리는 중");
                ISudokuGenerator generator = ShareCode.generators.GetGenerator(0);
                // Four by four blocks give the 16 by 16 grid the loops below fill.
                generator.SetSizeUnit(4, 4);
                SudokuDataVO puzzle = new SudokuDataVO(new GenerateSudokuDAO().GenerateXml(generator.Generate(0.5f)));
                MultiSudokuVO shared = new MultiSudokuVO();
                shared.InitVO(puzzle);
                for (int row = 0; row < 16; row++)
                {
                    for (int column = 0; column < 16; column++)
                    {
                        // getCellValue takes the column first and the row second.
                        shared.SetCellData(row, column, puzzle.SudokuGrid.getCellValue(column, row));
                    }
                }
                // Writes the whole MultiSudokuVO, the form the play form waits for.
                ui.Await(roomData.Child("sudokuData").PutAsync(shared));
                SudokuGridLayout grid = PlayGrid(ui);
                Assert.Equal(puzzle.SudokuGrid.toString(), grid.SudokuVO.SudokuGrid.toString());
                CellView[] blanks = Ui.Descendants<CellView>(grid).Where(c => c.ValueIndex < 0).ToArray();
                // Every blank the puzzle reports is blank in the grid and still open for input.
                Assert.Equal(puzzle.BlankCells, blanks.Length);
                Assert.All(blanks, c => Assert.False(c.IsLocked));

                // Wrong, wrong, right, wrong, at a player's pace: 100 / weight + 10, then 110 / weight + 10; a right digit starts over.
                CellView a = blanks[0], b = blanks[1];
                double expected = 0;
                // Worked example: with a weight of 2, two wrong digits cost 60 and then 65, the
                // right one adds 2, and the first wrong digit in b costs 60 again, since the right
                // digit ended the run.
                foreach ((CellView cell, bool right, double change) in new[]
                {
                    (a, false, -(100 / a.ModifiedWeight + 10)),
                    (a, false, -(110 / a.ModifiedWeight + 10)),
                    (a, true, a.ModifiedWeight),
                    (b, false, -(100 / b.ModifiedWeight + 10)),
                })
                {
                    int answer = Ui.AnswerDigit(grid, cell);
                    // answer % 16 + 1 is one more than the answer, or 1 when the answer is 16, so
                    // it is always a wrong digit in 1..16.
                    Ui.Enter(grid, cell, right ? answer : answer % 16 + 1);
                    expected += change;
                    // Waits until the stored score matches the running total and the shared puzzle
                    // holds the digit on a right entry, or still 0 on a wrong one.
                    ui.PumpUntil(() => Math.Abs(ui.Await(myEntry.OnceSingleAsync<MultiUserFireVO>()).score - expected) < 1e-9
                        && SharedPuzzle(ui, roomData).SudokuGrid.getCellValue(cell.Column, cell.Row) == (right ? answer : 0));
                    // A wrong digit is taken back out of the cell, leaving it blank.
                    Assert.Equal(right ? answer - 1 : -1, cell.ValueIndex);
                    // The entry's handler goes on after its writes.
                    Application.DoEvents();
                }
            }
        }

        [Fact]
        public void LobbyListsTenRoomsAtATimeAndRefreshStartsOver()
        {
            using (Ui ui = new Ui())
            {
                FirebaseAuthLink me = Accounts.Register(ui, "player@example.com", "플레이어");
                FirebaseAuthLink host = Accounts.Register(ui, "host@example.com", "호스트");
                // Twelve rooms, two more than the lobby's first page.
                for (int i = 1; i <= 12; i++)
                {
                    OpenRoom(ui, host, "방 " + i, 4, null);
                }
                Accounts.SignIn(ui, me.User.Email);
                MultiLobbyForm lobby = OpenLobby(ui);
                Assert.Equal(Enumerable.Range(1, 10).Select(i => "방 " + i), RoomRows(lobby).Select(v => Ui.Find<Label>(v, "LblRoomName").Text));

                // Asked for with the list scrolled to its end, the new rows follow the others.
                Panel list = Ui.Find<Panel>(lobby, "PnlRoomList");
                list.AutoScrollPosition = new System.Drawing.Point(0, list.DisplayRectangle.Height);
                // AutoScrollPosition.Y turns negative once the list has scrolled down.
                ui.PumpUntil(() => list.AutoScrollPosition.Y < 0);
                Ui.Click(lobby, "BtnLoadMore");
                ui.PumpUntil(() => RoomRows(lobby).Length == 12);
                MultiRoomView[] rows = RoomRows(lobby);
                // The new rows follow the first ones down the list even though it was scrolled,
                // each one row height below the last.
                Assert.Equal(rows.Select((row, n) => rows[0].Top + n * row.Height), rows.Select(row => row.Top));
                // The row numbers go on from the first page instead of starting again at 1.
                Assert.Equal(Enumerable.Range(1, 12).Select(i => $"{i}|방 {i}"), RoomRows(lobby).Select(v => Ui.Find<Label>(v, "LblNo").Text + "|" + Ui.Find<Label>(v, "LblRoomName").Text));
                // Asking again once every room is listed adds no rows.
                Ui.Click(lobby, "BtnLoadMore");
                ui.Pump(500);
                Assert.Equal(12, RoomRows(lobby).Length);

                Ui.Click(lobby, "BtnRefreshRoomList");
                // Refreshing drops the extra rows and shows the first ten again.
                ui.PumpUntil(() => lobby.Enabled && RoomRows(lobby).Length == 10);
            }
        }

        private static MultiLobbyForm OpenLobby(Ui ui)
        {
            // The lobby is reached the way a user reaches it, from the main window's multiplayer
            // button.
            MainForm main = new MainForm();
            main.Show();
            Ui.Click(main, "BtnMultiPlay");
            MultiLobbyForm lobby = Ui.OpenForm<MultiLobbyForm>();
            Assert.NotNull(lobby);
            // The lobby is enabled again once its room list has loaded.
            ui.PumpUntil(() => lobby.Enabled);
            return lobby;
        }

        private static MultiRoomForm OpenRoomForm(Ui ui)
        {
            // The room form opens once its creation or entry finishes, so it is waited for and
            // then activated before it is returned.
            ui.PumpUntil(() => Ui.OpenForm<MultiRoomForm>() != null);
            MultiRoomForm room = Ui.OpenForm<MultiRoomForm>();
            Ui.Activate(room);
            return room;
        }

        /// <summary>
        /// Waits until the play form shows its puzzle and takes input.
        /// </summary>
        private static SudokuGridLayout PlayGrid(Ui ui)
        {
            // Waits up to a minute, since the grid shows only after the puzzle has been generated
            // and shared.
            ui.PumpUntil(() => Ui.OpenForm<MultiPlayForm>() is MultiPlayForm play && play.Enabled && Ui.Descendants<SudokuGridLayout>(play).Any(g => g.Visible), 60000);
            return Ui.Descendants<SudokuGridLayout>(Ui.OpenForm<MultiPlayForm>()).Single();
        }

        /// <summary>
        /// A room made by another player's program: MultiLobbyForm.CreateRoom, then
        /// MultiRoomForm.InsertUser for its leader and each player who joined.
        /// </summary>
        private static string OpenRoom(Ui ui, FirebaseAuthLink leader, string name, int maxUser, string passwordHash, params FirebaseAuthLink[] joined)
        {
            // The room key is made with FirebaseKeyGenerator, and each node is written with the
            // token of the player who owns it.
            string roomID = FirebaseKeyGenerator.Next();
            ui.Await(ShareCode.GetFirebaseClient(leader.FirebaseToken).Child("matches").Child(roomID).PutAsync(new MultiRoomMetaFireVO
            {
                roomData = new MultiRoomMetaFireVO.RoomDataFire { roomName = name, maxUser = maxUser, password = passwordHash, leader = leader.User.LocalId }
            }));
            // The leader's entry is written first, then each joined player's entry.
            foreach (FirebaseAuthLink player in new[] { leader }.Concat(joined))
            {
                ui.Await(RoomData(player, roomID).Child("users").Child(player.User.LocalId).PutAsync(new MultiUserFireVO()));
            }
            return roomID;
        }

        /// <summary>
        /// The room's shared puzzle as the players' programs read it (MultiPlayForm.UpdateXmlEncrypted).
        /// </summary>
        private static SudokuDataVO SharedPuzzle(Ui ui, ChildQuery roomData)
        {
            string xml = ui.Await(roomData.Child("sudokuData").Child("xmlEncrypted").OnceSingleAsync<string>());
            // Reverses EncryptXmlData: Base64 decoding, AES decryption, decompression, then UTF-8
            // decoding into the puzzle XML.
            return new SudokuDataVO(Encoding.UTF8.GetString(ShareCode.DecompressData(ShareCode.DecryptAES(Convert.FromBase64String(xml)))));
        }

        private static ChildQuery RoomData(FirebaseAuthLink player, string roomID)
        {
            // Queries go through the given player's client, so each write carries that player's
            // token.
            return ShareCode.GetFirebaseClient(player.FirebaseToken).Child("matches").Child(roomID).Child("roomData");
        }

        /// <summary>
        /// A room password as it is stored: SHA1 of SHA1 of its UTF-8 bytes, in upper-case hex.
        /// </summary>
        private static string Sha1Twice(string password)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                // The outer hash is taken over the 20 raw bytes of the inner hash, not over its
                // hex text.
                return string.Concat(sha1.ComputeHash(sha1.ComputeHash(Encoding.UTF8.GetBytes(password))).Select(b => b.ToString("X2")));
            }
        }

        private static MultiRoomView[] RoomRows(MultiLobbyForm lobby)
        {
            // Rows are sorted by their top edge, so index 0 is the row at the top of the list.
            return Ui.Descendants<MultiRoomView>(lobby).OrderBy(v => v.Top).ToArray();
        }

        private static MultiRoomView[] RefreshedRoomRows(Ui ui, MultiLobbyForm lobby)
        {
            Ui.Click(lobby, "BtnRefreshRoomList");
            // Waits until the lobby is enabled again, which marks the end of the reload.
            ui.PumpUntil(() => lobby.Enabled);
            return RoomRows(lobby);
        }

        private static MultiUserView[] UserRows(MultiRoomForm room)
        {
            // The rows are returned in control order; callers that need an order sort them.
            return Ui.Descendants<MultiUserView>(room).ToArray();
        }
    }
}

