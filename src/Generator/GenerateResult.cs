/*
 * Holds one generated puzzle and the data kept for each of its cells: the clue grid and the solved
 * grid, plus a NumCount×NumCount table each of rational weights, constraint codes and note
 * bitsets, along with rating, timing and seed fields. The generators fill it in Generate, and
 * GenerateSudokuDAO reads it back cell by cell to write XML. All per-cell tables are indexed [row,
 * column] and are allocated once in the constructor, so the size unit cannot change afterwards.
 */
using java.util;
using Rationals;
using System.Collections.Generic;

namespace Sudoku16App.Generator
{
    public class GenerateResult
    {
        private readonly ConstraintData[,] cellConstraints;
        private readonly Rational[,] cellWeights;
        private readonly BitSet[,] cellNotes;
        public int SizeUnitRow { get; }
        public int SizeUnitColumn { get; }
        /// <summary>
        /// Digits per unit; for example 4 and 4 give 16, and GridSize is then 256.
        /// </summary>
        public int NumCount
        {
            get { return SizeUnitRow * SizeUnitColumn; }
        }
        public int GridSize
        {
            get { return NumCount * NumCount; }
        }
        public diuf.sudoku16.Grid SudokuGrid { get; }
        public diuf.sudoku16.Grid SudokuAnswer { get; }
        public int Rating { get; set; }
        public int TotalDiff { get; set; }
        public long PlayedTime { get; set; }
        public long PenaltyTime { get; set; }
        public int BlankCells { get; set; }
        public long RandomSeed { get; set; }
        public string SudokuSeed { get; set; }
        public bool AutoFillNoteHint { get; set; }

        /// <summary>
        /// Every one of the NumCount² slots is filled before returning, so the cell accessors never
        /// meet a null entry. Weights start at zero and notes start as an empty set sized NumCount.
        /// </summary>
        public GenerateResult(int unitRow, int unitColumn)
        {
            SizeUnitRow = unitRow;
            SizeUnitColumn = unitColumn;
            SudokuGrid = new diuf.sudoku16.Grid();
            SudokuAnswer = new diuf.sudoku16.Grid();
            Rating = 0;
            TotalDiff = 0;
            PlayedTime = 0;
            PenaltyTime = 0;
            BlankCells = 0;
            RandomSeed = 0;
            SudokuSeed = null;
            AutoFillNoteHint = false;
            cellConstraints = new ConstraintData[NumCount, NumCount];
            cellWeights = new Rational[NumCount, NumCount];
            cellNotes = new BitSet[NumCount, NumCount];
            for (int index = 0; index < NumCount; index++)
            {
                for (int sub = 0; sub < NumCount; sub++)
                {
                    cellConstraints[index, sub] = new ConstraintData();
                    cellWeights[index, sub] = Rational.Zero;
                    cellNotes[index, sub] = new BitSet(NumCount);
                }
            }
        }

        /// <summary>
        /// Adds rating/divide to the running weight, so a hint split over several cells adds a
        /// share to each; for example a difficulty of 30 over 4 cells adds 15/2 to every one.
        /// </summary>
        public void AddCellWeight(int row, int column, int rating, int divide)
        {
            cellWeights[row, column] += new Rational(rating, divide);
        }

        public void AddCellWeight(int row, int column, string str)
        {
            cellWeights[row, column] += Rational.Parse(str);
        }

        /// <summary>
        /// Returns the sum in reduced form: 15/2 plus 1/2 is read back as 8.
        /// </summary>
        public Rational GetCellWeight(int row, int column)
        {
            return cellWeights[row, column].CanonicalForm;
        }

        public List<string> GetCellConstraints(int row, int column)
        {
            return cellConstraints[row, column].Constraints;
        }

        public void AddCellConstraint(int row, int column, string constraint)
        {
            cellConstraints[row, column].AddConstraint(constraint);
        }

        public bool HasCellConstraint(int row, int column, string constraint)
        {
            return cellConstraints[row, column].HasConstraint(constraint);
        }

        public void RemoveCellConstraint(int row, int column, string constraint)
        {
            cellConstraints[row, column].RemoveConstraint(constraint);
        }

        public BitSet GetCellNotes(int row, int column)
        {
            return cellNotes[row, column];
        }

        /// <summary>
        /// Copies the bits into the cell's own set rather than storing the one passed in, so later
        /// changes to noteSet do not reach this result. GetCellNotes, by contrast, hands out that
        /// stored set itself.
        /// </summary>
        public void SetCellNotes(int row, int column, BitSet noteSet)
        {
            cellNotes[row, column].clear();
            cellNotes[row, column].or(noteSet);
        }
    }
}
