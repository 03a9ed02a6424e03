namespace Sudoku16App.Views
{
    partial class MultiRoomView
    {
        /// <summary> 필수 디자이너 변수 </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 디자이너 지원에 필요한 메서드
        /// </summary>
        private void InitializeComponent()
        {
            this.LblNo = new System.Windows.Forms.Label();
            this.LblRoomName = new System.Windows.Forms.Label();
            this.LblLeader = new System.Windows.Forms.Label();
            this.LblRoomState = new System.Windows.Forms.Label();
            this.BtnEnter = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblNo
            // 
            this.LblNo.BackColor = System.Drawing.Color.Transparent;
            this.LblNo.Font = new System.Drawing.Font("맑은 고딕", 15F, System.Drawing.FontStyle.Bold);
            this.LblNo.ForeColor = System.Drawing.Color.Black;
            this.LblNo.Location = new System.Drawing.Point(0, 0);
            this.LblNo.Margin = new System.Windows.Forms.Padding(0);
            this.LblNo.Name = "LblNo";
            this.LblNo.Size = new System.Drawing.Size(120, 90);
            this.LblNo.TabIndex = 0;
            this.LblNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LblRoomName
            // 
            this.LblRoomName.BackColor = System.Drawing.Color.Transparent;
            this.LblRoomName.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblRoomName.ForeColor = System.Drawing.Color.Black;
            this.LblRoomName.Location = new System.Drawing.Point(120, 0);
            this.LblRoomName.Margin = new System.Windows.Forms.Padding(0);
            this.LblRoomName.Name = "LblRoomName";
            this.LblRoomName.Size = new System.Drawing.Size(600, 30);
            this.LblRoomName.TabIndex = 0;
            this.LblRoomName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblLeader
            // 
            this.LblLeader.BackColor = System.Drawing.Color.Transparent;
            this.LblLeader.ForeColor = System.Drawing.Color.Black;
            this.LblLeader.Location = new System.Drawing.Point(120, 30);
            this.LblLeader.Margin = new System.Windows.Forms.Padding(0);
            this.LblLeader.Name = "LblLeader";
            this.LblLeader.Size = new System.Drawing.Size(600, 30);
            this.LblLeader.TabIndex = 0;
            this.LblLeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblRoomState
            // 
            this.LblRoomState.BackColor = System.Drawing.Color.Transparent;
            this.LblRoomState.ForeColor = System.Drawing.Color.Black;
            this.LblRoomState.Location = new System.Drawing.Point(120, 60);
            this.LblRoomState.Margin = new System.Windows.Forms.Padding(0);
            this.LblRoomState.Name = "LblRoomState";
            this.LblRoomState.Size = new System.Drawing.Size(600, 30);
            this.LblRoomState.TabIndex = 0;
            this.LblRoomState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnEnter
            // 
            this.BtnEnter.Location = new System.Drawing.Point(730, 10);
            this.BtnEnter.Name = "BtnEnter";
            this.BtnEnter.Size = new System.Drawing.Size(220, 70);
            this.BtnEnter.TabIndex = 1;
            this.BtnEnter.Text = "입장하기";
            this.BtnEnter.UseVisualStyleBackColor = true;
            this.BtnEnter.Click += new System.EventHandler(this.BtnEnter_Click);
            // 
            // MultiRoomView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.LblNo);
            this.Controls.Add(this.BtnEnter);
            this.Controls.Add(this.LblRoomState);
            this.Controls.Add(this.LblLeader);
            this.Controls.Add(this.LblRoomName);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MultiRoomView";
            this.Size = new System.Drawing.Size(960, 90);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblNo;
        private System.Windows.Forms.Label LblRoomName;
        private System.Windows.Forms.Label LblLeader;
        private System.Windows.Forms.Label LblRoomState;
        private System.Windows.Forms.Button BtnEnter;
    }
}
