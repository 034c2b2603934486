// Stand-in for UnityScript's runtime library (UnityScript.Lang): the dynamic Array and the global
// parse functions, as the converted scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    // UnityScript's untyped, growable array.
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();

        public Array() { }

        public object this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public int length
        {
            get { return items.Count; }
            set
            {
                if (value < items.Count) items.RemoveRange(value, items.Count - value);
                else while (items.Count < value) items.Add(null);
            }
        }

        public void Add(object value) { items.Add(value); }
        public void RemoveAt(int index) { items.RemoveAt(index); }
        public void Clear() { items.Clear(); }

        // Removes howmany items at index, inserts the given items there; returns the removed ones.
        public Array Splice(int index, int howmany, params object[] insert)
        {
            var removed = new Array();
            removed.items.AddRange(items.GetRange(index, howmany));
            items.RemoveRange(index, howmany);
            items.InsertRange(index, insert);
            return removed;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public static class UnityBuiltins
    {
        // Invariant culture; throw on text that is not a number.
        public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
        public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
    }
}
