/*
 * Represents a virtual XRC site keyed by its site number. Update checks the site number, merges
 * the base state, and then recomputes the icon and view states. UpdateComputedProperties derives
 * those from the connection status, the license flag and the maintenance end time.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public partial class XrcVirtual : DataWithState<XrcVirtual>
    {
        public int SiteId { get; set; }

        [JsonConstructor]
        public XrcVirtual()
        {
        }

        public XrcVirtual(int siteId, StateInfo state) : base(state)
        {
            SiteId = siteId;
        }

        public override IData GetKeyPart()
        {
            return new KeySite(SiteId);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().VisitData(this);
        }

        public override void Update(XrcVirtual source)
        {
            if (SiteId != source.SiteId)
            {
                throw new InvalidOperationException();
            }

            base.Update(source);
            // Runs after base.Update, so the computation sees the merged state.
            UpdateComputedProperties();
        }

        public sealed override void UpdateComputedProperties()
        {
            IconType = IconType.Xrc;
            // Cleared first, so repeated calls do not accumulate entries.
            ViewStates.Clear();
            ViewState viewState = ViewState.Disconnected;
            // Connecting or Disconnecting maps to Connecting. Connected maps to Connected when
            // licensed and to Unlicensed otherwise. Any other status stays Disconnected. Example:
            // Connected and licensed, with maintenance ending an hour from now, gives
            // MaintenanceMode followed by Connected.
            if (State.ClientStatus == ConnectionStatus.Connecting || State.ClientStatus == ConnectionStatus.Disconnecting)
                viewState = ViewState.Connecting;
            if (State.ClientStatus == ConnectionStatus.Connected)
                viewState = State.IsLicensed ? ViewState.Connected : ViewState.Unlicensed;
            // The time is read on each call, so an expired maintenance period disappears only the
            // next time this method runs.
            if (State.MaintenanceModeEndTime > DateTimeEx.Now && State.IsLicensed)
                ViewStates.Add(ViewState.MaintenanceMode);
            ViewStates.Add(viewState);
        }

        public override string Dump()
        {
            return string.Format("Xrc {0} (Virtual)", SiteId);
        }
    }
}
