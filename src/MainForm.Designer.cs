namespace Sudoku16App
{
    partial class MainForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Label LblEnjoyAlone;
        private System.Windows.Forms.Button BtnLoadSudoku;
        private System.Windows.Forms.Button BtnNewSudoku;
        private System.Windows.Forms.Label LblWelcome;
        private System.Windows.Forms.Label LblExpPer;
        private System.Windows.Forms.TableLayoutPanel PnlEnjoyAlone;
        private System.Windows.Forms.Button BtnAIBattle;
        private System.Windows.Forms.Button BtnRankingScore;
        private System.Windows.Forms.Button BtnRankingTotalExp;
        private System.Windows.Forms.Button BtnRankingExpRating;
        private System.Windows.Forms.Label LblEnjoyTogether;
        private System.Windows.Forms.Button BtnMultiPlay;
        private System.Windows.Forms.Label LblSettings;
        private System.Windows.Forms.TableLayoutPanel PnlSettings;
        private System.Windows.Forms.Button BtnProgramAbout;
        private System.Windows.Forms.Button BtnSettings;
        private System.Windows.Forms.ComboBox CmbSudokuType;
        private System.Windows.Forms.Button BtnHelp;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.LblEnjoyAlone = new System.Windows.Forms.Label();
            this.BtnLoadSudoku = new System.Windows.Forms.Button();
            this.BtnNewSudoku = new System.Windows.Forms.Button();
            this.LblWelcome = new System.Windows.Forms.Label();
            this.LblExpPer = new System.Windows.Forms.Label();
            this.PnlEnjoyAlone = new System.Windows.Forms.TableLayoutPanel();
            this.BtnRankingScore = new System.Windows.Forms.Button();
            this.BtnRankingTotalExp = new System.Windows.Forms.Button();
            this.BtnRankingExpRating = new System.Windows.Forms.Button();
            this.BtnAIBattle = new System.Windows.Forms.Button();
            this.LblEnjoyTogether = new System.Windows.Forms.Label();
            this.BtnMultiPlay = new System.Windows.Forms.Button();
            this.LblSettings = new System.Windows.Forms.Label();
            this.PnlSettings = new System.Windows.Forms.TableLayoutPanel();
            this.BtnProgramAbout = new System.Windows.Forms.Button();
            this.BtnSettings = new System.Windows.Forms.Button();
            this.BtnHelp = new System.Windows.Forms.Button();
            this.CmbSudokuType = new System.Windows.Forms.ComboBox();
            this.PnlEnjoyAlone.SuspendLayout();
            this.PnlSettings.SuspendLayout();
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
            this.LblTitle.Text = "스도쿠 16 퍼즐";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblEnjoyAlone
            // 
            this.LblEnjoyAlone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblEnjoyAlone.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblEnjoyAlone.ForeColor = System.Drawing.Color.Black;
            this.LblEnjoyAlone.Location = new System.Drawing.Point(12, 200);
            this.LblEnjoyAlone.Name = "LblEnjoyAlone";
            this.LblEnjoyAlone.Size = new System.Drawing.Size(984, 24);
            this.LblEnjoyAlone.TabIndex = 0;
            this.LblEnjoyAlone.Text = "혼자 즐기기";
            this.LblEnjoyAlone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnLoadSudoku
            // 
            this.BtnLoadSudoku.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnLoadSudoku.Location = new System.Drawing.Point(331, 3);
            this.BtnLoadSudoku.Name = "BtnLoadSudoku";
            this.BtnLoadSudoku.Size = new System.Drawing.Size(322, 44);
            this.BtnLoadSudoku.TabIndex = 2;
            this.BtnLoadSudoku.Text = "저장된 스도쿠 불러오기";
            this.BtnLoadSudoku.UseVisualStyleBackColor = true;
            this.BtnLoadSudoku.Click += new System.EventHandler(this.BtnLoadSudoku_Click);
            // 
            // BtnNewSudoku
            // 
            this.BtnNewSudoku.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnNewSudoku.Location = new System.Drawing.Point(3, 3);
            this.BtnNewSudoku.Name = "BtnNewSudoku";
            this.BtnNewSudoku.Size = new System.Drawing.Size(322, 44);
            this.BtnNewSudoku.TabIndex = 1;
            this.BtnNewSudoku.Text = "새로운 스도쿠 시작하기";
            this.BtnNewSudoku.UseVisualStyleBackColor = true;
            this.BtnNewSudoku.Click += new System.EventHandler(this.BtnNewSudoku_Click);
            // 
            // LblWelcome
            // 
            this.LblWelcome.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblWelcome.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblWelcome.ForeColor = System.Drawing.Color.Black;
            this.LblWelcome.Location = new System.Drawing.Point(12, 80);
            this.LblWelcome.Name = "LblWelcome";
            this.LblWelcome.Size = new System.Drawing.Size(984, 24);
            this.LblWelcome.TabIndex = 0;
            // 
            // LblExpPer
            // 
            this.LblExpPer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblExpPer.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblExpPer.ForeColor = System.Drawing.Color.Black;
            this.LblExpPer.Location = new System.Drawing.Point(12, 110);
            this.LblExpPer.Name = "LblExpPer";
            this.LblExpPer.Size = new System.Drawing.Size(984, 24);
            this.LblExpPer.TabIndex = 0;
            // 
            // PnlEnjoyAlone
            // 
            this.PnlEnjoyAlone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlEnjoyAlone.ColumnCount = 3;
            this.PnlEnjoyAlone.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlEnjoyAlone.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlEnjoyAlone.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlEnjoyAlone.Controls.Add(this.BtnRankingScore, 0, 1);
            this.PnlEnjoyAlone.Controls.Add(this.BtnRankingTotalExp, 1, 1);
            this.PnlEnjoyAlone.Controls.Add(this.BtnRankingExpRating, 2, 1);
            this.PnlEnjoyAlone.Controls.Add(this.BtnAIBattle, 2, 0);
            this.PnlEnjoyAlone.Controls.Add(this.BtnLoadSudoku, 1, 0);
            this.PnlEnjoyAlone.Controls.Add(this.BtnNewSudoku, 0, 0);
            this.PnlEnjoyAlone.Location = new System.Drawing.Point(12, 230);
            this.PnlEnjoyAlone.Name = "PnlEnjoyAlone";
            this.PnlEnjoyAlone.RowCount = 2;
            this.PnlEnjoyAlone.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlEnjoyAlone.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlEnjoyAlone.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.PnlEnjoyAlone.Size = new System.Drawing.Size(984, 100);
            this.PnlEnjoyAlone.TabIndex = 2;
            // 
            // BtnRankingScore
            // 
            this.BtnRankingScore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRankingScore.Location = new System.Drawing.Point(3, 53);
            this.BtnRankingScore.Name = "BtnRankingScore";
            this.BtnRankingScore.Size = new System.Drawing.Size(322, 44);
            this.BtnRankingScore.TabIndex = 4;
            this.BtnRankingScore.Text = "랭킹\r\n(단판 점수)";
            this.BtnRankingScore.UseVisualStyleBackColor = true;
            this.BtnRankingScore.Click += new System.EventHandler(this.BtnRankingScore_Click);
            // 
            // BtnRankingTotalExp
            // 
            this.BtnRankingTotalExp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRankingTotalExp.Location = new System.Drawing.Point(331, 53);
            this.BtnRankingTotalExp.Name = "BtnRankingTotalExp";
            this.BtnRankingTotalExp.Size = new System.Drawing.Size(322, 44);
            this.BtnRankingTotalExp.TabIndex = 5;
            this.BtnRankingTotalExp.Text = "랭킹\r\n(누적 경험치)";
            this.BtnRankingTotalExp.UseVisualStyleBackColor = true;
            this.BtnRankingTotalExp.Click += new System.EventHandler(this.BtnRankingTotalExp_Click);
            // 
            // BtnRankingExpRating
            // 
            this.BtnRankingExpRating.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRankingExpRating.Location = new System.Drawing.Point(659, 53);
            this.BtnRankingExpRating.Name = "BtnRankingExpRating";
            this.BtnRankingExpRating.Size = new System.Drawing.Size(322, 44);
            this.BtnRankingExpRating.TabIndex = 6;
            this.BtnRankingExpRating.Text = "랭킹\r\n(사용자 등급)";
            this.BtnRankingExpRating.UseVisualStyleBackColor = true;
            this.BtnRankingExpRating.Click += new System.EventHandler(this.BtnRankingExpRating_Click);
            // 
            // BtnAIBattle
            // 
            this.BtnAIBattle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAIBattle.Location = new System.Drawing.Point(659, 3);
            this.BtnAIBattle.Name = "BtnAIBattle";
            this.BtnAIBattle.Size = new System.Drawing.Size(322, 44);
            this.BtnAIBattle.TabIndex = 3;
            this.BtnAIBattle.Text = "AI 대전";
            this.BtnAIBattle.UseVisualStyleBackColor = true;
            this.BtnAIBattle.Click += new System.EventHandler(this.BtnAIBattle_Click);
            // 
            // LblEnjoyTogether
            // 
            this.LblEnjoyTogether.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblEnjoyTogether.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblEnjoyTogether.ForeColor = System.Drawing.Color.Black;
            this.LblEnjoyTogether.Location = new System.Drawing.Point(12, 340);
            this.LblEnjoyTogether.Name = "LblEnjoyTogether";
            this.LblEnjoyTogether.Size = new System.Drawing.Size(984, 24);
            this.LblEnjoyTogether.TabIndex = 0;
            this.LblEnjoyTogether.Text = "함께 즐기기";
            this.LblEnjoyTogether.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnMultiPlay
            // 
            this.BtnMultiPlay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnMultiPlay.Location = new System.Drawing.Point(12, 370);
            this.BtnMultiPlay.Name = "BtnMultiPlay";
            this.BtnMultiPlay.Size = new System.Drawing.Size(984, 44);
            this.BtnMultiPlay.TabIndex = 3;
            this.BtnMultiPlay.Text = "멀티플레이";
            this.BtnMultiPlay.UseVisualStyleBackColor = true;
            this.BtnMultiPlay.Click += new System.EventHandler(this.BtnMultiPlay_Click);
            // 
            // LblSettings
            // 
            this.LblSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblSettings.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblSettings.ForeColor = System.Drawing.Color.Black;
            this.LblSettings.Location = new System.Drawing.Point(12, 430);
            this.LblSettings.Name = "LblSettings";
            this.LblSettings.Size = new System.Drawing.Size(984, 24);
            this.LblSettings.TabIndex = 0;
            this.LblSettings.Text = "설정";
            this.LblSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PnlSettings
            // 
            this.PnlSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlSettings.ColumnCount = 3;
            this.PnlSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlSettings.Controls.Add(this.BtnProgramAbout, 1, 0);
            this.PnlSettings.Controls.Add(this.BtnSettings, 0, 0);
            this.PnlSettings.Controls.Add(this.BtnHelp, 2, 0);
            this.PnlSettings.Location = new System.Drawing.Point(12, 460);
            this.PnlSettings.Name = "PnlSettings";
            this.PnlSettings.RowCount = 1;
            this.PnlSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.PnlSettings.Size = new System.Drawing.Size(984, 50);
            this.PnlSettings.TabIndex = 4;
            // 
            // BtnProgramAbout
            // 
            this.BtnProgramAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnProgramAbout.Location = new System.Drawing.Point(331, 3);
            this.BtnProgramAbout.Name = "BtnProgramAbout";
            this.BtnProgramAbout.Size = new System.Drawing.Size(322, 44);
            this.BtnProgramAbout.TabIndex = 2;
            this.BtnProgramAbout.Text = "프로그램 정보";
            this.BtnProgramAbout.UseVisualStyleBackColor = true;
            this.BtnProgramAbout.Click += new System.EventHandler(this.BtnProgramAbout_Click);
            // 
            // BtnSettings
            // 
            this.BtnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSettings.Location = new System.Drawing.Point(3, 3);
            this.BtnSettings.Name = "BtnSettings";
            this.BtnSettings.Size = new System.Drawing.Size(322, 44);
            this.BtnSettings.TabIndex = 1;
            this.BtnSettings.Text = "환경설정";
            this.BtnSettings.UseVisualStyleBackColor = true;
            this.BtnSettings.Click += new System.EventHandler(this.BtnSettings_Click);
            // 
            // BtnHelp
            // 
            this.BtnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnHelp.Location = new System.Drawing.Point(659, 3);
            this.BtnHelp.Name = "BtnHelp";
            this.BtnHelp.Size = new System.Drawing.Size(322, 44);
            this.BtnHelp.TabIndex = 3;
            this.BtnHelp.Text = "도움말";
            this.BtnHelp.UseVisualStyleBackColor = true;
            this.BtnHelp.Click += new System.EventHandler(this.BtnHelp_Click);
            // 
            // CmbSudokuType
            // 
            this.CmbSudokuType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbSudokuType.FormattingEnabled = true;
            this.CmbSudokuType.Location = new System.Drawing.Point(12, 150);
            this.CmbSudokuType.Name = "CmbSudokuType";
            this.CmbSudokuType.Size = new System.Drawing.Size(300, 23);
            this.CmbSudokuType.TabIndex = 1;
            this.CmbSudokuType.SelectedIndexChanged += new System.EventHandler(this.CmbSudokuType_SelectedIndexChanged);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(1008, 761);
            this.Controls.Add(this.CmbSudokuType);
            this.Controls.Add(this.PnlSettings);
            this.Controls.Add(this.LblSettings);
            this.Controls.Add(this.BtnMultiPlay);
            this.Controls.Add(this.LblEnjoyTogether);
            this.Controls.Add(this.PnlEnjoyAlone);
            this.Controls.Add(this.LblExpPer);
            this.Controls.Add(this.LblEnjoyAlone);
            this.Controls.Add(this.LblWelcome);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 800);
            this.MinimumSize = new System.Drawing.Size(1024, 800);
            this.Name = "MainForm";
            this.Text = "스도쿠 16 퍼즐";
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.PnlEnjoyAlone.ResumeLayout(false);
            this.PnlSettings.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
