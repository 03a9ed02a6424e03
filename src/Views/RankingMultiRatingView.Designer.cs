namespace Sudoku16App.Views
{
    partial class RankingMultiRatingView
    {
        /// <summary> 필수 디자이너 변수 </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 디자이너 지원에 필요한 메서드
        /// </summary>
        private void InitializeComponent()
        {
            this.LblNickname = new System.Windows.Forms.Label();
            this.LblRating = new System.Windows.Forms.Label();
            this.LblMatched = new System.Windows.Forms.Label();
            this.LblRank = new System.Windows.Forms.Label();
            this.BtnUserInfo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblNickname
            // 
            this.LblNickname.BackColor = System.Drawing.Color.Transparent;
            this.LblNickname.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblNickname.ForeColor = System.Drawing.Color.Black;
            this.LblNickname.Location = new System.Drawing.Point(180, 0);
            this.LblNickname.Margin = new System.Windows.Forms.Padding(0);
            this.LblNickname.Name = "LblNickname";
            this.LblNickname.Size = new System.Drawing.Size(540, 30);
            this.LblNickname.TabIndex = 0;
            this.LblNickname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblRating
            // 
            this.LblRating.BackColor = System.Drawing.Color.Transparent;
            this.LblRating.ForeColor = System.Drawing.Color.Black;
            this.LblRating.Location = new System.Drawing.Point(180, 30);
            this.LblRating.Margin = new System.Windows.Forms.Padding(0);
            this.LblRating.Name = "LblRating";
            this.LblRating.Size = new System.Drawing.Size(540, 30);
            this.LblRating.TabIndex = 0;
            this.LblRating.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblMatched
            // 
            this.LblMatched.BackColor = System.Drawing.Color.Transparent;
            this.LblMatched.ForeColor = System.Drawing.Color.Black;
            this.LblMatched.Location = new System.Drawing.Point(180, 60);
            this.LblMatched.Margin = new System.Windows.Forms.Padding(0);
            this.LblMatched.Name = "LblMatched";
            this.LblMatched.Size = new System.Drawing.Size(540, 30);
            this.LblMatched.TabIndex = 0;
            this.LblMatched.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblRank
            // 
            this.LblRank.BackColor = System.Drawing.Color.Transparent;
            this.LblRank.Font = new System.Drawing.Font("맑은 고딕", 15F, System.Drawing.FontStyle.Bold);
            this.LblRank.ForeColor = System.Drawing.Color.Black;
            this.LblRank.Location = new System.Drawing.Point(0, 0);
            this.LblRank.Margin = new System.Windows.Forms.Padding(0);
            this.LblRank.Name = "LblRank";
            this.LblRank.Size = new System.Drawing.Size(180, 90);
            this.LblRank.TabIndex = 0;
            this.LblRank.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnUserInfo
            // 
            this.BtnUserInfo.Location = new System.Drawing.Point(730, 10);
            this.BtnUserInfo.Name = "BtnUserInfo";
            this.BtnUserInfo.Size = new System.Drawing.Size(220, 70);
            this.BtnUserInfo.TabIndex = 1;
            this.BtnUserInfo.Text = "사용자 정보";
            this.BtnUserInfo.UseVisualStyleBackColor = true;
            this.BtnUserInfo.Click += new System.EventHandler(this.BtnUserInfo_Click);
            // 
            // RankingMultiRatingView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.LblRank);
            this.Controls.Add(this.BtnUserInfo);
            this.Controls.Add(this.LblMatched);
            this.Controls.Add(this.LblRating);
            this.Controls.Add(this.LblNickname);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RankingMultiRatingView";
            this.Size = new System.Drawing.Size(960, 90);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblNickname;
        private System.Windows.Forms.Label LblRating;
        private System.Windows.Forms.Label LblMatched;
        private System.Windows.Forms.Label LblRank;
        private System.Windows.Forms.Button BtnUserInfo;
    }
}
