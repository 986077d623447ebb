/*
 * Represents a capacity-max RF site with a host and a state, keyed by its numeric Id. The
 * constructor computes the state's view state. Update requires an identical Id, copies the host,
 * fills in the source's view state when it is UNSET, and then merges the state into the existing
 * StateInfo.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.CapacityMax
{
    public class CapMaxRfSite : Data<CapMaxRfSite>, IDataWithState
    {
        public int Id { get; set; }

        public string Host { get; set; }
        
        public StateInfo State { get; set; }

        [JsonConstructor]
        public CapMaxRfSite()
        {
        }

        public CapMaxRfSite(string host, int id, StateInfo state)
        {
            Id = id;
            Host = host;
            State = state;
            // State must be non-null, since its view state is computed right after assignment.
            State.ViewState = State.CalcViewState();
        }

        public override DataType Type => DataType.CapMaxRfSite;

        public override IData GetKeyPart()
        {
            return new KeySite(Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override string Dump()
        {
            // Example: Id 3 gives "RF Site 3".
            return string.Format("RF Site {0}", Id);
        }

        public override void Update(CapMaxRfSite source)
        {
            if (Id != source.Id)
            {
                // Id is the key, so a source with a different Id is rejected before Host or State
                // change.
                throw new InvalidOperationException();
            }

            Host = source.Host;
            
            // Healtz state update (if states were set already)
            if (source.State.ViewState == StateViewEnum.UNSET)
                source.State.ViewState = source.State.CalcViewState();
            State.Update(source.State);
        }
    }
}
