using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportDegradationRssi
{
    /// <summary>
    /// Запрос рапорта Деградации сигнала
    /// </summary>
    public class ReportDegradationRssiRequest : ReportParamsRequest
    {
        #region property

        /// <summary>
        /// Уникальный идентификатор коммнады
        /// </summary>
        public override CommandEnum Command
        {
            // This command value sends the request to the signal degradation report.
            get { return CommandEnum.Command_Data_Instance_Reports_DegradationRssi; }
        }
        #endregion
    }
}
