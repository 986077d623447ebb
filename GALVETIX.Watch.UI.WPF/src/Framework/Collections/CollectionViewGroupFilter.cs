/*
 * Combines any number of object predicates into one Filter delegate that accepts an item only when
 * every registered predicate accepts it; with none registered it accepts everything. Filter is
 * created once and reads the list at call time, so later AddPredicate and RemovePredicate calls
 * change its result without reassigning it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Framework.Collections
{
    public class CollectionViewGroupFilter
    {
        protected List<Predicate<object>> Predicates;
        public Predicate<object> Filter { get; private set; }

        public CollectionViewGroupFilter()
        {
            Predicates = new List<Predicate<object>>();
            Filter = InternalFilter;
        }

        private bool InternalFilter(object o)
        {
            return Predicates.All(filter => filter(o));
        }

        public void AddPredicate(Predicate<object> filter)
        {
            Predicates.Add(filter);
        }

        public void RemovePredicate(Predicate<object> filter)
        {
            // Matching uses delegate equality, so the same delegate that was added must be passed
            // to remove it.
            if (Predicates.Contains(filter))
            {
                Predicates.Remove(filter);
            }
        }
    }
}
