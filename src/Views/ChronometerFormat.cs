/*
 * Ways a chronometer can render elapsed time, from hours down to milliseconds.
 */
using System.Windows.Forms;

namespace Sudoku16App.Views
{
    public enum ChronometerFormat
    {
        HMMSS,        // H:MM:SS
        MMSS,      // MM:SS
        SECONDS_ONLY,
        SECONDS_MS,
    }
}
