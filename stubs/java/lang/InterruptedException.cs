// Stand-in for java.lang.InterruptedException (the Java class library), written for this program: only the members it calls.

namespace java.lang
{
    /// <summary>
    /// Thrown by a hints accumulator to stop Solver.gatherHints early; gatherHints catches it.
    /// </summary>
    public class InterruptedException : System.Exception
    {
        public InterruptedException()
        {
        }
    }
}
