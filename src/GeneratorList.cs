/*
 * Maps integer codes to shared generator instances; GetGenerator looks a code up directly, so any
 * code other than 0, 1 or 8 throws KeyNotFoundException.
 */
using Sudoku16App.Generator;
using System.Collections.Generic;

namespace Sudoku16App
{
    public class GeneratorList
    {
        private readonly Dictionary<int, ISudokuGenerator> generators =
            new Dictionary<int, ISudokuGenerator>
            {
                {0, new SudokuGenerator000()},
                {1, new SudokuGenerator001()},
                {8, new SudokuGenerator008()},
            };

        public ISudokuGenerator GetGenerator(int code)
        {
            return this.generators[code];
        }
    }
}
