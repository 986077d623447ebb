/*
 * Layers dictionaries into nested scopes: each instance holds its own entries and a link to the
 * enclosing scope, and lookups search from the innermost scope outward, so a key added in an inner
 * scope hides the same key further out without changing the outer entry.
 */
using System.Collections.Generic;

namespace GALVETIX.Watch.Materials.Infrastructure.Expresssions
{
    public class ScopedDictionary<TKey, TValue>
    {
        private readonly ScopedDictionary<TKey, TValue> m_previous;
        private readonly Dictionary<TKey, TValue> m_map;

        public ScopedDictionary(ScopedDictionary<TKey, TValue> previous)
        {
            this.m_previous = previous;
            this.m_map = new Dictionary<TKey, TValue>();
        }

        public ScopedDictionary(ScopedDictionary<TKey, TValue> previous, IEnumerable<KeyValuePair<TKey, TValue>> pairs)
            : this(previous)
        {
            foreach (KeyValuePair<TKey, TValue> pair in pairs)
            {
                this.m_map.Add(pair.Key, pair.Value);
            }
        }

        public void Add(TKey key, TValue value)
        {
            // A duplicate key within this scope throws from Dictionary.Add, while a key already
            // present in an enclosing scope is allowed and shadows it.
            this.m_map.Add(key, value);
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            for (ScopedDictionary<TKey, TValue> scope = this; scope != null; scope = scope.m_previous)
            {
                if (scope.m_map.TryGetValue(key, out value))
                {
                    return true;
                }
            }
            // No scope up to the outermost one, whose previous is null, held the key.
            value = default(TValue);
            return false;
        }

        public bool ContainsKey(TKey key)
        {
            for (ScopedDictionary<TKey, TValue> scope = this; scope != null; scope = scope.m_previous)
            {
                if (scope.m_map.ContainsKey(key))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
