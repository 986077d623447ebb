using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.CompositeConsole.FrameworkPart.Panels.FooterPanel.FullOuterJoin
{
    /// <summary>
    /// Расширения коллекций для <see cref="FullOuterJoinDictionary{TLeft,TRight}"/>
    /// </summary>
    internal static class CollectionExtension
    {
        /// <summary>
        /// Значение по ключу или стандартное, если ключа нет
        /// </summary>
        public static TValue GetDictionaryValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }

        /// <summary>
        /// Сумма значений или 0 для пустого набора
        /// </summary>
        public static int SumOrDefault<T>(this IEnumerable<T> source, Func<T, int> selector)
        {
            return source == null ? 0 : source.Sum(selector);
        }
    }
}
