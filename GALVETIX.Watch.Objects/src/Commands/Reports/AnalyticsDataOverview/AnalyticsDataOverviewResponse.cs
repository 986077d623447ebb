/*
 * Replies with one ChanelLoadingResult. The field starts as an empty result, so serializing works
 * before SystemResult is set, and deserializing replaces it with a result read from the stream.
 */
namespace GALVETIX.Watch.Objects.Commands.Reports.AnalyticsDataOverview
{
    public class AnalyticsDataOverviewResponse : ResponseBase
    {
        private ChanelLoadingResult m_systemResult = new ChanelLoadingResult();
        public ChanelLoadingResult SystemResult
        {
            get { return m_systemResult; }
            set { m_systemResult = value; }
        }

        #region Overriden Methods

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            m_systemResult.Serialize(writer);
        }

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            m_systemResult = new ChanelLoadingResult(reader);
        }

        #endregion
    }
}
