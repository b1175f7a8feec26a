namespace UCCSdk.BaseLib.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public static class EnumerableExtensions
    {
        /// <summary>
        /// The items and, depth first, the items below each of them; a null child list is a leaf.
        /// </summary>
        public static IEnumerable<T> SelectDeep<T>(this IEnumerable<T> items, Func<T, IEnumerable<T>> children)
        {
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                yield return item;
                foreach (var child in children(item).SelectDeep(children))
                {
                    yield return child;
                }
            }
        }
    }
}
