using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Domovea.Helpers.Collections
{
    /// <summary>
    /// Sequence helpers
    /// </summary>
    public static class EnumerableExtensions
    {
        #region Public Methods and Operators

        /// <summary>
        /// Keeps the first element of each key.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> keys = new HashSet<TKey>();
            return source.Where(item => keys.Add(keySelector(item)));
        }

        /// <summary>
        /// Groups the runs of adjacent elements that have the same key.
        /// </summary>
        public static IEnumerable<IGrouping<TKey, TElement>> GroupAdjacentBy<TSource, TKey, TElement>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TElement> elementSelector)
        {
            List<KeyValuePair<TKey, TElement>> run = new List<KeyValuePair<TKey, TElement>>();
            foreach (TSource item in source)
            {
                TKey key = keySelector(item);
                if (run.Count > 0 && !EqualityComparer<TKey>.Default.Equals(run[0].Key, key))
                {
                    yield return run.GroupBy(pair => pair.Key, pair => pair.Value).Single();
                    run = new List<KeyValuePair<TKey, TElement>>();
                }

                run.Add(new KeyValuePair<TKey, TElement>(key, elementSelector(item)));
            }

            if (run.Count > 0)
            {
                yield return run.GroupBy(pair => pair.Key, pair => pair.Value).Single();
            }
        }

        /// <summary>
        /// Projects each element together with the one before it; a sequence of one element is
        /// projected alone.
        /// </summary>
        public static IEnumerable<TResult> SelectWithPrevious<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, TSource, TResult> selector, Func<TSource, TResult> singleSelector)
        {
            List<TSource> items = source.ToList();
            if (items.Count == 1)
            {
                yield return singleSelector(items[0]);
                yield break;
            }

            for (int i = 1; i < items.Count; i++)
            {
                yield return selector(items[i - 1], items[i]);
            }
        }

        #endregion
    }
}
