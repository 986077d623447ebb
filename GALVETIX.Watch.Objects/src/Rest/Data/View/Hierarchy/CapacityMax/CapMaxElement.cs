/*
 * Represents one capacity-max element with an element type, a host name and a state, keyed by its
 * numeric Id through a site key. The constructor computes the state's view state. Update requires
 * the same Id, copies the type and host name, computes the source's view state when it is UNSET,
 * and merges the state in place.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.CapacityMax
{
    public class CapMaxElement : Data<CapMaxElement>, IDataWithState
    {
        public int Id { get; set; }

        public CapMaxElementType CapMaxType { get; set; }

        public string Hostname { get; set; }

        public StateInfo State { get; set; }
        [JsonConstructor]
        public CapMaxElement()
        {
        }
        public CapMaxElement(string host, int id, CapMaxElementType type, StateInfo state)
        {
            Id = id;
            Hostname = host;
            CapMaxType = type;
            State = state;
            // State must be non-null, since its view state is computed immediately.
            State.ViewState = State.CalcViewState();
        }

        public override DataType Type => DataType.CapMaxElement;

        public override IData GetKeyPart()
        {
            // The key carries only the numeric Id.
            return new KeySite(Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(CapMaxElement source)
        {
            if (Id != source.Id)
            {
                // Id is the key, so a source with a different Id is rejected before type, host
                // name or state change.
                throw new InvalidOperationException();
            }

            CapMaxType = source.CapMaxType;
            Hostname = source.Hostname;

            // Healtz state update (if states were set already)
            if (source.State.ViewState == StateViewEnum.UNSET)
                source.State.ViewState = source.State.CalcViewState();
            // The source's view state is filled in beforehand, so the merged state carries a
            // computed value instead of UNSET.
            State.Update(source.State);
        }

        public override string Dump()
        {
            // Example: Id 12 formats as the element type's name, a space, then 12.
            return string.Format("{0} {1}", CapMaxType, Id);
        }
    }
}
