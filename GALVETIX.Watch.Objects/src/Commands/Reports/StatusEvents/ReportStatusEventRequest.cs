using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Reports.StatusEvents
{
    /// <summary>
    /// Запрос рапорта Статусы.
    /// </summary>
    public class ReportStatusEventRequest : ReportParamsRequest
    {
        #region property

        /// <summary>
        /// Уникальный идентификатор коммнады.
        /// </summary>
        public override CommandEnum Command
        {
            // This command value sends the request to the status events report.
            get { return CommandEnum.Command_Data_Instance_Reports_StatusEvent; }
        }
        #endregion
    }
}
