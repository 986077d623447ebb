/*
 * Adds two observable region lists, inbound and outbound, to a monitoring object.
 * IMonObjectVisitor has a Visit overload for this interface.
 */
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using System.Collections.ObjectModel;

namespace GALVETIX.Watch.UI.WPF.Network.Objects
{
	public interface IRegionsHolder : IMonitoringObject
	{
		ObservableCollection<IRegion> InboundRegions { get; }
		ObservableCollection<IRegion> OutboundRegions { get; }
	}
}
