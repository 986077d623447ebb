/*
 * Represents a RoIP gateway agent node whose Id and key both come from the agent info. Id is
 * JsonIgnore and computed from Info, so Info must be set before Id is read, including after
 * deserialization. The constructor computes the state's view state. Update requires the same Id,
 * fills in the source's view state when it is UNSET, and merges state and info in place.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;
using GALVETIX.Watch.Objects.SwiftAgent;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.RoIP
{
    public class RoIPSwiftAgent : Data<RoIPSwiftAgent>, IDataWithState
    {
        [JsonIgnore]
        public Guid Id => Info.Id;

        public StateInfo State { get; set; }

        public SwiftAgentState Info { get; set; }

        [JsonConstructor]
        public RoIPSwiftAgent()
        {
        }

        public RoIPSwiftAgent(StateInfo state, SwiftAgentState info)
        {
            State = state;
            State.ViewState = State.CalcViewState();
            Info = info;
        }

        public override DataType Type => DataType.RoipGatewaySwift;

        public override IData GetKeyPart()
        {
            return new KeyRoipGatewaySwift(Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(RoIPSwiftAgent other)
        {
            if (other.Id != Id)
            {
                // Thrown before anything is merged.
                throw new InvalidOperationException();
            }

            // Healtz state update (if states were set already)
            if (other.State.ViewState == StateViewEnum.UNSET)
                other.State.ViewState = other.State.CalcViewState();

            // The source's view state was filled in first, so the merged state never carries UNSET
            // from the source.
            State.Update(other.State);
            Info.Update(other.Info);
        }

        public override string Dump()
        {
            return "Swift Agent " + State.Name;
        }
    }
}
