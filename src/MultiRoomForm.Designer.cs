namespace Sudoku16App
{
    partial class MultiRoomForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiRoomForm));
            this.LblTitle = new System.Windows.Forms.Label();
            this.PnlMultiUserList = new System.Windows.Forms.Panel();
            this.BtnReady = new System.Windows.Forms.Button();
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
            this.LblTitle.Text = "멀티플레이";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PnlMultiUserList
            // 
            this.PnlMultiUserList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlMultiUserList.AutoScroll = true;
            this.PnlMultiUserList.Location = new System.Drawing.Point(12, 150);
            this.PnlMultiUserList.Name = "PnlMultiUserList";
            this.PnlMultiUserList.Size = new System.Drawing.Size(984, 599);
            this.PnlMultiUserList.TabIndex = 2;
            // 
            // BtnReady
            // 
            this.BtnReady.Enabled = false;
            this.BtnReady.Location = new System.Drawing.Point(12, 80);
            this.BtnReady.Name = "BtnReady";
            this.BtnReady.Size = new System.Drawing.Size(984, 64);
            this.BtnReady.TabIndex = 1;
            this.BtnReady.UseVisualStyleBackColor = true;
            this.BtnReady.Click += new System.EventHandler(this.BtnReady_Click);
            // 
            // MultiRoomForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Azure;
            this.ClientSize = new System.Drawing.Size(1008, 761);
            this.Controls.Add(this.BtnReady);
            this.Controls.Add(this.PnlMultiUserList);
            this.Controls.Add(this.LblTitle);
            this.Font = new System.Drawing.Font("맑은 고딕", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1024, 800);
            this.MinimumSize = new System.Drawing.Size(1024, 800);
            this.Name = "MultiRoomForm";
            this.Text = "스도쿠 16 퍼즐";
            this.Activated += new System.EventHandler(this.MultiRoomForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MultiRoomForm_FormClosing);
            this.Load += new System.EventHandler(this.MultiRoomForm_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.Panel PnlMultiUserList;
        private System.Windows.Forms.Button BtnReady;
    }
}
