using GALVETIX.Logger;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using System;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportFrequencyUsage
{
    /// <summary>
    /// Команда построения отчета по использованию частот
    /// </summary>
    public class ReportFrequencyUsageCommand : ReportCommand
    {
        /// <summary>
        /// Ссылка на отображаемую модель (со значениями элементов UI)
        /// </summary>
        private ReportFrequencyUsageControl m_model;

        /// <summary>
        /// Конструктор команды
        /// </summary>
        /// <param name="client">Клиент</param>
        /// <param name="target">Параметры фильтрации, загруженные с UI</param>
        /// <param name="model">Ссылка на отображаемую модель (со значениями элементов UI)</param>
        /// <param name="onCommandStartDelegate">Делегат, вызываемый по началу выполнения запроса на сервер</param>
        /// <param name="onCommandSuccessDelegate">Делегат, вызываемый по положительному результату выполнения запроса</param>
        /// <param name="commandFailDelegate">Делегат, вызываемый по отрицательному результату выполнения запроса</param>
        public ReportFrequencyUsageCommand(Client client, FilterModel target, ReportFrequencyUsageControl model, Action onCommandStartDelegate, Action<bool, bool> onCommandSuccessDelegate, Action<string> commandFailDelegate) : base(client, target, onCommandStartDelegate, onCommandSuccessDelegate, commandFailDelegate)
        {
            m_model = model;
        }

        /// <summary>
        /// Выполнение команды
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            m_request = new ReportFrequencyUsageRequest() { Params = m_target };
            m_client.ExecuteAsyncCommand<ReportFrequencyUsageRequest, ReportFrequencyUsageResponse>((ReportFrequencyUsageRequest)m_request, Callback);
        }

        /// <summary>
        /// Callback endpoint
        /// </summary>
        /// <param name="request">Отправленный серверу запрос</param>
        /// <param name="response">Ответ сервера</param>
        private void Callback(ReportFrequencyUsageRequest request, ReportFrequencyUsageResponse response)
        {
            // The lambda is async void on the dispatcher. An exception after the await is not
            // observed by PostNormal.
            Framework.UI.PostNormal(async () =>
            {
                if (response.Success && response.Result == ServerResultCodes.SuccessCode)
                {
                    // A table with zero rows counts as no data, the same as a null table.
                    m_model.IsDataAvailable = response.FrequencyData != null && response.FrequencyData.RowsCount > 0;

                    if (response.FrequencyData != null && response.FrequencyData.RowsCount > 0)
                    {
                        // Success is reported before the model is filled, so listeners are
                        // notified while the grid is still empty.
                        m_onSuccess?.Invoke(true, false);
                        // This waits until the control has loaded, because FrequencyData only
                        // rebuilds the grid once Grid exists.
                        await m_model.Load;
                        m_model.FrequencyData = response.FrequencyData;
                        // The FrequencyData setter already calls Update when Grid is non-null, so
                        // after the await this rebuilds the table a second time.
                        m_model.Update();
                    }
                    else
                    {
                        m_onSuccess?.Invoke(false, false);
                    }
                }
                else
                {
                    //Отображение кнопки печати и экспорта
                    m_model.IsDataAvailable = false;

                    // An empty table is assigned rather than null. Update only checks for null, so
                    // the grid is rebuilt from zero rows and zero columns, which clears the old
                    // output.
                    m_model.FrequencyData = new FrequencyUsageDataTable();

                    //Завершение с ошибкой
                    m_onFail?.Invoke(response.ErrorText);
                }

                //Вывод времени загрузки
                WriteTime(m_model.HeaderText, response, DateTimeEx.Now);
            });
        }
    }
}
