/*
 * Loads a saved puzzle from XML with a SudokuData root into a GenerateResult, then exposes it
 * through pass-through properties. Parsing first reads the Grid element's sizeUnit to set the
 * block dimensions. It then walks MetaData children into result fields and each Cell element into
 * constraints, value, notes, answer and weight. Cell characters go through ParseCell, a
 * position-keyed XOR over a token alphabet, and notes go through ParseNotes, a base-64 number
 * reader. SaveToXmlString turns the result back into XML through GenerateSudokuDAO.
 */
using diuf.sudoku16;
using diuf.sudoku16.io;
using java.util;
using Rationals;
using Sudoku16App.Generator;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Sudoku16App.VO
{
    public class SudokuDataVO
    {
        /// <summary>
        /// Null when the root is not SudokuData; every member that reads it then throws.
        /// </summary>
        private readonly GenerateResult genResult;

        public SudokuDataVO(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            this.genResult = ParseXmlData(doc);
        }

        public SudokuDataVO(XmlDocument doc)
        {
            this.genResult = ParseXmlData(doc);
        }

        private GenerateResult ParseXmlData(XmlDocument doc)
        {
            XmlElement root = doc.DocumentElement;

            // Only a SudokuData root is accepted; any other root returns null before anything else
            // is read.
            if (root.Name != "SudokuData")
            {
                return null;
            }

            // sizeUnit is either "a/b" or a single number: "3/4" gives ps 3 and bs 4, and "4"
            // gives 4 for both. The first Grid element must exist and carry sizeUnit, or this line
            // throws.
            string[] elements = root.GetElementsByTagName("Grid")[0].Attributes.GetNamedItem("sizeUnit").Value.Split('/');
            string sizeUnitDefault = (elements.Length < 1) ? "4" : elements[0];
            string sizeUnitBlock = (elements.Length < 2) ? sizeUnitDefault : elements[1];

            int ps;
            // A non-numeric first part falls back to 4, and a non-numeric second part falls back
            // to the first, so "x/y" yields 4 by 4.
            if (!int.TryParse(sizeUnitDefault, out ps))
            {
                ps = 4;
            }
            int bs;
            if (!int.TryParse(sizeUnitBlock, out bs))
            {
                bs = ps;
            }
            // Sets the block dimensions in SudokuCore before the GenerateResult is constructed.
            SudokuCore.setSizeUnit(ps, bs);

            // Digits per row and column: with ps 3 and bs 4 this is 12, so the cell index below
            // runs from 0 to 143.
            int numCount = ps * bs;

            GenerateResult result = new GenerateResult(ps, bs);

            XmlNodeList rootChildList = root.ChildNodes;
            //iterate main nodes
            for (int i = 0; i < rootChildList.Count; i++)
            {
                XmlNode node = rootChildList.Item(i);

                if (node.NodeType == XmlNodeType.Element)
                {
                    //metaData
                    if (node.Name == "MetaData")
                    {
                        XmlNodeList metaList = node.ChildNodes;
                        for (int j = 0; j < metaList.Count; j++)
                        {
                            XmlNode metaNode = metaList[j];
                            if (metaNode.NodeType == XmlNodeType.Element)
                            {
                                // Each metadata value is parsed separately. A value that fails to
                                // parse is skipped and its field keeps its earlier value, and
                                // unknown element names are ignored.
                                try
                                {
                                    string metaValue = metaNode.InnerText;
                                    switch (metaNode.Name)
                                    {
                                        case "RandomSeed":
                                            result.RandomSeed = long.Parse(metaValue);
                                            break;
                                        case "SudokuSeed":
                                            result.SudokuSeed = metaValue;
                                            break;
                                        case "PlayedTime":
                                            result.PlayedTime = long.Parse(metaValue);
                                            break;
                                        case "Rating":
                                            result.Rating = int.Parse(metaValue);
                                            break;
                                        case "TotalDiff":
                                            result.TotalDiff = int.Parse(metaValue);
                                            break;
                                        case "BlankCells":
                                            result.BlankCells = int.Parse(metaValue);
                                            break;
                                        case "PenaltyTime":
                                            result.PenaltyTime = long.Parse(metaValue);
                                            break;
                                        case "AutoFillNoteHint":
                                            result.AutoFillNoteHint = bool.Parse(metaValue);
                                            break;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                    //grid
                    else if (node.Name == "Grid")
                    {
                        XmlNodeList gridList = node.ChildNodes;
                        for (int j = 0; j < gridList.Count; j++)
                        {
                            XmlNode gridNode = gridList[j];
                            if (gridNode.NodeType == XmlNodeType.Element && gridNode.Name == "Cell")
                            {
                                int row = -1;
                                int column = -1;
                                // Stays "0" when the cell has no weight attribute.
                                string weight = "0";

                                XmlAttributeCollection attrList = gridNode.Attributes;
                                List<string> constraints = new List<string>();

                                for (int k = 0; k < attrList.Count; k++)
                                {
                                    XmlAttribute attr = attrList[k];

                                    if (attr.Name == "row")
                                    {
                                        // TryParse writes 0 on failure, so a non-numeric row or
                                        // column becomes 0 rather than staying -1, and the cell is
                                        // still read.
                                        int.TryParse(attr.Value, out row);
                                    }
                                    else if (attr.Name == "column")
                                    {
                                        int.TryParse(attr.Value, out column);
                                    }
                                    else if (attr.Name == "weight")
                                    {
                                        weight = attr.Value;
                                    }
                                    else if (attr.Value == "true")
                                    {
                                        // Any other attribute whose value is exactly "true"
                                        // becomes a constraint named after it: locked="true" adds
                                        // "locked". Attributes with other values are dropped.
                                        constraints.Add(attr.Name);
                                    }
                                }
                                // A cell missing its row or column attribute keeps -1 and is
                                // skipped.
                                if (row >= 0 && column >= 0)
                                {
                                    // Row-major position: row 2, column 5 with numCount 16 gives
                                    // 37. This index keys the XOR in ParseCell.
                                    int index = (row * numCount + column);

                                    foreach (var constraint in constraints)
                                    {
                                        result.AddCellConstraint(row, column, constraint);
                                    }

                                    // Inner text has three '/'-separated parts: value character,
                                    // notes, answer character. Fewer parts, or an empty first or
                                    // third part, throws.
                                    string[] dataChunks = gridNode.InnerText.Split('/');
                                    // The notes number becomes the low 64-bit word of the BitSet.
                                    BitSet cellNote = BitSet.valueOf(new long[] { ParseNotes(dataChunks[1]) });

                                    // Grid calls take column before row; a blank's -1 from
                                    // ParseCell becomes 0 after the +1.
                                    result.SudokuGrid.setCellValue(column, row, ParseCell(index, dataChunks[0][0]) + 1);
                                    result.SetCellNotes(row, column, cellNote);
                                    result.SudokuAnswer.setCellValue(column, row, ParseCell(index, dataChunks[2][0]) + 1);
                                    result.AddCellWeight(row, column, weight);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Returns -1 for '.' or for a character outside the token string. Otherwise it XORs the
        /// character's position with (index % 11) + 1. For example, index 13 gives key 3, so
        /// position 5 yields 5 ^ 3 = 6, which the caller stores as 7.
        /// </summary>
        private int ParseCell(int index, char c)
        {
            string tokens = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/";
            if (c == '.')
            {
                return (-1);
            }
            else
            {
                int pos = tokens.IndexOf(c);

                if (pos < 0)
                {
                    return (-1);
                }
                else
                {
                    return pos ^ ((index % 11) + 1);
                }
            }
        }

        /// <summary>
        /// Reads the string as a base-64 number, most significant character first, over the
        /// 64-character token string: "1A" gives 1 × 64 + 10 = 74. An empty string gives 0, and any
        /// character outside the token string makes the whole result 0.
        /// </summary>
        private long ParseNotes(string input)
        {
            string tokens = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz+/";
            long result = 0;
            foreach (char ch in input)
            {
                int pos = tokens.IndexOf(ch);
                if (pos < 0) return 0;
                result = result * tokens.Length + pos;
            }
            return result;
        }

        public long RandomSeed => genResult.RandomSeed;
        public string SudokuSeed => genResult.SudokuSeed;

        /// <summary>
        /// The setter copies into the existing grid instead of replacing it, so references already
        /// taken from the getter see the new values.
        /// </summary>
        public Grid SudokuGrid
        {
            get { return genResult.SudokuGrid; }
            set { value.copyTo(genResult.SudokuGrid); }
        }

        /// <summary>
        /// Fills only the puzzle grid from single-line text through SudokuIO; the answer grid is
        /// untouched.
        /// </summary>
        public void SetSudokuFromString(string grid)
        {
            SudokuIO.loadFromSingleLine(genResult.SudokuGrid, grid);
        }

        public Grid SudokuAnswer
        {
            get { return genResult.SudokuAnswer; }
            set { value.copyTo(genResult.SudokuAnswer); }
        }

        public int Rating
        {
            get { return genResult.Rating; }
            set { genResult.Rating = value; }
        }

        public int TotalDiff
        {
            get { return genResult.TotalDiff; }
            set { genResult.TotalDiff = value; }
        }

        public int BlankCells
        {
            get { return genResult.BlankCells; }
            set { genResult.BlankCells = value; }
        }

        public int SizeUnitRow => genResult.SizeUnitRow;
        public int SizeUnitColumn => genResult.SizeUnitColumn;
        public int NumCount => genResult.NumCount;
        public int GridSize => genResult.GridSize;

        public long PlayedTime
        {
            get { return genResult.PlayedTime; }
            set { genResult.PlayedTime = value; }
        }

        public long PenaltyTime
        {
            get { return genResult.PenaltyTime; }
            set { genResult.PenaltyTime = value; }
        }

        public bool AutoFillNoteHint
        {
            get { return genResult.AutoFillNoteHint; }
            set { genResult.AutoFillNoteHint = value; }
        }

        public List<string> GetCellConstraints(int row, int column)
        {
            return genResult.GetCellConstraints(row, column);
        }

        public void AddCellConstraint(int row, int column, string constraint)
        {
            genResult.AddCellConstraint(row, column, constraint);
        }

        public Rational GetCellWeight(int row, int column)
        {
            // Returns the reduced fraction, so a stored 2/4 comes back as 1/2.
            return genResult.GetCellWeight(row, column).CanonicalForm;
        }

        /// <summary>
        /// Adds to the current penalty instead of replacing it: 3000 plus a penalty of 500 becomes
        /// 3500.
        /// </summary>
        public void SetWaitingPenalty(long penalty)
        {
            genResult.PenaltyTime = genResult.PenaltyTime + penalty;
        }

        public BitSet GetCellNotes(int row, int column)
        {
            return genResult.GetCellNotes(row, column);
        }

        public void SetCellNotes(int row, int column, BitSet noteSet)
        {
            genResult.SetCellNotes(row, column, noteSet);
        }

        /// <summary>
        /// Builds the XML for the whole result, metadata and cells alike, through GenerateSudokuDAO
        /// and returns it as text.
        /// </summary>
        public string SaveToXmlString()
        {
            GenerateSudokuDAO gsDAO = new GenerateSudokuDAO();
            XmlDocument doc = gsDAO.GenerateXml(genResult);
            return doc.InnerXml;
        }
    }
}
