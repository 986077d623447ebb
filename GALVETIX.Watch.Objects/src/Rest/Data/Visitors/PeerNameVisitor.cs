/*
 * Finds the name of the first peer-type object (a MototrboPeer, MototrboRepeater or
 * RepeaterVirtual) among the given parents. It visits them in order and stops after the first
 * match; Name stays null when none matches.
 */
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    public class PeerNameVisitor : DataVisitor
    {
        /// <summary>
        /// Never reset, so a second Run on the same instance stops after its first parent once a
        /// match has been found.
        /// </summary>
        private bool m_found;
        public string Name;

        public void Run(IEnumerable<IData> parents)
        {
            foreach (IData parent in parents)
            {
                parent.Accept(() => this);

                if (m_found)
                    return;
            }
        }

        public override void Visit(MototrboPeer obj)
        {
            base.Visit(obj);
            Name = obj.State.Name;
            m_found = true;
        }

        public override void Visit(MototrboRepeater obj)
        {
            base.Visit(obj);
            Name = obj.State.Name;
            m_found = true;
        }

        public override void Visit(RepeaterVirtual obj)
        {
            base.Visit(obj);
            Name = obj.State.Name;
            m_found = true;
        }
    }
}
