// Stand-in for java.lang.Object (the Java class library), written for this program: only the members it calls.

namespace java.lang
{
    /// <summary>
    /// Base of the engine's classes that the program treats as Java objects. toString() is the
    /// Java name; ToString() hands on to it, so both give the same text.
    /// </summary>
    public class Object
    {
        public virtual string toString()
        {
            return base.ToString();
        }

        public override string ToString()
        {
            return toString();
        }
    }
}
