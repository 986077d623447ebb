/*
 * Collects monitoring objects that satisfy a predicate. Run clears Items and hands the visitor to
 * the walker, which drives the traversal. Each Visit(IMonitoringObject) call runs the base
 * handling and then adds the object if the predicate holds.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Visitors
{
    /// <summary>
    /// Собирает объекты, удовлетворяющие заданному условию
    /// </summary>
    public class PredicateObjectVisitor : MonObjectVisitor
    {
        /// <summary>
        /// May be null, in which case Run only clears Items.
        /// </summary>
        private readonly Action<PredicateObjectVisitor> m_walker;
        private readonly Predicate<IMonitoringObject> m_predicate;

        public PredicateObjectVisitor(Action<PredicateObjectVisitor> walker, Predicate<IMonitoringObject> predicate)
        {
            m_walker = walker;
            m_predicate = predicate;
        }

        public PredicateObjectVisitor(Predicate<IMonitoringObject> predicate) : this(walker: null, predicate: predicate)
        { }


        /// <summary>
        /// Refilled on each Run. Objects visited outside Run are appended to whatever is already
        /// there.
        /// </summary>
        public readonly List<IMonitoringObject> Items = new List<IMonitoringObject>();

        public void Run()
        {
            Items.Clear();
            m_walker?.Invoke(this);
        }

        public override void Visit(IMonitoringObject obj)
        {
            // The base handling runs before the predicate is tested.
            base.Visit(obj);

            // An object visited twice is added twice, since nothing checks Items for duplicates.
            if (m_predicate.Invoke(obj))
            {
                Items.Add(obj);
            }
        }
    }
}
