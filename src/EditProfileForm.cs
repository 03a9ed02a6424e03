/*
 * Lets the signed-in user edit their nickname, introduction text and profile image, then writes
 * the whole user record back to the Firebase database. The form starts from the shared
 * ShareCode.currentUserData and ShareCode.authUser. It keeps the image being edited as a base64
 * string in profileImageEncoded and copies edits into the shared record only when saving. Picking,
 * restoring and removing an image change only that string and the preview. Nothing reaches the
 * database until BtnSave_Click passes its checks and the user confirms, and the done flag lets a
 * saved form close without the discard prompt.
 */
using Firebase.Database.Query;
using Sudoku16App.VO;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace Sudoku16App
{
    public partial class EditProfileForm : Form
    {
        /// <summary>
        /// A null value means there is no image, and that null is what gets written as profileImage
        /// on save.
        /// </summary>
        private string profileImageEncoded; // 수정중인 프로필 이미지 (base64로 인코딩됨)
        private bool done; // 프로필 정보가 저장된 경우에만 true로 변경됨

        /// <summary>
        /// InitProfileData has to run before LoadProfileData, because LoadProfileData decodes
        /// profileImageEncoded for the preview.
        /// </summary>
        public EditProfileForm()
        {
            InitializeComponent();
            Program.InitializeFormDesign(this, 12f);

            SetControlsFont();  // 특정 컨트롤의 글꼴 변경
            SetControlsDesign(); // 버튼 디자인 설정
            InitProfileData();    // 프로필 이미지 데이터 초기화
            LoadProfileData();    // 프로필 데이터 불러오기
        }

        // 특정 컨트롤의 글꼴 변경
        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18, FontStyle.Bold);
            LblWarning.Font = Program.GetFont(12, FontStyle.Bold);
            LblUserID.Font = Program.GetFont(12, FontStyle.Bold);
            LblEmail.Font = Program.GetFont(12, FontStyle.Bold);
            LblProfileImageInfo.Font = Program.GetFont(12, FontStyle.Bold);
        }

        // 버튼 배경색 설정
        private void SetControlsDesign()
        {
            BtnProfileImage.BackColor = Color.Pink;
            BtnRestoreProfileImage.BackColor = Color.Orange;
            BtnRemoveProfileImage.BackColor = Color.Orange;
            BtnSave.BackColor = Color.SkyBlue;
            BtnCopyUID.BackColor = Color.PaleGreen;
        }

        private void ShowNoticeWarningMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void ShowNoticeInfoMessageBox(string message)
        {
            MessageBox.Show(message, "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        // 프로필 이미지 데이터 초기화
        private void InitProfileData()
        {
            // Taken from the shared record, so BtnRestoreProfileImage_Click can later return to
            // exactly this value.
            profileImageEncoded = ShareCode.currentUserData.profileImage;
        }

        // 프로필 데이터 불러오기
        private void LoadProfileData()
        {
            PicProfileImage.Image = LoadProfileImage(profileImageEncoded);

            LblUserID.Text = ShareCode.authUser.LocalId;
            LblEmail.Text = ShareCode.authUser.Email;
            TxtNickname.Text = ShareCode.currentUserData.nickname;
            TxtComment.Text = ShareCode.currentUserData.comment;
        }

        // base64로 인코딩된 프로필 이미지를 이미지로 변환 시도
        private Image LoadProfileImage(string encoded)
        {
            try
            {
                // A null string becomes an empty one, which decodes to no bytes. Reading an image
                // from that throws, as do bad base64 and unreadable image data, and each of these
                // returns null and leaves the PictureBox empty.
                return Image.FromStream(new MemoryStream(Convert.FromBase64String(encoded ?? "")));
            }
            catch (Exception) { }
            return null;
        }

        private void BtnProfileImage_Click(object sender, EventArgs e)
        {
            OpenProfileImageDialog.ShowDialog();
        }

        // 파일 선택에 성공하면 이미지 압축 실행
        private void OpenProfileImageDialog_FileOk(object sender, CancelEventArgs e)
        {
            // FileOk fires only after a file was chosen, so CompressImage can open the dialog's
            // selected file directly.
            CompressImage();
        }

        // 프로필 이미지 최적화와 압축
        // 1. Bitmap으로 변환 후, PNG로 변환 (1차 최적화/압축)
        // 2. 1에서 변환된 PNG를 128×128 크기로 조절 후, 60% 화질의 JPEG로 다시 변환 (2차 최적화/압축)
        // 3. 2에서 변환된 JPEG를 base64로 인코딩 후 PictureBox에 이미지 표시
        private void CompressImage()
        {
            try
            {
                using Stream file = OpenProfileImageDialog.OpenFile();
                using Bitmap original = new Bitmap(file);

                // Sets JPEG quality to 60 on a 0–100 scale for the second encoding step.
                EncoderParameters encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 60L);

                using MemoryStream ms = new MemoryStream();
                original.Save(ms, ImageFormat.Png);
                // Read back from the start of the PNG just written.
                ms.Position = 0;

                using MemoryStream msJpg = new MemoryStream();
                using Image png = Image.FromStream(ms);
                using Bitmap small = new Bitmap(png, 128, 128);
                // The Bitmap constructor stretches the image to 128×128 without keeping its aspect
                // ratio, so a 256×128 picture ends up squeezed horizontally.
                small.Save(msJpg, GetEncoderInfo("image/jpeg"), encoderParams);

                // Assigned only after every step has succeeded, so a failed file leaves the
                // previous image string and preview as they were.
                profileImageEncoded = Convert.ToBase64String(msJpg.ToArray());

                PicProfileImage.Image = LoadProfileImage(profileImageEncoded);
            }
            catch (Exception)
            {
                ShowNoticeWarningMessageBox("이미지를 불러오지 못했습니다.");
            }
        }

        // 최적화할 이미지 타입 찾기
        private ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            foreach (ImageCodecInfo encoder in ImageCodecInfo.GetImageEncoders())
            {
                // Compares against each installed encoder's MIME type for an exact match; if none
                // matches, the method returns null.
                if (encoder.MimeType == mimeType)
                {
                    return encoder;
                }  
            }

            return null;
        }

        // 유저 닉네임 중복검사
        private async Task<bool> CheckNickname()
        {
            // Asks the database for users whose nickname equals the typed text exactly. An empty
            // result means the name is free.
            var users = await ShareCode.dbClient
                               .Child("users")
                               .OrderBy("nickname")
                               .EqualTo(TxtNickname.Text)
                               .OnceAsync<UserReadVO>();

            return users.Count == 0;
        }

        // 한글의 경우 2 Bytes, 영문의 경우 1 Bytes로 실제 바이트 수를 구함
        private int GetStringBytes(string str)
        {
            int bytes = 0;
            foreach (char c in str.ToCharArray())
            {
                ++bytes;
                // Any character above 255 counts as two bytes. So "가나" counts 4 and passes the
                // minimum, while "abc" counts 3 and is too short.
                if (c > 255)
                {
                    ++bytes;
                }
            }

            return bytes;
        }

        private void BtnRestoreProfileImage_Click(object sender, EventArgs e)
        {
            // 수정중인 내용을 불러온 내용으로 되돌림
            profileImageEncoded = ShareCode.currentUserData.profileImage;
            PicProfileImage.Image = LoadProfileImage(profileImageEncoded);
        }

        // 프로필 정보 저장
        private async void BtnSave_Click(object sender, EventArgs e)
        {
            string nickname = TxtNickname.Text; // 닉네임
            if (string.IsNullOrWhiteSpace(nickname))
            {
                ShowNoticeWarningMessageBox("닉네임을 입력해주세요.");
                return;
            }

            // The limits are in these counted bytes, not characters. Eight Korean characters make
            // 16 and pass, while 16 of them fit the text box's 16-character limit but count 32 and
            // are refused.
            int length = GetStringBytes(nickname);
            if (length < 4)
            {
                ShowNoticeWarningMessageBox("닉네임이 너무 짧습니다.");
                return;
            }
            else if (length > 16)
            {
                ShowNoticeWarningMessageBox("닉네임이 너무 깁니다.");
                return;
            }

            if (ShowNoticeQuestionMessageBox("프로필을 저장할까요?") == DialogResult.Yes)
            {
                // The previous values are kept so the catch block can put the shared record back
                // if the duplicate query or the write throws.
                string oldNickname = ShareCode.currentUserData.nickname, oldComment = ShareCode.currentUserData.comment, oldProfileImage = ShareCode.currentUserData.profileImage;
                // A duplicate returns before the shared record is touched, so nothing needs
                // restoring in that case.
                try
                {
                    // 이 부분은 닉네임이 변경되었을 때만 실행됨
                    if (nickname != ShareCode.currentUserData.nickname && !await CheckNickname())
                    {
                        ShowNoticeWarningMessageBox("닉네임이 중복되었습니다.");
                        return;
                    }

                    // The shared user data is changed before the database write, so other screens
                    // see the new values once this runs; a failed write puts the old values back.
                    ShareCode.currentUserData.nickname = nickname;
                    ShareCode.currentUserData.comment = TxtComment.Text;
                    ShareCode.currentUserData.profileImage = profileImageEncoded;
                    // PutAsync writes the whole shared record under users/LocalId, so the comment
                    // and image are saved together with the nickname.
                    await ShareCode.dbClient.Child("users").Child(ShareCode.authUser.LocalId).PutAsync(ShareCode.currentUserData);
                }
                catch (Exception)
                {
                    ShareCode.currentUserData.nickname = oldNickname;
                    ShareCode.currentUserData.comment = oldComment;
                    ShareCode.currentUserData.profileImage = oldProfileImage;
                    ShowNoticeWarningMessageBox("프로필이 저장되지 않았습니다.");
                    return;
                }

                // Set before Close so EditProfileForm_FormClosing lets the form close without
                // asking again.
                done = true;
                ShowNoticeInfoMessageBox("프로필이 저장되었습니다.");
                Close();
            }
        }

        private void BtnRemoveProfileImage_Click(object sender, EventArgs e)
        {
            // The null is kept and saved as it is. The restore button can still bring back the
            // loaded image until the profile is saved.
            profileImageEncoded = null;
            PicProfileImage.Image = null;
        }

        // 프로필 수정 전 창으로 돌아갔을 때 저장되지 않음을 알림
        private void EditProfileForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any answer other than Yes cancels the close, so unsaved edits stay on screen.
            if (!done && ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요? 변경 사항이 저장되지 않습니다.") != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
        }

        private void BtnCopyUID_Click(object sender, EventArgs e)
        {
            // The warning text asks for the user UID when contacting the developer, and this
            // copies the same LocalId shown in LblUserID.
            Clipboard.SetText(ShareCode.authUser.LocalId);
        }
    }
}
