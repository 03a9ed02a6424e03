namespace Sudoku16App
{
    partial class MultiCreateRoomForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private global::System.Windows.Forms.Label LblTitle;
        private global::System.Windows.Forms.Button BtnCreateRoom;
        private global::System.Windows.Forms.Label LblRoomNameText;
        private global::System.Windows.Forms.TextBox TxtRoomName;
        private global::System.Windows.Forms.Label LblMaxUsersText;
        private global::System.Windows.Forms.TableLayoutPanel PnlMaxUsers;
        private global::System.Windows.Forms.RadioButton RdoMaxUser2;
        private global::System.Windows.Forms.RadioButton RdoMaxUser4;
        private global::System.Windows.Forms.RadioButton RdoMaxUser3;
        private global::System.Windows.Forms.CheckBox ChkPasswordSet;
        private global::System.Windows.Forms.Panel PnlRoomPassword;
        private global::System.Windows.Forms.TextBox TxtRoomPassword;
        private global::System.Windows.Forms.Label LblRoomPasswordText;
        private global::System.Windows.Forms.CheckBox ChkShowPassword;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiCreateRoomForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.BtnCreateRoom = new System.Windows.Forms.Button();
            this.LblRoomNameText = new System.Windows.Forms.Label();
            this.TxtRoomName = new System.Windows.Forms.TextBox();
            this.LblMaxUsersText = new System.Windows.Forms.Label();
            this.PnlMaxUsers = new System.Windows.Forms.TableLayoutPanel();
            this.RdoMaxUser4 = new System.Windows.Forms.RadioButton();
            this.RdoMaxUser3 = new System.Windows.Forms.RadioButton();
            this.RdoMaxUser2 = new System.Windows.Forms.RadioButton();
            this.ChkPasswordSet = new System.Windows.Forms.CheckBox();
            this.PnlRoomPassword = new System.Windows.Forms.Panel();
            this.TxtRoomPassword = new System.Windows.Forms.TextBox();
            this.ChkShowPassword = new System.Windows.Forms.CheckBox();
            this.LblRoomPasswordText = new System.Windows.Forms.Label();
            this.PnlMaxUsers.SuspendLayout();
            this.PnlRoomPassword.SuspendLayout();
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
            this.LblTitle.Size = new System.Drawing.Size(784, 64);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "방 만들기";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // BtnCreateRoom
            // 
            this.BtnCreateRoom.Location = new System.Drawing.Point(40, 500);
            this.BtnCreateRoom.Name = "BtnCreateRoom";
            this.BtnCreateRoom.Size = new System.Drawing.Size(704, 60);
            this.BtnCreateRoom.TabIndex = 5;
            this.BtnCreateRoom.Text = "생성하기";
            this.BtnCreateRoom.UseVisualStyleBackColor = true;
            this.BtnCreateRoom.Click += new System.EventHandler(this.BtnCreate_Click);
            // 
            // LblRoomNameText
            // 
            this.LblRoomNameText.AutoSize = true;
            this.LblRoomNameText.Location = new System.Drawing.Point(40, 100);
            this.LblRoomNameText.Margin = new System.Windows.Forms.Padding(3);
            this.LblRoomNameText.Name = "LblRoomNameText";
            this.LblRoomNameText.Size = new System.Drawing.Size(64, 21);
            this.LblRoomNameText.TabIndex = 0;
            this.LblRoomNameText.Text = "방 이름";
            this.LblRoomNameText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TxtRoomName
            // 
            this.TxtRoomName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtRoomName.Location = new System.Drawing.Point(40, 130);
            this.TxtRoomName.MaxLength = 32;
            this.TxtRoomName.Name = "TxtRoomName";
            this.TxtRoomName.Size = new System.Drawing.Size(704, 29);
            this.TxtRoomName.TabIndex = 1;
            // 
            // LblMaxUsersText
            // 
            this.LblMaxUsersText.AutoSize = true;
            this.LblMaxUsersText.Location = new System.Drawing.Point(40, 180);
            this.LblMaxUsersText.Margin = new System.Windows.Forms.Padding(3);
            this.LblMaxUsersText.Name = "LblMaxUsersText";
            this.LblMaxUsersText.Size = new System.Drawing.Size(80, 21);
            this.LblMaxUsersText.TabIndex = 0;
            this.LblMaxUsersText.Text = "최대 인원";
            this.LblMaxUsersText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PnlMaxUsers
            // 
            this.PnlMaxUsers.ColumnCount = 3;
            this.PnlMaxUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlMaxUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlMaxUsers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.PnlMaxUsers.Controls.Add(this.RdoMaxUser4, 2, 0);
            this.PnlMaxUsers.Controls.Add(this.RdoMaxUser3, 1, 0);
            this.PnlMaxUsers.Controls.Add(this.RdoMaxUser2, 0, 0);
            this.PnlMaxUsers.Location = new System.Drawing.Point(40, 210);
            this.PnlMaxUsers.Name = "PnlMaxUsers";
            this.PnlMaxUsers.RowCount = 1;
            this.PnlMaxUsers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.PnlMaxUsers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.PnlMaxUsers.Size = new System.Drawing.Size(320, 40);
            this.PnlMaxUsers.TabIndex = 2;
            // 
            // RdoMaxUser4
            // 
            this.RdoMaxUser4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RdoMaxUser4.AutoSize = true;
            this.RdoMaxUser4.Location = new System.Drawing.Point(215, 3);
            this.RdoMaxUser4.Name = "RdoMaxUser4";
            this.RdoMaxUser4.Size = new System.Drawing.Size(102, 34);
            this.RdoMaxUser4.TabIndex = 3;
            this.RdoMaxUser4.TabStop = true;
            this.RdoMaxUser4.Text = "4명";
            this.RdoMaxUser4.UseVisualStyleBackColor = true;
            // 
            // RdoMaxUser3
            // 
            this.RdoMaxUser3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RdoMaxUser3.AutoSize = true;
            this.RdoMaxUser3.Location = new System.Drawing.Point(109, 3);
            this.RdoMaxUser3.Name = "RdoMaxUser3";
            this.RdoMaxUser3.Size = new System.Drawing.Size(100, 34);
            this.RdoMaxUser3.TabIndex = 2;
            this.RdoMaxUser3.TabStop = true;
            this.RdoMaxUser3.Text = "3명";
            this.RdoMaxUser3.UseVisualStyleBackColor = true;
            // 
            // RdoMaxUser2
            // 
            this.RdoMaxUser2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.RdoMaxUser2.AutoSize = true;
            this.RdoMaxUser2.Location = new System.Drawing.Point(3, 3);
            this.RdoMaxUser2.Name = "RdoMaxUser2";
            this.RdoMaxUser2.Size = new System.Drawing.Size(100, 34);
            this.RdoMaxUser2.TabIndex = 1;
            this.RdoMaxUser2.TabStop = true;
            this.RdoMaxUser2.Text = "2명";
            this.RdoMaxUser2.UseVisualStyleBackColor = true;
            // 
            // ChkPasswordSet
            // 
            this.ChkPasswordSet.AutoSize = true;
            this.ChkPasswordSet.Location = new System.Drawing.Point(40, 280);
            this.ChkPasswordSet.Name = "ChkPasswordSet";
            this.ChkPasswordSet.Size = new System.Drawing.Size(121, 25);
            this.ChkPasswordSet.TabIndex = 3;
            this.ChkPasswordSet.Text = "방 암호 설정";
            this.ChkPasswordSet.UseVisualStyleBackColor = true;
            this.ChkPasswordSet.CheckedChanged += new System.EventHandler(this.ChkPasswordSet_CheckedChanged);
            // 
            // PnlRoomPassword
            // 
            this.PnlRoomPassword.Controls.Add(this.TxtRoomPassword);
            this.PnlRoomPassword.Controls.Add(this.ChkShowPassword);
            this.PnlRoomPassword.Controls.Add(this.LblRoomPasswordText);
            this.PnlRoomPassword.Location = new System.Drawing.Point(40, 320);
            this.PnlRoomPassword.Name = "PnlRoomPassword";
            this.PnlRoomPassword.Size = new System.Drawing.Size(704, 120);
            this.PnlRoomPassword.TabIndex = 4;
            this.PnlRoomPassword.Visible = false;
            // 
            // TxtRoomPassword
            // 
            this.TxtRoomPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtRoomPassword.Location = new System.Drawing.Point(0, 30);
            this.TxtRoomPassword.MaxLength = 32;
            this.TxtRoomPassword.Name = "TxtRoomPassword";
            this.TxtRoomPassword.Size = new System.Drawing.Size(704, 29);
            this.TxtRoomPassword.TabIndex = 1;
            this.TxtRoomPassword.UseSystemPasswordChar = true;
            // 
            // ChkShowPassword
            // 
            this.ChkShowPassword.AutoSize = true;
            this.ChkShowPassword.Location = new System.Drawing.Point(3, 70);
            this.ChkShowPassword.Name = "ChkShowPassword";
            this.ChkShowPassword.Size = new System.Drawing.Size(99, 25);
            this.ChkShowPassword.TabIndex = 2;
            this.ChkShowPassword.Text = "암호 표시";
            this.ChkShowPassword.UseVisualStyleBackColor = true;
            this.ChkShowPassword.CheckedChanged += new System.EventHandler(this.ChkShowPassword_CheckedChanged);
            // 
            // LblRoomPasswordText
            // 
            this.LblRoomPasswordText.AutoSize = true;
            this.LblRoomPasswordText.Location = new System.Drawing.Point(3, 3);
            this.LblRoomPasswordText.Margin = new System.Windows.Forms.Padding(3);
            this.LblRoomPasswordText.Name = "LblRoomPasswordText";
            this.LblRoomPasswordText.Size = new System.Drawing.Size(102, 21);
            this.LblRoomPasswordText.TabIndex = 0;
            this.LblRoomPasswordText.Text = "방 암호 입력";
            this.LblRoomPasswordText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MultiCreateRoomForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(784, 601);
            this.Controls.Add(this.PnlRoomPassword);
            this.Controls.Add(this.ChkPasswordSet);
            this.Controls.Add(this.PnlMaxUsers);
            this.Controls.Add(this.LblMaxUsersText);
            this.Controls.Add(this.TxtRoomName);
            this.Controls.Add(this.LblRoomNameText);
            this.Controls.Add(this.BtnCreateRoom);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 640);
            this.MinimumSize = new System.Drawing.Size(800, 640);
            this.Name = "MultiCreateRoomForm";
            this.Text = "스도쿠 16 퍼즐";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultiCreateRoomForm_FormClosing);
            this.PnlMaxUsers.ResumeLayout(false);
            this.PnlMaxUsers.PerformLayout();
            this.PnlRoomPassword.ResumeLayout(false);
            this.PnlRoomPassword.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
