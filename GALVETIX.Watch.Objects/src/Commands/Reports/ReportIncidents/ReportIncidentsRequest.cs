using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportIncidents
{
    /// <summary>
    /// Запрос рапорта инцидентов
    /// </summary>
    public class ReportIncidentsRequest : ReportParamsRequest
    {
        #region property
        
        /// <summary>
        /// Уникальный идентификатор коммнады
        /// </summary>
        public override CommandEnum Command
        {
            // This command value sends the request to the incidents report.
            get { return CommandEnum.Command_Data_Instance_Reports_Incidents; }
        }
        #endregion
    }
}
