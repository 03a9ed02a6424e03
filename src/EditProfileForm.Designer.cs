namespace Sudoku16App
{
    partial class EditProfileForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditProfileForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.PicProfileImage = new System.Windows.Forms.PictureBox();
            this.PnlUserInfoTable = new System.Windows.Forms.TableLayoutPanel();
            this.TxtComment = new System.Windows.Forms.TextBox();
            this.LblEmail = new System.Windows.Forms.Label();
            this.LblUserID = new System.Windows.Forms.Label();
            this.LblUserIDText = new System.Windows.Forms.Label();
            this.LblEmailText = new System.Windows.Forms.Label();
            this.LblNicknameText = new System.Windows.Forms.Label();
            this.LblCommentText = new System.Windows.Forms.Label();
            this.TxtNickname = new System.Windows.Forms.TextBox();
            this.BtnProfileImage = new System.Windows.Forms.Button();
            this.BtnSave = new System.Windows.Forms.Button();
            this.LblWarning = new System.Windows.Forms.Label();
            this.OpenProfileImageDialog = new System.Windows.Forms.OpenFileDialog();
            this.BtnRestoreProfileImage = new System.Windows.Forms.Button();
            this.BtnRemoveProfileImage = new System.Windows.Forms.Button();
            this.LblProfileImageInfo = new System.Windows.Forms.Label();
            this.BtnCopyUID = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PicProfileImage)).BeginInit();
            this.PnlUserInfoTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // LblTitle
            // 
            this.LblTitle.BackColor = System.Drawing.Color.DeepPink;
            this.LblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.LblTitle.Font = new System.Drawing.Font("맑은 고딕", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblTitle.ForeColor = System.Drawing.Color.White;
            this.LblTitle.Location = new System.Drawing.Point(0, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(784, 64);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "프로필 수정";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PicProfileImage
            // 
            this.PicProfileImage.BackColor = System.Drawing.Color.White;
            this.PicProfileImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PicProfileImage.Location = new System.Drawing.Point(76, 196);
            this.PicProfileImage.Name = "PicProfileImage";
            this.PicProfileImage.Size = new System.Drawing.Size(128, 128);
            this.PicProfileImage.TabIndex = 1;
            this.PicProfileImage.TabStop = false;
            // 
            // PnlUserInfoTable
            // 
            this.PnlUserInfoTable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.PnlUserInfoTable.ColumnCount = 2;
            this.PnlUserInfoTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.PnlUserInfoTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.PnlUserInfoTable.Controls.Add(this.TxtComment, 1, 3);
            this.PnlUserInfoTable.Controls.Add(this.LblEmail, 1, 1);
            this.PnlUserInfoTable.Controls.Add(this.LblUserID, 1, 0);
            this.PnlUserInfoTable.Controls.Add(this.LblUserIDText, 0, 0);
            this.PnlUserInfoTable.Controls.Add(this.LblEmailText, 0, 1);
            this.PnlUserInfoTable.Controls.Add(this.LblNicknameText, 0, 2);
            this.PnlUserInfoTable.Controls.Add(this.LblCommentText, 0, 3);
            this.PnlUserInfoTable.Controls.Add(this.TxtNickname, 1, 2);
            this.PnlUserInfoTable.Location = new System.Drawing.Point(260, 160);
            this.PnlUserInfoTable.Name = "PnlUserInfoTable";
            this.PnlUserInfoTable.RowCount = 4;
            this.PnlUserInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.PnlUserInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.PnlUserInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.PnlUserInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.PnlUserInfoTable.Size = new System.Drawing.Size(480, 200);
            this.PnlUserInfoTable.TabIndex = 1;
            // 
            // TxtComment
            // 
            this.TxtComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtComment.Location = new System.Drawing.Point(148, 151);
            this.TxtComment.MaxLength = 32;
            this.TxtComment.Name = "TxtComment";
            this.TxtComment.Size = new System.Drawing.Size(328, 29);
            this.TxtComment.TabIndex = 2;
            // 
            // LblEmail
            // 
            this.LblEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblEmail.AutoSize = true;
            this.LblEmail.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblEmail.Location = new System.Drawing.Point(148, 53);
            this.LblEmail.Margin = new System.Windows.Forms.Padding(3);
            this.LblEmail.Name = "LblEmail";
            this.LblEmail.Size = new System.Drawing.Size(328, 42);
            this.LblEmail.TabIndex = 0;
            this.LblEmail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblUserID
            // 
            this.LblUserID.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblUserID.AutoSize = true;
            this.LblUserID.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblUserID.Location = new System.Drawing.Point(148, 4);
            this.LblUserID.Margin = new System.Windows.Forms.Padding(3);
            this.LblUserID.Name = "LblUserID";
            this.LblUserID.Size = new System.Drawing.Size(328, 42);
            this.LblUserID.TabIndex = 0;
            this.LblUserID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblUserIDText
            // 
            this.LblUserIDText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblUserIDText.AutoSize = true;
            this.LblUserIDText.Location = new System.Drawing.Point(4, 4);
            this.LblUserIDText.Margin = new System.Windows.Forms.Padding(3);
            this.LblUserIDText.Name = "LblUserIDText";
            this.LblUserIDText.Size = new System.Drawing.Size(137, 42);
            this.LblUserIDText.TabIndex = 0;
            this.LblUserIDText.Text = "사용자 UID";
            this.LblUserIDText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblEmailText
            // 
            this.LblEmailText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblEmailText.AutoSize = true;
            this.LblEmailText.Location = new System.Drawing.Point(4, 53);
            this.LblEmailText.Margin = new System.Windows.Forms.Padding(3);
            this.LblEmailText.Name = "LblEmailText";
            this.LblEmailText.Size = new System.Drawing.Size(137, 42);
            this.LblEmailText.TabIndex = 0;
            this.LblEmailText.Text = "Email ID";
            this.LblEmailText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblNicknameText
            // 
            this.LblNicknameText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblNicknameText.AutoSize = true;
            this.LblNicknameText.Location = new System.Drawing.Point(4, 102);
            this.LblNicknameText.Margin = new System.Windows.Forms.Padding(3);
            this.LblNicknameText.Name = "LblNicknameText";
            this.LblNicknameText.Size = new System.Drawing.Size(137, 42);
            this.LblNicknameText.TabIndex = 0;
            this.LblNicknameText.Text = "닉네임";
            this.LblNicknameText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblCommentText
            // 
            this.LblCommentText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblCommentText.AutoSize = true;
            this.LblCommentText.Location = new System.Drawing.Point(4, 151);
            this.LblCommentText.Margin = new System.Windows.Forms.Padding(3);
            this.LblCommentText.Name = "LblCommentText";
            this.LblCommentText.Size = new System.Drawing.Size(137, 45);
            this.LblCommentText.TabIndex = 0;
            this.LblCommentText.Text = "소개 글";
            this.LblCommentText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TxtNickname
            // 
            this.TxtNickname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtNickname.Location = new System.Drawing.Point(148, 102);
            this.TxtNickname.MaxLength = 16;
            this.TxtNickname.Name = "TxtNickname";
            this.TxtNickname.Size = new System.Drawing.Size(328, 29);
            this.TxtNickname.TabIndex = 1;
            // 
            // BtnProfileImage
            // 
            this.BtnProfileImage.Location = new System.Drawing.Point(40, 380);
            this.BtnProfileImage.Name = "BtnProfileImage";
            this.BtnProfileImage.Size = new System.Drawing.Size(200, 40);
            this.BtnProfileImage.TabIndex = 2;
            this.BtnProfileImage.Text = "파일 찾아보기";
            this.BtnProfileImage.UseVisualStyleBackColor = true;
            this.BtnProfileImage.Click += new System.EventHandler(this.BtnProfileImage_Click);
            // 
            // BtnSave
            // 
            this.BtnSave.Location = new System.Drawing.Point(260, 380);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(480, 86);
            this.BtnSave.TabIndex = 5;
            this.BtnSave.Text = "저장하기";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // LblWarning
            // 
            this.LblWarning.AutoSize = true;
            this.LblWarning.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblWarning.ForeColor = System.Drawing.Color.Red;
            this.LblWarning.Location = new System.Drawing.Point(40, 100);
            this.LblWarning.Margin = new System.Windows.Forms.Padding(3);
            this.LblWarning.Name = "LblWarning";
            this.LblWarning.Size = new System.Drawing.Size(632, 42);
            this.LblWarning.TabIndex = 0;
            this.LblWarning.Text = "Email ID는 변경할 수 없으며, 비밀번호 변경이 필요할 때는 개발자에게 요청해주세요." +
    "\r\n(사용자 UID 입력 필수)";
            this.LblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // OpenProfileImageDialog
            // 
            this.OpenProfileImageDialog.Filter = "이미지 파일|*.bmp;*.jpg;*.png|모든 파일|*.*";
            this.OpenProfileImageDialog.Title = "파일 찾아보기";
            this.OpenProfileImageDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.OpenProfileImageDialog_FileOk);
            // 
            // BtnRestoreProfileImage
            // 
            this.BtnRestoreProfileImage.Location = new System.Drawing.Point(40, 426);
            this.BtnRestoreProfileImage.Name = "BtnRestoreProfileImage";
            this.BtnRestoreProfileImage.Size = new System.Drawing.Size(200, 40);
            this.BtnRestoreProfileImage.TabIndex = 3;
            this.BtnRestoreProfileImage.Text = "이미지 되돌리기";
            this.BtnRestoreProfileImage.UseVisualStyleBackColor = true;
            this.BtnRestoreProfileImage.Click += new System.EventHandler(this.BtnRestoreProfileImage_Click);
            // 
            // BtnRemoveProfileImage
            // 
            this.BtnRemoveProfileImage.Location = new System.Drawing.Point(40, 472);
            this.BtnRemoveProfileImage.Name = "BtnRemoveProfileImage";
            this.BtnRemoveProfileImage.Size = new System.Drawing.Size(200, 40);
            this.BtnRemoveProfileImage.TabIndex = 4;
            this.BtnRemoveProfileImage.Text = "이미지 삭제하기";
            this.BtnRemoveProfileImage.UseVisualStyleBackColor = true;
            this.BtnRemoveProfileImage.Click += new System.EventHandler(this.BtnRemoveProfileImage_Click);
            // 
            // LblProfileImageInfo
            // 
            this.LblProfileImageInfo.AutoSize = true;
            this.LblProfileImageInfo.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblProfileImageInfo.ForeColor = System.Drawing.Color.Blue;
            this.LblProfileImageInfo.Location = new System.Drawing.Point(40, 520);
            this.LblProfileImageInfo.Margin = new System.Windows.Forms.Padding(3);
            this.LblProfileImageInfo.Name = "LblProfileImageInfo";
            this.LblProfileImageInfo.Size = new System.Drawing.Size(360, 42);
            this.LblProfileImageInfo.TabIndex = 0;
            this.LblProfileImageInfo.Text = "프로필 이미지는 128×128 크기로 최적화됩니다.\r\n크기를 미리 조절해주세요.";
            this.LblProfileImageInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnCopyUID
            // 
            this.BtnCopyUID.Location = new System.Drawing.Point(260, 472);
            this.BtnCopyUID.Name = "BtnCopyUID";
            this.BtnCopyUID.Size = new System.Drawing.Size(480, 40);
            this.BtnCopyUID.TabIndex = 6;
            this.BtnCopyUID.Text = "사용자 UID 복사하기";
            this.BtnCopyUID.UseVisualStyleBackColor = true;
            this.BtnCopyUID.Click += new System.EventHandler(this.BtnCopyUID_Click);
            // 
            // EditProfileForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(784, 601);
            this.Controls.Add(this.BtnCopyUID);
            this.Controls.Add(this.LblProfileImageInfo);
            this.Controls.Add(this.BtnRemoveProfileImage);
            this.Controls.Add(this.BtnRestoreProfileImage);
            this.Controls.Add(this.LblWarning);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnProfileImage);
            this.Controls.Add(this.PnlUserInfoTable);
            this.Controls.Add(this.PicProfileImage);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 640);
            this.MinimumSize = new System.Drawing.Size(800, 640);
            this.Name = "EditProfileForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditProfileForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.PicProfileImage)).EndInit();
            this.PnlUserInfoTable.ResumeLayout(false);
            this.PnlUserInfoTable.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.PictureBox PicProfileImage;
        private System.Windows.Forms.TableLayoutPanel PnlUserInfoTable;
        private System.Windows.Forms.Label LblNicknameText;
        private System.Windows.Forms.Label LblCommentText;
        private System.Windows.Forms.Label LblUserIDText;
        private System.Windows.Forms.Label LblEmailText;
        private System.Windows.Forms.Label LblUserID;
        private System.Windows.Forms.Label LblEmail;
        private System.Windows.Forms.TextBox TxtNickname;
        private System.Windows.Forms.TextBox TxtComment;
        private System.Windows.Forms.Button BtnProfileImage;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Label LblWarning;
        private System.Windows.Forms.OpenFileDialog OpenProfileImageDialog;
        private System.Windows.Forms.Button BtnRestoreProfileImage;
        private System.Windows.Forms.Button BtnRemoveProfileImage;
        private System.Windows.Forms.Label LblProfileImageInfo;
        private System.Windows.Forms.Button BtnCopyUID;
    }
}
