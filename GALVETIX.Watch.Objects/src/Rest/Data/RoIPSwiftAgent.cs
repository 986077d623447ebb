/*
 * Wraps the state of a swift agent gateway as a data item keyed by the agent's Id, and derives its
 * display states from the connection and licence state held in the base class. Replacing Info also
 * announces Id as changed, because Id is read through Info. UpdateComputedProperties rebuilds
 * ViewStates from scratch on each call. The constructor runs it once, and Update merges a newer
 * snapshot of the same agent into this one.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.SwiftAgent;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class RoIPSwiftAgent : DataWithState<RoIPSwiftAgent>
    {
        private SwiftAgentState m_info;
        public SwiftAgentState Info
        {
            get { return m_info; }
            set
            {
                if (SetField(ref m_info, value))
                {
                    OnPropertyChanged(nameof(Id));
                }
            }
        }

        [JsonIgnore]
        public Guid Id => Info.Id;


        [JsonConstructor]
        public RoIPSwiftAgent()
        {
        }

        public RoIPSwiftAgent(StateInfo state, SwiftAgentState info) : base(state)
        {
            Info = info;
            UpdateComputedProperties();
        }

        public override DataType Type => DataType.RoipGatewaySwift;

        public override IData GetKeyPart() => new KeyRoipGatewaySwift(Id);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(RoIPSwiftAgent other)
        {
            // Only snapshots of the same agent may be merged, and the base state is updated before
            // the agent's own Info.
            if (other.Id != Id) throw new InvalidOperationException();

            base.Update(other);
            Info.Update(other.Info);
        }

        public override string Dump()
        {
            return $"Swift Agent {State.Name}";
        }

        public sealed override void UpdateComputedProperties()
        {
            ViewStates.Clear();

            IconType = IconType.Swift;
            // Stays null when the status is Unset, so in that case only the maintenance state can
            // be added.
            var viewState = new ViewState?(); 
            switch (State.ClientStatus)
            {
                case ConnectionStatus.Disconnected:
                    viewState = ViewState.Disconnected;
                    // Each status case sets its own view state and then jumps to the shared Unset
                    // block, which applies the licence and maintenance checks.
                    goto case ConnectionStatus.Unset;
                case ConnectionStatus.Disconnecting:
                    viewState = ViewState.Connecting;
                    goto case ConnectionStatus.Unset;
                case ConnectionStatus.Connecting:
                    viewState = ViewState.Connecting;
                    goto case ConnectionStatus.Unset;
                case ConnectionStatus.Connected:
                    viewState = ViewState.Connected;
                    goto case ConnectionStatus.Unset;
                case ConnectionStatus.Unset:
                    // A connected but unlicensed agent shows Unlicensed in place of Connected.
                    if (State.ClientStatus == ConnectionStatus.Connected)
                    {
                        if (!State.IsLicensed)
                        {
                            viewState = ViewState.Unlicensed;
                        }
                    }

                    // Maintenance is listed only while its end time lies in the future and the
                    // agent is licensed, and it is added ahead of the connection state.
                    if (State.MaintenanceModeEndTime > DateTimeEx.Now && State.IsLicensed)
                        ViewStates.Add(ViewState.MaintenanceMode);
                    if (viewState != null) ViewStates.Add(viewState.Value);
                    break;
                default:
                    // Any status outside the five handled values throws.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
