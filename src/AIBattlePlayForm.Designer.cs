namespace Sudoku16App
{
    partial class AIBattlePlayForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AIBattlePlayForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.LblRating = new System.Windows.Forms.Label();
            this.Chronometer = new Sudoku16App.Views.ChronometerView();
            this.LblNextAttack = new System.Windows.Forms.Label();
            this.PnlNextAttack = new System.Windows.Forms.TableLayoutPanel();
            this.PnlNextAttack.SuspendLayout();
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
            this.LblTitle.Text = "AI 대전";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblRating
            // 
            this.LblRating.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblRating.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblRating.ForeColor = System.Drawing.Color.Black;
            this.LblRating.Location = new System.Drawing.Point(12, 90);
            this.LblRating.Name = "LblRating";
            this.LblRating.Size = new System.Drawing.Size(984, 24);
            this.LblRating.TabIndex = 0;
            this.LblRating.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Chronometer
            // 
            this.Chronometer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Chronometer.ClockBase = ((long)(0));
            this.Chronometer.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Chronometer.ForeColor = System.Drawing.Color.Black;
            this.Chronometer.IsCountDown = true;
            this.Chronometer.Location = new System.Drawing.Point(396, 4);
            this.Chronometer.Margin = new System.Windows.Forms.Padding(4);
            this.Chronometer.Name = "Chronometer";
            this.Chronometer.Size = new System.Drawing.Size(188, 32);
            this.Chronometer.TabIndex = 0;
            // 
            // LblNextAttack
            // 
            this.LblNextAttack.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblNextAttack.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblNextAttack.Location = new System.Drawing.Point(199, 3);
            this.LblNextAttack.Margin = new System.Windows.Forms.Padding(3);
            this.LblNextAttack.Name = "LblNextAttack";
            this.LblNextAttack.Size = new System.Drawing.Size(190, 34);
            this.LblNextAttack.TabIndex = 0;
            this.LblNextAttack.Text = "다음 공격까지";
            this.LblNextAttack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PnlNextAttack
            // 
            this.PnlNextAttack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlNextAttack.ColumnCount = 5;
            this.PnlNextAttack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlNextAttack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlNextAttack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlNextAttack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlNextAttack.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.PnlNextAttack.Controls.Add(this.Chronometer, 2, 0);
            this.PnlNextAttack.Controls.Add(this.LblNextAttack, 1, 0);
            this.PnlNextAttack.Location = new System.Drawing.Point(12, 120);
            this.PnlNextAttack.Name = "PnlNextAttack";
            this.PnlNextAttack.RowCount = 1;
            this.PnlNextAttack.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.PnlNextAttack.Size = new System.Drawing.Size(984, 40);
            this.PnlNextAttack.TabIndex = 0;
            this.PnlNextAttack.Visible = false;
            // 
            // AIBattlePlayForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(1008, 761);
            this.Controls.Add(this.PnlNextAttack);
            this.Controls.Add(this.LblRating);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 800);
            this.MinimumSize = new System.Drawing.Size(1024, 800);
            this.Name = "AIBattlePlayForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AIBattlePlayForm_FormClosing);
            this.Load += new System.EventHandler(this.AIBattlePlayForm_Load);
            this.PnlNextAttack.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Label LblRating;
        private Sudoku16App.Views.ChronometerView Chronometer;
        private System.Windows.Forms.Label LblNextAttack;
        private System.Windows.Forms.TableLayoutPanel PnlNextAttack;
    }
}
