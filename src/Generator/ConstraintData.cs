/*
 * Keeps a list of constraint names; AddConstraint skips a name already present, and each lookup or
 * removal searches the list linearly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sudoku16App.Generator
{
    public class ConstraintData
    {
        /// <summary>
        /// The list itself is exposed, so a direct Add bypasses the duplicate check in
        /// AddConstraint.
        /// </summary>
        public List<string> Constraints { get; }

        public ConstraintData()
        {
            Constraints = new List<string>();
        }

        public void AddConstraint(string name)
        {
            if (!HasConstraint(name))
            {
                Constraints.Add(name);
            }
        }

        public bool HasConstraint(string name)
        {
            return Constraints.Contains(name);
        }

        public void RemoveConstraint(string name)
        {
            // Removes only the first match; an absent name leaves the list unchanged.
            Constraints.Remove(name);
        }
    }
}
