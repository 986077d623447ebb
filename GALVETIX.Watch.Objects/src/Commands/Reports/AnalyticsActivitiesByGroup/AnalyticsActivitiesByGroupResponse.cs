/*
 * Response to the activities-by-group request; its whole payload is one GroupTrafficResult,
 * written and read by that object's own methods.
 */
namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByGroup
{
    public class AnalyticsActivitiesByGroupResponse : ResponseBase
    {
        private GroupTrafficResult m_systemResult;

        public GroupTrafficResult SystemResult
        {
            get => m_systemResult;
            set => m_systemResult = value;
        }

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            // SystemResult must be set before serializing, because calling Serialize on a null
            // reference throws.
            m_systemResult.Serialize(writer);
        }

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            m_systemResult = new GroupTrafficResult(reader);
        }
    }
}
