/*
 * Runs the typed action on each visited data object that is a T, after the base visit, and then
 * runs the optional post-action on the same object. Objects of any other type get only the base
 * visit.
 */
using System;

namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    /// <summary>
    /// Visitor where can only the single method for visit
    /// </summary>
    public class ActionDataVisitor<T> : DataVisitor where T : IData
    {
        private readonly Action<T> m_action;
        private readonly Action<T> m_postAction;

        public ActionDataVisitor(Action<T> action)
        {
            m_action = action;
        }

        /// <summary>
        /// Lets a subclass add a step that runs on each matching object after the main action.
        /// </summary>
        protected ActionDataVisitor(Action<T> action, Action<T> postAction)
        {
            m_action = action;
            m_postAction = postAction;
        }

        public override void VisitData(IData obj)
        {
            base.VisitData(obj);

            if (obj is T t)
            {
                m_action(t);
                m_postAction?.Invoke(t);
            }
        }
    }
}
