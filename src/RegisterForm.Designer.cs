using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Sudoku16App {
    partial class RegisterForm {
        private IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegisterForm));
            LblTitle = new Label();
            TxtEmail = new TextBox();
            LblEmail = new Label();
            LblPassword = new Label();
            TxtPassword = new TextBox();
            BtnRegister = new Button();
            TxtPasswordConfirm = new TextBox();
            LblPasswordConfirm = new Label();
            LblNickname = new Label();
            TxtNickname = new TextBox();
            LblWarning = new Label();
            SuspendLayout();
            // 
            // LblTitle
            // 
            LblTitle.BackColor = Color.DeepPink;
            LblTitle.Dock = DockStyle.Top;
            LblTitle.Font = new Font("맑은 고딕", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            LblTitle.ForeColor = Color.White;
            LblTitle.Location = new Point(0, 0);
            LblTitle.Name = "LblTitle";
            LblTitle.Size = new Size(1008, 64);
            LblTitle.TabIndex = 0;
            LblTitle.Text = "사용자 등록";
            LblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TxtEmail
            // 
            TxtEmail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TxtEmail.Location = new Point(12, 150);
            TxtEmail.MaxLength = 64;
            TxtEmail.Name = "TxtEmail";
            TxtEmail.Size = new Size(984, 23);
            TxtEmail.TabIndex = 1;
            // 
            // LblEmail
            // 
            LblEmail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LblEmail.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            LblEmail.ForeColor = Color.Black;
            LblEmail.Location = new Point(12, 120);
            LblEmail.Name = "LblEmail";
            LblEmail.Size = new Size(984, 24);
            LblEmail.TabIndex = 0;
            LblEmail.Text = "Email ID";
            LblEmail.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LblPassword
            // 
            LblPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LblPassword.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            LblPassword.ForeColor = Color.Black;
            LblPassword.Location = new Point(12, 180);
            LblPassword.Name = "LblPassword";
            LblPassword.Size = new Size(984, 24);
            LblPassword.TabIndex = 0;
            LblPassword.Text = "비밀번호";
            LblPassword.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TxtPassword
            // 
            TxtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TxtPassword.Location = new Point(12, 210);
            TxtPassword.MaxLength = 32;
            TxtPassword.Name = "TxtPassword";
            TxtPassword.Size = new Size(984, 23);
            TxtPassword.TabIndex = 2;
            TxtPassword.UseSystemPasswordChar = true;
            // 
            // BtnRegister
            // 
            BtnRegister.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            BtnRegister.Location = new Point(12, 390);
            BtnRegister.Name = "BtnRegister";
            BtnRegister.Size = new Size(984, 30);
            BtnRegister.TabIndex = 5;
            BtnRegister.Text = "등록하기";
            BtnRegister.UseVisualStyleBackColor = true;
            BtnRegister.Click += new System.EventHandler(BtnRegister_Click);
            // 
            // TxtPasswordConfirm
            // 
            TxtPasswordConfirm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TxtPasswordConfirm.Location = new Point(12, 270);
            TxtPasswordConfirm.MaxLength = 32;
            TxtPasswordConfirm.Name = "TxtPasswordConfirm";
            TxtPasswordConfirm.Size = new Size(984, 23);
            TxtPasswordConfirm.TabIndex = 3;
            TxtPasswordConfirm.UseSystemPasswordChar = true;
            // 
            // LblPasswordConfirm
            // 
            LblPasswordConfirm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LblPasswordConfirm.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            LblPasswordConfirm.ForeColor = Color.Black;
            LblPasswordConfirm.Location = new Point(12, 240);
            LblPasswordConfirm.Name = "LblPasswordConfirm";
            LblPasswordConfirm.Size = new Size(984, 24);
            LblPasswordConfirm.TabIndex = 0;
            LblPasswordConfirm.Text = "비밀번호 확인";
            LblPasswordConfirm.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LblNickname
            // 
            LblNickname.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            LblNickname.Font = new Font("맑은 고딕", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            LblNickname.ForeColor = Color.Black;
            LblNickname.Location = new Point(12, 300);
            LblNickname.Name = "LblNickname";
            LblNickname.Size = new Size(984, 24);
            LblNickname.TabIndex = 0;
            LblNickname.Text = "닉네임";
            LblNickname.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TxtNickname
            // 
            TxtNickname.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TxtNickname.Location = new Point(12, 330);
            TxtNickname.MaxLength = 16;
            TxtNickname.Name = "TxtNickname";
            TxtNickname.Size = new Size(984, 23);
            TxtNickname.TabIndex = 4;
            // 
            // LblWarning
            // 
            LblWarning.AutoSize = true;
            LblWarning.Font = new Font("맑은 고딕", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            LblWarning.ForeColor = Color.Red;
            LblWarning.Location = new Point(12, 450);
            LblWarning.Margin = new Padding(3);
            LblWarning.Name = "LblWarning";
            LblWarning.Size = new Size(449, 42);
            LblWarning.TabIndex = 0;
            LblWarning.Text = "플레이 기록 저장을 위하여 Email 주소를 수집하고 있습니다.\r\n수집된 정보는 다른 목적으로 사용되지 않습니다.";
            LblWarning.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // RegisterForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.Ivory;
            ClientSize = new Size(1008, 761);
            Controls.Add(LblWarning);
            Controls.Add(LblNickname);
            Controls.Add(TxtNickname);
            Controls.Add(TxtPasswordConfirm);
            Controls.Add(LblPasswordConfirm);
            Controls.Add(BtnRegister);
            Controls.Add(TxtPassword);
            Controls.Add(LblPassword);
            Controls.Add(LblEmail);
            Controls.Add(TxtEmail);
            Controls.Add(LblTitle);
            Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(3, 4, 3, 4);
            MaximizeBox = false;
            MaximumSize = new Size(1024, 800);
            MinimumSize = new Size(1024, 800);
            Name = "RegisterForm";
            Text = "스도쿠 16 퍼즐";
            FormClosing += new FormClosingEventHandler(RegisterForm_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        private Label LblTitle;
        private TextBox TxtEmail;
        private Label LblEmail;
        private Label LblPassword;
        private TextBox TxtPassword;
        private Button BtnRegister;
        private TextBox TxtPasswordConfirm;
        private Label LblPasswordConfirm;
        private TextBox TxtNickname;
        private Label LblNickname;
        private Label LblWarning;
    }
}
