// Stand-in for java.util.ArrayList (the Java class library), written for this program: only the members it calls.

namespace java.util
{
    /// <summary>
    /// A growable list of objects. Values such as ints are boxed, so `(int)list.remove(0)` reads
    /// one back. contains compares with Equals.
    /// </summary>
    public class ArrayList : List
    {
        private readonly System.Collections.Generic.List<object> items = new System.Collections.Generic.List<object>();

        public bool add(object item)
        {
            items.Add(item);
            return true;
        }

        /// <summary>
        /// Removes the item at the index and returns it; the items after it move down by one.
        /// </summary>
        public object remove(int index)
        {
            object item = items[index];
            items.RemoveAt(index);
            return item;
        }

        public bool isEmpty()
        {
            return items.Count == 0;
        }

        public bool contains(object item)
        {
            return items.Contains(item);
        }

        public int size()
        {
            return items.Count;
        }

        public object get(int index)
        {
            return items[index];
        }

        internal void Swap(int first, int second)
        {
            object item = items[first];
            items[first] = items[second];
            items[second] = item;
        }
    }
}
