namespace Sudoku16App
{
    partial class LoginForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.LblEmail = new System.Windows.Forms.Label();
            this.TxtEmail = new System.Windows.Forms.TextBox();
            this.LblPassword = new System.Windows.Forms.Label();
            this.TxtPassword = new System.Windows.Forms.TextBox();
            this.ChkAutoLogin = new System.Windows.Forms.CheckBox();
            this.BtnLogin = new System.Windows.Forms.Button();
            this.BtnGoogleLogin = new System.Windows.Forms.Button();
            this.BtnRegister = new System.Windows.Forms.Button();
            this.BtnGuest = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblTitle
            // 
            this.LblTitle.AutoSize = true;
            this.LblTitle.Location = new System.Drawing.Point(40, 20);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(200, 32);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "스도쿠 16 퍼즐";
            // 
            // LblEmail
            // 
            this.LblEmail.AutoSize = true;
            this.LblEmail.Location = new System.Drawing.Point(40, 80);
            this.LblEmail.Name = "LblEmail";
            this.LblEmail.Size = new System.Drawing.Size(70, 21);
            this.LblEmail.TabIndex = 0;
            this.LblEmail.Text = "Email ID";
            // 
            // TxtEmail
            // 
            this.TxtEmail.Location = new System.Drawing.Point(40, 105);
            this.TxtEmail.MaxLength = 64;
            this.TxtEmail.Name = "TxtEmail";
            this.TxtEmail.Size = new System.Drawing.Size(320, 25);
            this.TxtEmail.TabIndex = 1;
            // 
            // LblPassword
            // 
            this.LblPassword.AutoSize = true;
            this.LblPassword.Location = new System.Drawing.Point(40, 140);
            this.LblPassword.Name = "LblPassword";
            this.LblPassword.Size = new System.Drawing.Size(70, 21);
            this.LblPassword.TabIndex = 0;
            this.LblPassword.Text = "비밀번호";
            // 
            // TxtPassword
            // 
            this.TxtPassword.Location = new System.Drawing.Point(40, 165);
            this.TxtPassword.MaxLength = 32;
            this.TxtPassword.Name = "TxtPassword";
            this.TxtPassword.PasswordChar = '*';
            this.TxtPassword.Size = new System.Drawing.Size(320, 25);
            this.TxtPassword.TabIndex = 2;
            // 
            // ChkAutoLogin
            // 
            this.ChkAutoLogin.AutoSize = true;
            this.ChkAutoLogin.Location = new System.Drawing.Point(40, 200);
            this.ChkAutoLogin.Name = "ChkAutoLogin";
            this.ChkAutoLogin.Size = new System.Drawing.Size(120, 25);
            this.ChkAutoLogin.TabIndex = 3;
            this.ChkAutoLogin.Text = "자동 로그인";
            this.ChkAutoLogin.UseVisualStyleBackColor = true;
            // 
            // BtnLogin
            // 
            this.BtnLogin.Location = new System.Drawing.Point(40, 235);
            this.BtnLogin.Name = "BtnLogin";
            this.BtnLogin.Size = new System.Drawing.Size(155, 40);
            this.BtnLogin.TabIndex = 4;
            this.BtnLogin.Text = "로그인";
            this.BtnLogin.UseVisualStyleBackColor = false;
            this.BtnLogin.Click += new System.EventHandler(this.BtnLogin_Click);
            // 
            // BtnRegister
            // 
            this.BtnRegister.Location = new System.Drawing.Point(205, 235);
            this.BtnRegister.Name = "BtnRegister";
            this.BtnRegister.Size = new System.Drawing.Size(155, 40);
            this.BtnRegister.TabIndex = 5;
            this.BtnRegister.Text = "회원가입";
            this.BtnRegister.UseVisualStyleBackColor = false;
            this.BtnRegister.Click += new System.EventHandler(this.BtnRegister_Click);
            // 
            // BtnGoogleLogin
            // 
            this.BtnGoogleLogin.Location = new System.Drawing.Point(40, 285);
            this.BtnGoogleLogin.Name = "BtnGoogleLogin";
            this.BtnGoogleLogin.Size = new System.Drawing.Size(320, 40);
            this.BtnGoogleLogin.TabIndex = 6;
            this.BtnGoogleLogin.Text = "Google 계정으로 로그인";
            this.BtnGoogleLogin.UseVisualStyleBackColor = false;
            this.BtnGoogleLogin.Click += new System.EventHandler(this.BtnGoogleLogin_Click);
            // 
            // BtnGuest
            // 
            this.BtnGuest.Location = new System.Drawing.Point(40, 335);
            this.BtnGuest.Name = "BtnGuest";
            this.BtnGuest.Size = new System.Drawing.Size(320, 40);
            this.BtnGuest.TabIndex = 7;
            this.BtnGuest.Text = "게스트로 시작하기";
            this.BtnGuest.UseVisualStyleBackColor = false;
            this.BtnGuest.Click += new System.EventHandler(this.BtnGuest_Click);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.BtnLogin;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(400, 400);
            this.Controls.Add(this.BtnGuest);
            this.Controls.Add(this.BtnGoogleLogin);
            this.Controls.Add(this.BtnRegister);
            this.Controls.Add(this.BtnLogin);
            this.Controls.Add(this.ChkAutoLogin);
            this.Controls.Add(this.TxtPassword);
            this.Controls.Add(this.LblPassword);
            this.Controls.Add(this.TxtEmail);
            this.Controls.Add(this.LblEmail);
            this.Controls.Add(this.LblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "스도쿠 16 퍼즐";
            this.Shown += new System.EventHandler(this.LoginForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Label LblEmail;
        private System.Windows.Forms.TextBox TxtEmail;
        private System.Windows.Forms.Label LblPassword;
        private System.Windows.Forms.TextBox TxtPassword;
        private System.Windows.Forms.CheckBox ChkAutoLogin;
        private System.Windows.Forms.Button BtnLogin;
        private System.Windows.Forms.Button BtnGoogleLogin;
        private System.Windows.Forms.Button BtnRegister;
        private System.Windows.Forms.Button BtnGuest;
    }
}
