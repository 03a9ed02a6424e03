namespace Sudoku16App
{
    partial class SudokuSettingsForm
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

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SudokuSettingsForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.LblBlankRate = new System.Windows.Forms.Label();
            this.TrkBlankRate = new System.Windows.Forms.TrackBar();
            this.LblSudokuFormat = new System.Windows.Forms.Label();
            this.PnlSudokuFormat = new System.Windows.Forms.TableLayoutPanel();
            this.RadFormatHex = new System.Windows.Forms.RadioButton();
            this.RadFormatDigit = new System.Windows.Forms.RadioButton();
            this.RadFormatAlphabet = new System.Windows.Forms.RadioButton();
            this.LblAccount = new System.Windows.Forms.Label();
            this.BtnSave = new System.Windows.Forms.Button();
            this.LblBlankRateView = new System.Windows.Forms.Label();
            this.BtnRemoveAutoLogin = new System.Windows.Forms.Button();
            this.BtnEditProfile = new System.Windows.Forms.Button();
            this.LblOddEvenRateView = new System.Windows.Forms.Label();
            this.TrkOddEvenRate = new System.Windows.Forms.TrackBar();
            this.LblOddEvenRate = new System.Windows.Forms.Label();
            this.LblGroupCellRateView = new System.Windows.Forms.Label();
            this.TrkGroupCellRate = new System.Windows.Forms.TrackBar();
            this.LblGroupCellRate = new System.Windows.Forms.Label();
            this.LblSudokuBlockSize = new System.Windows.Forms.Label();
            this.CmbSudokuBlockSize = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.TrkBlankRate)).BeginInit();
            this.PnlSudokuFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrkOddEvenRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrkGroupCellRate)).BeginInit();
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
            this.LblTitle.Text = "환경설정";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblBlankRate
            // 
            this.LblBlankRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblBlankRate.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblBlankRate.ForeColor = System.Drawing.Color.Black;
            this.LblBlankRate.Location = new System.Drawing.Point(516, 90);
            this.LblBlankRate.Name = "LblBlankRate";
            this.LblBlankRate.Size = new System.Drawing.Size(480, 24);
            this.LblBlankRate.TabIndex = 0;
            this.LblBlankRate.Text = "무작위 스도쿠 빈칸 비율 설정";
            this.LblBlankRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TrkBlankRate
            // 
            this.TrkBlankRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TrkBlankRate.LargeChange = 1;
            this.TrkBlankRate.Location = new System.Drawing.Point(516, 120);
            this.TrkBlankRate.Maximum = 4;
            this.TrkBlankRate.Name = "TrkBlankRate";
            this.TrkBlankRate.Size = new System.Drawing.Size(480, 45);
            this.TrkBlankRate.TabIndex = 2;
            this.TrkBlankRate.Value = 2;
            this.TrkBlankRate.Scroll += new System.EventHandler(this.TrkBlankRate_Scroll);
            // 
            // LblSudokuFormat
            // 
            this.LblSudokuFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblSudokuFormat.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblSudokuFormat.ForeColor = System.Drawing.Color.Black;
            this.LblSudokuFormat.Location = new System.Drawing.Point(12, 220);
            this.LblSudokuFormat.Name = "LblSudokuFormat";
            this.LblSudokuFormat.Size = new System.Drawing.Size(984, 24);
            this.LblSudokuFormat.TabIndex = 0;
            this.LblSudokuFormat.Text = "스도쿠 표시 방법 설정";
            this.LblSudokuFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PnlSudokuFormat
            // 
            this.PnlSudokuFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlSudokuFormat.ColumnCount = 3;
            this.PnlSudokuFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlSudokuFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlSudokuFormat.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlSudokuFormat.Controls.Add(this.RadFormatHex, 0, 0);
            this.PnlSudokuFormat.Controls.Add(this.RadFormatDigit, 1, 0);
            this.PnlSudokuFormat.Controls.Add(this.RadFormatAlphabet, 2, 0);
            this.PnlSudokuFormat.Location = new System.Drawing.Point(12, 250);
            this.PnlSudokuFormat.Name = "PnlSudokuFormat";
            this.PnlSudokuFormat.RowCount = 1;
            this.PnlSudokuFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlSudokuFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.PnlSudokuFormat.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.PnlSudokuFormat.Size = new System.Drawing.Size(984, 40);
            this.PnlSudokuFormat.TabIndex = 3;
            // 
            // RadFormatHex
            // 
            this.RadFormatHex.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RadFormatHex.AutoSize = true;
            this.RadFormatHex.Location = new System.Drawing.Point(3, 3);
            this.RadFormatHex.Name = "RadFormatHex";
            this.RadFormatHex.Size = new System.Drawing.Size(322, 34);
            this.RadFormatHex.TabIndex = 1;
            this.RadFormatHex.TabStop = true;
            this.RadFormatHex.Text = "16진수 코드 (0~9 + A~F)";
            this.RadFormatHex.UseVisualStyleBackColor = true;
            // 
            // RadFormatDigit
            // 
            this.RadFormatDigit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RadFormatDigit.AutoSize = true;
            this.RadFormatDigit.Location = new System.Drawing.Point(331, 3);
            this.RadFormatDigit.Name = "RadFormatDigit";
            this.RadFormatDigit.Size = new System.Drawing.Size(322, 34);
            this.RadFormatDigit.TabIndex = 2;
            this.RadFormatDigit.TabStop = true;
            this.RadFormatDigit.Text = "숫자 (1~16)";
            this.RadFormatDigit.UseVisualStyleBackColor = true;
            // 
            // RadFormatAlphabet
            // 
            this.RadFormatAlphabet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RadFormatAlphabet.AutoSize = true;
            this.RadFormatAlphabet.Location = new System.Drawing.Point(659, 3);
            this.RadFormatAlphabet.Name = "RadFormatAlphabet";
            this.RadFormatAlphabet.Size = new System.Drawing.Size(322, 34);
            this.RadFormatAlphabet.TabIndex = 3;
            this.RadFormatAlphabet.TabStop = true;
            this.RadFormatAlphabet.Text = "영문자 (A~P)";
            this.RadFormatAlphabet.UseVisualStyleBackColor = true;
            // 
            // LblAccount
            // 
            this.LblAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblAccount.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblAccount.ForeColor = System.Drawing.Color.Black;
            this.LblAccount.Location = new System.Drawing.Point(12, 450);
            this.LblAccount.Name = "LblAccount";
            this.LblAccount.Size = new System.Drawing.Size(984, 24);
            this.LblAccount.TabIndex = 0;
            this.LblAccount.Text = "계정 설정";
            this.LblAccount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnSave
            // 
            this.BtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSave.Location = new System.Drawing.Point(12, 630);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(984, 44);
            this.BtnSave.TabIndex = 8;
            this.BtnSave.Text = "저장하기";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // LblBlankRateView
            // 
            this.LblBlankRateView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblBlankRateView.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblBlankRateView.ForeColor = System.Drawing.Color.Black;
            this.LblBlankRateView.Location = new System.Drawing.Point(516, 170);
            this.LblBlankRateView.Name = "LblBlankRateView";
            this.LblBlankRateView.Size = new System.Drawing.Size(480, 24);
            this.LblBlankRateView.TabIndex = 0;
            this.LblBlankRateView.Text = "(변경 없음)";
            this.LblBlankRateView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnRemoveAutoLogin
            // 
            this.BtnRemoveAutoLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRemoveAutoLogin.Location = new System.Drawing.Point(12, 550);
            this.BtnRemoveAutoLogin.Name = "BtnRemoveAutoLogin";
            this.BtnRemoveAutoLogin.Size = new System.Drawing.Size(984, 44);
            this.BtnRemoveAutoLogin.TabIndex = 7;
            this.BtnRemoveAutoLogin.Text = "자동 로그인 정보 삭제";
            this.BtnRemoveAutoLogin.UseVisualStyleBackColor = true;
            this.BtnRemoveAutoLogin.Click += new System.EventHandler(this.BtnRemoveAutoLogin_Click);
            // 
            // BtnEditProfile
            // 
            this.BtnEditProfile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnEditProfile.Location = new System.Drawing.Point(12, 490);
            this.BtnEditProfile.Name = "BtnEditProfile";
            this.BtnEditProfile.Size = new System.Drawing.Size(984, 44);
            this.BtnEditProfile.TabIndex = 6;
            this.BtnEditProfile.Text = "프로필 수정";
            this.BtnEditProfile.UseVisualStyleBackColor = true;
            this.BtnEditProfile.Click += new System.EventHandler(this.BtnEditProfile_Click);
            // 
            // LblOddEvenRateView
            // 
            this.LblOddEvenRateView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblOddEvenRateView.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblOddEvenRateView.ForeColor = System.Drawing.Color.Black;
            this.LblOddEvenRateView.Location = new System.Drawing.Point(12, 400);
            this.LblOddEvenRateView.Name = "LblOddEvenRateView";
            this.LblOddEvenRateView.Size = new System.Drawing.Size(480, 24);
            this.LblOddEvenRateView.TabIndex = 0;
            this.LblOddEvenRateView.Text = "(변경 없음)";
            this.LblOddEvenRateView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TrkOddEvenRate
            // 
            this.TrkOddEvenRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TrkOddEvenRate.LargeChange = 1;
            this.TrkOddEvenRate.Location = new System.Drawing.Point(12, 350);
            this.TrkOddEvenRate.Maximum = 5;
            this.TrkOddEvenRate.Minimum = 1;
            this.TrkOddEvenRate.Name = "TrkOddEvenRate";
            this.TrkOddEvenRate.Size = new System.Drawing.Size(480, 45);
            this.TrkOddEvenRate.TabIndex = 4;
            this.TrkOddEvenRate.Value = 3;
            this.TrkOddEvenRate.Scroll += new System.EventHandler(this.TrkOddEvenRate_Scroll);
            // 
            // LblOddEvenRate
            // 
            this.LblOddEvenRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblOddEvenRate.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblOddEvenRate.ForeColor = System.Drawing.Color.Black;
            this.LblOddEvenRate.Location = new System.Drawing.Point(12, 320);
            this.LblOddEvenRate.Name = "LblOddEvenRate";
            this.LblOddEvenRate.Size = new System.Drawing.Size(480, 24);
            this.LblOddEvenRate.TabIndex = 0;
            this.LblOddEvenRate.Text = "홀짝 스도쿠 제약 비율 설정";
            this.LblOddEvenRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblGroupCellRateView
            // 
            this.LblGroupCellRateView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblGroupCellRateView.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblGroupCellRateView.ForeColor = System.Drawing.Color.Black;
            this.LblGroupCellRateView.Location = new System.Drawing.Point(516, 400);
            this.LblGroupCellRateView.Name = "LblGroupCellRateView";
            this.LblGroupCellRateView.Size = new System.Drawing.Size(480, 24);
            this.LblGroupCellRateView.TabIndex = 0;
            this.LblGroupCellRateView.Text = "(변경 없음)";
            this.LblGroupCellRateView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TrkGroupCellRate
            // 
            this.TrkGroupCellRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TrkGroupCellRate.LargeChange = 1;
            this.TrkGroupCellRate.Location = new System.Drawing.Point(516, 350);
            this.TrkGroupCellRate.Maximum = 5;
            this.TrkGroupCellRate.Minimum = 1;
            this.TrkGroupCellRate.Name = "TrkGroupCellRate";
            this.TrkGroupCellRate.Size = new System.Drawing.Size(480, 45);
            this.TrkGroupCellRate.TabIndex = 5;
            this.TrkGroupCellRate.Value = 3;
            this.TrkGroupCellRate.Scroll += new System.EventHandler(this.TrkGroupCellRate_Scroll);
            // 
            // LblGroupCellRate
            // 
            this.LblGroupCellRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblGroupCellRate.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblGroupCellRate.ForeColor = System.Drawing.Color.Black;
            this.LblGroupCellRate.Location = new System.Drawing.Point(516, 320);
            this.LblGroupCellRate.Name = "LblGroupCellRate";
            this.LblGroupCellRate.Size = new System.Drawing.Size(480, 24);
            this.LblGroupCellRate.TabIndex = 0;
            this.LblGroupCellRate.Text = "숫자 묶음 스도쿠 추가 빈칸 비율 설정 (곱 연산 적용)";
            this.LblGroupCellRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblSudokuBlockSize
            // 
            this.LblSudokuBlockSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.LblSudokuBlockSize.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblSudokuBlockSize.ForeColor = System.Drawing.Color.Black;
            this.LblSudokuBlockSize.Location = new System.Drawing.Point(12, 90);
            this.LblSudokuBlockSize.Name = "LblSudokuBlockSize";
            this.LblSudokuBlockSize.Size = new System.Drawing.Size(480, 24);
            this.LblSudokuBlockSize.TabIndex = 0;
            this.LblSudokuBlockSize.Text = "스도쿠 블록 크기 설정";
            this.LblSudokuBlockSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CmbSudokuBlockSize
            // 
            this.CmbSudokuBlockSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CmbSudokuBlockSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbSudokuBlockSize.FormattingEnabled = true;
            this.CmbSudokuBlockSize.Items.AddRange(new object[] {
            "4×4 (숫자 16개)",
            "3×5 (숫자 15개)",
            "3×4 (숫자 12개)",
            "3×3 (숫자 9개)",
            "2×4 (숫자 8개)",
            "2×3 (숫자 6개)",
            "2×2 (숫자 4개)"});
            this.CmbSudokuBlockSize.Location = new System.Drawing.Point(12, 120);
            this.CmbSudokuBlockSize.Name = "CmbSudokuBlockSize";
            this.CmbSudokuBlockSize.Size = new System.Drawing.Size(480, 23);
            this.CmbSudokuBlockSize.TabIndex = 1;
            this.CmbSudokuBlockSize.SelectedIndexChanged += new System.EventHandler(this.CmbSudokuBlockSize_SelectedIndexChanged);
            // 
            // SudokuSettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(1008, 761);
            this.Controls.Add(this.CmbSudokuBlockSize);
            this.Controls.Add(this.LblSudokuBlockSize);
            this.Controls.Add(this.LblGroupCellRateView);
            this.Controls.Add(this.TrkGroupCellRate);
            this.Controls.Add(this.LblGroupCellRate);
            this.Controls.Add(this.LblOddEvenRateView);
            this.Controls.Add(this.TrkOddEvenRate);
            this.Controls.Add(this.LblOddEvenRate);
            this.Controls.Add(this.BtnEditProfile);
            this.Controls.Add(this.BtnRemoveAutoLogin);
            this.Controls.Add(this.LblBlankRateView);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.LblAccount);
            this.Controls.Add(this.PnlSudokuFormat);
            this.Controls.Add(this.LblSudokuFormat);
            this.Controls.Add(this.TrkBlankRate);
            this.Controls.Add(this.LblBlankRate);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 800);
            this.MinimumSize = new System.Drawing.Size(1024, 800);
            this.Name = "SudokuSettingsForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SudokuSettingsForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.TrkBlankRate)).EndInit();
            this.PnlSudokuFormat.ResumeLayout(false);
            this.PnlSudokuFormat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrkOddEvenRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrkGroupCellRate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Label LblBlankRate;
        private System.Windows.Forms.TrackBar TrkBlankRate;
        private System.Windows.Forms.Label LblSudokuFormat;
        private System.Windows.Forms.TableLayoutPanel PnlSudokuFormat;
        private System.Windows.Forms.RadioButton RadFormatHex;
        private System.Windows.Forms.RadioButton RadFormatDigit;
        private System.Windows.Forms.RadioButton RadFormatAlphabet;
        private System.Windows.Forms.Label LblAccount;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Label LblBlankRateView;
        private System.Windows.Forms.Button BtnRemoveAutoLogin;
        private System.Windows.Forms.Button BtnEditProfile;
        private System.Windows.Forms.Label LblOddEvenRateView;
        private System.Windows.Forms.TrackBar TrkOddEvenRate;
        private System.Windows.Forms.Label LblOddEvenRate;
        private System.Windows.Forms.Label LblGroupCellRateView;
        private System.Windows.Forms.TrackBar TrkGroupCellRate;
        private System.Windows.Forms.Label LblGroupCellRate;
        private System.Windows.Forms.Label LblSudokuBlockSize;
        private System.Windows.Forms.ComboBox CmbSudokuBlockSize;
    }
}
