/*
 * Finds each DeviceServerWatch in a monitoring network by passing itself as the visitor to the
 * network's Accept. It then starts TestAlive on every server found and waits for all of them
 * together, logging the innermost exception if any test fails.
 */
using GALVETIX.Watch.Materials.Infrastructure.Logs;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
	public class TestAliveServers : MonObjectVisitor
	{
		private readonly ILogService m_logger;
		/// <summary>
		/// Nothing ever clears this list, so calling Run again on the same instance adds servers on
		/// top of the ones found earlier.
		/// </summary>
		private readonly List<DeviceServerWatch> m_items = new List<DeviceServerWatch>();
		public TestAliveServers(ILogService logger)
		{
			m_logger = logger;
		}

		public override void Visit(DeviceServerWatch obj)
		{
			m_items.Add(obj);
		}

		public void Run(MonitoringNetwork n)
		{
			n.Accept(() => this);

			try
			{ 
				// Task.WaitAll waits for every test even when one fails, and then throws a single
				// aggregated exception.
				Task.WaitAll ( m_items.Select(x => x.TestAlive()).ToArray());
			}
			catch(System.Exception e)
			{
				m_logger.LogException(e.GetBaseException());
			}
		}
	}
}
