namespace Sudoku16App
{
    partial class RegisterGoogleExtraForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterGoogleExtraForm));
            this.LblInfoText = new System.Windows.Forms.Label();
            this.TxtNickname = new System.Windows.Forms.TextBox();
            this.BtnOkay = new System.Windows.Forms.Button();
            this.LblNickname = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LblInfoText
            // 
            this.LblInfoText.AutoSize = true;
            this.LblInfoText.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblInfoText.ForeColor = System.Drawing.Color.Red;
            this.LblInfoText.Location = new System.Drawing.Point(50, 20);
            this.LblInfoText.Name = "LblInfoText";
            this.LblInfoText.Size = new System.Drawing.Size(393, 42);
            this.LblInfoText.TabIndex = 0;
            this.LblInfoText.Text = "Google 계정 등록을 위한 추가 정보를 입력해주세요.\r\n(수집된 정보는 다른 목적으로 사용되지 않습니다.)";
            // 
            // TxtNickname
            // 
            this.TxtNickname.Location = new System.Drawing.Point(50, 110);
            this.TxtNickname.MaxLength = 16;
            this.TxtNickname.Name = "TxtNickname";
            this.TxtNickname.Size = new System.Drawing.Size(400, 29);
            this.TxtNickname.TabIndex = 1;
            // 
            // BtnOkay
            // 
            this.BtnOkay.Location = new System.Drawing.Point(350, 150);
            this.BtnOkay.Name = "BtnOkay";
            this.BtnOkay.Size = new System.Drawing.Size(100, 40);
            this.BtnOkay.TabIndex = 2;
            this.BtnOkay.Text = "확인";
            this.BtnOkay.UseVisualStyleBackColor = true;
            this.BtnOkay.Click += new System.EventHandler(this.BtnOkay_Click);
            // 
            // LblNickname
            // 
            this.LblNickname.AutoSize = true;
            this.LblNickname.Location = new System.Drawing.Point(50, 80);
            this.LblNickname.Name = "LblNickname";
            this.LblNickname.Size = new System.Drawing.Size(58, 21);
            this.LblNickname.TabIndex = 0;
            this.LblNickname.Text = "닉네임";
            // 
            // RegisterGoogleExtraForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(484, 201);
            this.Controls.Add(this.BtnOkay);
            this.Controls.Add(this.TxtNickname);
            this.Controls.Add(this.LblNickname);
            this.Controls.Add(this.LblInfoText);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(500, 240);
            this.MinimumSize = new System.Drawing.Size(500, 240);
            this.Name = "RegisterGoogleExtraForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RegisterGoogleExtraForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LblInfoText;
        private System.Windows.Forms.TextBox TxtNickname;
        private System.Windows.Forms.Button BtnOkay;
        private System.Windows.Forms.Label LblNickname;
    }
}
