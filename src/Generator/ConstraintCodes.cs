/*
 * String codes that name per-cell constraints; constraints are kept as plain strings, so a code
 * matches only when spelled exactly the same, case included.
 */
namespace Sudoku16App.Generator
{
    public class ConstraintCodes
    {
        /// <summary>
        /// MultiSudokuVO.SetCellData adds this code to a cell when it is given a value above zero.
        /// </summary>
        public const string CONSTRAINT_CODE_CELL_LOCK = "locked";
        public const string CONSTRAINT_CODE_HINT_CELL = "hintCell";

        public const string CONSTRAINT_CODE_ODD_ONLY = "oddOnly";
        public const string CONSTRAINT_CODE_EVEN_ONLY = "evenOnly";

        public const string CONSTRAINT_CODE_DIGIT_GROUP_0 = "group0";
        public const string CONSTRAINT_CODE_DIGIT_GROUP_1 = "group1";
        public const string CONSTRAINT_CODE_DIGIT_GROUP_2 = "group2";
        public const string CONSTRAINT_CODE_DIGIT_GROUP_3 = "group3";
    }
}
