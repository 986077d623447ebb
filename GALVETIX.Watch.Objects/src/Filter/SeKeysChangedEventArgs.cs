using System.Collections.Generic;
using System.Linq;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;

namespace GALVETIX.Watch.Objects.Filter
{
    /// <summary>
    /// SeKeys Changed Event Args
    /// </summary>
    public class SeKeysChangedEventArgs : ModelItemChangedEventArgs
    {
        /// <summary>
        /// Added items
        /// </summary>
        public HashSet<WatchKey> Added { get; private set; } = new HashSet<WatchKey>();
        /// <summary>
        /// Removed items
        /// </summary>
        public HashSet<WatchKey> Removed { get; private set; } = new HashSet<WatchKey>();

        /// <summary>
        /// Event Args is empty (null object)
        /// </summary>
        public static SeKeysChangedEventArgs Empty { get { return new SeKeysChangedEventArgs(); } }

        /// <summary>
        /// Ctor
        /// </summary>
        private SeKeysChangedEventArgs() {}

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="added">Added</param>
        /// <param name="removed">Removed</param>
        public static SeKeysChangedEventArgs FromAddedAndRemoved(IEnumerable<WatchKey> added, IEnumerable<WatchKey> removed)
        {
            // The private constructor leaves both sets empty; each factory fills only the sets it
            // is given.
            var instance = new SeKeysChangedEventArgs();
            // ToHashSet drops duplicate keys, and a null sequence throws.
            instance.Added = added.ToHashSet();
            instance.Removed = removed.ToHashSet();
            return instance;
        }

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="items">Added items</param>
        public static SeKeysChangedEventArgs FromAdded(params WatchKey[] items)
        {
            var instance = new SeKeysChangedEventArgs();
            // Calling with no arguments gives an empty Added set; a null array throws.
            instance.Added = items.ToHashSet();
            return instance;
        }

        /// <summary>
        /// Factory
        /// </summary>
        /// <param name="items">Removed items</param>
        public static SeKeysChangedEventArgs FromRemoved(params WatchKey[] items)
        {
            var instance = new SeKeysChangedEventArgs();
            // Removed is filled and Added stays an empty set.
            instance.Removed = items.ToHashSet();
            return instance;
        }
    }
}
