/*
 * Defines the visitor side of dispatch over monitoring objects. It has one Visit overload for each
 * concrete device, site, system, slot, folder, user or network class, plus one for the
 * IRegionsHolder interface. IMonitoringObject.Accept takes a factory of these visitors. Adding an
 * overload here makes every implementing visitor handle the new type, because C# requires each
 * interface member to be implemented.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Visitors
{
	public interface IMonObjectVisitor
	{
		void Visit(DeviceServerWatch obj);
		void Visit(UserObject obj);
		void Visit(MonitoringNetwork obj);
		void Visit(DeviceMototrboPeer obj);
		void Visit(FolderObject obj);
		void Visit(DeviceCapMax obj);
		void Visit(DeviceCapMaxTc obj);
		void Visit(DeviceCapMaxVrc obj);
		void Visit(DeviceCapMaxDgw obj);
		void Visit(DeviceCapMaxRfSite obj);
		void Visit(DeviceCapMaxElement obj);
		void Visit(DeviceRepeater obj);
		void Visit(SiteLEObject obj);
		void Visit(SystemObject obj);
		void Visit(DeviceRoIPGatewaySwiftAgent obj);
		void Visit(RepeaterSlotObj obj);
		/// <summary>
		/// C# prefers an exact-class overload over this interface overload when both fit. This one
		/// therefore gets arguments whose static type is IRegionsHolder, or whose class has no
		/// better-matching overload.
		/// </summary>
		void Visit(IRegionsHolder obj);
		void Visit(DeviceRepeaterVirtual obj);
		void Visit(DeviceWatchPM obj);

		void Visit(DeviceEnterprisePM obj);
	}
}
