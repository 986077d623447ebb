/*
 * Presents one CapMaxElement of a CapMax system as a monitoring object with bindable host, port,
 * site, firmware, primary, active and GwState properties. The constructor and OnDataChanging both
 * refill them through UpdateData, which reads the element and the CapMax record kept from
 * construction.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.CapMax
{
    using CapMax = GALVETIX.Watch.Objects.Rest.Data.CapMax;

    public class DeviceCapMaxTc : MonitoringObject
    {

        /// <summary>
        /// Kept so that OnDataChanging, which receives only the new element, can still pass the
        /// system to UpdateData.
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
        private string m_gwState;

        #endregion

        #region Props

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

        public string GwState
        {
            get { return m_gwState; }
            set { SetField(ref m_gwState, value, nameof(GwState)); }
        }

        #endregion

        /// <summary>
        /// The base receives the element and its State; the properties are filled before the
        /// constructor returns.
        /// </summary>
        public DeviceCapMaxTc(CapMaxElement data, CapMax capMax, MonitoringNetwork network)
            : base(data, data.State, network)
        {
            m_system = capMax;
            UpdateData(data, capMax);
        }

        /// <summary>
        /// One visitor from the factory visits the concrete type.
        /// </summary>
        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }

        /// <summary>
        /// Base handling runs first; only a CapMaxElement refreshes the properties, and any other
        /// type leaves them unchanged.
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
            // The name comes from the CapMax record, so it stays the same across all elements of
            // one system.
            SystemName = capMax.State.Name;
            HostName = data.Hostname;
            // A null port is shown as 0.
            Port = data.Port ?? 0;
            SiteId = data.Id;
            FwVersion = data.FwVersion;
            IsPrimary = data.IsPrimary;
            IsActive = data.IsActive;

            // Both flags must be known: true and true give "Primary Active", false and false give
            // "Secondary Inactive", and a null in either clears GwState.
            if (IsPrimary != null && IsActive != null)
                this.GwState = $"{(IsPrimary.Value ? "Primary" : "Secondary")} {(IsActive.Value ? "Active" : "Inactive")}";
            else
                this.GwState = null;
        }
    }
}
