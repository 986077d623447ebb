/*
 * Records display names while a configuration is visited: each override calls the base visit
 * first, then stores the object's name in Name and in the property for its level (system, site or
 * peer). The properties keep their values across calls, so after several visits each holds the
 * last name seen for its level.
 */
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Config.Health;

namespace GALVETIX.Watch.Objects.Config.Visitors
{
    public class NameVisitor : ConfigVisitor
    {
        public string Name { get; private set; }
        public string SystemName { get; private set; }
        public string SiteName { get; private set; }
        public string PeerName { get; private set; }
        
        public override void Visit(ConfigSystemGeneric c)
        {
            base.Visit(c);
            Name = c.Name;
            SystemName = c.Name;
        }

        public override void Visit(ConfigSystemGenericSite c)
        {
            base.Visit(c);
            Name = c.Name;
            SiteName = c.Name;
        }

        public override void Visit(ConfigSystemGenericPeer c)
        {
            base.Visit(c);
            Name = c.Name;
            PeerName = c.Name;
        }

        /// <summary>
        /// A slot only gets the base visit and changes none of the names.
        /// </summary>
        public override void Visit(ConfigSlot c)
        {
            base.Visit(c);
        }

        public override void Visit(ConfigSwiftAgent c)
        {
            // A Swift agent counts as both system and peer, so it sets both names.
            base.Visit(c);
            Name = c.Name;
            SystemName = c.Name;
            PeerName = c.Name;
        }

        public override void Visit(ConfigCapMax c)
        {
            base.Visit(c);
            Name = c.Name;
            SystemName = c.Name;
        }

        public override void Visit(ConfigCapMaxElement c)
        {
            base.Visit(c);
            Name = c.Name;
            SiteName = c.Name;
        }

        public override void Visit(ConfigCapMaxTc c)
        {
            base.Visit(c);
            Name = c.Name;
            SiteName = c.Name;
        }

        /// <summary>
        /// An RF site is recorded as a site, in the same way as Visit(ConfigCapMaxElement).
        /// </summary>
        public override void VisitCapMaxRfSite(ConfigCapMaxElement c)
        {
            base.VisitCapMaxRfSite(c);
            Name = c.Name;
            SiteName = c.Name;
        }

        public override void Visit(ConfigCapMaxPeer c)
        {
            base.Visit(c);
            Name = c.Name;
            PeerName = c.Name;
        }

        public override void Visit(ConfigHealthSystem c)
        {
            base.Visit(c);
            // A health system has no Name of its own here; its enterprise name is used as both
            // Name and SystemName.
            Name = c.EnterpriseName;
            SystemName = c.EnterpriseName;
        }
    }
}
