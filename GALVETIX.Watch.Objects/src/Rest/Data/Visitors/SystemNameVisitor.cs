/*
 * Takes the system name from the first parent, in order, that is a CapMax or SystemGeneric item.
 * Run stops iterating once a visit sets m_found, and Name stays null if no parent matches.
 */
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    public class SystemNameVisitor : DataVisitor
    {
        public string Name;
        private bool m_found;

        public void Run(IEnumerable<IData> parents)
        {
            foreach (var d in parents)
            {
                d.Accept(() => this);
                if (m_found)
                    break;
            }
        }

        public override void Visit(CapMax obj)
        {
            base.Visit(obj);
            Name = obj.State.Name;
            m_found = true;
        }

        public override void Visit(SystemGeneric obj)
        {
            base.Visit(obj);
            Name = obj.State.Name;
            m_found = true;
        }
    }
}
