namespace Sudoku16App
{
    partial class HelpMenuForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpMenuForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.BtnHelpSudokuRule = new System.Windows.Forms.Button();
            this.BtnHelpSVS001 = new System.Windows.Forms.Button();
            this.LblHelpSVS = new System.Windows.Forms.Label();
            this.LblHelpSudokuRule = new System.Windows.Forms.Label();
            this.BtnHelpSVS008 = new System.Windows.Forms.Button();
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
            this.LblTitle.Text = "도움말";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnHelpSudokuRule
            // 
            this.BtnHelpSudokuRule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnHelpSudokuRule.Location = new System.Drawing.Point(12, 120);
            this.BtnHelpSudokuRule.Name = "BtnHelpSudokuRule";
            this.BtnHelpSudokuRule.Size = new System.Drawing.Size(984, 44);
            this.BtnHelpSudokuRule.TabIndex = 1;
            this.BtnHelpSudokuRule.Text = "스도쿠 기본 규칙";
            this.BtnHelpSudokuRule.UseVisualStyleBackColor = true;
            this.BtnHelpSudokuRule.Click += new System.EventHandler(this.BtnHelpSudokuRule_Click);
            // 
            // BtnHelpSVS001
            // 
            this.BtnHelpSVS001.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnHelpSVS001.Location = new System.Drawing.Point(12, 220);
            this.BtnHelpSVS001.Name = "BtnHelpSVS001";
            this.BtnHelpSVS001.Size = new System.Drawing.Size(984, 44);
            this.BtnHelpSVS001.TabIndex = 2;
            this.BtnHelpSVS001.Text = "홀짝 스도쿠 도움말";
            this.BtnHelpSVS001.UseVisualStyleBackColor = true;
            this.BtnHelpSVS001.Click += new System.EventHandler(this.BtnHelpSVS001_Click);
            // 
            // LblHelpSVS
            // 
            this.LblHelpSVS.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblHelpSVS.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblHelpSVS.ForeColor = System.Drawing.Color.Black;
            this.LblHelpSVS.Location = new System.Drawing.Point(12, 190);
            this.LblHelpSVS.Name = "LblHelpSVS";
            this.LblHelpSVS.Size = new System.Drawing.Size(984, 24);
            this.LblHelpSVS.TabIndex = 0;
            this.LblHelpSVS.Text = "스도쿠 유형별 도움말";
            this.LblHelpSVS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblHelpSudokuRule
            // 
            this.LblHelpSudokuRule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblHelpSudokuRule.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblHelpSudokuRule.ForeColor = System.Drawing.Color.Black;
            this.LblHelpSudokuRule.Location = new System.Drawing.Point(12, 90);
            this.LblHelpSudokuRule.Name = "LblHelpSudokuRule";
            this.LblHelpSudokuRule.Size = new System.Drawing.Size(984, 24);
            this.LblHelpSudokuRule.TabIndex = 0;
            this.LblHelpSudokuRule.Text = "기본 규칙";
            this.LblHelpSudokuRule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnHelpSVS008
            // 
            this.BtnHelpSVS008.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnHelpSVS008.Location = new System.Drawing.Point(12, 280);
            this.BtnHelpSVS008.Name = "BtnHelpSVS008";
            this.BtnHelpSVS008.Size = new System.Drawing.Size(984, 44);
            this.BtnHelpSVS008.TabIndex = 3;
            this.BtnHelpSVS008.Text = "숫자 묶음 스도쿠 도움말";
            this.BtnHelpSVS008.UseVisualStyleBackColor = true;
            this.BtnHelpSVS008.Click += new System.EventHandler(this.BtnHelpSVS008_Click);
            // 
            // HelpMenuForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(1008, 761);
            this.Controls.Add(this.BtnHelpSVS008);
            this.Controls.Add(this.LblHelpSudokuRule);
            this.Controls.Add(this.LblHelpSVS);
            this.Controls.Add(this.BtnHelpSVS001);
            this.Controls.Add(this.BtnHelpSudokuRule);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 800);
            this.MinimumSize = new System.Drawing.Size(1024, 800);
            this.Name = "HelpMenuForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HelpMenuForm_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Button BtnHelpSudokuRule;
        private System.Windows.Forms.Button BtnHelpSVS001;
        private System.Windows.Forms.Label LblHelpSVS;
        private System.Windows.Forms.Label LblHelpSudokuRule;
        private System.Windows.Forms.Button BtnHelpSVS008;
    }
}
