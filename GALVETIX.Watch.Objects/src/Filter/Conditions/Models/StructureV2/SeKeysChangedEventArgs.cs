/*
 * Event arguments for changes to a structure model's key set. They carry the added and removed
 * keys as hash sets, so duplicate keys collapse. Instances come only from the static factories
 * because the constructor is private. A set not filled by a factory stays empty rather than null.
 */
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2
{
    public class SeKeysChangedEventArgs : ModelItemChangedEventArgs
    {
        /// <summary>
        /// Each access creates a new instance, so callers never share its sets.
        /// </summary>
        public static SeKeysChangedEventArgs Empty => new SeKeysChangedEventArgs();
        public HashSet<KeyComposite> Added { get; private set; } = new HashSet<KeyComposite>();

        public HashSet<KeyComposite> Removed { get; private set; } = new HashSet<KeyComposite>();

        private SeKeysChangedEventArgs()
        {
        }

        public static SeKeysChangedEventArgs FromAddedAndRemoved(IEnumerable<KeyComposite> added,
            IEnumerable<KeyComposite> removed)
        {
            return new SeKeysChangedEventArgs
            {
                Added = added.ToHashSet(),
                Removed = removed.ToHashSet()
            };
        }

        /// <summary>
        /// Removed stays an empty set here. In FromRemoved, Added does.
        /// </summary>
        public static SeKeysChangedEventArgs FromAdded(params KeyComposite[] items)
        {
            return new SeKeysChangedEventArgs
            {
                Added = items.ToHashSet()
            };
        }

        public static SeKeysChangedEventArgs FromRemoved(params KeyComposite[] items)
        {
            return new SeKeysChangedEventArgs
            {
                Removed = items.ToHashSet()
            };
        }
    }
}
