/*
 * Turns a GenerateResult into an XmlDocument. A SudokuData root holds a MetaData element with the
 * scalar fields as text, then a Grid element with one Cell per position in row-major order. Each
 * Cell carries its coordinates, weight and constraint flags as attributes, and packs clue, notes
 * and answer into its text. ParseGrid scrambles the clue and answer strings position by position,
 * and ConvertNotes packs a note set into a short base-64 style number.
 */
using System.Xml;

namespace Sudoku16App.Generator
{
    public class GenerateSudokuDAO
    {
        public XmlDocument GenerateXml(GenerateResult genResult)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement dataNode = doc.CreateElement("SudokuData");
            XmlElement metadata = doc.CreateElement("MetaData");
            XmlElement randomSeed = doc.CreateElement("RandomSeed");
            XmlElement sudokuSeed = doc.CreateElement("SudokuSeed");
            XmlElement playedTime = doc.CreateElement("PlayedTime");
            XmlElement penaltyTime = doc.CreateElement("PenaltyTime");
            XmlElement rating = doc.CreateElement("Rating");
            XmlElement totalDiff = doc.CreateElement("TotalDiff");
            XmlElement blankCells = doc.CreateElement("BlankCells");
            XmlElement autoFillNoteHint = doc.CreateElement("AutoFillNoteHint");
            randomSeed.InnerText = genResult.RandomSeed.ToString();
            sudokuSeed.InnerText = genResult.SudokuSeed;
            playedTime.InnerText = genResult.PlayedTime.ToString();
            penaltyTime.InnerText = genResult.PenaltyTime.ToString();
            rating.InnerText = genResult.Rating.ToString();
            totalDiff.InnerText = genResult.TotalDiff.ToString();
            blankCells.InnerText = genResult.BlankCells.ToString();
            autoFillNoteHint.InnerText = genResult.AutoFillNoteHint.ToString();
            metadata.AppendChild(randomSeed);
            metadata.AppendChild(sudokuSeed);
            metadata.AppendChild(playedTime);
            metadata.AppendChild(penaltyTime);
            metadata.AppendChild(rating);
            metadata.AppendChild(totalDiff);
            metadata.AppendChild(blankCells);
            metadata.AppendChild(autoFillNoteHint);
            dataNode.AppendChild(metadata);
            XmlElement gridNode = doc.CreateElement("Grid");
            // Records the unit shape as row/column, for example "4/4".
            gridNode.SetAttribute("sizeUnit", string.Format("{0}/{1}", genResult.SizeUnitRow, genResult.SizeUnitColumn));
            for (int row = 0; row < genResult.NumCount; row++)
            {
                for (int col = 0; col < genResult.NumCount; col++)
                {
                    XmlElement cellNode = doc.CreateElement("Cell");
                    cellNode.SetAttribute("row", row.ToString());
                    cellNode.SetAttribute("column", col.ToString());
                    cellNode.SetAttribute("weight", genResult.GetCellWeight(row, col).ToString());
                    // Each constraint code becomes an attribute name with the value "true"; a code
                    // listed twice just sets the same attribute again.
                    foreach (string constraint in genResult.GetCellConstraints(row, col))
                    {
                        cellNode.SetAttribute(constraint, "true");
                    }
                    // Both grids are re-encoded in full for every cell and then indexed at row *
                    // NumCount + col, so each Grid string is read as one character per cell, row
                    // by row.
                    string puzzleCodes = ParseGrid(genResult.SudokuGrid.toString());
                    string answerCodes = ParseGrid(genResult.SudokuAnswer.toString());
                    char puzzleChar = puzzleCodes[row * genResult.NumCount + col];
                    char answerChar = answerCodes[row * genResult.NumCount + col];
                    string noteSet = ConvertNotes(genResult.GetCellNotes(row, col));
                    // The text is clue/notes/answer, such as "./A/4" for a cell with no clue whose
                    // notes hold 1 and 3.
                    cellNode.InnerText = string.Format("{0}/{1}/{2}", puzzleChar, noteSet, answerChar);
                    gridNode.AppendChild(cellNode);
                }
            }
            dataNode.AppendChild(gridNode);
            doc.AppendChild(dataNode);
            return doc;
        }

        /// <summary>
        /// Empty cells stay '.'. Every other character is looked up in the 64-symbol table and
        /// replaced by the symbol at its index XOR (position mod 11 + 1), since % and + bind
        /// tighter than ^. For example, '5' at position 0 becomes '4' (5 XOR 1), and at position 2
        /// it becomes '6' (5 XOR 3). A character missing from the table makes the whole result
        /// empty.
        /// </summary>
        private string ParseGrid(string input)
        {
            string symbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/";
            string encoded = "";
            char[] chars = input.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                if (chars[i] == '.')
                {
                    encoded += ".";
                }
                else
                {
                    int index = symbols.IndexOf(chars[i]);
                    if (index < 0)
                    {
                        return "";
                    }
                    encoded += symbols[index ^ i % 11 + 1];
                }
            }
            return encoded;
        }

        /// <summary>
        /// Reads only the first 64-bit word of the set and writes it in base 64 with the same
        /// symbol table, most significant digit first. Bits 1 and 3 give 10, written "A". An empty
        /// set gives "0" because the do-while runs once.
        /// </summary>
        private string ConvertNotes(java.util.BitSet noteSet)
        {
            string symbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/";
            string digits = "";
            long[] longArray = noteSet.toLongArray();
            long value = (longArray.Length == 0) ? 0 : longArray[0];
            do
            {
                int digit = (int)(value % symbols.Length);
                digits = symbols[digit] + digits;
                value /= symbols.Length;
            }
            while (value > 0L);
            return digits;
        }
    }
}
