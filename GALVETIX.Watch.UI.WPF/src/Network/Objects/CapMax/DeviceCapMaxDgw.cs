/*
 * Presents one CapMaxElement of a CapMax system as a monitoring object with bindable properties.
 * The constructor and OnDataChanging both fill the properties through UpdateData, which copies
 * values from the element and takes the system name from the CapMax record captured at
 * construction. Each property writes through the inherited SetField together with its own name.
 * GwState is the only derived value, built from IsPrimary and IsActive.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.CapMax
{
    using CapMax = GALVETIX.Watch.Objects.Rest.Data.CapMax;

    public class DeviceCapMaxDgw : MonitoringObject
    {

        /// <summary>
        /// Set once in the constructor and reused by every later refresh, because OnDataChanging
        /// receives only the new element.
        /// </summary>
        private readonly CapMax m_system;
        
        #region Fields

        private string m_systemName;
        private string m_hostName;
        private int m_port;
        private int m_siteId;
        private Version m_fwVersion;
        private bool? m_isPrimary;
        private bool? m_isActive;
        private int? m_networkId;
        private int? m_caiNetworkId;
        private int? m_caiGroup;
        private int? m_applicationId;
        private string m_systemType;
        private string m_gwState;
        private int? m_realSiteId;

        #endregion

        #region Props

        /// <summary>
        /// Setters are public, but UpdateData overwrites every one of these at the next refresh
        /// with a CapMaxElement.
        /// </summary>
        public string SystemName
        {
            get { return m_systemName; }
            set { SetField(ref m_systemName, value, nameof(SystemName)); }
        }

        public string HostName
        {
            get { return m_hostName; }
            set { SetField(ref m_hostName, value, nameof(HostName)); }
        }

        public int Port
        {
            get { return m_port; }
            set { SetField(ref m_port, value, nameof(Port)); }
        }

        public int SiteId
        {
            get { return m_siteId; }
            set { SetField(ref m_siteId, value, nameof(SiteId)); }
        }

        public Version FwVersion
        {
            get { return m_fwVersion; }
            set { SetField(ref m_fwVersion, value, nameof(FwVersion)); }
        }

        public bool? IsPrimary
        {
            get { return m_isPrimary; }
            set { SetField(ref m_isPrimary, value, nameof(IsPrimary)); }
        }

        public bool? IsActive
        {
            get { return m_isActive; }
            set { SetField(ref m_isActive, value, nameof(IsActive)); }
        }

        public int? NetworkId
        {
            get { return m_networkId; }
            set { SetField(ref m_networkId, value, nameof(NetworkId)); }
        }

        public int? CaiNetworkId
        {
            get { return m_caiNetworkId; }
            set { SetField(ref m_caiNetworkId, value, nameof(CaiNetworkId)); }
        }

        public int? CaiGroup
        {
            get { return m_caiGroup; }
            set { SetField(ref m_caiGroup, value, nameof(CaiGroup)); }
        }

        public int? ApplicationId
        {
            get { return m_applicationId; }
            set { SetField(ref m_applicationId, value, nameof(ApplicationId)); }
        }

        public string SystemType
        {
            get { return m_systemType; }
            set { SetField(ref m_systemType, value, nameof(SystemType)); }
        }

        public string GwState
        {
            get { return m_gwState; }
            set { SetField(ref m_gwState, value, nameof(GwState)); }
        }

        public int? RealSiteId
        {
            get { return m_realSiteId; }
            set { SetField(ref m_realSiteId, value, nameof(RealSiteId)); }
        }

        #endregion

        /// <summary>
        /// The base constructor gets the element and its State; the properties are then filled once
        /// from the same element.
        /// </summary>
        public DeviceCapMaxDgw(CapMaxElement data, CapMax capMax, MonitoringNetwork network)
            : base(data, data.State, network)
        {
            m_system = capMax;
            UpdateData(data, capMax);
        }

        /// <summary>
        /// factory() is called once and this is visited as its concrete type.
        /// </summary>
        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }

        /// <summary>
        /// Base handling runs first; a new value that is not a CapMaxElement leaves every property
        /// as it was.
        /// </summary>
        public override void OnDataChanging(IData newData)
        {
            base.OnDataChanging(newData);
            var d = newData as CapMaxElement;
            if (d != null)
                UpdateData(d, m_system);
        }

        private void UpdateData(CapMaxElement data, CapMax capMax)
        {
            // Read from the stored CapMax's State, not from the element, so every element of one
            // system shows the same name.
            SystemName = capMax.State.Name;
            HostName = data.Hostname;
            // A missing port becomes 0.
            Port = data.Port ?? 0;
            // SiteId takes the element's Id.
            SiteId = data.Id;
            IsPrimary = data.IsPrimary;
            IsActive = data.IsActive;
            FwVersion = data.FwVersion;
            NetworkId = data.NetworkId;
            CaiNetworkId = data.CaiNetworkId;
            CaiGroup = data.CaiGroup;
            ApplicationId = data.ApplicationId;
            SystemType = data.SystemType;
            RealSiteId = data.RealSiteId;

            // Example: IsPrimary true and IsActive false give "Primary Inactive"; if either flag
            // is null, GwState is null rather than half filled.
            if (IsPrimary != null && IsActive != null)
                this.GwState = $"{(IsPrimary.Value ? "Primary" : "Secondary")} {(IsActive.Value ? "Active" : "Inactive")}";
            else
                this.GwState = null;
        }
    }
}
