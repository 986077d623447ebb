using System;

using Newtonsoft.Json;

using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.ConnectPlus
{
    /// <summary>
    /// Virtual node for a site, keyed by SiteId.
    /// </summary>
    public class XrcVirtual : Data<XrcVirtual>, IDataWithState
    {
        public int SiteId { get; set; }

        public StateInfo State { get; set; }

        [JsonConstructor]
        public XrcVirtual()
        {
        }

        /// <summary>
        /// Unlike the other constructors, this one leaves the view state as it arrives.
        /// </summary>
        public XrcVirtual(int siteId, StateInfo state)
        {
            SiteId = siteId;
            State = state;
        }

        public override DataType Type => DataType.XrcVirtual;

        public override IData GetKeyPart()
        {
            return new KeySite(SiteId);
        }

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(XrcVirtual source)
        {
            // Sources for a different site are rejected rather than merged.
            if (SiteId != source.SiteId)
            {
                throw new InvalidOperationException();
            }

            // Healtz state update (if states were set already)
            if (source.State.ViewState == StateViewEnum.UNSET)
                source.State.ViewState = source.State.CalcViewState();

            State.Update(source.State);
        }

        public override string Dump()
        {
            return string.Format("Xrc {0} (Virtual)", SiteId);
        }
    }
}
