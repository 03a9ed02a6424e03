namespace Sudoku16App.Views
{
    partial class SudokuSnapshotView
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
            this.LblAlias = new System.Windows.Forms.Label();
            this.LblSudokuType = new System.Windows.Forms.Label();
            this.LblTimestamp = new System.Windows.Forms.Label();
            this.BtnLoad = new System.Windows.Forms.Button();
            this.BtnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LblAlias
            // 
            this.LblAlias.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.LblAlias.ForeColor = System.Drawing.Color.Black;
            this.LblAlias.Location = new System.Drawing.Point(0, 0);
            this.LblAlias.Margin = new System.Windows.Forms.Padding(0);
            this.LblAlias.Name = "LblAlias";
            this.LblAlias.Size = new System.Drawing.Size(720, 30);
            this.LblAlias.TabIndex = 0;
            this.LblAlias.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblSudokuType
            // 
            this.LblSudokuType.ForeColor = System.Drawing.Color.Black;
            this.LblSudokuType.Location = new System.Drawing.Point(0, 30);
            this.LblSudokuType.Margin = new System.Windows.Forms.Padding(0);
            this.LblSudokuType.Name = "LblSudokuType";
            this.LblSudokuType.Size = new System.Drawing.Size(720, 30);
            this.LblSudokuType.TabIndex = 0;
            this.LblSudokuType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LblTimestamp
            // 
            this.LblTimestamp.ForeColor = System.Drawing.Color.Black;
            this.LblTimestamp.Location = new System.Drawing.Point(0, 60);
            this.LblTimestamp.Margin = new System.Windows.Forms.Padding(0);
            this.LblTimestamp.Name = "LblTimestamp";
            this.LblTimestamp.Size = new System.Drawing.Size(720, 30);
            this.LblTimestamp.TabIndex = 0;
            this.LblTimestamp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnLoad
            // 
            this.BtnLoad.Location = new System.Drawing.Point(730, 10);
            this.BtnLoad.Name = "BtnLoad";
            this.BtnLoad.Size = new System.Drawing.Size(220, 30);
            this.BtnLoad.TabIndex = 1;
            this.BtnLoad.Text = "불러오기";
            this.BtnLoad.UseVisualStyleBackColor = true;
            this.BtnLoad.Click += new System.EventHandler(this.BtnLoad_Click);
            // 
            // BtnDelete
            // 
            this.BtnDelete.Location = new System.Drawing.Point(730, 50);
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.Size = new System.Drawing.Size(220, 30);
            this.BtnDelete.TabIndex = 2;
            this.BtnDelete.TabStop = false;
            this.BtnDelete.Text = "삭제하기";
            this.BtnDelete.UseVisualStyleBackColor = true;
            this.BtnDelete.Click += new System.EventHandler(this.BtnDelete_Click);
            // 
            // SudokuSnapshotView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.BtnDelete);
            this.Controls.Add(this.BtnLoad);
            this.Controls.Add(this.LblTimestamp);
            this.Controls.Add(this.LblSudokuType);
            this.Controls.Add(this.LblAlias);
            this.Font = new System.Drawing.Font("맑은 고딕", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SudokuSnapshotView";
            this.Size = new System.Drawing.Size(960, 90);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblAlias;
        private System.Windows.Forms.Label LblSudokuType;
        private System.Windows.Forms.Label LblTimestamp;
        private System.Windows.Forms.Button BtnLoad;
        private System.Windows.Forms.Button BtnDelete;
    }
}
