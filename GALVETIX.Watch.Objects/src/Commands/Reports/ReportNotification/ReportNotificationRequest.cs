/*
 * Carries report notifications between the two ends of a command exchange. The request only adds
 * its command code to the inherited report parameters, and the response holds a list of
 * Notification items sent over a binary stream. OnSerialize writes an Int32 count and then each
 * item, and OnDeserialize reads them back in that same order into a new collection.
 */
using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.NotificationNew;
using System;
using System.Collections.ObjectModel;
using GALVETIX.License;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportNotification
{
    public class ReportNotificationRequest: ReportParamsRequest
    {
        public override CommandEnum Command { get { return CommandEnum.REPORT_NOTIFICATION_REQ; } }
    }

    public class ReportNotificationResponse : ResponseBase
    {
        private ObservableCollection<Notification> m_items = new ObservableCollection<Notification>();
        public ObservableCollection<Notification> Items { 
            get
            {
                return m_items;
            }
            // Assigning null empties the current collection instead of storing null, so Items
            // never returns null.
            set
            {
                if (value == null)
                    m_items.Clear();
                else
                    m_items = value;
            }
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(m_items.Count);
            foreach (Notification item in Items)
                item.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            m_items = new ObservableCollection<Notification>();
            int length = reader.ReadInt32();
            for (int i = 0; i < length; i++)
                m_items.Add(new Notification(reader));
        }
    }
}
