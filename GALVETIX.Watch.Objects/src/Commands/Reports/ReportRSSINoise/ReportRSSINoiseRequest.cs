using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportRSSINoise
{
    /// <summary>
    /// Запрос рапорта RSSI/Шум
    /// </summary>
    public class ReportRSSINoiseRequest : ReportParamsRequest
    {
        #region property
        
        /// <summary>
        /// Уникальный идентификатор коммнады 
        /// </summary>
        public override CommandEnum Command
        {
            // This command value sends the request to the RSSI/noise report.
            get { return CommandEnum.Command_Data_Instance_Reports_RSSINoise; }
        }
        #endregion
    }
}
