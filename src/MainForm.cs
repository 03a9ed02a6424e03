using Firebase.Database.Query;
using Sudoku16App.DAO;
using Sudoku16App.VO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Sudoku16App
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 새 스도쿠, AI 대전 등을 시작하려 할 때,
        /// 선택되어 있는 이 값의 "SudokuName"을 간편하게 알 수 있다.
        /// </summary>
        private int selectedSudoku;

        /// <summary>
        /// CmbSudokuType에 항목으로 추가되어 있는 모든 스도쿠 타입의 리스트이다.
        /// </summary>
        private readonly List<SudokuType> sList = new List<SudokuType>();
        public MainForm()
        {
            InitializeComponent();
            Program.InitializeFormDesign(this, 9f);
            // Must run after InitializeComponent, because it overrides fonts and colours the
            // designer assigned.
            SetControlsFont();
            SetControlsDesign();

            /* 초기화 */
            foreach (SudokuType st in ShareCode.sTypes.STypes.Values)
            {
                // Items are added to sList and CmbSudokuType in the same order, so a combo index
                // is also an sList index.
                sList.Add(st);
                CmbSudokuType.Items.Add(st.SudokuName);
            }
        }

        /// <summary>
        /// 모든 컨트롤에 대해 폰트를 설정한다.
        /// </summary>
        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18f, FontStyle.Bold);
            LblWelcome.Font = Program.GetFont(12f, FontStyle.Bold);
            LblExpPer.Font = Program.GetFont(12f);
            LblEnjoyAlone.Font = Program.GetFont(12f, FontStyle.Bold);
            LblEnjoyTogether.Font = Program.GetFont(12f, FontStyle.Bold);
            LblSettings.Font = Program.GetFont(12f, FontStyle.Bold);
        }

        /// <summary>
        /// 모든 컨트롤에 대해 디자인을 설정한다.
        /// </summary>
        private void SetControlsDesign()
        {
            BtnNewSudoku.BackColor = Color.PaleGreen;
            BtnLoadSudoku.BackColor = Color.PaleGreen;
            BtnAIBattle.BackColor = Color.PaleGreen;
            BtnRankingScore.BackColor = Color.Violet;
            BtnRankingTotalExp.BackColor = Color.Violet;
            BtnRankingExpRating.BackColor = Color.Violet;
            BtnMultiPlay.BackColor = Color.SkyBlue;
            BtnSettings.BackColor = Color.Orange;
            BtnProgramAbout.BackColor = Color.Orange;
            BtnHelp.BackColor = Color.Orange;
        }

        /// <summary>
        /// 알림이나 질문 메시지를 출력한다.
        /// </summary>
        private DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 주의 메시지를 출력한다. 이것은 "뭐 잘못해서 어떤 주의를 알려줄 때" 사용하며
        /// "문제 발생"을 알리는 것은 아니다.
        /// </summary>
        private DialogResult ShowNoticeWarningMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 정보 메시지를 출력한다.
        /// </summary>
        private DialogResult ShowNoticeInfoMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 윈도우의 닫기 버튼을 눌러 창을 닫을 때 실행된다.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any answer other than Yes keeps the form open. Yes logs the user out and shows the
            // form that pushed itself before opening this one.
            if (ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요?") != DialogResult.Yes)
            {
                e.Cancel = true;    // 윈도우 닫기를 취소한다.
            }
            else
            {
                // Both session values are cleared before the previous form is shown, so that form
                // sees no logged-in user.
                ShareCode.currentUserData = null;   // 현재 로그인 되어 있는 사용자의 정보를 초기화한다.
                ShareCode.authUser = null;  // 인증된 사용자 정보를 초기화한다.

                // 이전 화면을 보여준다.
                if (ShareCode.formList.Count > 0)
                {
                    ShareCode.formList.Pop().Show();
                }
            }
        }

        /// <summary>
        /// 새로운 스도쿠 시작 버튼을 누르면 실행된다.
        /// </summary>
        private void BtnNewSudoku_Click(object sender, EventArgs e)
        {
            // Falls back to the first type when the stored index is past the list end. It still
            // throws if sList is empty. selectedSudoku is 0 until the combo box reports a choice.
            ShareCode.SudokuIntent.SelectedSudoku
                = selectedSudoku < sList.Count ? sList[selectedSudoku] : sList[0];
            // The form pushes itself before hiding, so the opened form can Pop and Show it again
            // when it closes.
            ShareCode.formList.Push(this);
            this.Hide();
            new SudokuPlayForm().Show();
        }

        /// <summary>
        /// 프로그램 정보 버튼을 누르면 실행된다.
        /// </summary>
        private void BtnProgramAbout_Click(object sender, EventArgs e)
        {
            // The about page is stored encrypted in the resources. It is decrypted first and then
            // decoded as UTF-8 HTML.
            string html = Encoding.UTF8.GetString(ShareCode.DecryptAES(Properties.Resources.AboutProgram));
            Form f = new Form()
            {
                Width = 800,
                Height = 800,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                Text = "프로그램 정보",
                Font = Program.GetFont(12f),
            };

            WebBrowser wb = new WebBrowser()
            {
                Top = 0,
                Left = 0,
                Size = f.ClientSize,
                DocumentText = html
            };
            f.Controls.Add(wb);

            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// 도움말 버튼을 누르면 실행된다.
        /// </summary>
        private void BtnHelp_Click(object sender, EventArgs e)
        {
            ShareCode.formList.Push(this);
            this.Hide();
            new HelpMenuForm().Show();
        }

        /// <summary>
        /// 환경설정 버튼을 누르면 실행된다.
        /// </summary>
        private void BtnSettings_Click(object sender, EventArgs e)
        {
            ShareCode.formList.Push(this);
            this.Hide();
            new SudokuSettingsForm().Show();
        }

        /// <summary>
        /// 저장된 스도쿠 불러오기 버튼을 누르면 실행된다.
        /// </summary>
        private void BtnLoadSudoku_Click(object sender, EventArgs e)
        {
            // 로그인 되어있지 않다면 실행되지 않는다.
            if (ShareCode.authUser == null)
            {
                ShowNoticeWarningMessageBox("사용자 로그인이 필요한 기능입니다.");
                return;
            }

            ShareCode.formList.Push(this);
            this.Hide();
            new SavedSudokuForm().Show();
        }

        /// <summary>
        /// 이 폼이 활성화되면 실행된다.
        /// </summary>
        private async void MainForm_Activated(object sender, EventArgs e)
        {
            // 로그인한 사용자가 없다면 Guest 모드로 설정한다.
            if (ShareCode.authUser == null)
            {
                // Guest mode skips every server call and the attendance reward. LblExpPer keeps
                // its designer text.
                LblWelcome.Text = "Guest 모드입니다.";
                return;
            }

            // The form is disabled while the refresh, rating update and attendance reward are
            // awaited, so no button can start navigation mid-update, and an activation meanwhile
            // does not run them a second time (the reward would be given twice).
            if (!Enabled)
            {
                return;
            }
            Enabled = false;

            GetUserDAO getUserDAO = new GetUserDAO();
            await getUserDAO.Refresh();

            // 마지막 플레이 이후 경과 시간을 반영하여 expRating 값을 갱신한다.
            double before = ShareCode.currentUserData.expRating;
            long lastPlayed = ShareCode.currentUserData.lastPlayed;
            ShareCode.currentUserData.expRating = getUserDAO.CalcExpRating(before, lastPlayed);

            // 새로운 expRating 값으로 사용자에 대한 레벨 텍스트와 색상 코드를 표시한다.
            int level = getUserDAO.GetExpRatingLevel(ShareCode.currentUserData.expRating);
            // GetExpRatingLevel is treated as 1-based. A level of L reads EXP_RATING_LEVELS[L−1],
            // so levels outside 1..Length throw here.
            ShareCode.ExpRatingLevel ratingLevel = ShareCode.EXP_RATING_LEVELS[level - 1];

            LblWelcome.Text = $"{ShareCode.currentUserData.nickname} ({ratingLevel.LevelText})님 환영합니다.";
            LblWelcome.ForeColor = ShareCode.ParseColorCode(255, ratingLevel.ColorCode);

            // 누적 경험치에 대한 레벨과 레벨 내 경험치 퍼센트, 색상 코드를 표시한다.
            GetUserDAO.ExpPerResult result = getUserDAO.GetLevelExp(null);
            // ExpPer is a fraction. For example, 0.4567 is shown as "45.67%".
            LblExpPer.Text = $"레벨 {result.Level} (EXP {result.ExpPer*100:F2}%)";
            LblExpPer.ForeColor = ShareCode.ParseColorCode(255, result.ColorCode);

            await CheckAttendReward();

            Enabled = true;
        }

        /// <summary>
        /// 출석 체크 보상 여부를 확인하고 지급한다.
        /// </summary>
        private async Task CheckAttendReward()
        {
            if (ShareCode.authUser != null)
            {
                long networkNow = ShareCode.GetNetworkTime();
                long lastAttended = ShareCode.currentUserData.lastAttended;

                DateTimeOffset now = DateTimeOffset.FromUnixTimeMilliseconds(networkNow);
                // Builds the start of today as midnight of the local calendar date at a fixed
                // +09:00 offset. For local date D, this is D 00:00+09:00, which is D−1 15:00 UTC.
                // The reward boundary is that instant, not the exact moment of the last
                // attendance.
                long nowDateMs = new DateTimeOffset(now.LocalDateTime.Date.Ticks, TimeSpan.FromHours(9)).ToUnixTimeMilliseconds();

                // A lastAttended of 0 always qualifies. Once RewardAttend stores a fresh network
                // time, which is at or after nowDateMs, this check fails for the rest of that day,
                // even though Activated runs on every activation.
                if (lastAttended < nowDateMs)
                {
                    // 출석 보상 지급
                    await RewardAttend();

                    ShowNoticeInfoMessageBox("출석 보상으로 힌트 사용권 2개가 지급되었습니다.");
                }
            }
        }

        /// <summary>
        /// 출석 보상으로 힌트 사용권을 지급한다.
        /// </summary>
        private async Task RewardAttend()
        {
            // 아이템 취득 내역 데이터를 추가한다
            string userID = ShareCode.authUser.LocalId;
            UserWriteVO writeVO = new UserWriteVO(ShareCode.currentUserData);

            ItemHistoryFireVO historyFireVO = new ItemHistoryFireVO
            {
                userID = userID,
                itemName = "HintCoupon",
                amount = 2,
                details = "AttendReward"
            };

            // FirebaseKeyGenerator keys are time-ordered, so history entries sort by creation.
            var historyKey = Firebase.Database.FirebaseKeyGenerator.Next();

            await ShareCode.dbClient
                .Child("itemHistories")
                .Child(historyKey)
                .PutAsync(historyFireVO);

            // 버프 아이템 보유 개수를 갱신한다.
            writeVO.hintCoupon += 2;

            // 마지막 출첵 시각을 갱신한다
            writeVO.lastAttended = ShareCode.GetNetworkTime();

            // 서버에 갱신한다
            await ShareCode.dbClient
                .Child("users")
                .Child(userID)
                .PutAsync(writeVO);

            // 현재 보관 상태도 갱신한다.
            ShareCode.currentUserData.hintCoupon = writeVO.hintCoupon;
            ShareCode.currentUserData.lastAttended = writeVO.lastAttended;
        }

        /// <summary>
        /// Unlike loading, rankings and multiplayer, AI battle does not require a login.
        /// </summary>
        private void BtnAIBattle_Click(object sender, EventArgs e)
        {
            ShareCode.AIBattleDifficulty diff
                = new AIBattleDiffDialogPrompt().ShowDialog();

            // NONE means the dialog was cancelled or closed, or confirmed with no level checked,
            // so nothing is opened.
            if (diff != ShareCode.AIBattleDifficulty.NONE)
            {
                // Uses the same fallback as BtnNewSudoku_Click, so both modes start with the same
                // type for the same selection.
                ShareCode.AIBattleIntent.SelectedSudoku =
                    selectedSudoku < sList.Count ? sList[selectedSudoku] : sList[0];
                ShareCode.AIBattleIntent.Difficulty = diff;

                ShareCode.formList.Push(this);
                this.Hide();
                new AIBattlePlayForm().Show();
            }
        }

        /// <summary>
        /// 랭킹 (단판 점수) 버튼을 누르면 실행된다.
        /// </summary>
        private void BtnRankingScore_Click(object sender, EventArgs e)
        {
            // 로그인 되어있지 않다면 실행되지 않는다.
            if (ShareCode.authUser == null)
            {
                ShowNoticeWarningMessageBox("사용자 로그인이 필요한 기능입니다.");
                return;
            }

            // 랭킹 화면으로 넘어간다.
            ShareCode.formList.Push(this);
            this.Hide();
            new RankingScoreForm().Show();
        }

        /// <summary>
        /// 랭킹 (누적 경험치) 버튼을 누르면 실행된다.
        /// </summary>
        private void BtnRankingTotalExp_Click(object sender, EventArgs e)
        {
            // 로그인 되어있지 않다면 실행되지 않는다.
            if (ShareCode.authUser == null)
            {
                ShowNoticeWarningMessageBox("사용자 로그인이 필요한 기능입니다.");
                return;
            }

            // 랭킹 화면으로 넘어간다.
            ShareCode.formList.Push(this);
            this.Hide();
            new RankingTotalExpForm().Show();
        }

        /// <summary>
        /// 랭킹 (사용자 등급) 버튼을 누르면 실행된다.
        /// </summary>
        private void BtnRankingExpRating_Click(object sender, EventArgs e)
        {
            // 로그인 되어있지 않다면 실행되지 않는다.
            if (ShareCode.authUser == null)
            {
                ShowNoticeWarningMessageBox("사용자 로그인이 필요한 기능입니다.");
                return;
            }

            // 랭킹 화면으로 넘어간다.
            ShareCode.formList.Push(this);
            this.Hide();
            new RankingExpRatingForm().Show();
        }

        /// <summary>
        /// 멀티 플레이 버튼을 누르면 실행된다.
        /// </summary>
        private void BtnMultiPlay_Click(object sender, EventArgs e)
        {
            // 로그인 되어있지 않다면 실행되지 않는다.
            if (ShareCode.authUser == null)
            {
                ShowNoticeWarningMessageBox("사용자 로그인이 필요한 기능입니다.");
                return;
            }

            ShareCode.formList.Push(this);
            this.Hide();
            new MultiLobbyForm().Show();
        }

        /// <summary>
        /// 스도쿠 종류 콤보 박스에서 값이 변경되면 실행된다.
        /// </summary>
        private void CmbSudokuType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = CmbSudokuType.SelectedIndex;
            // SelectedIndex is −1 when the selection is cleared. The last valid index is kept in
            // that case.
            if (idx >= 0)
            {
                selectedSudoku = idx;
            }
        }

        /// <summary>
        /// AI 대전의 난이도를 선택하는 대화 상자이다.
        /// "new AIBattleDiffDialogPrompt().ShowDialog()"을 사용하여 실행할 수 있다.
        /// </summary>
        private class AIBattleDiffDialogPrompt
        {
            /// <summary>
            /// Returns NONE unless the dialog ends with OK and one of the three radio buttons is
            /// checked.
            /// </summary>
            public ShareCode.AIBattleDifficulty ShowDialog()
            {
                Form prompt = new Form()
                {
                    Width = 500,
                    Height = 320,
                    FormBorderStyle = FormBorderStyle.FixedDialog,
                    Text = "난이도 선택",
                    Font = Program.GetFont(12f),
                };
                Label textLabel = new Label()
                {
                    Left = 50,
                    Top = 20,
                    Width = 400,
                    Text = "AI 대전의 난이도를 선택해주세요."
                };
                Panel selectpanel = new Panel()
                {
                    Left = 50,
                    Top = 70,
                    Width = 400,
                    Height = 120
                };

                RadioButton radioEasy = new RadioButton()
                {
                    Left = 0,
                    Top = 0,
                    Width = 400,
                    Text = "1단계 (공격 속도 느림)"
                };
                RadioButton radioMedium = new RadioButton()
                {
                    Left = 0,
                    Top = 40,
                    Width = 400,
                    Text = "2단계 (공격 속도 보통)"
                };
                RadioButton radioHard = new RadioButton()
                {
                    Left = 0,
                    Top = 80,
                    Width = 400,
                    Text = "3단계 (공격 속도 빠름)"
                };

                Button confirmation = new Button()
                {
                    Text = "확인",
                    Left = 240,
                    Width = 100,
                    Height = 40,
                    Top = 200,
                    DialogResult = DialogResult.OK
                };
                Button cancel = new Button()
                {
                    Text = "취소",
                    Left = 350,
                    Width = 100,
                    Height = 40,
                    Top = 200,
                    DialogResult = DialogResult.Cancel
                };

                // The OK button already has a DialogResult, and Close ends the modal loop with
                // that result.
                confirmation.Click += (sender, e) => { prompt.Close(); };

                // The three radio buttons share a panel, which makes them one mutually exclusive
                // group.
                selectpanel.Controls.Add(radioEasy);
                selectpanel.Controls.Add(radioMedium);
                selectpanel.Controls.Add(radioHard);
                prompt.Controls.Add(selectpanel);
                prompt.Controls.Add(confirmation);
                prompt.Controls.Add(cancel);
                prompt.Controls.Add(textLabel);
                // Enter confirms. When no level is checked, confirming still yields NONE.
                prompt.AcceptButton = confirmation;

                DialogResult answer = prompt.ShowDialog();
                // The radio buttons keep their Checked state after the dialog is disposed.
                prompt.Dispose();
                if (answer == DialogResult.OK)
                {
                    if (radioEasy.Checked)
                    {
                        return ShareCode.AIBattleDifficulty.EASY;
                    }
                    else if (radioMedium.Checked)
                    {
                        return ShareCode.AIBattleDifficulty.MEDIUM;
                    }
                    else if (radioHard.Checked)
                    {
                        return ShareCode.AIBattleDifficulty.HARD;
                    }
                }

                return ShareCode.AIBattleDifficulty.NONE;
            }
        }
    }
}
