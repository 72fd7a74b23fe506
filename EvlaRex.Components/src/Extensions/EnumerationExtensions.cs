/*
 * Yields the zero-based positions of the items that match a predicate, lazily; for a, b, a with t
 * == "a" it yields 0 and 2.
 */
using System;
using System.Collections.Generic;


namespace EvlaRex.Components.Extensions
{
    public static class EnumerationExtensions
    {
        public static IEnumerable<int> Indices<T>(this IEnumerable<T> items, Func<T,bool> func)
        {
            var ind = 0;
            foreach (var t in items)
            {
                if (func(t))
                    yield return ind;

                ind++;
            }
        }
    }
}
