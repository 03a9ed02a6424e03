namespace Sudoku16App
{
    partial class RankingMultiRatingForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private global::System.Windows.Forms.Label LblTitle;
        private global::System.Windows.Forms.Panel PnlRankingList;
        private global::System.Windows.Forms.Button BtnLoadRanking;
        private global::System.Windows.Forms.Button BtnLoadMore;

        /// <summary>
        /// 사용된 모든 리소스를 정리합니다.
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

        #region Windows 폼 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RankingMultiRatingForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.PnlRankingList = new System.Windows.Forms.Panel();
            this.BtnLoadRanking = new System.Windows.Forms.Button();
            this.BtnLoadMore = new System.Windows.Forms.Button();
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
            this.LblTitle.Size = new System.Drawing.Size(1008, 64);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "순위 조회 (멀티플레이 Rating)";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PnlRankingList
            // 
            this.PnlRankingList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlRankingList.AutoScroll = true;
            this.PnlRankingList.Location = new System.Drawing.Point(12, 150);
            this.PnlRankingList.Name = "PnlRankingList";
            this.PnlRankingList.Size = new System.Drawing.Size(984, 510);
            this.PnlRankingList.TabIndex = 3;
            // 
            // BtnLoadRanking
            // 
            this.BtnLoadRanking.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnLoadRanking.Location = new System.Drawing.Point(12, 80);
            this.BtnLoadRanking.Name = "BtnLoadRanking";
            this.BtnLoadRanking.Size = new System.Drawing.Size(984, 64);
            this.BtnLoadRanking.TabIndex = 1;
            this.BtnLoadRanking.Text = "조회하기";
            this.BtnLoadRanking.UseVisualStyleBackColor = true;
            this.BtnLoadRanking.Click += new System.EventHandler(this.BtnShowRanking_Click);
            // 
            // BtnLoadMore
            // 
            this.BtnLoadMore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnLoadMore.Location = new System.Drawing.Point(12, 680);
            this.BtnLoadMore.Name = "BtnLoadMore";
            this.BtnLoadMore.Size = new System.Drawing.Size(984, 64);
            this.BtnLoadMore.TabIndex = 2;
            this.BtnLoadMore.Text = "더 불러오기";
            this.BtnLoadMore.UseVisualStyleBackColor = true;
            this.BtnLoadMore.Click += new System.EventHandler(this.BtnLoadMore_Click);
            // 
            // RankingMultiRatingForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(1008, 761);
            this.Controls.Add(this.BtnLoadMore);
            this.Controls.Add(this.BtnLoadRanking);
            this.Controls.Add(this.PnlRankingList);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 800);
            this.MinimumSize = new System.Drawing.Size(1024, 800);
            this.Name = "RankingMultiRatingForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RankingMultiRatingForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
