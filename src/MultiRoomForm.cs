/*
 * Runs a multiplayer waiting room stored in the Firebase Realtime Database under matches/{RoomID}.
 * Loading writes this user's entry under roomData/users, and activation subscribes to the room
 * node. Each snapshot is marshalled to the UI thread and handled by ChangeData, which stores it,
 * fetches each member's profile from users/{id}, rebuilds the member list and sets the ready or
 * start button. When the leader writes playing=true, every subscriber sees it, stops listening,
 * copies the member rows to roomUsers, hides this form on the form stack and opens MultiPlayForm.
 * Closing asks for confirmation, then removes the user, deleting the room when they are the last
 * one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Firebase.Database.Query;
using Sudoku16App.Properties;
using Sudoku16App.VO;
using Sudoku16App.Views;
using static Sudoku16App.VO.MultiShareCode;

namespace Sudoku16App
{
    public partial class MultiRoomForm : Form
    {
        /// <summary>
        /// Rebuilt in full on each refresh. AddUserData draws from it, and ChangeData copies it to
        /// roomUsers when the game starts.
        /// </summary>
        private readonly List<MultiUserData> multiUserMetaList = new List<MultiUserData>();

        public MultiRoomForm()
        {
            InitializeComponent();
            Program.InitializeFormDesign(this, 9f);

            SetControlsFont();
            SetControlsDesign();

            // Subscribing to a private event lets the Firebase callback reach ChangeData through
            // Invoke on the UI thread.
            this.OnChangeData += ChangeData;
        }

        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18, FontStyle.Bold);
        }

        private void SetControlsDesign()
        {
            BtnReady.BackColor = Color.Pink;
        }

        private DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        #region //from Base form
        private async void MultiRoomForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ShowNoticeQuestionMessageBox("방에서 나가시겠어요?") != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }

            // The listener goes first: the form closes at the await below, and later snapshots must
            // not reach it. Leaving runs before roomData is cleared, because RemoveUser still reads
            // the cached leader and users to hand over leadership.
            RemoveRefListener();
            await RemoveUser();
            
            roomData = null;
            MultiPlayIntent.RoomID = null;

            if (ShareCode.formList.Count > 0)
            {
                ShareCode.formList.Pop().Show();
            }

            myVO = null;
        }
        #endregion

        private async void MultiRoomForm_Load(object sender, EventArgs e)
        {
            myVO = new MultiUserFireVO();

            // The roomData child holds the users map, the leader ID and the playing flag that this
            // form reads and writes.
            roomMetaRef = ShareCode.dbClient.Child("matches").Child(MultiPlayIntent.RoomID);
            roomDataRef = roomMetaRef.Child("roomData");
            MultiPlayIntent.SelectedSudoku = ShareCode.sTypes.GetSudokuType(0);
            roomData = new MultiRoomMetaFireVO();

            await InsertUser();
        }

        #region //멀티 유저 관리
        private async Task InsertUser()
        {
            string userID = ShareCode.authUser.LocalId;

            // PutAsync replaces the whole users/{userID} node with the serialized VO, so each
            // ready toggle rewrites the entry.
            await roomDataRef.Child("users").Child(userID).PutAsync(myVO);
        }

        private async Task RemoveUser()
        {
            string userID = ShareCode.authUser.LocalId;

            // The count comes from a fresh server read, not the cached snapshot. At one or fewer
            // entries, the whole match node, roomData included, is deleted.
            if ((await roomDataRef.Child("users").OnceAsync<MultiUserFireVO>()).Count <= 1)
            {
                // 멀티유저가 나 하나라면 방을 폭파해요
                await roomMetaRef.DeleteAsync();
            }
            else
            {
                await roomDataRef.Child("users").Child(userID).DeleteAsync();

                // The candidates come from the cached snapshot, which still lists this user, so
                // the ID is removed before picking. Example: cached users {A, B, C} and leaving
                // user A leave {B, C}, and Next(2) picks index 0 or 1.
                if (roomData.roomData?.leader == userID)
                {
                    // 리더가 나라면 나를 제외하고 새로운 리더를 선출해요
                    var userIDs = new List<string>();
                    var users = roomData.roomData?.users;
                    // With no cached users, the leader field is left as it is.
                    if (users == null)
                        return;

                    foreach (var pair in users)
                    {
                        userIDs.Add(pair.Key);
                    }
                    userIDs.Remove(userID);

                    await roomDataRef.Child("leader").PutAsync(userIDs[new Random().Next(userIDs.Count)]);
                }
            }
        }
        #endregion

        #region //멀티 유저 리스트
        private async void BtnReady_Click(object sender, EventArgs e)
        {
            string userID = ShareCode.authUser.LocalId;

            // The leader's button writes playing=true; the room listener then sees the flag and
            // ChangeData opens the game on every subscribed client.
            if (roomData.roomData.leader == userID)
            {
                // as leader

                await roomDataRef.Child("playing").PutAsync(true);
            }
            else
            {
                // as ready/cancel
                bool isReady = myVO.ReadyOrCancel();

                await roomDataRef.Child("users").Child(userID).PutAsync(myVO);

                BtnReady.Text = isReady ? "준비 취소" : "준비";
            }
        }

        private void AddUserData()
        {
            // The panel is cleared and rebuilt from the list each time rather than updated row by
            // row.
            Program.ClearRows(PnlMultiUserList);

            for (int i = 0; i < multiUserMetaList.Count; i++)
            {
                var userData = multiUserMetaList[i];
                var userPanel = new MultiUserView();

                // Rows stack vertically by index. For example, the third row (i = 2) sits at twice
                // a row's height.
                userPanel.Top = userPanel.Height * i;
                userPanel.SetUserData(userData);
                // Even and odd rows get different second arguments, so neighbouring rows alternate
                // in colour.
                userPanel.BackColor = ShareCode.ParseColorCode(34, ((i % 2 == 0) ? 0xBB00 : 0xDD00));
                userPanel.UserInfoClick += ShowUserInfoDialog;

                PnlMultiUserList.Controls.Add(userPanel);
            }
        }
        #endregion

        #region //Responsive DB Updater
        private void RegisterRefListener()
        {
            // Activated fires every time the form regains focus, for example after the user-info
            // dialog closes, so this flag keeps a second subscription from being made.
            if (registeredRefListener == false)
            {
                // fetch data
                roomRefListener = roomMetaRef.AsObservable<MultiRoomMetaFireVO.RoomDataFire>().Subscribe(snapshot =>
                {
                    // Invoke runs the handler on the UI thread, which its control updates need.
                    Invoke(this.OnChangeData, snapshot.Object);
                });
            }

            registeredRefListener = true;
        }

        private void RemoveRefListener()
        {
            if (registeredRefListener)
            {
                roomRefListener?.Dispose();
            }

            registeredRefListener = false;
        }

        private async Task<UserReadVO> GetUserData(string userID)
        {
            // The caller treats a null result with ?. and falls back to zero for the rating and
            // match count.
            return await ShareCode.dbClient.Child("users").Child(userID).OnceSingleAsync<UserReadVO>();
        }

        private async Task RefreshUserList()
        {
            await RefreshUserListInternal();
            AddUserData();
        }

        private async Task RefreshUserListInternal()
        {
            var room = roomData.roomData;
            if (room == null)
                return;

            var users = room?.users;
            if (users == null)
                return;

            // The form is disabled while the profile lookups await, so no clicks arrive
            // mid-refresh. The early returns above happen before this and leave Enabled unchanged.
            this.Enabled = false;
            // Rows are gathered apart and copied in at the end, so a snapshot arriving while these
            // lookups await does not add its rows to the same list.
            var userList = new List<MultiUserData>();

            // Starts false when only one user is present, so a leader alone can never start. Any
            // non-leader who is not ready also sets it to false.
            bool allReady = users.Count > 1;

            foreach (var pair in users)
            {
                var userID = pair.Key;
                var multiVO = pair.Value;

                // Profiles are fetched one at a time, so a refresh takes one round trip per
                // member.
                var userMeta = await GetUserData(userID);
                var userData = new MultiUserData()
                {
                    UserID = userID,
                    UserData = multiVO,
                    Nickname = userMeta?.nickname,
                    Rating = userMeta?.pvpRating ?? 0,
                    MatchedCount = userMeta?.pvpMatched ?? 0
                };
                userList.Add(userData);

                if (room.leader != userID && multiVO.ready == false)
                {
                    allReady = false;
                }
            }

            multiUserMetaList.Clear();
            multiUserMetaList.AddRange(userList);

            string myUserID = ShareCode.authUser.LocalId;

            // The leader gets a start button that is enabled only when all others are ready, while
            // every other member always gets the ready toggle.
            if (room.leader == myUserID)
            {
                BtnReady.Text = "시작하기";
                BtnReady.Enabled = allReady;
            }
            else
            {
                BtnReady.Text = myVO.ready ? "준비 취소" : "준비";
                BtnReady.Enabled = true;
            }

            this.Enabled = true;
        }
        #endregion

        #region //from firebase
        private delegate void EventHandlerChangeData(MultiRoomMetaFireVO.RoomDataFire newRoomData);
        private event EventHandlerChangeData OnChangeData;
        private async void ChangeData(MultiRoomMetaFireVO.RoomDataFire newRoomData)
        {
            // Only the inner room data is replaced; the outer meta object built in Load is kept.
            roomData.roomData = newRoomData;

            await RefreshUserList();

            if (roomData.roomData?.playing == true)
            {
                roomUsers.Clear();
                roomUsers.AddRange(multiUserMetaList);

                // Listening stops before the form hides, so game-time snapshots do not rebuild
                // this room. Activated subscribes again once the form is shown and focused.
                RemoveRefListener();

                // Pushed so a later form's closing handler can pop and show this room again.
                ShareCode.formList.Push(this);
                this.Hide();
                new MultiPlayForm().Show();
            }
        }

        #endregion

        private ChildQuery roomMetaRef;
        private ChildQuery roomDataRef;
        // firebase 리스너는 중복 상태가 되면 안돼서 별도 관리
        private IDisposable roomRefListener;
        /// <summary>
        /// Set by RegisterRefListener and cleared by RemoveRefListener. It tracks whether
        /// roomRefListener currently holds a live subscription.
        /// </summary>
        private bool registeredRefListener = false;

        private void MultiRoomForm_Activated(object sender, EventArgs e)
        {
            RegisterRefListener();
        }

        private void ShowUserInfoDialog(string userID)
        {
            // Shown modally and disposed explicitly, since a form shown with ShowDialog is not
            // disposed on close.
            var userInfoDialog = new UserInfoForm();

            userInfoDialog.SetUser(userID);

            userInfoDialog.ShowDialog();
            userInfoDialog.Dispose();
        }
    }
}
