// Stand-in for the maker's library (Daldevel.Utils): extension methods on collections and strings.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.Utils
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
            {
                action(item);
            }
        }

        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            return !items.Any();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        /// <summary>The items, or an empty sequence for null.</summary>
        public static IEnumerable<T> OrEmpty<T>(this IEnumerable<T> items)
        {
            return items ?? Enumerable.Empty<T>();
        }
    }

    public static class ConversionExtensions
    {
        /// <summary>The Guid the text holds, or Guid.Empty when it holds none.</summary>
        public static Guid ToGuid(this string value)
        {
            return Guid.TryParse(value, out Guid result) ? result : Guid.Empty;
        }
    }
}
