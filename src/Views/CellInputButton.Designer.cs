namespace Sudoku16App.Views
{
    partial class CellInputButton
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
            this.LblValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LblValue
            // 
            this.LblValue.BackColor = System.Drawing.Color.Transparent;
            this.LblValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblValue.Font = new System.Drawing.Font("맑은 고딕", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblValue.ForeColor = System.Drawing.Color.Black;
            this.LblValue.Location = new System.Drawing.Point(0, 0);
            this.LblValue.Margin = new System.Windows.Forms.Padding(0);
            this.LblValue.Name = "LblValue";
            this.LblValue.Size = new System.Drawing.Size(43, 43);
            this.LblValue.TabIndex = 0;
            this.LblValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LblValue_MouseDown);
            this.LblValue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LblValue_MouseUp);
            // 
            // CellInputButton
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.LblValue);
            this.Font = new System.Drawing.Font("맑은 고딕", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CellInputButton";
            this.Size = new System.Drawing.Size(45, 45);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblValue;
    }
}
