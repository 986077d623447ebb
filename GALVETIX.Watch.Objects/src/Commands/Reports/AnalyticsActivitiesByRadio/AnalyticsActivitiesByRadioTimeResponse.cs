/*
 * Carries one RadioTimeResult as the response body. OnSerialize writes it and OnDeserialize builds
 * a new one from the stream, so both ends depend on RadioTimeResult's field order.
 */
namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsActivitiesByRadio
{
    public class AnalyticsActivitiesByRadioTimeResponse : ResponseBase
    {
        private RadioTimeResult m_resultValue;

        public RadioTimeResult ResultValue
        {
            get { return m_resultValue; }
            set { m_resultValue = value; }
        }

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            // A null ResultValue throws NullReferenceException here.
            ResultValue.Serialize(writer);
        }

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            m_resultValue = new RadioTimeResult(reader);
        }
    }
}
