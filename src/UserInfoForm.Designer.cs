namespace Sudoku16App
{
    partial class UserInfoForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.PictureBox PicProfileImage;
        private System.Windows.Forms.TableLayoutPanel PnlUserInfoTable;
        private System.Windows.Forms.Label LblNicknameText;
        private System.Windows.Forms.Label LblTotalExpText;
        private System.Windows.Forms.Label LblExpRatingText;
        private System.Windows.Forms.Label LblMultiRatingText;
        private System.Windows.Forms.Label LblCommentText;
        private System.Windows.Forms.Label LblComment;
        private System.Windows.Forms.Label LblMultiRating;
        private System.Windows.Forms.Label LblExpRating;
        private System.Windows.Forms.Label LblTotalExp;
        private System.Windows.Forms.Label LblNickname;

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
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserInfoForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.PicProfileImage = new System.Windows.Forms.PictureBox();
            this.PnlUserInfoTable = new System.Windows.Forms.TableLayoutPanel();
            this.LblComment = new System.Windows.Forms.Label();
            this.LblMultiRating = new System.Windows.Forms.Label();
            this.LblExpRating = new System.Windows.Forms.Label();
            this.LblTotalExp = new System.Windows.Forms.Label();
            this.LblNickname = new System.Windows.Forms.Label();
            this.LblMultiRatingText = new System.Windows.Forms.Label();
            this.LblNicknameText = new System.Windows.Forms.Label();
            this.LblTotalExpText = new System.Windows.Forms.Label();
            this.LblExpRatingText = new System.Windows.Forms.Label();
            this.LblCommentText = new System.Windows.Forms.Label();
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
            this.LblTitle.Text = "사용자 정보";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PicProfileImage
            // 
            this.PicProfileImage.BackColor = System.Drawing.Color.White;
            this.PicProfileImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PicProfileImage.Location = new System.Drawing.Point(76, 276);
            this.PicProfileImage.Name = "PicProfileImage";
            this.PicProfileImage.Size = new System.Drawing.Size(128, 128);
            this.PicProfileImage.TabIndex = 1;
            this.PicProfileImage.TabStop = false;
            // 
            // PnlUserInfoTable
            // 
            this.PnlUserInfoTable.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.PnlUserInfoTable.ColumnCount = 2;
            this.PnlUserInfoTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlUserInfoTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.PnlUserInfoTable.Controls.Add(this.LblComment, 1, 4);
            this.PnlUserInfoTable.Controls.Add(this.LblMultiRating, 1, 3);
            this.PnlUserInfoTable.Controls.Add(this.LblExpRating, 1, 2);
            this.PnlUserInfoTable.Controls.Add(this.LblTotalExp, 1, 1);
            this.PnlUserInfoTable.Controls.Add(this.LblNickname, 1, 0);
            this.PnlUserInfoTable.Controls.Add(this.LblMultiRatingText, 0, 3);
            this.PnlUserInfoTable.Controls.Add(this.LblNicknameText, 0, 0);
            this.PnlUserInfoTable.Controls.Add(this.LblTotalExpText, 0, 1);
            this.PnlUserInfoTable.Controls.Add(this.LblExpRatingText, 0, 2);
            this.PnlUserInfoTable.Controls.Add(this.LblCommentText, 0, 4);
            this.PnlUserInfoTable.Location = new System.Drawing.Point(260, 160);
            this.PnlUserInfoTable.Name = "PnlUserInfoTable";
            this.PnlUserInfoTable.RowCount = 5;
            this.PnlUserInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlUserInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlUserInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlUserInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlUserInfoTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlUserInfoTable.Size = new System.Drawing.Size(480, 360);
            this.PnlUserInfoTable.TabIndex = 0;
            // 
            // LblComment
            // 
            this.LblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblComment.AutoSize = true;
            this.LblComment.Location = new System.Drawing.Point(164, 288);
            this.LblComment.Margin = new System.Windows.Forms.Padding(3);
            this.LblComment.Name = "LblComment";
            this.LblComment.Size = new System.Drawing.Size(312, 68);
            this.LblComment.TabIndex = 0;
            this.LblComment.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblMultiRating
            // 
            this.LblMultiRating.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMultiRating.AutoSize = true;
            this.LblMultiRating.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblMultiRating.Location = new System.Drawing.Point(164, 217);
            this.LblMultiRating.Margin = new System.Windows.Forms.Padding(3);
            this.LblMultiRating.Name = "LblMultiRating";
            this.LblMultiRating.Size = new System.Drawing.Size(312, 64);
            this.LblMultiRating.TabIndex = 0;
            this.LblMultiRating.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblExpRating
            // 
            this.LblExpRating.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblExpRating.AutoSize = true;
            this.LblExpRating.Location = new System.Drawing.Point(164, 146);
            this.LblExpRating.Margin = new System.Windows.Forms.Padding(3);
            this.LblExpRating.Name = "LblExpRating";
            this.LblExpRating.Size = new System.Drawing.Size(312, 64);
            this.LblExpRating.TabIndex = 0;
            this.LblExpRating.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblTotalExp
            // 
            this.LblTotalExp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblTotalExp.AutoSize = true;
            this.LblTotalExp.Location = new System.Drawing.Point(164, 75);
            this.LblTotalExp.Margin = new System.Windows.Forms.Padding(3);
            this.LblTotalExp.Name = "LblTotalExp";
            this.LblTotalExp.Size = new System.Drawing.Size(312, 64);
            this.LblTotalExp.TabIndex = 0;
            this.LblTotalExp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblNickname
            // 
            this.LblNickname.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblNickname.AutoSize = true;
            this.LblNickname.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblNickname.Location = new System.Drawing.Point(164, 4);
            this.LblNickname.Margin = new System.Windows.Forms.Padding(3);
            this.LblNickname.Name = "LblNickname";
            this.LblNickname.Size = new System.Drawing.Size(312, 64);
            this.LblNickname.TabIndex = 0;
            this.LblNickname.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblMultiRatingText
            // 
            this.LblMultiRatingText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMultiRatingText.AutoSize = true;
            this.LblMultiRatingText.Location = new System.Drawing.Point(4, 217);
            this.LblMultiRatingText.Margin = new System.Windows.Forms.Padding(3);
            this.LblMultiRatingText.Name = "LblMultiRatingText";
            this.LblMultiRatingText.Size = new System.Drawing.Size(153, 64);
            this.LblMultiRatingText.TabIndex = 0;
            this.LblMultiRatingText.Text = "멀티플레이 Rating";
            this.LblMultiRatingText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblNicknameText
            // 
            this.LblNicknameText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblNicknameText.AutoSize = true;
            this.LblNicknameText.Location = new System.Drawing.Point(4, 4);
            this.LblNicknameText.Margin = new System.Windows.Forms.Padding(3);
            this.LblNicknameText.Name = "LblNicknameText";
            this.LblNicknameText.Size = new System.Drawing.Size(153, 64);
            this.LblNicknameText.TabIndex = 0;
            this.LblNicknameText.Text = "닉네임";
            this.LblNicknameText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblTotalExpText
            // 
            this.LblTotalExpText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblTotalExpText.AutoSize = true;
            this.LblTotalExpText.Location = new System.Drawing.Point(4, 75);
            this.LblTotalExpText.Margin = new System.Windows.Forms.Padding(3);
            this.LblTotalExpText.Name = "LblTotalExpText";
            this.LblTotalExpText.Size = new System.Drawing.Size(153, 64);
            this.LblTotalExpText.TabIndex = 0;
            this.LblTotalExpText.Text = "누적 경험치";
            this.LblTotalExpText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblExpRatingText
            // 
            this.LblExpRatingText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblExpRatingText.AutoSize = true;
            this.LblExpRatingText.Location = new System.Drawing.Point(4, 146);
            this.LblExpRatingText.Margin = new System.Windows.Forms.Padding(3);
            this.LblExpRatingText.Name = "LblExpRatingText";
            this.LblExpRatingText.Size = new System.Drawing.Size(153, 64);
            this.LblExpRatingText.TabIndex = 0;
            this.LblExpRatingText.Text = "사용자 등급";
            this.LblExpRatingText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblCommentText
            // 
            this.LblCommentText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblCommentText.AutoSize = true;
            this.LblCommentText.Location = new System.Drawing.Point(4, 288);
            this.LblCommentText.Margin = new System.Windows.Forms.Padding(3);
            this.LblCommentText.Name = "LblCommentText";
            this.LblCommentText.Size = new System.Drawing.Size(153, 68);
            this.LblCommentText.TabIndex = 0;
            this.LblCommentText.Text = "소개 글";
            this.LblCommentText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UserInfoForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(784, 601);
            this.Controls.Add(this.PnlUserInfoTable);
            this.Controls.Add(this.PicProfileImage);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 640);
            this.MinimumSize = new System.Drawing.Size(800, 640);
            this.Name = "UserInfoForm";
            this.Text = "스도쿠 16 퍼즐";
            ((System.ComponentModel.ISupportInitialize)(this.PicProfileImage)).EndInit();
            this.PnlUserInfoTable.ResumeLayout(false);
            this.PnlUserInfoTable.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
