using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Commands.Reports.ReportCallInterruptions;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using System.Collections.ObjectModel;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportCallInterruptions
{
    /// <summary>
    /// Контролл UI для отчета по обрывам связи агентов и ядра
    /// </summary>
    public class ReportCallInterruptionsControl : BaseReportControl
    {
        /// <summary>
        /// Свойство зависимости для коллекции данных отчета
        /// </summary>    
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register
        (
          "Data",
          typeof(ObservableCollection<DiagEventRecord>),
          typeof(ReportCallInterruptionsControl),
          new PropertyMetadata(null, OnDataChanged)
        );

        /// <summary>
        /// Конструктор
        /// </summary>
        public ReportCallInterruptionsControl() : base()
        {
        }

        /// <summary>
        /// Установка параметров фильтрации
        /// </summary>
        /// <param name="filter">Модель фильтрации</param>
        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);
               
            //Параметры Аналитика
            filter.ShowSystem = true;
            filter.ShowWorkHours = true;

            //Функциональные элементы
            filter.SetCanReset();

            XmlFileName = "ReportCallInterruptions";
        }   
        
        /// <summary>
        /// Коллекция записей лога многопозиционных решений соединений
        /// </summary>
        public ObservableCollection<DiagEventRecord> Data 
        {
            get
            {
                return (ObservableCollection<DiagEventRecord>)GetValue(DataProperty);
            }
            set
            {
                SetValue(DataProperty, value);
            }
        }

        /// <summary>
        /// Обработчик события изменения свойства Data
        /// </summary>
        /// <param name="d">Объект</param>
        /// <param name="e">Событие</param>
        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Запуск формирования отчета. Общий endpoint
        /// </summary>
        public override void RunCommand(Client client)
        {
            var commandFilter = TargetParams;

            // This records the filter that was sent, so the displayed parameters match the result
            // even if the filter is edited later.
            ActualFilter = new FilterAnalyticsViewModel(commandFilter);

            // Setting the duration format before the command runs means it is already in place
            // when the data arrives. SetCurrentValue keeps any binding on the property intact, and
            // a missing client value falls back to the default.
            SetCurrentValue(DurationFormatProperty, client.DurationFormat.GetValueOrDefault());

            CurrentCommand = new ReportCallInterruptionsCommand(client, commandFilter, this, OnStart, OnComplete, OnError);

            CurrentCommand.Execute();
        }
    }
}
