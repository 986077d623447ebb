/*
 * Returns the activities-by-group report as a list of group traffic records, sent through the
 * shared serializable collection wrapper.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByGroup
{
    public class ReportActivitiesByGroupResponse : ResponseBase
    {
        private List<GroupTrafficResultRecord> m_items = new List<GroupTrafficResultRecord>();

        public List<GroupTrafficResultRecord> Items
        {
            get
            {
                return m_items;
            }
            set
            {
                m_items = value;
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Wraps the current list so that the wrapper writes its items.
            SerializableCollection<GroupTrafficResultRecord> items = new SerializableCollection<GroupTrafficResultRecord>(m_items);
            items.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // Unlike the log-record responses, this creates no new list before wrapping; the
            // wrapper gets the current m_items instance.
            SerializableCollection<GroupTrafficResultRecord> items = new SerializableCollection<GroupTrafficResultRecord>(m_items);
            items.Deserialize(reader);
        }
    }
}
