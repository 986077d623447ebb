using GALVETIX.Lock;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportGPSData;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportGPSData
{
    /// <summary>
    /// Команда построения отчета
    /// </summary>
    public class ReportGPSDataCommand : ReportCommand
    {
        /// <summary>
        /// Ссылка на отображаемую модель (со значениями элементов UI)
        /// </summary>
        private ReportGPSDataControl m_model;

        /// <summary>
        /// Конструктор команды
        /// </summary>
        /// <param name="client">Клиент</param>
        /// <param name="target">Параметры фильтрации, загруженные с UI</param>
        /// <param name="model">Ссылка на отображаемую модель (со значениями элементов UI)</param>
        /// <param name="onCommandStartDelegate">Делегат, вызываемый по началу выполнения запроса на сервер</param>
        /// <param name="onCommandSuccessDelegate">Делегат, вызываемый по положительному результату выполнения запроса</param>
        /// <param name="commandFailDelegate">Делегат, вызываемый по отрицательному результату выполнения запроса</param>
        public ReportGPSDataCommand(Client client, FilterModel target, ReportGPSDataControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate) : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        /// <summary>
        /// Выполнение команды
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // The request carries the filter captured when the command was created, so later edits
            // in the UI do not affect a report that is already running.
            m_request = new ReportGPSDataRequest() { Params = m_target };
            // The response arrives on a client thread, so Callback must marshal every model change
            // back to the UI thread.
            m_client.ExecuteAsyncCommand<ReportGPSDataRequest, ReportGPSDataResponse>((ReportGPSDataRequest)m_request, Callback);
        }

        /// <summary>
        /// Callback endpoint
        /// </summary>
        /// <param name="request">Отправленный серверу запрос</param>
        /// <param name="response">Ответ сервера</param>
        private void Callback(ReportGPSDataRequest request, ReportGPSDataResponse response)
        {
            // Model and grid properties are UI-bound and may only be changed on the dispatcher
            // thread, which is why the whole handler is posted there.
            Framework.UI.PostNormal(() =>
            {
                // This holds the model lock while Data and IsDataAvailable change together, so
                // another locker never sees one updated without the other.
                using (LockManager.Lock(m_model))
                {
                    // Both checks must pass. A transport success with an incomplete server result
                    // still counts as a failure.
                    if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                    {
                        //Сохранение данных в модель
                        m_model.Data = new ObservableCollection<Objects.LogRecord>(response.LogRecords);

                        //Отображение кнопки печати и экспорта
                        m_model.IsDataAvailable = m_model.Data.Any();

                        //Успешное завершение
                        m_onSuccess?.Invoke(m_model.Data != null && m_model.Data.Any(), response.IsItemsLimitExceeded);
                    }
                    else
                    {
                        // Clearing Data on failure means the grid never keeps showing rows from an
                        // earlier successful run.
                        m_model.Data = null;

                        //Завершение с ошибкой
                        m_onFail?.Invoke(response.ErrorText);
                    }

                    //Вывод времени загрузки
                    WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
                }
            });
        }
    }
}
