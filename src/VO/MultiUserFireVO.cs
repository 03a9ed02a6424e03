/*
 * Per-user room state: a ready flag and a running score. ReadyOrCancel flips ready and returns the
 * new value, so false becomes true and returns true.
 */
namespace Sudoku16App.VO
{
    public class MultiUserFireVO
    {
        public bool ready;
        public double score;

        public bool ReadyOrCancel()
        {
            return (ready = !ready);
        }

        public void AddScore(double amount)
        {
            score += amount;
        }

        public void ResetState()
        {
            ready = false;
            score = 0.0;
        }
    }
}
