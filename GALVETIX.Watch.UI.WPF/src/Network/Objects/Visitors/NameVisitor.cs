/*
 * Records names from the objects it visits: each override that assigns sets Name to the visited
 * object's name and also files it under the system, site or peer level of that object type. Values
 * are never cleared, so after several visits each property holds the last name assigned to it;
 * visiting a SystemObject and then a SiteLEObject leaves SystemName from the system, and SiteName
 * and Name from the site.
 */
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Visitors
{
    public class NameVisitor : MonObjectVisitor
    {
        public string Name { get; private set; }
        public string SystemName { get; private set; }
        public string SiteName { get; private set; }
        public string PeerName { get; private set; }

        public override void Visit(SystemObject c)
        {
            // base.Visit runs before the assignments, so anything it sets on these properties is
            // overwritten by this object's name.
            base.Visit(c);

            Name = c.Name;

            SystemName = c.Name;
        }

        public override void Visit(SiteLEObject c)
        {
            base.Visit(c);

            Name = c.Name;

            SiteName = c.Name;
        }

        public override void Visit(DeviceRepeater c)
        {
            base.Visit(c);

            Name = c.Name;

            PeerName = c.Name;
        }

        public override void Visit(DeviceMototrboPeer c)
        {
            base.Visit(c);

            Name = c.Name;

            PeerName = c.Name;
        }

        public override void Visit(RepeaterSlotObj c)
        {
            // Slots only delegate to the base visit and set no names themselves.
            base.Visit(c);
        }

        public override void Visit(DeviceRoIPGatewaySwiftAgent c)
        {
            base.Visit(c);

            // A Swift agent fills both SystemName and PeerName with its own name, standing at
            // system and peer level at once.
            Name = c.Name;

            SystemName = c.Name;

            PeerName = c.Name;
        }

        public override void Visit(DeviceCapMax c)
        {
            base.Visit(c);

            Name = c.Name;
            // A CapMax device sets the system level, while the TC, VRC, DGW and RF site overloads
            // below set SiteName instead.
            SystemName = c.Name;
        }

        public override void Visit(DeviceCapMaxTc obj)
        {
            base.Visit(obj);

            Name = obj.Name;
            SiteName = obj.Name;
        }

        public override void Visit(DeviceCapMaxVrc obj)
        {
            base.Visit(obj);

            Name = obj.Name;
            SiteName = obj.Name;
        }

        public override void Visit(DeviceCapMaxDgw obj)
        {
            base.Visit(obj);

            Name = obj.Name;
            SiteName = obj.Name;
        }

        public override void Visit(DeviceCapMaxRfSite obj)
        {
            base.Visit(obj);

            Name = obj.Name;
            SiteName = obj.Name;
        }

        public override void Visit(DeviceRepeaterVirtual c)
        {
            base.Visit(c);

            Name = c.Name;
            PeerName = c.Name;
        }

        public override void Visit(DeviceWatchPM c)
        {
            base.Visit(c);

            // Both performance monitor types are filed at system level.
            Name = c.Name;

            SystemName = c.Name;
        }

        public override void Visit(DeviceEnterprisePM c)
        {
            base.Visit(c);

            Name = c.Name;

            SystemName = c.Name;
        }
    }
}
