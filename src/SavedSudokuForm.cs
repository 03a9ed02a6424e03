/*
 * Shows saved Sudoku snapshots as rows in a scrolling panel, newest first, and lets the user load
 * or delete each one. Each time the form is activated, it fetches snapshot metadata through
 * SnapshotDAO, sorts it by timestamp and calls RefreshData, which builds one SudokuSnapshotView
 * per entry and wires it to the load and delete handlers. Loading copies the chosen snapshot's ID,
 * alias and type into ShareCode.SudokuIntent, pushes this form onto ShareCode.formList and hides
 * it before opening the play form. Closing pops and shows the previous form once the user
 * confirms.
 */
using Sudoku16App.DAO;
using Sudoku16App.VO;
using Sudoku16App.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Sudoku16App
{
    public partial class SavedSudokuForm : Form
    {
        /// <summary>
        /// Filled by the Activated handler and shrunk by deletions; RefreshData draws one row per
        /// entry in list order.
        /// </summary>
        private readonly List<SnapshotMetadataVO> snapshotList = new List<SnapshotMetadataVO>();
        public SavedSudokuForm()
        {
            this.InitializeComponent();
            Program.InitializeFormDesign(this, 9.0F);

            SetControlsFont();
        }

        private void SetControlsFont()
        {
            LblTitle.Font = Program.GetFont(18.0F, FontStyle.Bold);
        }

        private DialogResult ShowNoticeQuestionMessageBox(string message)
        {
            return MessageBox.Show(message, "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        private void SavedSudokuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult dialogResult = this.ShowNoticeQuestionMessageBox("이전 화면으로 돌아갈까요?");
            // Any answer other than Yes cancels the close, so the form stays open.
            if (dialogResult != DialogResult.Yes)
            {
                e.Cancel = true;
                return;
            }
            // The count check keeps Pop from running when no earlier form was pushed.
            if (ShareCode.formList.Count > 0)
            {
                ShareCode.formList.Pop().Show();
            }
        }

        private void RefreshData()
        {
            Program.ClearRows(PnlSnapshotList);
            for (int i = 0; i < snapshotList.Count; i++)
            {
                SudokuSnapshotView sudokuSnapshotView = new SudokuSnapshotView();
                // Rows are stacked by their own height, so row i starts at i times a row's height;
                // for example, i = 2 starts two rows down.
                sudokuSnapshotView.Top = sudokuSnapshotView.Height * i;
                sudokuSnapshotView.SetSudokuSnapshot(snapshotList[i]);
                // Even and odd rows get different background colors, so neighbouring rows stand
                // apart.
                sudokuSnapshotView.BackColor = ShareCode.ParseColorCode(255, i % 2 == 0 ? 16764108 : 16772846);
                sudokuSnapshotView.LoadClick += new EventHandler(LoadSnapshotConfirm);
                sudokuSnapshotView.DeleteClick += new EventHandler(DeleteSnapshotConfirm);
                PnlSnapshotList.Controls.Add(sudokuSnapshotView);
            }
        }

        private void LoadSnapshotConfirm(object sender, EventArgs e)
        {
            // The sender is the row view that raised LoadClick, and it carries that row's snapshot
            // data.
            SudokuSnapshotView sudokuSnapshotView = (SudokuSnapshotView)sender;

            if (ShowNoticeQuestionMessageBox($"{sudokuSnapshotView.SnapshotData.SnapshotMeta.alias}\n저장된 스도쿠를 불러올까요?") == DialogResult.Yes)
            {
                ShareCode.SudokuIntent.SnapshotID = sudokuSnapshotView.SnapshotData.SnapshotID;
                ShareCode.SudokuIntent.SnapshotAlias = sudokuSnapshotView.SnapshotData.SnapshotMeta.alias;
                ShareCode.SudokuIntent.SelectedSudoku = ShareCode.sTypes.GetSudokuType(sudokuSnapshotView.SnapshotData.SnapshotMeta.sudokuType);

                // This form is pushed before hiding so a later Pop from formList can show it
                // again.
                ShareCode.formList.Push(this);
                this.Hide();
                new SudokuPlayForm().Show();
            }
        }

        private async void DeleteSnapshotConfirm(object sender, EventArgs e)
        {
            SudokuSnapshotView sudokuSnapshotView = (SudokuSnapshotView)sender;

            if (ShowNoticeQuestionMessageBox($"{sudokuSnapshotView.SnapshotData.SnapshotMeta.alias}\n저장된 스도쿠를 삭제할까요?") == DialogResult.Yes)
            {
                // The entry leaves the local list before the storage delete is awaited, and the
                // rows are rebuilt only after that await completes.
                snapshotList.Remove(sudokuSnapshotView.SnapshotData);

                SnapshotDAO snapshotDAO = new SnapshotDAO();
                await snapshotDAO.DeleteSnapshot(sudokuSnapshotView.SnapshotData.SnapshotID);
                RefreshData();
            }
        }

        private async void SavedSudokuForm_Activated(object sender, EventArgs e)
        {
            // Activated fires each time this form regains focus, including on return from play, so
            // the list is rebuilt from storage. It is cleared only once the stored list has come,
            // so activations whose loads overlap do not both add to it.
            SnapshotDAO snapshotDAO = new SnapshotDAO();
            List<SnapshotMetadataVO> stored = await snapshotDAO.ListSnapshot();
            snapshotList.Clear();
            snapshotList.AddRange(stored);
            // Comparing o2 to o1 gives descending order, so the newest timestamp comes first.
            snapshotList.Sort(delegate (SnapshotMetadataVO o1, SnapshotMetadataVO o2) { return o2.SnapshotMeta.timestamp.CompareTo(o1.SnapshotMeta.timestamp); });
            RefreshData();
        }
    }
}
