using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportCallInterruptions;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportCallInterruptions
{
    /// <summary>
    /// Команда построения отчета по обрывам связи агентов и ядра
    /// </summary>
    public class ReportCallInterruptionsCommand : ReportCommand
    {
        private ReportCallInterruptionsControl m_model;

        /// <summary>
        /// Конструктор команды
        /// </summary>
        /// <param name="client">Клиент</param>
        /// <param name="target">Параметры фильтрации, загруженные с UI</param>
        /// <param name="model">Ссылка на отображаемую модель (со значениями элементов UI)</param>
        /// <param name="onCommandStartDelegate">Делегат, вызываемый по началу выполнения запроса на сервер</param>
        /// <param name="onCommandSuccessDelegate">Делегат, вызываемый по положительному результату выполнения запроса</param>
        /// <param name="commandFailDelegate">Делегат, вызываемый по отрицательному результату выполнения запроса</param>
        public ReportCallInterruptionsCommand(Client client, FilterModel target, ReportCallInterruptionsControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate) : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        /// <summary>
        /// Выполнение команды
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // The request uses the filter snapshot captured when the command was constructed.
            m_request = new ReportCallInterruptionsRequest() { Params = m_target };
            m_client.ExecuteAsyncCommand<ReportCallInterruptionsRequest, ReportCallInterruptionsResponse>((ReportCallInterruptionsRequest)m_request, Callback);
        }

        /// <summary>
        /// Callback endpoint
        /// </summary>
        /// <param name="request">Отправленный серверу запрос</param>
        /// <param name="response">Ответ сервера</param>
        private void Callback(ReportCallInterruptionsRequest request, ReportCallInterruptionsResponse response)
        {
            // All model updates run on the UI thread because Data is a dependency property, and it
            // may only be set on its owning thread.
            Framework.UI.PostNormal(() =>
            {
                // Success needs both a transport success and a Complete server result, and
                // anything else goes down the failure path.
                if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                {
                    //Сохранение данных в модель
                    m_model.Data = new ObservableCollection<DiagEventRecord>(response.Items);

                    //Отображение кнопки печати и экспорта
                    m_model.IsDataAvailable = m_model.Data.Any();

                    //Успешное завершение
                    m_onSuccess?.Invoke(m_model.Data != null && m_model.Data.Any(),false);
                }
                else
                {
                    // Setting Data to null clears the grid, so rows from an earlier run are not
                    // shown next to an error.
                    m_model.Data = null;

                    //Завершение с ошибкой
                    m_onFail?.Invoke(response.ErrorText);
                }

                //Вывод времени загрузки
                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            });
        }
    }
}
