/*
 * Represents a capacity-max system node that pairs a StateInfo with a SystemInfo and is keyed by
 * the system Id. The constructor stores the state and computes its view state. Update refuses a
 * source with a different Id, fills in the source's view state when it is UNSET, and merges state
 * and info into the objects already held.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.CapacityMax
{
    public class CapMax : Data<CapMax>, IDataWithState
    {
        public StateInfo State { get; set; }

        public SystemInfo Info { get; set; }

        [JsonConstructor]
        public CapMax()
        {
        }

        public CapMax(StateInfo state, SystemInfo info)
        {
            State = state;
            // State must be non-null here, since its view state is computed right after
            // assignment.
            State.ViewState = State.CalcViewState();
            Info = info;
        }

        public override DataType Type => DataType.CapMax;
        
        public override IData GetKeyPart()
        {
            return new KeySystem(Info.Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override string Dump()
        {
            return State.Name;
        }

        public override void Update(CapMax source)
        {
            if (Info.Id != source.Info.Id)
            {
                // Thrown before any field is changed, so a mismatched source leaves this node
                // untouched.
                throw new InvalidOperationException();
            }

            // Healtz state update (if states were set already)
            if (source.State.ViewState == StateViewEnum.UNSET)
                source.State.ViewState = source.State.CalcViewState();

            // The source's view state was filled in first, so the merged state carries a computed
            // value rather than UNSET.
            State.Update(source.State);
            Info.Update(source.Info);
        }
    }
}
