/*
 * Renders one Sudoku cell as a user control. A docked label shows the placed value, and when the
 * cell is empty the label's paint handler shades a grid of note squares, one per number. Two bit
 * sets drive the notes: manual notes, which the caller toggles or replaces, and an automatic
 * candidate set. Only numbers present in both are shaded.
 */
using System;
using System.Windows.Forms;
using java.util;
using Rationals;
using System.Drawing;

namespace Sudoku16App.Views
{
    public partial class CellView : UserControl
    {
        /// <summary>
        /// sizeUnitRow times sizeUnitColumn is the highest number; a 4 by 4 box gives 16 and a font
        /// size of 180 / 16 = 11.25.
        /// </summary>
        public CellView(int sizeUnitRow, int sizeUnitColumn)
        {
            InitializeComponent();
            fontSize = 180f / (sizeUnitRow * sizeUnitColumn);
            Program.InitializeControlDesign(this, fontSize);

            // The label fills the whole control, so clicks land on it and are forwarded from here.
            LblCell.Click += LblCell_Click;

            int maxNumber = sizeUnitRow * sizeUnitColumn;
            this.sizeUnitRow = sizeUnitRow;
            this.sizeUnitColumn = sizeUnitColumn;
            noteSet = new BitSet(maxNumber);
            noteSetAuto = new BitSet(maxNumber);
            // BitSet.set(from, to) excludes to, so bits 1 through maxNumber are set: notes are
            // 1-based, and every number starts as an automatic candidate.
            noteSetAuto.set(1, maxNumber + 1);
        }

        private void LblCell_Click(object sender, EventArgs e)
        {
            // The cell itself is the sender, not the label, so handlers can read Row, Column and
            // ValueIndex from it.
            CellClick?.Invoke(this, e);
        }

        private readonly int sizeUnitRow;
        private readonly int sizeUnitColumn;
        /// <summary>
        /// -1 marks an empty cell; values are 0-based indices.
        /// </summary>
        private int _valueIndex = -1;

        private readonly BitSet noteSet;
        private readonly BitSet noteSetAuto;
        private Rational _weight = Rational.Zero;
        private readonly float fontSize;
        private double _modifiedWeight = 0;

        public int Row { get; set; }
        public int Column { get; set; }
        public int ValueIndex
        {
            get
            {
                return _valueIndex;
            }
            set
            {
                _valueIndex = value;
                LblCell.Text = value < 0 ? "" : FormatValue(value);
            }
        }
        public bool IsLocked { get; set; }
        public Rational Weight
        {
            get
            {
                // Returns the reduced fraction, so 2/4 reads back as 1/2.
                return _weight.CanonicalForm;
            }
            set
            {
                _weight = value;
            }
        }
        public double ModifiedWeight
        {
            get => _modifiedWeight;
            set => _modifiedWeight = value;
        }

        public event EventHandler CellClick;
        public void SetTextColor(Color color)
        {
            LblCell.ForeColor = color;
        }
        public void SetBoldStyle()
        {
            LblCell.Font = Program.GetFont(fontSize, FontStyle.Bold);
        }
        /// <summary>
        /// Each lookup string has 16 characters, so index must be 0 to 15. Format 2 shows index +
        /// 1, so 9 shows as "10".
        /// </summary>
        internal static string FormatValue(int index)
        {
            switch (ShareCode.settings.SudokuFormat)
            {
                case 1:
                    return "0123456789ABCDEF"[index].ToString();
                case 2:
                    return (index + 1).ToString();
                case 3:
                    return "ABCDEFGHIJKLMNOP"[index].ToString();
                default:
                    return "0123456789ABCDEF"[index].ToString();
            }
        }
        /// <summary>
        /// Does not call Refresh, so the shading changes only on the next repaint.
        /// </summary>
        public void FlipNoteNumber(int number)
        {
            noteSet.flip(number);
        }
        public void SetNumberNotes(BitSet numberNotes)
        {
            // Clear then OR copies the bits, so later changes to numberNotes leave this cell
            // untouched.
            noteSet.clear();
            noteSet.or(numberNotes);
            this.Refresh();
        }
        public void SetNumberNotesAuto(BitSet numberNotes)
        {
            noteSetAuto.clear();
            noteSetAuto.or(numberNotes);
            this.Refresh();
        }

        public BitSet GetNumberNoteSet()
        {
            // Cloning keeps the intersection from altering noteSet.
            BitSet result = (BitSet)noteSet.clone();
            result.and(noteSetAuto);
            return result;
        }
        private void LblCell_Paint(object sender, PaintEventArgs e)
        {
            BitSet shownNotes = GetNumberNoteSet();

            if(ValueIndex < 0)
            {
                // Squares are row-major, so square (i, j) is number i * sizeUnitColumn + j + 1; in
                // a 4 by 4 box, i = 1 and j = 2 give 7.
                for (int i = 0; i < sizeUnitRow; i++)
                {
                    for (int j = 0; j < sizeUnitColumn; j++)
                    {
                        float heightUnit = (float)Height / sizeUnitRow;
                        float top = heightUnit * i;
                        float widthUnit = (float)Width / sizeUnitColumn;
                        float left = widthUnit * j;

                        if (shownNotes.get(i * sizeUnitColumn + j + 1))
                        {
                            e.Graphics.FillRectangle(Brushes.Gray, left, top, widthUnit, heightUnit);
                        }
                        else
                        {
                            e.Graphics.FillRectangle(Brushes.Transparent, left, top, widthUnit, heightUnit);
                        }
                    }
                }
            }
            else
            {
                // A placed value hides every note.
                e.Graphics.FillRectangle(Brushes.Transparent, 0, 0, Width, Height);
            }
        }
    }
}
