/*
 * Walks a non-generic IEnumerable with its enumerator to fetch an item by position, count the
 * items or copy them into a list. Any exception while enumerating, including one from a null
 * source, is swallowed, so callers get null, a partial count or a partial list instead of an
 * error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Xamarin.Forms.Internals;

namespace SleepInterventionSystem.Helpers
{
    public static class IEnumerableExtensions
    {
        /// <summary>
        /// Returns the item at a zero-based index: index 1 of a, b gives b. A negative or too-large
        /// index gives null, and so does a null item.
        /// </summary>
        public static object GetItem(this IEnumerable e, int index)
        {
            try
            {
                IEnumerator r = e.GetEnumerator();
                int i = 0;
                while (r.MoveNext())
                {
                    if (i == index)
                        return r.Current;
                    i++;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        public static int GetCount(this IEnumerable e)
        {
            int count = 0;
            try
            {
                IEnumerator r = e.GetEnumerator();
                while (r.MoveNext())
                {
                    count++;
                }
                return count;
            }
            catch (Exception)
            {
            }
            return count;
        }

        public static List<object> GetList(this IEnumerable e)
        {
            var l = new List<object>();
            try
            {
                IEnumerator r = e.GetEnumerator();
                while (r.MoveNext())
                {
                    l.Add(r.Current);
                }
            }
            catch (Exception)
            {
            }

            return l;
        }
    }
}
