namespace Sudoku16App.Views
{
    partial class CellView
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
            this.LblCell = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // LblCell
            // 
            this.LblCell.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblCell.ForeColor = System.Drawing.Color.Black;
            this.LblCell.Location = new System.Drawing.Point(0, 0);
            this.LblCell.Margin = new System.Windows.Forms.Padding(0);
            this.LblCell.Name = "LblCell";
            this.LblCell.Size = new System.Drawing.Size(25, 25);
            this.LblCell.TabIndex = 0;
            this.LblCell.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LblCell.Paint += new System.Windows.Forms.PaintEventHandler(this.LblCell_Paint);
            // 
            // CellView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.LblCell);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CellView";
            this.Size = new System.Drawing.Size(25, 25);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblCell;
    }
}
