/*
 * Records the monitoring objects a visitor is handed, with one settable property per concrete
 * type, an IRegionsHolder slot and a catch-all MonObj. Each object's Accept calls
 * factory().Visit(this), and the compiler picks the overload from the static type of this inside
 * that Accept, so each class's route is fixed at compile time. A derived visitor such as
 * MessageFeedVisitor overrides only the overloads it needs; all others keep these recording
 * bodies. The properties are public and settable, so a caller can read them after a walk or reset
 * them before the next one.
 */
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
    /// <summary>
    /// Base visitor: each typed Visit stores the object in its matching property, then forwards to
    /// the IMonitoringObject overload, so MonObj always holds the last object visited.
    /// </summary>
    public class MonObjectVisitor : IMonObjectVisitor
    {
        /// <summary>
        /// Properties are never cleared, so across a walk each one keeps the last object of its
        /// type.
        /// </summary>
        public DeviceServerWatch ServerWatch { get; set; }
        public UserObject User { get; set; }
        public MonitoringNetwork Network { get; set; }
        public DeviceMototrboPeer Peer { get; set; }
        public FolderObject Folder { get; set; }
        public DeviceCapMax CapMax { get; set; }
        public DeviceCapMaxTc CapMaxTc { get; set; }
        public DeviceCapMaxVrc CapMaxVrc { get; set; }
        public DeviceCapMaxDgw CapMaxDgw { get; set; }
        public DeviceCapMaxRfSite CapMaxRfSite { get; set; }
        public DeviceCapMaxElement CapMaxElement { get; set; }
        public DeviceRepeater DeviceRepeater { get; set; }
        public SiteLEObject SiteLEObject { get; set; }
        public SystemObject SystemObject { get; set; }
        public DeviceRoIPGatewaySwiftAgent DeviceRoIpGatewaySwiftAgent { get; set; }
        public RepeaterSlotObj RepeaterSlotObj { get; set; }
        public DeviceRepeaterVirtual DeviceRepeaterVirtual { get; set; }
        public DeviceWatchPM DeviceWatchPM { get; set; }
        public DeviceEnterprisePM DeviceEnterprisePm { get; set; }
        /// <summary>
        /// Set only through the IRegionsHolder overload; DeviceRepeaterXrt and DeviceXrcVirtual
        /// reach it because they have no concrete overload of their own.
        /// </summary>
        public IRegionsHolder RegionsHolder { get; set; }
        /// <summary>
        /// Written at the end of every forwarding chain, so after visiting, for example, a
        /// DeviceCapMaxTc, both CapMaxTc and MonObj hold that same object.
        /// </summary>
        public IMonitoringObject MonObj { get; set; }

        /// <summary>
        /// Overrides that skip the base call also skip these assignments, including MonObj.
        /// </summary>
        public virtual void Visit(DeviceServerWatch obj)
        {
            ServerWatch = obj;
            // The cast to IMonitoringObject is required: without it, Visit(obj) would resolve to
            // this same overload again and recurse without end. Every typed overload below relies
            // on the same cast.
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(UserObject obj)
        {
            User = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(MonitoringNetwork obj)
        {
            Network = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceMototrboPeer obj)
        {
            Peer = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(FolderObject obj)
        {
            Folder = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceCapMax obj)
        {
            CapMax = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceCapMaxTc obj)
        {
            CapMaxTc = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceCapMaxVrc obj)
        {
            CapMaxVrc = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceCapMaxDgw obj)
        {
            CapMaxDgw = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceCapMaxRfSite obj)
        {
            CapMaxRfSite = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceCapMaxElement obj)
        {
            CapMaxElement = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceRepeater obj)
        {
            DeviceRepeater = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(SiteLEObject obj)
        {
            SiteLEObject = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(SystemObject obj)
        {
            SystemObject = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceRoIPGatewaySwiftAgent obj)
        {
            DeviceRoIpGatewaySwiftAgent = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(RepeaterSlotObj obj)
        {
            // MessageFeedVisitor overrides this overload and the Swift agent overload without
            // calling base, so in that visitor RepeaterSlotObj, DeviceRoIpGatewaySwiftAgent and
            // MonObj are left unchanged by those objects.
            RepeaterSlotObj = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceEnterprisePM obj)
        {
            DeviceEnterprisePm = obj;
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceWatchPM obj)
        {
            DeviceWatchPM = obj;
            Visit((IMonitoringObject)obj);
        }

        /// <summary>
        /// Chosen only when the static type at the call is IRegionsHolder; region holders with a
        /// concrete overload go there instead.
        /// </summary>
        public virtual void Visit(IRegionsHolder obj)
        {
            RegionsHolder = obj;
            // Here obj is only known as IRegionsHolder, so the cast is checked at run time and
            // throws InvalidCastException if the object does not also implement IMonitoringObject.
            Visit((IMonitoringObject)obj);
        }

        public virtual void Visit(DeviceRepeaterVirtual obj)
        {
            DeviceRepeaterVirtual = obj;
            Visit((IMonitoringObject)obj);
        }

        /// <summary>
        /// End of every forwarding chain; overriding it affects all object types.
        /// </summary>
        public virtual void Visit(IMonitoringObject obj)
        {
            // The call from each typed overload dispatches virtually, so a derived visitor that
            // overrides this method sees every object, whatever its concrete type. No null check
            // is made, so a null argument sets MonObj to null.
            MonObj = obj;
        }
    }
}
