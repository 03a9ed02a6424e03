namespace Sudoku16App
{
    partial class MultiResultForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiResultForm));
            this.PnlMultiResultRanking = new System.Windows.Forms.Panel();
            this.PnlMyResult = new System.Windows.Forms.TableLayoutPanel();
            this.LblMyNewRating = new System.Windows.Forms.Label();
            this.LblMyScore = new System.Windows.Forms.Label();
            this.LblMyScoreText = new System.Windows.Forms.Label();
            this.LblMyNewRatingText = new System.Windows.Forms.Label();
            this.BtnConfirm = new System.Windows.Forms.Button();
            this.LblTitle = new System.Windows.Forms.Label();
            this.PnlMyResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // PnlMultiResultRanking
            // 
            this.PnlMultiResultRanking.Location = new System.Drawing.Point(40, 160);
            this.PnlMultiResultRanking.Name = "PnlMultiResultRanking";
            this.PnlMultiResultRanking.Size = new System.Drawing.Size(704, 360);
            this.PnlMultiResultRanking.TabIndex = 0;
            // 
            // PnlMyResult
            // 
            this.PnlMyResult.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.PnlMyResult.ColumnCount = 2;
            this.PnlMyResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlMyResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlMyResult.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.PnlMyResult.Controls.Add(this.LblMyNewRating, 1, 1);
            this.PnlMyResult.Controls.Add(this.LblMyScore, 1, 0);
            this.PnlMyResult.Controls.Add(this.LblMyScoreText, 0, 0);
            this.PnlMyResult.Controls.Add(this.LblMyNewRatingText, 0, 1);
            this.PnlMyResult.Location = new System.Drawing.Point(40, 80);
            this.PnlMyResult.Name = "PnlMyResult";
            this.PnlMyResult.RowCount = 2;
            this.PnlMyResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlMyResult.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlMyResult.Size = new System.Drawing.Size(480, 60);
            this.PnlMyResult.TabIndex = 0;
            // 
            // LblMyNewRating
            // 
            this.LblMyNewRating.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMyNewRating.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblMyNewRating.Location = new System.Drawing.Point(243, 30);
            this.LblMyNewRating.Name = "LblMyNewRating";
            this.LblMyNewRating.Size = new System.Drawing.Size(233, 29);
            this.LblMyNewRating.TabIndex = 0;
            this.LblMyNewRating.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblMyScore
            // 
            this.LblMyScore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMyScore.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblMyScore.Location = new System.Drawing.Point(243, 1);
            this.LblMyScore.Name = "LblMyScore";
            this.LblMyScore.Size = new System.Drawing.Size(233, 28);
            this.LblMyScore.TabIndex = 0;
            this.LblMyScore.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblMyScoreText
            // 
            this.LblMyScoreText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMyScoreText.Location = new System.Drawing.Point(4, 1);
            this.LblMyScoreText.Name = "LblMyScoreText";
            this.LblMyScoreText.Size = new System.Drawing.Size(232, 28);
            this.LblMyScoreText.TabIndex = 0;
            this.LblMyScoreText.Text = "나의 득점";
            this.LblMyScoreText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblMyNewRatingText
            // 
            this.LblMyNewRatingText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMyNewRatingText.Location = new System.Drawing.Point(4, 30);
            this.LblMyNewRatingText.Name = "LblMyNewRatingText";
            this.LblMyNewRatingText.Size = new System.Drawing.Size(232, 29);
            this.LblMyNewRatingText.TabIndex = 0;
            this.LblMyNewRatingText.Text = "새로운 Rating";
            this.LblMyNewRatingText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnConfirm
            // 
            this.BtnConfirm.Location = new System.Drawing.Point(40, 540);
            this.BtnConfirm.Name = "BtnConfirm";
            this.BtnConfirm.Size = new System.Drawing.Size(704, 40);
            this.BtnConfirm.TabIndex = 5;
            this.BtnConfirm.Text = "확인";
            this.BtnConfirm.UseVisualStyleBackColor = true;
            this.BtnConfirm.Click += new System.EventHandler(this.BtnConfirm_Click);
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
            this.LblTitle.Text = "멀티플레이 결과";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MultiResultForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(784, 601);
            this.Controls.Add(this.PnlMultiResultRanking);
            this.Controls.Add(this.PnlMyResult);
            this.Controls.Add(this.BtnConfirm);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 640);
            this.MinimumSize = new System.Drawing.Size(800, 640);
            this.Name = "MultiResultForm";
            this.Text = "스도쿠 16 퍼즐";
            this.Load += new System.EventHandler(this.MultiResultForm_Load);
            this.PnlMyResult.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel PnlMultiResultRanking;
        private System.Windows.Forms.TableLayoutPanel PnlMyResult;
        private System.Windows.Forms.Button BtnConfirm;
        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Label LblMyScoreText;
        private System.Windows.Forms.Label LblMyNewRatingText;
        private System.Windows.Forms.Label LblMyNewRating;
        private System.Windows.Forms.Label LblMyScore;
    }
}
