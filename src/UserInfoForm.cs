/*
 * Shows one user's profile. The ID overload reads that user's record under "users" from the shared
 * database client and passes it to the record overload. The record overload decodes the profile
 * picture, works out the level, tier and PvP colours through GetUserDAO, and fills the table
 * labels.
 */
using Firebase.Database;
using Firebase.Database.Query;
using Sudoku16App.DAO;
using Sudoku16App.VO;
using System;
using System.IO;
using System.Windows.Forms;

namespace Sudoku16App
{
    /// <summary>
    /// 사용자 정보 창을 담당하는 클래스
    /// </summary>
    public partial class UserInfoForm : Form
    {
        // 생성자
        public UserInfoForm()
        {
            InitializeComponent();
            Program.InitializeFormDesign(this, 12);
            // Runs after InitializeComponent, because the labels it restyles are created there.
            SetControlsFont();
        }

        // 컨트롤의 폰트 지정
        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18, System.Drawing.FontStyle.Bold);
            LblNickname.Font = Program.GetFont(12, System.Drawing.FontStyle.Bold);
            LblMultiRating.Font = Program.GetFont(12, System.Drawing.FontStyle.Bold);
        }

        /// <summary>
        /// 사용자 ID로 정보 조회
        /// </summary>
        /// <param name="userID">사용자 ID</param>
        public async void SetUser(string userID)
        {
            // Because the method is async void, callers cannot await it, and the labels change
            // only once this read completes.
            UserReadVO data = await ShareCode.dbClient
                .Child("users")
                .Child(userID)
                .OnceSingleAsync<UserReadVO>();
            SetUser(data);
        }

        /// <summary>
        /// 얻은 정보를 화면에 적용하는 함수
        /// </summary>
        /// <param name="user">사용자 정보</param>
        public void SetUser(UserReadVO user)
        {
            if (user == null) return;
            // A missing picture becomes an empty byte stream. FromStream fails on it, the empty
            // catch swallows that, and the picture box is cleared to null.
            MemoryStream ms = new MemoryStream(Convert.FromBase64String(user.profileImage ?? ""));
            System.Drawing.Image profileImg = null;
            try
            {
                profileImg = System.Drawing.Image.FromStream(ms);
            } catch (Exception) { }
            GetUserDAO getUserDAO = new GetUserDAO();
            // 경험치 계층 등급과 경험치 정보 객체
            int rankLevel = getUserDAO.GetExpRatingLevel(getUserDAO.CalcExpRating(user.expRating, user.lastPlayed));
            // The tier level is one-based, so level 1 maps to index 0.
            ShareCode.ExpRatingLevel rankObject = ShareCode.EXP_RATING_LEVELS[rankLevel - 1];
            GetUserDAO.ExpPerResult levelObject = getUserDAO.GetLevelExp(user.totalExp);
            // 멀티 등급 색상
            int colorCode = ShareCode.PVP_RATING_COLORS[getUserDAO.GetPvpRatingLevel(user.pvpRating, user.pvpMatched)];
            System.Drawing.Color pvpRatingColor = ShareCode.ParseColorCode(255, colorCode);
            System.Drawing.Color rankColor = ShareCode.ParseColorCode(255, rankObject.ColorCode);
            // 컨트롤에 데이터 바인딩
            PicProfileImage.Image = profileImg;
            LblNickname.Text = user.nickname;
            // ExpPer is a fraction, so 0.4567 shows as "45.67%".
            LblTotalExp.Text = $"레벨 {levelObject.Level} (EXP {levelObject.ExpPer * 100:F2}%)";
            LblExpRating.Text = rankObject.LevelText;
            // The cast drops any fraction, so 1523.9 shows as 1523.
            LblMultiRating.Text = $"{(int)user.pvpRating}";
            LblComment.Text = user.comment;
            // 텍스트 색상 바인딩
            LblNickname.ForeColor = rankColor;
            LblTotalExp.ForeColor = ShareCode.ParseColorCode(255, levelObject.ColorCode);
            LblMultiRating.ForeColor = pvpRatingColor;
        }
    }
}
