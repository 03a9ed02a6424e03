/*
 * Shows a paged list of multiplayer rooms read from the Firebase "matches" node, lets the user
 * create or enter a room, and shows the user's own PvP rating in the welcome label.
 * PrepareRoomList fetches up to ten rooms after the last key already seen, caches each member's
 * nickname and rating colour in userInfos, and appends the rooms to roomMetaList. AddRoomData then
 * adds a row for every room from index start onward. The jobs counter keeps the form disabled
 * while an async load runs. Opening another form pushes this one on ShareCode.formList and hides
 * it, and closing this form pops and shows the previous one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Firebase.Database;
using Firebase.Database.Query;
using Sudoku16App.VO;
using Sudoku16App.Views;
using Sudoku16App.DAO;
using java.security;
using System.Text;

namespace Sudoku16App
{
	public class MultiLobbyForm : Form
	{
		/// <summary>
		/// Every room loaded since the last refresh, across all pages, in fetch order; the row
		/// number shown is the index plus one.
		/// </summary>
		private readonly List<MultiRoomMetaVO> roomMetaList = new List<MultiRoomMetaVO>();
		/// <summary>
		/// Nickname and rating colour per user ID, filled while rooms load and read by AddRoomData
		/// to decorate each room's leader.
		/// </summary>
		private readonly Dictionary<string, MultiUserInfo> userInfos = new Dictionary<string, MultiUserInfo>();

		/// <summary>
		/// Key of the last room fetched; the next page starts after it, and an empty string starts
		/// from the beginning.
		/// </summary>
		private string afterRoomID = "";
        /// <summary>
        /// Index in roomMetaList of the first room that has no row on the panel yet.
        /// </summary>
        private int start = 0;
        /// <summary>
        /// The form is re-enabled only when this falls back to zero, so overlapping loads keep it
        /// disabled until the last one ends.
        /// </summary>
        private int jobs = 0; // 동시 쓰레드 작업량

		private System.ComponentModel.IContainer components = null;
		private Label LblTitle;
		private Panel PnlRoomList;
		private Button BtnRefreshRoomList;
		private Button BtnLoadMore;
		private TableLayoutPanel PnlMultiButtons;
		private Button BtnCreateRoom;
		private Label LblWelcome;
		private Button BtnRankingMultiRating;

		public MultiLobbyForm()
		{
			InitializeComponent();
			Program.InitializeFormDesign(this, 9.0F);
			SetControlsFont();
			SetControlsDesign();
		}

		private void SetControlsFont()
		{
			LblTitle.Font = Program.GetFont(18.0F, FontStyle.Bold);
			LblWelcome.Font = Program.GetFont(12.0F, FontStyle.Bold);
		}

		private void SetControlsDesign()
		{
			BtnCreateRoom.BackColor = Color.SkyBlue;
			BtnRefreshRoomList.BackColor = Color.Pink;
			BtnRankingMultiRating.BackColor = Color.Violet;
			BtnLoadMore.BackColor = Color.PaleGreen;
		}

		private DialogResult ShowNoticeQuestionMessageBox(string message)
		{
			return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
		}

		/// <summary>
		/// Declining the question cancels the close; confirming pops the form that pushed itself
		/// before opening this one and shows it again.
		/// </summary>
		private void MultiLobbyForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요?") != DialogResult.Yes)
			{
				e.Cancel = true;
				return;
			}
			if (ShareCode.formList.Count != 0)
			{
				Form prevForm = ShareCode.formList.Pop();
				prevForm.Show();
			}
		}

		private async void MultiLobbyForm_Activated(object sender, EventArgs e)
		{
			// The index is at least 1 after the increment, so this line always disables the form
			// while the user data refreshes.
			int jobIndex = ++jobs;
			Enabled = jobIndex <= 0;
			GetUserDAO getUserDAO = new GetUserDAO();
			await getUserDAO.Refresh();
			double prevPvpRating = ShareCode.currentUserData.pvpRating;
			double expRating = ShareCode.currentUserData.expRating;
			long lastPlayed = ShareCode.currentUserData.lastPlayed;
			// Replaces the stored expRating with the value CalcExpRating derives from it and the
			// last play time; the label below shows pvpRating instead, cut to an integer by the
			// cast.
			ShareCode.currentUserData.expRating = getUserDAO.CalcExpRating(expRating, lastPlayed);
			int matched = ShareCode.currentUserData.pvpMatched;
			int level = getUserDAO.GetPvpRatingLevel(prevPvpRating, matched);
			// The level picks a colour code from PVP_RATING_COLORS, which is turned into an opaque
			// colour for the label.
			int colorCode = ShareCode.PVP_RATING_COLORS[level];
			LblWelcome.Text = string.Format("{0}님 (Rating: {1})", ShareCode.currentUserData.nickname, (int)prevPvpRating);
			LblWelcome.ForeColor = ShareCode.ParseColorCode(255, colorCode);
			// With a room load and this refresh overlapping, jobs goes 1, 2, 1, 0, and only the
			// step to 0 enables the form.
			Enabled = --jobs <= 0;
		}

		/// <summary>
		/// 목록 갱신 버튼 클릭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnRefreshRoomList_Click(object sender, System.EventArgs e)
		{
			// Resetting the key, the list and start makes the next fetch begin at the first room
			// and number rows from 1 again.
			roomMetaList.Clear();
			afterRoomID = "";
			start = 0;
			Program.ClearRows(PnlRoomList);
			PrepareRoomList();
		}

		/// <summary>
		/// 방 만들기 버튼 클릭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnCreateRoom_Click(object sender, System.EventArgs e)
		{
			ShowCreateRoomDialog();
		}

		/// <summary>
		/// 더 불러오기 버튼 클릭
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnLoadMore_Click(object sender, System.EventArgs e)
		{
			PrepareRoomList();
		}

		/// <summary>
		/// 폼 로드 시 (로그인/회원가입 완료 후)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MultiLobbyForm_Load(object sender, EventArgs e)
		{
			roomMetaList.Clear();
			afterRoomID = "";
			PrepareRoomList();
		}

		/// <summary>
		/// 방 정보 리스트를 추가함
		/// </summary>
		private void AddRoomData()
		{
			// Only rooms added since the previous call get a view, so a load-more page appends
			// rows below those already shown.
			for (int i = start; i < roomMetaList.Count; i++)
			{
				MultiRoomMetaVO room = roomMetaList[i];
				MultiRoomView roomView = new MultiRoomView();
				// AutoScrollPosition.Y is zero or negative, so rows land in line with a scrolled
				// panel; with a height of 60, index 12 and a 100 pixel scroll, Top is 720 - 100 =
				// 620.
				roomView.Top = roomView.Height * i + PnlRoomList.AutoScrollPosition.Y;
				roomView.SetRoomData(i + 1, room);
				// A leader missing from the cache keeps the view's default leader display.
				if (userInfos.ContainsKey(room.LeaderID))
				{
					MultiUserInfo leaderInfo = userInfos[room.LeaderID];
					roomView.SetLeader(leaderInfo.Nickname, leaderInfo.ColorCode);
				}
				roomView.EnterRoom += EnterRoom;
				PnlRoomList.Controls.Add(roomView);
			}
			start = roomMetaList.Count;
		}

		/// <summary>
		/// 방 만들기 다이얼로그를 띄움
		/// </summary>
		private async void ShowCreateRoomDialog()
		{
			MultiCreateRoomForm createRoomForm = new MultiCreateRoomForm();
			createRoomForm.ShowDialog();
			// Only a dialog that reports a finished creation leads to the room being written and
			// opened; cancelling just disposes the dialog.
			if (createRoomForm.CreateDone())
			{
				// The room ID has to be in MultiPlayIntent before MultiRoomForm is created.
				MultiShareCode.MultiPlayIntent.RoomID = await CreateRoom(createRoomForm);
				ShareCode.formList.Push(this);
				Hide();
				MultiRoomForm roomForm = new MultiRoomForm();
				roomForm.Show();
			}
			// Mono's finalizer of an undisposed dialog lays out the message boxes it owns and can crash.
			createRoomForm.Dispose();
		}

		/// <summary>
		/// 새로운 방 추가하기
		/// </summary>
		/// <param name="createForm">방 정보 입력 폼</param>
		private async Task<string> CreateRoom(MultiCreateRoomForm createForm)
		{
			// 방 정보 전송하기
			MultiRoomMetaFireVO roomMetaFire = new MultiRoomMetaFireVO();
            var roomData = new MultiRoomMetaFireVO.RoomDataFire();
			roomMetaFire.roomData = roomData;
			roomData.roomName = createForm.GetRoomName();
			roomData.maxUser = createForm.GetMaxUsers();
			// Only a hash is stored, and an empty password gives null.
			roomData.password = GetPasswordHash(createForm.GetRoomPassword());
			roomData.leader = ShareCode.authUser.LocalId;
			roomData.playing = false;
			// The key is generated locally, so the ID is known without reading the write back.
			string roomID = FirebaseKeyGenerator.Next();
			// PutAsync writes the whole object at matches/roomID; the room is stored with no users
			// entry.
			await ShareCode.dbClient
				.Child("matches")
				.Child(roomID)
				.PutAsync(roomMetaFire);
			return roomID;
		}

        /// <summary>
        /// Hashes the UTF-8 bytes with SHA-1, hashes that 20-byte digest again, and returns it as
        /// 40 hex characters; null or empty input returns null.
        /// </summary>
        internal static string GetPasswordHash(string password)
        {
            if (string.IsNullOrEmpty(password))
            {
                return null;
            }
            MessageDigest digest = MessageDigest.getInstance("SHA1");
            return ConvertToHash(digest.digest(digest.digest(Encoding.UTF8.GetBytes(password))));
        }

        private static string ConvertToHash(byte[] hash)
        {
            string hashStr = "";
            foreach (byte b in hash)
            {
                // Each byte becomes two uppercase hex digits, for example 10 gives "0A".
                hashStr += string.Format("{0:X2}", b);
            }
            return hashStr;
        }

		/// <summary>
		/// 방 검색 필터 적용해서 방검색 하기
		/// </summary>
		private async void PrepareRoomList()
		{
			int jobIndex = ++jobs;
			Enabled = jobIndex <= 0;
            // Keys compare as strings, so appending "0" puts the start just after the last key
            // shown and that room is not fetched again; each page holds at most ten rooms.
            IReadOnlyCollection<FirebaseObject<MultiRoomMetaFireVO>> rooms = await ShareCode.dbClient
                .Child("matches")
                .OrderByKey()
                .StartAt(afterRoomID + "0")
                .LimitToFirst(10)
                .OnceAsync<MultiRoomMetaFireVO>();
            foreach (FirebaseObject<MultiRoomMetaFireVO> room in rooms)
            {
                MultiRoomMetaFireVO roomMeta = room.Object;
                // The key advances for every room returned, including ones skipped below, so the
                // next page starts after all of them.
                afterRoomID = room.Key;
                if (roomMeta.roomData != null)
                {
                    MultiRoomMetaFireVO.RoomDataFire roomData = roomMeta.roomData;
                    if (roomData != null)
                    {
                        foreach (KeyValuePair<string, MultiUserFireVO> user in roomData.users)
                        {
                            string userID = user.Key;
                            // Members are fetched one after another, and a user already cached is
                            // overwritten with fresh data.
                            MultiUserInfo userInfo = await GetUserData(userID);
                            if (userInfos.ContainsKey(userID))
                            {
                                userInfos[userID] = userInfo;
                            }
                            else
                            {
                                userInfos.Add(userID, userInfo);
                            }
                        }
                        string leaderID = roomData.leader;
                        MultiRoomMetaVO roomVO = new MultiRoomMetaVO()
                        {
                            RoomID = room.Key,
                            RoomName = roomData.roomName,
                            MaxUsers = roomData.maxUser,
                            Playing = roomData.playing,
                            CurrentUsers = roomData.users.Count,
                            LeaderID = leaderID,
                            Password = roomData.password,
                        };
                        roomMetaList.Add(roomVO);
                    }
                }
            }
			// Rows are added only after every room and member on the page has loaded.
			AddRoomData();
			Enabled = --jobs <= 0;
		}

        /// <summary>
        /// 방에 입장함
        /// </summary>
        /// <param name="roomID">방 ID</param>
		private void EnterRoom(string roomID)
		{
			// The room ID has to be set before MultiRoomForm is created, and this form is pushed
			// so closing the room can return here.
			MultiShareCode.MultiPlayIntent.RoomID = roomID;
			ShareCode.formList.Push(this);
			Hide();
			MultiRoomForm roomForm = new MultiRoomForm();
			roomForm.Show();
		}

		private async Task<MultiUserInfo> GetUserData(string userID)
		{
            UserReadVO userData = await ShareCode.dbClient
                .Child("users")
                .Child(userID)
                .OnceSingleAsync<UserReadVO>();
			// A user with no record counts as rating 0 with no matches and gets a null nickname.
			double eloRating = userData != null ? userData.pvpRating : 0;
            int matched = userData != null ? userData.pvpMatched : 0;
			int level = new GetUserDAO().GetPvpRatingLevel(eloRating, matched);
			int colorCode = ShareCode.PVP_RATING_COLORS[level];
			return new MultiUserInfo
            {
				Nickname = userData != null ? userData.nickname : null,
				ColorCode = colorCode,
			};
		}

		private void BtnRankingMultiRating_Click(object sender, EventArgs e)
		{
			// Pushed so that closing the ranking form shows this lobby again.
			ShareCode.formList.Push(this);
			Hide();
			RankingMultiRatingForm ratingForm = new RankingMultiRatingForm();
			ratingForm.Show();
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
		/// Besides building the controls, this wires the Load, Activated and FormClosing handlers
		/// and the three button clicks.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiLobbyForm));
			this.LblTitle = new Label();
			this.PnlRoomList = new Panel();
			this.BtnRefreshRoomList = new Button();
			this.BtnLoadMore = new Button();
			this.PnlMultiButtons = new TableLayoutPanel();
			this.BtnCreateRoom = new Button();
			this.BtnRankingMultiRating = new Button();
			this.LblWelcome = new Label();
			this.PnlMultiButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// LblTitle
			// 
			this.LblTitle.BackColor = Color.DeepPink;
			this.LblTitle.Dock = DockStyle.Top;
			this.LblTitle.Font = new Font("맑은 고딕", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
			this.LblTitle.ForeColor = Color.White;
			this.LblTitle.Location = new Point(0, 0);
			this.LblTitle.Name = "LblTitle";
			this.LblTitle.Size = new Size(1008, 64);
			this.LblTitle.TabIndex = 0;
			this.LblTitle.Text = "멀티플레이";
			this.LblTitle.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// PnlRoomList
			// 
			this.PnlRoomList.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.PnlRoomList.AutoScroll = true;
			this.PnlRoomList.Location = new Point(12, 240);
			this.PnlRoomList.Name = "PnlRoomList";
			this.PnlRoomList.Size = new Size(984, 420);
			this.PnlRoomList.TabIndex = 3;
			// 
			// BtnRefreshRoomList
			// 
			this.BtnRefreshRoomList.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
			| AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.BtnRefreshRoomList.Location = new Point(331, 3);
			this.BtnRefreshRoomList.Name = "BtnRefreshRoomList";
			this.BtnRefreshRoomList.Size = new Size(322, 54);
			this.BtnRefreshRoomList.TabIndex = 2;
			this.BtnRefreshRoomList.Text = "목록 갱신";
			this.BtnRefreshRoomList.UseVisualStyleBackColor = true;
			this.BtnRefreshRoomList.Click += new EventHandler(this.BtnRefreshRoomList_Click);
			// 
			// BtnLoadMore
			// 
			this.BtnLoadMore.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.BtnLoadMore.Location = new Point(12, 680);
			this.BtnLoadMore.Name = "BtnLoadMore";
			this.BtnLoadMore.Size = new Size(984, 60);
			this.BtnLoadMore.TabIndex = 2;
			this.BtnLoadMore.Text = "더 불러오기";
			this.BtnLoadMore.UseVisualStyleBackColor = true;
			this.BtnLoadMore.Click += new EventHandler(this.BtnLoadMore_Click);
			// 
			// PnlMultiButtons
			// 
			this.PnlMultiButtons.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.PnlMultiButtons.ColumnCount = 3;
			this.PnlMultiButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.PnlMultiButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.PnlMultiButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
			this.PnlMultiButtons.Controls.Add(this.BtnCreateRoom, 0, 0);
			this.PnlMultiButtons.Controls.Add(this.BtnRankingMultiRating, 2, 0);
			this.PnlMultiButtons.Controls.Add(this.BtnRefreshRoomList, 1, 0);
			this.PnlMultiButtons.Location = new Point(12, 160);
			this.PnlMultiButtons.Name = "PnlMultiButtons";
			this.PnlMultiButtons.RowCount = 1;
			this.PnlMultiButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			this.PnlMultiButtons.Size = new Size(984, 60);
			this.PnlMultiButtons.TabIndex = 1;
			// 
			// BtnCreateRoom
			// 
			this.BtnCreateRoom.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
			| AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.BtnCreateRoom.Location = new Point(3, 3);
			this.BtnCreateRoom.Name = "BtnCreateRoom";
			this.BtnCreateRoom.Size = new Size(322, 54);
			this.BtnCreateRoom.TabIndex = 1;
			this.BtnCreateRoom.Text = "방 만들기";
			this.BtnCreateRoom.UseVisualStyleBackColor = true;
			this.BtnCreateRoom.Click += new EventHandler(this.BtnCreateRoom_Click);
			// 
			// BtnRankingMultiRating
			// 
			this.BtnRankingMultiRating.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
			| AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.BtnRankingMultiRating.Location = new Point(659, 3);
			this.BtnRankingMultiRating.Name = "BtnRankingMultiRating";
			this.BtnRankingMultiRating.Size = new Size(322, 54);
			this.BtnRankingMultiRating.TabIndex = 3;
			this.BtnRankingMultiRating.Text = "Rating 순위";
			this.BtnRankingMultiRating.UseVisualStyleBackColor = true;
			this.BtnRankingMultiRating.Click += new EventHandler(this.BtnRankingMultiRating_Click);
			// 
			// LblWelcome
			// 
			this.LblWelcome.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
			| AnchorStyles.Right)));
			this.LblWelcome.Font = new Font("맑은 고딕", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
			this.LblWelcome.ForeColor = Color.Black;
			this.LblWelcome.Location = new Point(12, 80);
			this.LblWelcome.Name = "LblWelcome";
			this.LblWelcome.Size = new Size(984, 60);
			this.LblWelcome.TabIndex = 0;
			// 
			// MultiLobbyForm
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Azure;
			this.ClientSize = new Size(1008, 761);
			this.Controls.Add(this.LblWelcome);
			this.Controls.Add(this.PnlMultiButtons);
			this.Controls.Add(this.BtnLoadMore);
			this.Controls.Add(this.PnlRoomList);
			this.Controls.Add(this.LblTitle);
			this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MaximumSize = new Size(1024, 800);
			this.MinimumSize = new Size(1024, 800);
			this.Name = "MultiLobbyForm";
			this.Text = "스도쿠 16 퍼즐";
			this.Activated += new EventHandler(this.MultiLobbyForm_Activated);
			this.FormClosing += new FormClosingEventHandler(this.MultiLobbyForm_FormClosing);
			this.Load += new EventHandler(this.MultiLobbyForm_Load);
			this.PnlMultiButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Cached display data for one user, shown next to the leader of each room.
        /// </summary>
        private class MultiUserInfo
        {
			internal string Nickname { get; set; }

			internal int ColorCode { get; set; }
        }
	}
}
