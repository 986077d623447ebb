/*
 * Gathers the DeviceServerWatch objects that a monitoring network's Accept hands to this visitor,
 * then runs TestAlive on all of them together. It blocks the caller until every test has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GALVETIX.Watch.Materials.Infrastructure.Logs;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Actions
{
    public class TestAliveServers : MonObjectVisitor
    {
        private readonly ILogService m_logger;

        public TestAliveServers(ILogService logger)
        {
            m_logger = logger;
        }

        private readonly List<DeviceServerWatch> m_items = new List<DeviceServerWatch>();
        public override void Visit(DeviceServerWatch obj)
        {
            m_items.Add(obj);
        }

        public void  Run(MonitoringNetwork n)
        {
            // The factory returns this same instance, so every visited server lands in the one
            // m_items list.
            n.Accept(factory: () => this);

            try
            {
                // WaitAll blocks the calling thread until all tests end. If any of them fault, it
                // throws an AggregateException after all have completed.
                Task.WaitAll(m_items.Select(x => x.TestAlive()).ToArray());
            }
            catch (Exception ex)
            {
                // The exception is logged after GetBaseException unwraps it, and Run then returns
                // normally.
                m_logger.LogException(ex.GetBaseException());
            }
        }
        
    }
}
