/*
 * Represents a site node with a numeric Id and a state, keyed through a site key. The constructor
 * stores the state without computing its view state. Update takes the source's Id without a
 * mismatch check, fills in the source's view state when it is UNSET, and merges the state in
 * place.
 */
using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Common
{
    public class SiteLE : Data<SiteLE>, IDataWithState
    {
        public int Id { get; set; }

        public StateInfo State { get; set; }

        [JsonConstructor]
        public SiteLE()
        {
        }

        public SiteLE(int id, StateInfo state)
        {
            Id = id;
            State = state;
        }

        public override DataType Type => DataType.SiteLE;
        
        public override IData GetKeyPart()
        {
            return new KeySite(Id);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(SiteLE other)
        {
            Id = other.Id;


            // Healtz state update (if states were set already)
            if (other.State.ViewState == StateViewEnum.UNSET)
                other.State.ViewState = other.State.CalcViewState();
            // The fill-in above must come first, so the merged state carries a computed view
            // state.
            State.Update(other.State);
        }

        public override string Dump()
        {
            // Example: Id 4 gives "Site 4".
            return string.Format("Site {0}", Id);
        }
    }
}
