/*
 * Holds one CapMax RF site, identified by Id and Host, with the shared connection state. The
 * constructor and Update both finish by recomputing the icon and view states from State, so the
 * list reflects the latest values.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class CapMaxRfSite : DataWithState<CapMaxRfSite>
    {
        private int m_id;
        private string m_host;

        public int Id
        {
            get => m_id;
            set => SetField(ref m_id, value);
        }

        public string Host
        {
            get => m_host;
            set => SetField(ref m_host, value);
        }

        [JsonConstructor]
        public CapMaxRfSite()
        {
        }

        public CapMaxRfSite(string host, int id, StateInfo state) : base(state)
        {
            Id = id;
            Host = host;
            UpdateComputedProperties();
        }

        public override DataType Type => DataType.CapMaxRfSite;
        /// <summary>
        /// Keyed on Id alone through KeySite.
        /// </summary>
        public override IData GetKeyPart() => new KeySite(Id);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override string Dump()
        {
            return $"RF Site {Id}";
        }

        public override void Update(CapMaxRfSite source)
        {
            base.Update(source);
            Id = source.Id;
            Host = source.Host;
            // Recomputed after the copy because the view states depend on State, which the base
            // update handles.
            UpdateComputedProperties();
        }

        public sealed override void UpdateComputedProperties()
        {
            IconType = IconType.Site;
            ViewStates.Clear();

            ViewState? viewState = null;

            // Any status outside these cases leaves viewState null and adds no connection state.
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

            // Unlicensed replaces Connected rather than adding to it, so a connected unlicensed
            // site shows [Unlicensed]. A licensed site in maintenance shows [MaintenanceMode,
            // Connected].
            if (State.ClientStatus == ConnectionStatus.Connected && State.IsLicensed == false)
                viewState = ViewState.Unlicensed;

            if (State.MaintenanceModeEndTime > DateTimeEx.Now && State.IsLicensed)
                ViewStates.Add(ViewState.MaintenanceMode);

            if (viewState.HasValue) ViewStates.Add(viewState.Value);
        }
    }
}
