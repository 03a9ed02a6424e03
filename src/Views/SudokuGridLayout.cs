/*
 * Shows a sudoku puzzle with any block shape as a grid of CellView controls and a number pad, and
 * turns clicks into value and note changes on both the views and the SudokuDataVO model.
 * SetSudokuData must run first: it builds gridCells and inputButtons, derives per-cell weights,
 * and may raise SudokuSolved at once. Clicking a cell selects it and enables only the pad values
 * its constraints allow. A pad click then writes a value (left button) or toggles a note (right
 * button), clears the selection, and runs RefreshCell, which reapplies locks from constraints and
 * marks duplicate values. With controls on, values are written freely and can be undone; without
 * them, each value is checked against the answer and reported through OnCorrectInput or
 * OnWrongInput.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using diuf.sudoku16.solver;
using java.util;
using Sudoku16App.VO;

namespace Sudoku16App.Views
{
    public class SudokuGridLayout : UserControl
    {
        /// <summary>
        /// Indexed [row, column]. The diuf grid calls below take (column, row), so every crossing
        /// between the two swaps the order.
        /// </summary>
        private CellView[,] gridCells;
        /// <summary>
        /// Laid out [SizeUnitRow, SizeUnitColumn]. The button at (r, c) stands for value index r *
        /// SizeUnitColumn + c, so pad row k holds values k*SizeUnitColumn+1 through
        /// (k+1)*SizeUnitColumn.
        /// </summary>
        private CellInputButton[,] inputButtons;

        private IContainer components;
        /// <summary>
        /// Its Width and Height, set in InitializeComponent, are divided in SetSudokuData to size
        /// every block and cell.
        /// </summary>
        private TableLayoutPanel PnlSudokuGrid;
        private TableLayoutPanel PnlSudokuInput;
        private Button BtnDelete;
        private Button BtnUndo;
        private Button BtnSave;
        private Button BtnRandomHint;
        private Button BtnCellHint;
        /// <summary>
        /// Hidden when SetSudokuData is called with controls false, which leaves only the grid and
        /// the pad.
        /// </summary>
        private Panel PnlControl;
        private Button BtnKindHint;
        private Button BtnAutoFillNotesHint;

        /// <summary>
        /// Rows of cells inside each block, and also the number of blocks across. SizeUnitColumn is
        /// the reverse: with 2 and 3, blocks are 2 rows by 3 columns, set 2 across and 3 down,
        /// giving a 6x6 grid.
        /// </summary>
        public int SizeUnitRow { get; private set; }
        public int SizeUnitColumn { get; private set; }
        /// <summary>
        /// Cells per row, column or block, and also the count of values. With 3x3 blocks this is 9,
        /// and GridSize is 81.
        /// </summary>
        public int NumCount { get { return SizeUnitRow * SizeUnitColumn; } }
        public int GridSize { get { return NumCount * NumCount; } }


        /// <summary>
        /// Raised with this control as sender and null args whenever IsSolved holds after a load, a
        /// value change or a hint.
        /// </summary>
        public event EventHandler SudokuSolved;

        public event EventHandler SaveClick;

        public event EventHandler RandomHintClick;

        public event EventHandler CellHintClick;

        public event EventHandler KindHintClick;

        public event EventHandler AutoFillNotesHintClick;

        /// <summary>
        /// Raised only by OnCellInputClickedNoControl, with the placed value and the cell's
        /// ModifiedWeight.
        /// </summary>
        public event CellInputEventHandler OnCorrectInput;

        /// <summary>
        /// Raised only by OnCellInputClickedNoControl when the value differs from the answer; the
        /// answer argument is then -1.
        /// </summary>
        public event CellInputEventHandler OnWrongInput;

        /// <summary>
        /// Set by OnCellClicked and cleared after every pad or delete click; ResetCellStyles paints
        /// it last, so its color wins over all others.
        /// </summary>
        public CellView SelectedCell { get; private set; }

        public SudokuDataVO SudokuVO { get; private set; }

        /// <summary>
        /// Holds only positions of values placed by left-clicks in controls mode. No old value is
        /// kept, so an undo always empties the cell.
        /// </summary>
        private readonly Stack<InputHistoryVO> undoStack = new Stack<InputHistoryVO>();
        /// <summary>
        /// Rebuilt by CheckSudokuInternal; a cell may appear more than once. ResetCellStyles paints
        /// these cells OrangeRed, and CalcFilledWeightForSave leaves them out.
        /// </summary>
        private readonly List<CellView> invalidCells = new List<CellView>();

        /// <summary>
        /// Sizes start at 1, so NumCount is 1 until data arrives. gridCells and inputButtons stay
        /// null until SetSudokuData, so the methods that walk them would throw before it.
        /// </summary>
        public SudokuGridLayout()
        {
            SizeUnitRow = 1;
            SizeUnitColumn = 1;
            InitializeComponent();
            Program.InitializeControlDesign(this, 9f);
            SetControlsDesign();
        }

        /// <summary>
        /// 컨트롤 별 배경 색상 디자인 설정
        /// </summary>
        private void SetControlsDesign()
        {
            BtnDelete.BackColor = Color.Orange;
            BtnUndo.BackColor = Color.Orange;
            BtnSave.BackColor = Color.Violet;
            BtnRandomHint.BackColor = Color.LightGreen;
            BtnCellHint.BackColor = Color.LightGreen;
            BtnKindHint.BackColor = Color.LightGreen;
            BtnAutoFillNotesHint.BackColor = Color.SkyBlue;
        }

        /// <summary>
        /// Besides clearing the selection, this disables every pad button, so no value can be
        /// entered until another cell is clicked.
        /// </summary>
        public void SetSelectedNull()
        {
            SelectedCell = null;
            ResetInputButtonEnabled();
        }

        /// <summary>
        /// 입력 버튼 초기화
        /// </summary>
        private void ResetInputButtonEnabled()
        {
            for (int i = 0; i < SizeUnitRow; i++)
            {
                for (int j = 0; j < SizeUnitColumn; j++)
                {
                    var button = inputButtons[i, j];
                    button.Enabled = false;
                    // ValueIndex -1 is what both pad handlers test to ignore a click, on top of
                    // Enabled being false.
                    button.ValueIndex = -1;
                }
            }
        }

        /// <summary>
        /// Later assignments win. A cell takes the color of the first matching constraint in the
        /// order oddOnly, evenOnly, group0 to group3; invalid cells then turn OrangeRed, and the
        /// selected cell takes the selection color over both.
        /// </summary>
        public void ResetCellStyles()
        {
            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    CellView gridCell = gridCells[row, column];
                    var constraints = SudokuVO.GetCellConstraints(row, column);
                    // Resets the base color first, so a cell whose constraint or invalid mark is
                    // gone does not keep its old color.
                    gridCell.BackColor = ShareCode.ParseColorCode(0, 0);
                    if (constraints.Contains("oddOnly"))
                    {
                        gridCell.BackColor = ShareCode.ParseColorCode(0x88, 0xAAFFAA);
                    }
                    else if (constraints.Contains("evenOnly"))
                    {
                        gridCell.BackColor = ShareCode.ParseColorCode(0x88, 0xAAAAFF);
                    }
                    else if (constraints.Contains("group0"))
                    {
                        gridCell.BackColor = ShareCode.ParseColorCode(0x88, 0xFFAA00);
                    }
                    else if (constraints.Contains("group1"))
                    {
                        gridCell.BackColor = ShareCode.ParseColorCode(0x88, 0xAAFF00);
                    }
                    else if (constraints.Contains("group2"))
                    {
                        gridCell.BackColor = ShareCode.ParseColorCode(0x88, 0x00AAFF);
                    }
                    else if (constraints.Contains("group3"))
                    {
                        gridCell.BackColor = ShareCode.ParseColorCode(0x88, 0xAA00FF);
                    }
                }
            }
            foreach (var gridCell in invalidCells)
            {
                gridCell.BackColor = Color.OrangeRed;
            }

            if (SelectedCell != null)
            {
                SelectedCell.BackColor = ShareCode.ParseColorCode(0x88, 0x880044);
            }
        }

        /// <summary>
        /// Replaces the model and sizes, then builds cells block by block and the pad, disables the
        /// pad, computes weights and checks for an already solved puzzle. The controls flag picks
        /// the pad handler: free entry with undo and note saving, or answer-checked entry with the
        /// control panel hidden.
        /// </summary>
        public void SetSudokuData(SudokuDataVO sudoku, bool controls)
        {
            SudokuVO = sudoku;
            SizeUnitRow = sudoku.SizeUnitRow;
            SizeUnitColumn = sudoku.SizeUnitColumn;

            // Blocks are stacked SizeUnitColumn high and set SizeUnitRow across, so the counts are
            // crossed relative to the property names.
            PnlSudokuGrid.RowCount = SizeUnitColumn;
            PnlSudokuGrid.ColumnCount = SizeUnitRow;

            int gridWidth = PnlSudokuGrid.Width;
            int gridHeight = PnlSudokuGrid.Height;

            var grid = sudoku.SudokuGrid;
            // The two colors alternate by (blockRow + blockColumn) % 2, because bi / SizeUnitRow
            // is blockRow and bi % SizeUnitRow is blockColumn. With 3x3 blocks, block (0,1) gets
            // bi 1 and the second color.
            Color[] blockColors = new Color[] { ShareCode.ParseColorCode(0xFF, 0xFFCCFF), ShareCode.ParseColorCode(0xFF, 0xFFEEFF) };
            gridCells = new CellView[NumCount, NumCount];
            inputButtons = new CellInputButton[SizeUnitRow, SizeUnitColumn];

            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    // Each cell takes an equal share of the panel: 576 / 9 = 64 pixels for a 9x9
                    // grid, or 576 / 16 = 36 for 16x16.
                    gridCells[row, column] = new CellView(SizeUnitRow, SizeUnitColumn)
                    {
                        Width = gridWidth / NumCount,
                        Height = gridHeight / NumCount
                    };
                }
            }

            for (int blockRow = 0; blockRow < SizeUnitColumn; blockRow++)
            {
                for (int blockColumn = 0; blockColumn < SizeUnitRow; blockColumn++)
                {
                    var bi = blockRow * SizeUnitRow + blockColumn;
                    TableLayoutPanel blockView = new TableLayoutPanel()
                    {
                        Width = gridWidth / SizeUnitRow,
                        Height = gridHeight / SizeUnitColumn,
                        Margin = new Padding(0),
                        RowCount = SizeUnitRow,
                        ColumnCount = SizeUnitColumn,
                        BackColor = blockColors[((bi / SizeUnitRow) + (bi % SizeUnitRow)) % 2],
                    };
                    blockView.Paint += BlockView_Paint;

                    for (int unitRow = 0; unitRow < SizeUnitRow; unitRow++)
                    {
                        for (int unitColumn = 0; unitColumn < SizeUnitColumn; unitColumn++)
                        {
                            // Maps block and in-block position to the grid. With 3x3 blocks,
                            // blockRow 1 and unitRow 2 give row 5, and blockColumn 2 and
                            // unitColumn 0 give column 6.
                            var row = blockRow * SizeUnitRow + unitRow;
                            var column = blockColumn * SizeUnitColumn + unitColumn;

                            CellView gridCell = gridCells[row, column];
                            // The model stores 0 for empty and 1..NumCount for values, so
                            // subtracting 1 gives -1 for empty and indices 0..NumCount-1
                            // otherwise.
                            int cellValue = grid.getCellValue(column, row) - 1;
                            gridCell.SetTextColor(Color.Black);

                            gridCell.Row = row;
                            gridCell.Column = column;
                            gridCell.ValueIndex = cellValue;
                            gridCell.Weight = sudoku.GetCellWeight(row, column);
                            gridCell.SetNumberNotes(sudoku.GetCellNotes(row, column));
                            // Given cells start locked, but LockGrid later rederives IsLocked from
                            // the cell's constraints.
                            if (cellValue >= 0)
                            {
                                gridCell.IsLocked = true;
                            }
                            gridCell.CellClick += OnCellClicked;
                            blockView.Controls.Add(gridCell, unitColumn, unitRow);
                        }
                    }
                    PnlSudokuGrid.Controls.Add(blockView, blockColumn, blockRow);
                }
            }

            PnlSudokuInput.RowCount = SizeUnitRow;
            PnlSudokuInput.ColumnCount = SizeUnitColumn;
            // Keeps pad buttons square: a 180-pixel-wide pad is 180 tall for 3x3 blocks and 120
            // tall for 2x3.
            PnlSudokuInput.Height = PnlSudokuInput.Width * SizeUnitRow / SizeUnitColumn;

            int inputWidth = PnlSudokuInput.Width;
            int inputHeight = PnlSudokuInput.Height;
            Color[] inputColors = new Color[] { ShareCode.ParseColorCode(0xFF, 0xCCFFCC), ShareCode.ParseColorCode(0xFF, 0xEEFFEE) };
            for (int row = 0; row < SizeUnitRow; row++)
            {
                for (int column = 0; column < SizeUnitColumn; column++)
                {
                    CellInputButton inputButton = new CellInputButton(60f / SizeUnitColumn)
                    {
                        Width = inputWidth / SizeUnitColumn,
                        Height = inputHeight / SizeUnitRow,
                        ValueIndex = row * SizeUnitColumn + column,
                        BackColor = inputColors[(row + column) % 2]
                    };
                    if (controls)
                    {
                        inputButton.InputClick += OnCellInputClicked;
                    }
                    else
                    {
                        // Only hides PnlControl; it runs once per button but has the same effect
                        // each time.
                        HideControlView();
                        inputButton.InputClick += OnCellInputClickedNoControl;
                    }
                    inputButtons[row, column] = inputButton;
                    PnlSudokuInput.Controls.Add(inputButton);
                }
            }
            // The pad starts fully disabled until a cell is clicked.
            ResetInputButtonEnabled();

            // Needs every gridCell's Weight set above, because the weights are normalized over the
            // whole grid.
            SetModifiedCellWeights();
            // A puzzle loaded with every cell already correct raises SudokuSolved here, before any
            // input.
            if (IsSolved())
            {
                SudokuSolved?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Draws a 2-pixel black border around each block panel. The size comes from the grid panel
        /// rather than the sender, and the -2 inset keeps the right and bottom edges inside the
        /// block.
        /// </summary>
        private void BlockView_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);

            int blockWidth = PnlSudokuGrid.Width / SizeUnitRow;
            int blockHeight = PnlSudokuGrid.Height / SizeUnitColumn;
            Pen blockPen = new Pen(ShareCode.ParseColorCode(0xFF, 0x000000), 2f);

            e.Graphics.DrawRectangle(blockPen, 0, 0, blockWidth - 2, blockHeight - 2);
            blockPen.Dispose();
        }

        /// <summary>
        /// Negative coordinates are ignored. Only the model is updated here; the caller has already
        /// changed the view.
        /// </summary>
        private void SetCellNotes(int row, int column, BitSet noteSet)
        {
            if (row < 0 || column < 0)
            {
                return;
            }
            SudokuVO.SetCellNotes(row, column, noteSet);
        }

        /// <summary>
        /// Computes candidates on a copy, so SudokuVO.SudokuGrid is only read. After
        /// rebuildPotentialValues, each cell's candidates are narrowed by its odd, even or group
        /// constraint and written as notes to every empty cell, in both the view and the model.
        /// </summary>
        public void FillNotes()
        {
            var grid = new diuf.sudoku16.Grid();
            SudokuVO.SudokuGrid.copyTo(grid);

            var solver = new Solver(grid);
            solver.rebuildPotentialValues();

            // The sets are indexed by value, 1 to NumCount; bit 0 is never set.
            BitSet oddBitSet = new BitSet(NumCount);
            BitSet evenBitSet = new BitSet(NumCount);
            BitSet[] groupBitSet = new BitSet[SizeUnitRow];
            for (int i = 0; i < SizeUnitRow; i++)
            {
                groupBitSet[i] = new BitSet(NumCount);
            }
            for (int i = 0; i < NumCount; i++)
            {
                if (i % 2 == 1)
                {
                    oddBitSet.set(i + 1);
                }
                else
                {
                    evenBitSet.set(i + 1);
                }
                // Pad row k holds values k*SizeUnitColumn+1 through (k+1)*SizeUnitColumn. With 3x3
                // blocks, group0 is {1,2,3}, and after the flip below it is {4..9}, so removing it
                // leaves only 1 to 3.
                groupBitSet[i / SizeUnitColumn].set(i + 1);
            }
            // After the flip each group set holds the values outside its group.
            for (int i = 0; i < SizeUnitRow; i++)
            {
                groupBitSet[i].flip(1, NumCount + 1);
            }

            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    var constraint = SudokuVO.GetCellConstraints(row, column);
                    // oddBitSet holds the even values and evenBitSet the odd ones.
                    if (constraint.Contains("oddOnly"))
                    {
                        grid.getCell(column, row).removePotentialValues(oddBitSet);
                    }
                    else if (constraint.Contains("evenOnly"))
                    {
                        grid.getCell(column, row).removePotentialValues(evenBitSet);
                    }
                    else if (constraint.Contains("group0"))
                    {
                        grid.getCell(column, row).removePotentialValues(groupBitSet[0]);
                    }
                    else if (constraint.Contains("group1"))
                    {
                        grid.getCell(column, row).removePotentialValues(groupBitSet[1]);
                    }
                    else if (constraint.Contains("group2"))
                    {
                        grid.getCell(column, row).removePotentialValues(groupBitSet[2]);
                    }
                    else if (constraint.Contains("group3"))
                    {
                        grid.getCell(column, row).removePotentialValues(groupBitSet[3]);
                    }
                }
            }

            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    // Filled cells keep whatever notes they already had.
                    if (!grid.getCell(column, row).isEmpty())
                    {
                        continue;
                    }
                    else
                    {
                        BitSet noteSet = grid.getCell(column, row).getPotentialValues();
                        gridCells[row, column].SetNumberNotes(noteSet);
                        gridCells[row, column].SetNumberNotesAuto(noteSet);
                        SudokuVO.SetCellNotes(row, column, noteSet);
                    }
                }
            }
        }

        /// <summary>
        /// 현재 스도쿠에서 고정되지 않은 셀의 무게 합
        /// </summary>
        public double CalcFilledWeight()
        {
            double weightSum = 0;
            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    if (gridCells[row, column].IsLocked)
                        continue;
                    weightSum += gridCells[row, column].ModifiedWeight;
                }
            }
            return weightSum;
        }

        /// <summary>
        /// Counts an unlocked cell only if it is not marked invalid and its value matches the
        /// answer. An empty cell compares as 0 and so counts only where the answer also holds 0.
        /// </summary>
        public double CalcFilledWeightForSave()
        {
            double weightSum = 0;
            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    CellView cell = gridCells[row, column];
                    if (cell.IsLocked)
                        continue;
                    if(invalidCells.Contains(cell) || SudokuVO.SudokuAnswer.getCellValue(column, row) != cell.ValueIndex + 1)
                    {
                        continue;
                    }
                    weightSum += cell.ModifiedWeight;
                }
            }
            return weightSum;
        }

        public double GetModifiedCellWeight(int row, int column)
        {
            return gridCells[row, column].ModifiedWeight;
        }

        /// <summary>
        /// Takes the fourth root of each cell's Weight and scales all roots so that they sum to
        /// SudokuVO.TotalDiff. Weights 16 and 81 give roots 2 and 3, summing to 5; with TotalDiff
        /// 10 the factor is 2, giving 4 and 6. Locked cells are in the sum too. If every Weight is
        /// 0, the double division leaves every ModifiedWeight NaN.
        /// </summary>
        private void SetModifiedCellWeights()
        {
            double[,] conWeights = new double[NumCount, NumCount];
            double sumOfBases = 0.0;
            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    var weight = Math.Pow((double)gridCells[row, column].Weight, 0.25);
                    conWeights[row, column] += weight;
                    sumOfBases += weight;
                }
            }
            var mul = SudokuVO.TotalDiff / sumOfBases;
            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    gridCells[row, column].ModifiedWeight = conWeights[row, column] * mul;
                }
            }
        }

        private void HideControlView()
        {
            PnlControl.Hide();
        }

        /// <summary>
        /// Enables every pad button, then disables the ones the selected cell's constraints rule
        /// out. A disabled button also gets ValueIndex -1. Must run after SelectedCell is set.
        /// </summary>
        private void SetInputLayoutInternal()
        {
            var row = SelectedCell.Row;
            var column = SelectedCell.Column;
            var constraint = SudokuVO.GetCellConstraints(row, column);
            bool isOddOnly = constraint.Contains("oddOnly");
            bool isEvenOnly = constraint.Contains("evenOnly");
            string[] groups = new string[] { "group0", "group1", "group2", "group3" };
            for (int unitRow = 0; unitRow < SizeUnitRow; unitRow++)
            {
                for (int unitColumn = 0; unitColumn < SizeUnitColumn; unitColumn++)
                {
                    var valueIndex = unitRow * SizeUnitColumn + unitColumn;
                    CellInputButton inputButton = inputButtons[unitRow, unitColumn];
                    inputButton.Enabled = true;
                    inputButton.ValueIndex = valueIndex;
                    // Index 0 is value 1, so an even index is an odd value. This is why evenOnly
                    // turns off even indices and oddOnly turns off odd ones.
                    if ((valueIndex % 2 == 0) & isEvenOnly)
                    {
                        inputButton.Enabled = false;
                        inputButton.ValueIndex = -1;
                    }
                    else if ((valueIndex % 2 == 1) & isOddOnly)
                    {
                        inputButton.Enabled = false;
                        inputButton.ValueIndex = -1;
                    }
                    // btnRow is the pad row. A cell in group j keeps only pad row j, which matches
                    // the value ranges used for groupBitSet in FillNotes.
                    var btnRow = valueIndex / SizeUnitColumn;
                    for (int j = 0; j < groups.Length; j++)
                    {
                        if (btnRow != j && constraint.Contains(groups[j]))
                        {
                            inputButton.Enabled = false;
                            inputButton.ValueIndex = -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restyles the whole grid, so the previous selection loses its highlight and the new one
        /// gets it, then rebuilds the pad for the new cell.
        /// </summary>
        private void OnCellClicked(object sender, EventArgs e)
        {
            if (SelectedCell != null)
            {
                SelectedCell.BackColor = ShareCode.ParseColorCode(0, 0);
            }
            SelectedCell = (CellView)sender;

            ResetCellStyles();

            SetInputLayoutInternal();
        }

        /// <summary>
        /// Pad handler for controls mode. Once the grid is solved, input is ignored and the
        /// selection is left as is.
        /// </summary>
        private void OnCellInputClicked(object sender, MouseEventArgs e)
        {
            if (IsSolved())
                return;
            var btn = (CellInputButton)sender;
            var valueIndex = btn.ValueIndex;
            if ((valueIndex >= 0) && (SelectedCell != null))
            {
                // A filled cell ignores pad clicks, notes included. Returning here keeps the
                // selection and skips the refresh; clearing a value goes through delete or undo.
                if (SelectedCell.ValueIndex >= 0)
                {
                    return;
                }
                if ((e.Button == MouseButtons.Left) && !SelectedCell.IsLocked)
                {
                    var row = SelectedCell.Row;
                    var column = SelectedCell.Column;
                    SelectedCell.ValueIndex = valueIndex;
                    // SetCellValue may raise SudokuSolved here, before the undo entry is pushed
                    // and before RefreshCell runs.
                    SetCellValue(row, column, valueIndex + 1);
                    undoStack.Push(new InputHistoryVO { Row = row, Column = column });
                }
                else if ((e.Button == MouseButtons.Right) && !SelectedCell.IsLocked)
                {
                    var row = SelectedCell.Row;
                    var column = SelectedCell.Column;
                    SelectedCell.FlipNoteNumber(valueIndex + 1);
                    // The note set is copied into the model, so notes in this mode persist in
                    // SudokuVO.
                    SetCellNotes(row, column, SelectedCell.GetNumberNoteSet());
                }
            }
            SetSelectedNull();
            RefreshCell();

            // With auto notes on, every empty cell's notes are recomputed after each input,
            // replacing any made by hand.
            if (SudokuVO.AutoFillNoteHint)
            {
                FillNotes();
            }
        }

        /// <summary>
        /// Pad handler when controls are off. A left-click value is placed only if it equals the
        /// answer. No undo entry is pushed, right-click notes change only the view, and auto notes
        /// are not refreshed.
        /// </summary>
        private void OnCellInputClickedNoControl(object sender, MouseEventArgs e)
        {
            if (IsSolved())
                return;
            var btn = (CellInputButton)sender;
            var valueIndex = btn.ValueIndex;
            if ((valueIndex >= 0) && (SelectedCell != null))
            {
                if (SelectedCell.ValueIndex >= 0)
                {
                    return;
                }
                if ((e.Button == MouseButtons.Left) && !SelectedCell.IsLocked)
                {
                    var row = SelectedCell.Row;
                    var column = SelectedCell.Column;
                    if (SudokuVO.SudokuAnswer.getCellValue(column, row) == valueIndex + 1)
                    {
                        SelectedCell.ValueIndex = valueIndex;
                        SetCellValue(row, column, valueIndex + 1);
                        OnCorrectInput?.Invoke(row, column, valueIndex + 1, SelectedCell.ModifiedWeight);
                    }
                    else
                    {
                        // A wrong value is never placed; the cell stays empty and can be tried
                        // again.
                        OnWrongInput?.Invoke(row, column, -1, SelectedCell.ModifiedWeight);
                    }
                }
                else if ((e.Button == MouseButtons.Right) && !SelectedCell.IsLocked)
                {
                    SelectedCell.FlipNoteNumber(valueIndex + 1);
                }
            }
            SetSelectedNull();
            RefreshCell();
        }

        /// <summary>
        /// Adding the "locked" constraint is what lets the lock survive RefreshCell, because
        /// LockGrid resets IsLocked from constraints.
        /// </summary>
        public void LockCellForMultiPlay(int row, int column)
        {
            gridCells[row, column].IsLocked = true;
            SudokuVO.AddCellConstraint(row, column, "locked");
        }

        /// <summary>
        /// The view's ValueIndex is set before SetCellValue, so its solved check already sees this
        /// value. Without a constraint, this IsLocked lasts only until the next LockGrid.
        /// </summary>
        public void SetCellValueForMultiPlay(int row, int column, int value)
        {
            if (row < 0 || column < 0)
            {
                return;
            }

            CellView cell = gridCells[row, column];
            cell.ValueIndex = value - 1;
            cell.IsLocked = true;

            SetCellValue(row, column, value);
        }

        /// <summary>
        /// A value of 0 empties the cell in the model. Negative coordinates are ignored. The solved
        /// check reads the views, so callers that set ValueIndex afterward must check again.
        /// </summary>
        private void SetCellValue(int row, int column, int value)
        {
            if (row < 0 || column < 0)
            {
                return;
            }
            SudokuVO.SudokuGrid.setCellValue(column, row, value);
            if (IsSolved())
            {
                SudokuSolved?.Invoke(this, null);
            }
        }

        /// <summary>
        /// Fails fast on any empty view cell; otherwise it compares the view encoding with the
        /// answer's toString(). Both must therefore use the same one-character-per-cell, row-major
        /// form.
        /// </summary>
        public bool IsSolved()
        {
            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    if (gridCells[row, column].ValueIndex < 0)
                    {
                        return false;
                    }
                }
            }
            return SudokuVO.SudokuAnswer.toString().Equals(GetSudokuGrid());
        }

        /// <summary>
        /// Row-major, one character per cell: '.' for empty, otherwise the character at ValueIndex
        /// in the 64-character alphabet, so value 1 is '0' and value 11 is 'A'. An index past the
        /// alphabet throws, and that cell is written as '.'.
        /// </summary>
        private string GetSudokuGrid()
        {
            var gridString = "";
            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    try
                    {
                        CellView gridCell = gridCells[row, column];
                        gridString += gridCell.ValueIndex < 0 ? '.' : "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/"[gridCell.ValueIndex];
                    }
                    catch (Exception)
                    {
                        gridString += ".";
                        continue;
                    }
                }
            }
            return gridString;
        }

        /// <summary>
        /// Rederives every cell's lock and text color from its constraints. "locked" gives bold
        /// black and locked, "hintCell" gives purple and locked, and anything else gives blue and
        /// unlocked. This overrides any IsLocked set directly.
        /// </summary>
        public void LockGrid()
        {
            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    CellView gridCell = gridCells[row, column];
                    var constraints = SudokuVO.GetCellConstraints(row, column);
                    if (constraints.Contains("locked"))
                    {
                        gridCell.SetTextColor(Color.Black);
                        gridCell.SetBoldStyle();
                        gridCell.IsLocked = true;
                    }
                    else if (constraints.Contains("hintCell"))
                    {
                        gridCell.SetTextColor(Color.Purple);
                        gridCell.IsLocked = true;
                    }
                    else
                    {
                        gridCell.SetTextColor(Color.Blue);
                        gridCell.IsLocked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds invalidCells from the view encoding by finding any value that appears twice in
        /// a row, column or block, then recolors the grid. Any exception, such as a character whose
        /// index is NumCount or more, stops the scan: invalidCells keeps what was found so far and
        /// the recolor is skipped.
        /// </summary>
        private void CheckSudokuInternal()
        {
            var gridString = GetSudokuGrid();
            char[,] grid = new char[NumCount, NumCount];
            invalidCells.Clear();
            try
            {
                for (int i = 0; i < GridSize; i++)
                {
                    // Unpacks the row-major string, so index i lands at row i / NumCount and
                    // column i % NumCount.
                    grid[i / NumCount, i % NumCount] = gridString[i];
                }
                for (int row = 0; row < NumCount; row++)
                {
                    List<int>[] exist = new List<int>[NumCount];
                    for (int j = 0; j < NumCount; j++)
                    {
                        exist[j] = new List<int>();
                    }
                    for (int column = 0; column < NumCount; column++)
                    {
                        var index = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/".IndexOf(grid[row, column]);
                        // '.' is not in the alphabet, so empty cells give -1 and are skipped.
                        if (index >= 0)
                        {
                            exist[index].Add(row * NumCount + column);
                        }
                    }
                    for (int i = 0; i < NumCount; i++)
                    {
                        if (exist[i].Count > 1)
                        {
                            foreach (var key in exist[i])
                            {
                                invalidCells.Add(gridCells[key / NumCount, key % NumCount]);
                            }
                        }
                    }
                }

                for (int column = 0; column < NumCount; column++)
                {
                    List<int>[] exist = new List<int>[NumCount];
                    for (int j = 0; j < NumCount; j++)
                    {
                        exist[j] = new List<int>();
                    }
                    for (int row = 0; row < NumCount; row++)
                    {
                        var index = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/".IndexOf(grid[row, column]);
                        if (index >= 0)
                        {
                            exist[index].Add(row * NumCount + column);
                        }
                    }
                    for (int i = 0; i < NumCount; i++)
                    {
                        if (exist[i].Count > 1)
                        {
                            foreach (var key in exist[i])
                            {
                                invalidCells.Add(gridCells[key / NumCount, key % NumCount]);
                            }
                        }
                    }
                }

                // Uses the same block order as SetSudokuData. With 2x3 blocks, block 3 has
                // blockRow 1 and blockColumn 1, and u = 4 maps to r = 2 + 1 = 3 and c = 3 + 1 = 4.
                for (int block = 0; block < NumCount; block++)
                {
                    List<int>[] exist = new List<int>[NumCount];
                    for (int j = 0; j < NumCount; j++)
                    {
                        exist[j] = new List<int>();
                    }
                    for (int u = 0; u < NumCount; u++)
                    {
                        var r = ((block / SizeUnitRow) * SizeUnitRow) + (u / SizeUnitColumn);
                        var c = ((block % SizeUnitRow) * SizeUnitColumn) + (u % SizeUnitColumn);
                        var index = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/".IndexOf(grid[r, c]);
                        if (index >= 0)
                        {
                            exist[index].Add(r * NumCount + c);
                        }
                    }
                    for (int i = 0; i < NumCount; i++)
                    {
                        if (exist[i].Count > 1)
                        {
                            foreach (var key in exist[i])
                            {
                                invalidCells.Add(gridCells[key / NumCount, key % NumCount]);
                            }
                        }
                    }
                }

                ResetCellStyles();
            }
            catch (Exception)
            {

            }
        }

        public int CountBlankCells()
        {
            int count = 0;
            for (int row = 0; row < NumCount; row++)
            {
                for (int column = 0; column < NumCount; column++)
                {
                    if (gridCells[row, column].ValueIndex < 0)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Writes the hinted value, locks the cell, and tags it "hintCell" so LockGrid keeps it
        /// locked in purple. The solved check inside SetCellValue runs before the view's ValueIndex
        /// changes, so the check at the end is the one that sees the hint.
        /// </summary>
        public void ApplyHint(int row, int column, int value)
        {
            SetCellValue(row, column, value);
            CellView cell = gridCells[row, column];
            cell.ValueIndex = value - 1;
            cell.IsLocked = true;
            SudokuVO.AddCellConstraint(row, column, "hintCell");
            RefreshCell();
            ResetCellStyles();
            if (IsSolved())
            {
                SudokuSolved?.Invoke(this, null);
            }
        }

        /// <summary>
        /// LockGrid must come first, so the lock state is current before duplicates are found and
        /// the grid is recolored.
        /// </summary>
        public void RefreshCell()
        {
            LockGrid();
            CheckSudokuInternal();
        }

        /// <summary>
        /// Clears only an unlocked selected cell; the selection is dropped and the grid refreshed
        /// either way. No undo entry is pushed.
        /// </summary>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            if (SelectedCell != null && !SelectedCell.IsLocked)
            {
                var row = SelectedCell.Row;
                var column = SelectedCell.Column;
                DeleteCellValue(row, column);
            }
            SetSelectedNull();
            RefreshCell();
        }

        /// <summary>
        /// Clears the view first, so the solved check inside SetCellValue sees the empty cell and
        /// cannot report a solve.
        /// </summary>
        private void DeleteCellValue(int row, int column)
        {
            //데이터 처리
            gridCells[row, column].ValueIndex = -1;
            SetCellValue(row, column, 0);
        }

        /// <summary>
        /// Steps back one entry, drops the selection, refreshes, and recomputes auto notes when
        /// that option is on.
        /// </summary>
        private void BtnUndo_Click(object sender, EventArgs e)
        {
            UndoInput();
            SetSelectedNull();
            RefreshCell();

            if (SudokuVO.AutoFillNoteHint)
            {
                FillNotes();
            }
        }

        /// <summary>
        /// Pops one entry. It returns true when the entry was skipped, because its position is
        /// negative or the cell has since been locked, so UndoInput keeps popping. It returns false
        /// when the stack is empty or a cell was cleared. Clearing runs even if the cell was
        /// already emptied by delete.
        /// </summary>
        private bool UndoInternal()
        {
            if (undoStack.Count <= 0)
            {
                return false;
            }

            var history = undoStack.Pop();
            var row = history.Row;
            var column = history.Column;

            if (row < 0 || column < 0)
            {
                return true;
            }

            var cell = gridCells[row, column];
            if (cell.IsLocked)
            {
                return true;
            }

            DeleteCellValue(row, column);
            return false;
        }

        /// <summary>
        /// Undoes the most recent entry whose cell is still editable; skipped entries are discarded
        /// along the way.
        /// </summary>
        private void UndoInput()
        {
            while (UndoInternal()) { }
        }

        /// <summary>
        /// Save and the four hint buttons only raise their events; the host decides what they do.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            SaveClick?.Invoke(this, null);
        }

        private void BtnRandomHint_Click(object sender, EventArgs e)
        {
            RandomHintClick?.Invoke(this, null);
        }

        private void BtnCellHint_Click(object sender, EventArgs e)
        {
            CellHintClick?.Invoke(this, null);
        }

        private void BtnKindHint_Click(object sender, EventArgs e)
        {
            KindHintClick?.Invoke(this, null);
        }

        private void BtnAutoFillNotesHint_Click(object sender, EventArgs e)
        {
            AutoFillNotesHintClick?.Invoke(this, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout. The 576x576 grid panel and 180x180 pad start at one row and one
        /// column until SetSudokuData resets their counts. The seven buttons in PnlControl are
        /// stacked 30 pixels apart.
        /// </summary>
        private void InitializeComponent()
        {
            this.PnlSudokuGrid = new TableLayoutPanel();
            this.PnlSudokuInput = new TableLayoutPanel();
            this.BtnDelete = new Button();
            this.BtnUndo = new Button();
            this.BtnSave = new Button();
            this.BtnRandomHint = new Button();
            this.BtnCellHint = new Button();
            this.PnlControl = new Panel();
            this.BtnKindHint = new Button();
            this.BtnAutoFillNotesHint = new Button();
            this.PnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // PnlSudokuGrid
            // 
            this.PnlSudokuGrid.ColumnCount = 1;
            this.PnlSudokuGrid.ColumnStyles.Add(new ColumnStyle());
            this.PnlSudokuGrid.Location = new Point(12, 12);
            this.PnlSudokuGrid.Margin = new Padding(0);
            this.PnlSudokuGrid.Name = "PnlSudokuGrid";
            this.PnlSudokuGrid.RowCount = 1;
            this.PnlSudokuGrid.RowStyles.Add(new RowStyle());
            this.PnlSudokuGrid.Size = new Size(576, 576);
            this.PnlSudokuGrid.TabIndex = 0;
            // 
            // PnlSudokuInput
            // 
            this.PnlSudokuInput.ColumnCount = 1;
            this.PnlSudokuInput.ColumnStyles.Add(new ColumnStyle());
            this.PnlSudokuInput.Location = new Point(620, 12);
            this.PnlSudokuInput.Margin = new Padding(0);
            this.PnlSudokuInput.Name = "PnlSudokuInput";
            this.PnlSudokuInput.RowCount = 1;
            this.PnlSudokuInput.RowStyles.Add(new RowStyle());
            this.PnlSudokuInput.Size = new Size(180, 180);
            this.PnlSudokuInput.TabIndex = 0;
            // 
            // BtnDelete
            // 
            this.BtnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnDelete.Location = new Point(3, 3);
            this.BtnDelete.Name = "BtnDelete";
            this.BtnDelete.Size = new Size(177, 30);
            this.BtnDelete.TabIndex = 1;
            this.BtnDelete.TabStop = false;
            this.BtnDelete.Text = "삭제";
            this.BtnDelete.UseVisualStyleBackColor = true;
            this.BtnDelete.Click += new EventHandler(this.BtnDelete_Click);
            // 
            // BtnUndo
            // 
            this.BtnUndo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnUndo.Location = new Point(3, 33);
            this.BtnUndo.Name = "BtnUndo";
            this.BtnUndo.Size = new Size(177, 30);
            this.BtnUndo.TabIndex = 2;
            this.BtnUndo.TabStop = false;
            this.BtnUndo.Text = "입력 취소";
            this.BtnUndo.UseVisualStyleBackColor = true;
            this.BtnUndo.Click += new EventHandler(this.BtnUndo_Click);
            // 
            // BtnSave
            // 
            this.BtnSave.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnSave.Location = new Point(3, 63);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new Size(177, 30);
            this.BtnSave.TabIndex = 3;
            this.BtnSave.TabStop = false;
            this.BtnSave.Text = "저장하기";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new EventHandler(this.BtnSave_Click);
            // 
            // BtnRandomHint
            // 
            this.BtnRandomHint.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnRandomHint.Location = new Point(3, 93);
            this.BtnRandomHint.Name = "BtnRandomHint";
            this.BtnRandomHint.Size = new Size(177, 30);
            this.BtnRandomHint.TabIndex = 4;
            this.BtnRandomHint.TabStop = false;
            this.BtnRandomHint.Text = "무작위 힌트";
            this.BtnRandomHint.UseVisualStyleBackColor = true;
            this.BtnRandomHint.Click += new EventHandler(this.BtnRandomHint_Click);
            // 
            // BtnCellHint
            // 
            this.BtnCellHint.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnCellHint.Location = new Point(3, 123);
            this.BtnCellHint.Name = "BtnCellHint";
            this.BtnCellHint.Size = new Size(177, 30);
            this.BtnCellHint.TabIndex = 5;
            this.BtnCellHint.TabStop = false;
            this.BtnCellHint.Text = "선택 힌트";
            this.BtnCellHint.UseVisualStyleBackColor = true;
            this.BtnCellHint.Click += new EventHandler(this.BtnCellHint_Click);
            // 
            // PnlControl
            // 
            this.PnlControl.Controls.Add(this.BtnAutoFillNotesHint);
            this.PnlControl.Controls.Add(this.BtnKindHint);
            this.PnlControl.Controls.Add(this.BtnDelete);
            this.PnlControl.Controls.Add(this.BtnUndo);
            this.PnlControl.Controls.Add(this.BtnCellHint);
            this.PnlControl.Controls.Add(this.BtnSave);
            this.PnlControl.Controls.Add(this.BtnRandomHint);
            this.PnlControl.Location = new Point(620, 260);
            this.PnlControl.Name = "PnlControl";
            this.PnlControl.Size = new Size(180, 220);
            this.PnlControl.TabIndex = 0;
            // 
            // BtnKindHint
            // 
            this.BtnKindHint.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnKindHint.Location = new Point(3, 153);
            this.BtnKindHint.Name = "BtnKindHint";
            this.BtnKindHint.Size = new Size(177, 30);
            this.BtnKindHint.TabIndex = 6;
            this.BtnKindHint.TabStop = false;
            this.BtnKindHint.Text = "친절한 힌트";
            this.BtnKindHint.UseVisualStyleBackColor = true;
            this.BtnKindHint.Click += new EventHandler(this.BtnKindHint_Click);
            // 
            // BtnAutoFillNotesHint
            // 
            this.BtnAutoFillNotesHint.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.BtnAutoFillNotesHint.Location = new Point(3, 183);
            this.BtnAutoFillNotesHint.Name = "BtnAutoFillNotesHint";
            this.BtnAutoFillNotesHint.Size = new Size(177, 30);
            this.BtnAutoFillNotesHint.TabIndex = 7;
            this.BtnAutoFillNotesHint.TabStop = false;
            this.BtnAutoFillNotesHint.Text = "자동 노트 채우기";
            this.BtnAutoFillNotesHint.UseVisualStyleBackColor = true;
            this.BtnAutoFillNotesHint.Click += new EventHandler(this.BtnAutoFillNotesHint_Click);
            // 
            // SudokuGridLayout
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.PnlControl);
            this.Controls.Add(this.PnlSudokuInput);
            this.Controls.Add(this.PnlSudokuGrid);
            this.Font = new Font("맑은 고딕", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.Margin = new Padding(0);
            this.Name = "SudokuGridLayout";
            this.Size = new Size(800, 600);
            this.PnlControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// An undo entry records only where a value went, not what was there before.
        /// </summary>
        private class InputHistoryVO
        {
            internal int Row { get; set; }
            internal int Column { get; set; }
        }

        /// <summary>
        /// The answer argument is the placed value, 1 to NumCount, or -1 for a wrong input; weight
        /// is the cell's ModifiedWeight.
        /// </summary>
        public delegate void CellInputEventHandler(int row, int column, int answer, double weight);

    }
}
