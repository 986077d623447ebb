/*
 * Carries one RadioTrafficResult as the reply body. ResultValue starts null, so it must be set
 * before serializing, and deserializing replaces it with a new instance read from the stream.
 */
namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio
{
    public class AnalyticsActivitiesByRadioDurationResponse : ResponseBase
    {
        private RadioTrafficResult m_resultValue;

        public RadioTrafficResult ResultValue
        {
            get { return m_resultValue; }
            set { m_resultValue = value; }
        }

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            ResultValue.Serialize(writer);
        }

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            m_resultValue = new RadioTrafficResult(reader);
        }
    }
}
