using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Rest.Helper
{
    public partial class KeyMapEn2<K, TObj>
    {
        /// <summary>
        /// A node whose key is the default value (for a WatchKey, WatchKey.Null) has no key, so it
        /// is not indexed.
        /// </summary>
        private static bool IsKeyValid(K key)
        {
            return !EqualityComparer<K>.Default.Equals(key, default(K));
        }
    }
}
