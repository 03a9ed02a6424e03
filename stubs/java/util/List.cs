// Stand-in for java.util.List (the Java class library), written for this program: only the members it calls.

namespace java.util
{
    /// <summary>
    /// An ordered list of objects, read by index (the solver's hint list is handed out as one).
    /// </summary>
    public interface List
    {
        int size();

        object get(int index);
    }
}
