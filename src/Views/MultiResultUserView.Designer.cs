namespace Sudoku16App.Views
{
    partial class MultiResultUserView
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
            this.LblRank = new System.Windows.Forms.Label();
            this.LblNickname = new System.Windows.Forms.Label();
            this.LblScore = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LblRank
            // 
            this.LblRank.BackColor = System.Drawing.Color.Transparent;
            this.LblRank.Font = new System.Drawing.Font("맑은 고딕", 15F, System.Drawing.FontStyle.Bold);
            this.LblRank.ForeColor = System.Drawing.Color.Black;
            this.LblRank.Location = new System.Drawing.Point(0, 0);
            this.LblRank.Margin = new System.Windows.Forms.Padding(0);
            this.LblRank.Name = "LblRank";
            this.LblRank.Size = new System.Drawing.Size(120, 60);
            this.LblRank.TabIndex = 0;
            this.LblRank.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblNickname
            // 
            this.LblNickname.BackColor = System.Drawing.Color.Transparent;
            this.LblNickname.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblNickname.ForeColor = System.Drawing.Color.Black;
            this.LblNickname.Location = new System.Drawing.Point(120, 0);
            this.LblNickname.Margin = new System.Windows.Forms.Padding(0);
            this.LblNickname.Name = "LblNickname";
            this.LblNickname.Size = new System.Drawing.Size(360, 60);
            this.LblNickname.TabIndex = 0;
            this.LblNickname.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblScore
            // 
            this.LblScore.BackColor = System.Drawing.Color.Transparent;
            this.LblScore.ForeColor = System.Drawing.Color.Black;
            this.LblScore.Location = new System.Drawing.Point(480, 0);
            this.LblScore.Margin = new System.Windows.Forms.Padding(0);
            this.LblScore.Name = "LblScore";
            this.LblScore.Size = new System.Drawing.Size(180, 60);
            this.LblScore.TabIndex = 0;
            this.LblScore.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MultiResultUserView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.LblScore);
            this.Controls.Add(this.LblNickname);
            this.Controls.Add(this.LblRank);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MultiResultUserView";
            this.Size = new System.Drawing.Size(680, 60);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblRank;
        private System.Windows.Forms.Label LblNickname;
        private System.Windows.Forms.Label LblScore;
    }
}
