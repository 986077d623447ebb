/*
 * Represents a site keyed by Id. Its computed view shows only the site icon and, for a licensed
 * site, maintenance mode.
 */
using System;
using Newtonsoft.Json;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public class SiteLE : DataWithState<SiteLE>
    {
        private int m_id;

        public int Id
        {
            get => m_id;
            set => SetField(ref m_id, value);
        }

        [JsonConstructor]
        public SiteLE()
        {
        }

        /// <summary>
        /// Sets the Id only; view states are computed when UpdateComputedProperties is called.
        /// </summary>
        public SiteLE(int id, StateInfo state) : base(state)
        {
            Id = id;
        }

        public override DataType Type => DataType.SiteLE;

        public override IData GetKeyPart() => new KeySite(Id);

        public override void Accept(Func<IDataVisitor> f)
        {
            f().Visit(this);
        }

        public override void Update(SiteLE other)
        {
            base.Update(other);
            Id = other.Id;
        }


        public override string Dump()
        {
            return $"Site {Id}";
        }
        /// <summary>
        /// Adds no connection state. The list is either empty or [MaintenanceMode], the latter only
        /// while licensed and before the end time.
        /// </summary>
        public sealed override void UpdateComputedProperties()
        {
            ViewStates.Clear();
            IconType = IconType.Site;

            if (State.MaintenanceModeEndTime > DateTimeEx.Now && State.IsLicensed)
                ViewStates.Add(ViewState.MaintenanceMode);
        }
    }
}
