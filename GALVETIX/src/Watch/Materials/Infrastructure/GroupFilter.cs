using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.Materials.Infrastructure
{
    /// <summary>
    /// Joins predicates with a logical AND: an item passes when every predicate accepts it, and an
    /// empty group accepts every item.
    /// </summary>
    public class GroupFilter<T>
    {
        private readonly List<Predicate<T>> m_predicates = new List<Predicate<T>>();

        public GroupFilter()
        {
        }

        public GroupFilter(Predicate<T> predicate)
        {
            AddPredicate(predicate);
        }

        public Predicate<T> Filter => item => m_predicates.All(p => p(item));

        public void AddPredicate(Predicate<T> predicate)
        {
            m_predicates.Add(predicate);
        }
    }
}
