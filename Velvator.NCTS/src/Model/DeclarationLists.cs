using System;
using System.Collections.Generic;

namespace Velvator.Model
{
    /// <summary>
    /// The declaration editor's operations on the rows of its lists (guarantees, offices of
    /// transit, itinerary, goods items, documents, packages …): the rows keep sequence numbers
    /// 1, 2, 3 … in list order after every add, delete and move.
    /// </summary>
    public static class DeclarationLists
    {
        public static void Renumber<T>(IList<T> rows, Action<T, int> setNumber)
        {
            for (int i = 0; i < rows.Count; i++)
            {
                setNumber(rows[i], i + 1);
            }
        }

        public static void Add<T>(IList<T> rows, T row, Action<T, int> setNumber)
        {
            rows.Add(row);
            Renumber(rows, setNumber);
        }

        public static void Remove<T>(IList<T> rows, T row, Action<T, int> setNumber)
        {
            rows.Remove(row);
            Renumber(rows, setNumber);
        }

        /// <summary>
        /// Moves the row one place up (-1) or down (+1); false when it is already first or last.
        /// </summary>
        public static bool Move<T>(IList<T> rows, T row, int direction, Action<T, int> setNumber)
        {
            int index = rows.IndexOf(row);
            int target = index + direction;
            if (index < 0 || target < 0 || target >= rows.Count)
            {
                return false;
            }
            rows.RemoveAt(index);
            rows.Insert(target, row);
            Renumber(rows, setNumber);
            return true;
        }
    }
}
