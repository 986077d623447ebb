using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.ReportQueued
{
    /// <summary>
    /// Запрос рапорта очерадь
    /// </summary>
    public class ReportQueuedRequest : ReportParamsRequest
    {
        #region property
        
        /// <summary>
        /// Уникальный идентификатор коммнады
        /// </summary>
        public override CommandEnum Command
        {
            // This command value sends the request to the queued messages report.
            get { return CommandEnum.Command_Data_Instance_Reports_Queued; }
        }
        #endregion
    }
}
