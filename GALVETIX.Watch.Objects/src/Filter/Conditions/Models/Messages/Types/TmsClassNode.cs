/*
 * Notification node for the TextMessages class, seeded with its default subclasses, all shown.
 */
using System;
using GALVETIX.Watch.Objects.NotifyMessages;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages.Types
{
    public class TmsClassNode : NotifyClassNode
    {
        public TmsClassNode() : base(NotifyClass.TextMessages)
        {
            Type type = typeof(NotifySubClass);

            foreach (NotifySubClass val in Enum.GetValues(type))
            {
                var info = type.GetField(val.ToString());

                // Takes every NotifySubClass whose name starts with TMS_ and contains neither XRT
                // nor XRC, each marked true.
                if (info.Name.StartsWith("TMS_") && !(info.Name.Contains("XRT") || info.Name.Contains("XRC")))
                {
                    SubClasses.Add(val, true);
                }
            }
        }
    }
}
