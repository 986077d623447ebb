/*
 * Presents one CapMaxElement of a CapMax system as a monitoring object whose bindable properties
 * add serial, network id and system type to host, port, site, firmware and the primary and active
 * flags. UpdateData fills them from the element at construction and on each OnDataChanging that
 * receives a CapMaxElement. It takes the system name from the CapMax record kept in m_system.
 * GwState is the only derived value.
 */
using System;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.CapMax
{
    using CapMax = GALVETIX.Watch.Objects.Rest.Data.CapMax;

    public class DeviceCapMaxVrc : MonitoringObject
    {

        /// <summary>
        /// Fixed at construction; later refreshes reuse it because OnDataChanging receives only the
        /// element.
        /// </summary>
        private readonly CapMax m_system;
        
        #region Fields

        private string m_systemName;
        private string m_hostName;
        private int m_port;
        private int m_siteId;
        private string m_serial;
        private Version m_fwVersion;
        private int? m_networkId;
        private string m_systemType;
        private bool? m_isPrimary;
        private bool? m_isActive;
        private string m_gwState;

        #endregion

        #region Props

        /// <summary>
        /// Public setters write through the inherited SetField with the property's name, and
        /// UpdateData overwrites them on the next refresh.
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

        public string Serial
        {
            get { return m_serial; }
            set { SetField(ref m_serial, value, nameof(Serial)); }
        }

        public Version FwVersion
        {
            get { return m_fwVersion; }
            set { SetField(ref m_fwVersion, value, nameof(FwVersion)); }
        }

        public int? NetworkId
        {
            get { return m_networkId; }
            set { SetField(ref m_networkId, value, nameof(NetworkId)); }
        }

        public string SystemType
        {
            get { return m_systemType; }
            set { SetField(ref m_systemType, value, nameof(SystemType)); }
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
        /// The base gets the element and its State before the body stores the system and fills the
        /// properties.
        /// </summary>
        public DeviceCapMaxVrc(CapMaxElement data, CapMax capMax, MonitoringNetwork network)
            : base(data, data.State, network)
        {
            m_system = capMax;
            UpdateData(data, capMax);
        }

        /// <summary>
        /// The factory is called once and this is visited as DeviceCapMaxVrc.
        /// </summary>
        public override void Accept(Func<IMonObjectVisitor> factory)
        {
            factory().Visit(this);
        }

        /// <summary>
        /// Runs the base first; an IData that is not a CapMaxElement leaves all properties
        /// untouched.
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
            SystemName = capMax.State.Name;
            HostName = data.Hostname;
            // A missing port is stored as 0, so a real 0 cannot be told apart from no port.
            Port = data.Port ?? 0;
            // SiteId is the element's Id.
            SiteId = data.Id;
            Serial = data.Serial;
            FwVersion = data.FwVersion;
            NetworkId = data.NetworkId;
            SystemType = data.SystemType;
            IsPrimary = data.IsPrimary;
            IsActive = data.IsActive;

            // Example: IsPrimary false and IsActive true give "Secondary Active"; a null in either
            // flag sets GwState to null instead of a partial text.
            if (IsPrimary != null && IsActive != null)
                this.GwState = $"{(IsPrimary.Value ? "Primary" : "Secondary")} {(IsActive.Value ? "Active" : "Inactive")}";
            else
                this.GwState = null;

        }
    }
}
