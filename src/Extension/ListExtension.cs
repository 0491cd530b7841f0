/*
 * Joins the string forms of a sequence's elements with a separator, either all of them or only the
 * distinct ones, and returns an empty string for an empty sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GarroVik.Extension
{
    public static class  ListExtension{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConcatenateValues<T>(this IEnumerable<T> source, string separator = ", ")
        {
            if (source.Count()==0)
            {
                return string.Empty;
            }
            return string.Join(separator, source.Select(v => v.ToString()).ToArray());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConcatenateDistinctValues<T>(this IEnumerable<T> source, string separator = ", ")
        {
            if (source.Count() == 0)
            {
                return string.Empty;
            }
            // Distinct runs on the ToString results, so elements with equal text merge; for [7, 7]
            // the result is "7" with no separator.
            return string.Join(separator, source.Select(v => v.ToString()).Distinct().ToArray());
        }
    }
}
