/*
 * Notification node for the Voice class, holding either a full default set or a reduced queued set
 * of subclasses, all shown.
 */
using System;
using GALVETIX.Watch.Objects.NotifyMessages;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages.Types
{
    public class VoiceClassNode : NotifyClassNode
    {
        public VoiceClassNode() : base(NotifyClass.Voice)
        {
            InitAllSubClasses();
        }

        public VoiceClassNode(bool queued) : base(NotifyClass.Voice)
        {
            // Passing false gives the same result as the parameterless constructor.
            if (queued == false)
            {
                InitAllSubClasses();
            }
            else
            {
                // The queued set is these five fixed entries, including SYS_RemoteMonitor, which
                // the Voice_ prefix would not select.
                SubClasses.Add(NotifySubClass.Voice_Group, true);
                SubClasses.Add(NotifySubClass.Voice_Private, true);
                SubClasses.Add(NotifySubClass.SYS_RemoteMonitor, true);
                SubClasses.Add(NotifySubClass.Voice_MAX_Phone_IndividualCall, true);
                SubClasses.Add(NotifySubClass.Voice_MAX_Phone_GroupCall, true);
            }
        }

        private void InitAllSubClasses()
        {
            Type type = typeof(NotifySubClass);

            foreach (NotifySubClass val in Enum.GetValues(type))
            {
                var info = type.GetField(val.ToString());

                // Selects every name that starts with Voice_ and contains neither XRT nor XRC.
                if (info.Name.StartsWith("Voice_") && !(info.Name.Contains("XRT") || info.Name.Contains("XRC")))
                {
                    SubClasses.Add(val, true);
                }
            }
        }
    }
}
