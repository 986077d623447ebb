using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportGPSData
{
    /// <summary>
    /// Контролл UI для отчета, содержащего логи использования или не использования ресурсов
    /// </summary>
    public class ReportGPSDataControl : LogRecordsReportControl
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public ReportGPSDataControl() : base()
        {
        }

        /// <summary>
        /// Установка параметров фильтрации
        /// </summary>
        /// <param name="filter">Модель фильтрации</param>
        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            // The base call runs first so that the flags below override whatever defaults it sets.
            base.SetFilter(filter);

            //Параметры Аналитика
            filter.ShowObjects = true;
            filter.ShowSubscribersSource = true;
            filter.ShowSubscribersTarget = true;
            filter.ShowWorkHours = true;
            filter.ShowRssiLevel = true;

            //Функциональные элементы
            filter.SetCanReset();

            // This name selects the saved layout file for this report, and changing it loses any
            // layouts users have already stored.
            XmlFileName = "ReportGPSDataControl";
        }

        /// <summary>
        /// Запуск формирования отчета. Общий endpoint
        /// </summary>
        public override void RunCommand(Client client)
        {
            // The base call runs before the command is built, so any preparation the base class
            // does is in place before the request is sent.
            base.RunCommand(client);

            var commandFilter = TargetParams;

            // This keeps a copy of the filter that was actually sent, so the shown parameters
            // match the displayed data even if the user edits the filter afterwards.
            ActualFilter = new FilterAnalyticsViewModel(commandFilter);

            CurrentCommand = new ReportGPSDataCommand(client, commandFilter, this, OnStart, OnComplete, OnError);

            CurrentCommand.Execute();
        }
    }
}
