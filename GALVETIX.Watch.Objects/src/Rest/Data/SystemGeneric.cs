/*
 * Represents a generic radio system described by a SystemInfo and a protocol number, keyed by the
 * system's Id. The icon follows Info.Type, and the view states follow the connection status and
 * licensing. Update refuses a source for a different system and merges that source's Info into the
 * existing object.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class SystemGeneric : DataWithState<SystemGeneric>
    {
        private SystemInfo m_info;
        private ushort     m_protocol;
        public SystemInfo Info
        {
            get => m_info;
            set => SetField(ref m_info, value);
        }

        public ushort Protocol
        {
            get => m_protocol;
            set => SetField(ref m_protocol, value);
        }

        [JsonConstructor]
        public SystemGeneric()
        {
        }

        public SystemGeneric(StateInfo state, SystemInfo info, ushort protocol = 0) : base(state)
        {
            Info = info;
            Protocol = protocol;
            UpdateComputedProperties();
        }

        public override DataType Type => DataType.SystemGeneric;

        /// <summary>
        /// Info must be non-null here, because the key reads Info.Id.
        /// </summary>
        public override IData GetKeyPart() => new KeySystem(Info.Id);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(SystemGeneric source)
        {
            // A mismatched Id throws before anything is copied. After that, Info is updated in
            // place rather than replaced.
            if(source.Info.Id != Info.Id ) throw new InvalidOperationException();
            base.Update(source);
            Info.Update(source.Info);
            Protocol = source.Protocol;
        }

        public sealed override void UpdateComputedProperties()
        {
            ViewStates.Clear();
            // Repeater is the default. Each of the four listed types swaps in its own icon, and
            // any other type keeps Repeater.
            IconType = IconType.Repeater;
            if (Info.Type == WatchSystemType.IPSite) IconType = IconType.RepeaterGaldezo;
            if (Info.Type == WatchSystemType.CapacityPlus) IconType = IconType.RepeaterCpss;
            if (Info.Type == WatchSystemType.LinkedCapacityPlus) IconType = IconType.RepeaterCpms;
            if (Info.Type == WatchSystemType.ERDM) IconType = IconType.RepeaterErdm;

            ViewState? viewState = null;

            switch (State.ClientStatus)
            {
                case ConnectionStatus.Unset:
                case ConnectionStatus.Disconnected:
                    viewState = ViewState.Disconnected;
                    break;

                case ConnectionStatus.Disconnecting:
                case ConnectionStatus.Connecting:
                    viewState = ViewState.Connecting;
                    break;

                case ConnectionStatus.Connected:
                    viewState = ViewState.Connected;
                    break;
            }

            // As in CapMaxRfSite, Unlicensed replaces Connected. MaintenanceMode, shown only when
            // licensed, comes before the connection state.
            if (State.ClientStatus == ConnectionStatus.Connected && State.IsLicensed == false)
                viewState = ViewState.Unlicensed;

            if (State.MaintenanceModeEndTime > DateTimeEx.Now && State.IsLicensed)
                ViewStates.Add(ViewState.MaintenanceMode);

            if (viewState.HasValue) ViewStates.Add(viewState.Value);
        }

        public override string Dump()
        {
            // Returns State.Name as it is, with no type or Id added.
            return State.Name;
        }
    }
}
