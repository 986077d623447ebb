/*
 * Turns the server's frequency usage table into a banded grid. The command's callback assigns
 * FrequencyData, and its setter calls Update once a Grid exists; otherwise OnLoad calls it later.
 * Update first builds a DataTable through GenerateData, then rebuilds the bands through
 * GenerateColumns, and binds the table to the grid. Each interval gives an Activity row (only when
 * some frequency has non-zero usage) and a Connection row, and each frequency index i gives cells
 * Duration_i and Percent_i. The band field names and the table column names must match.
 */
using DevExpress.Xpf.Grid;
using GALVETIX.Logger;
using GALVETIX.Time;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Commands.Reports.ReportFrequencyUsage;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Converters.Reports;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Command;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportFrequencyUsage
{
    /// <summary>
    /// Контролл UI для отчета по использованию частот
    /// </summary>
    public class ReportFrequencyUsageControl : BaseReportControl
    {
        /// <summary>
        /// Данные отчета, полученные от сервера
        /// </summary>
        private FrequencyUsageDataTable m_frequencyData;

        /// <summary>
        /// Flat table built by GenerateData and bound as the grid's ItemsSource; SetFilter resets
        /// it to null.
        /// </summary>
        private DataTable m_data;

        /// <summary>
        /// Конструктор
        /// </summary>
        public ReportFrequencyUsageControl() : base()
        {
        }

        /// <summary>
        /// Обработчик события загрузки контрола
        /// </summary>
        /// <param name="e">Событие</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnInitialized(e);

            base.OnLoad(e);

            // Covers data that arrived before the grid existed, since the FrequencyData setter
            // skips Update while Grid is null.
            Update();
        }

        /// <summary>
        /// Установка параметров фильтрации
        /// </summary>
        /// <param name="filter">Модель фильтрации</param>
        public override void SetFilter(FilterAnalyticsViewModel filter)
        {
            base.SetFilter(filter);

            //Параметры Аналитика
            filter.ShowPeers = true;
            filter.ShowWorkHours = true;
            filter.ShowTimeFrame = true;

            //Функциональные элементы
            filter.SetCanReset();

            // With the table dropped, GenerateColumns does nothing until GenerateData rebuilds it.
            Data = null;

            XmlFileName = "ReportFrequencyUsageControl";
        }

        /// <summary>
        /// Свойство с сохраненными данными отчета
        /// </summary>
        public FrequencyUsageDataTable FrequencyData
        {
            get
            {
                return m_frequencyData;
            }
            set
            {
                m_frequencyData = value;

                // While Grid is null the data is only stored, and the Update in OnLoad shows it
                // later.
                if (Grid != null)
                    Update();
            }
        }

        public DataTable Data 
        { 
            get
            {
                return m_data;
            }
            set
            {
                m_data = value;
            }
        }

        /// <summary>
        /// Пересоздание колонок
        /// </summary>
        private void GenerateColumns()
        {
            // Columns are derived from the generated table, so Update must run GenerateData first.
            if (m_data == null)
                return;

            // Clearing first keeps repeated updates from stacking duplicate bands.
            Grid.Bands.Clear();

            // An untitled band holds the service columns ID, Interval, State and StateId ahead of
            // the per-frequency bands.
            GridControlBand headersBand = new GridControlBand()
            {
                Header = string.Empty
            };

            headersBand.Columns.Add(new GridColumn()
            {
                FieldName = "ID",
                Visible = false,
                AllowPrinting = false
            });

            // Name is set so CurrentCultureChanged can find this column again, and cell merging
            // joins the Activity and Connection rows of one interval.
            headersBand.Columns.Add(new GridColumn()
            {
                Name = nameof(ReportFrequencyUsageData.Interval),
                FieldName = nameof(ReportFrequencyUsageData.Interval),
                Style = Application.Current.FindResource("IntervalColumnStyle") as Style,
                Header = $"{Properties.Resources.text_TimeFrame}: {TimeFrame.From(FrequencyData.DatePart).Localize()}", 
                AllowCellMerge = true,
                Binding = new Binding(nameof(ReportFrequencyUsageData.Interval))
                {
                    Converter = new DateTimeNaConverter()
                }
            });

            headersBand.Columns.Add(new GridColumn()
            {
                FieldName = nameof(ReportFrequencyUsageData.State),
                Style = Application.Current.FindResource("StateColumnStyle") as Style,
                AllowPrinting = false
            });

            // A hidden copy of State, shown through the enum language converter, is the one that
            // gets printed, while the visible styled column is excluded from printing.
            var stateColumn = new GridColumn()
            {
                Binding = new Binding(nameof(ReportFrequencyUsageData.State))
                {
                    Converter = new LanguageResourceConverter(),
                    ConverterParameter = "Enum"
                },
                Visible = false,
                AllowPrinting = true,
            };
            stateColumn.SetBinding(GridColumn.HeaderProperty, new Reports_FrequencyUsage_State().ProvideBinding());
            headersBand.Columns.Add(stateColumn);

            headersBand.Columns.Add(new GridColumn()
            {
                FieldName = nameof(ReportFrequencyUsageData.StateId),
                Visible = false,
                AllowPrinting = false
            });

            Grid.Bands.Add(headersBand);


            // One band per frequency, headed by its FullName. Its field names Duration_i and
            // Percent_i must match the columns GenerateData adds for the same index.
            for (var i = 0; i < FrequencyData.ColumnsCount; i++)
            {
                var currentBand = new GridControlBand { Name = $"Band_{i}", Header = FrequencyData[i].FullName };

                currentBand.Columns.Add(new GridColumn()
                {
                    FieldName = $"Duration_{i}",
                    Style = Application.Current.FindResource("FrequecnyUsageDurationColumnStyle") as Style,
                });

                currentBand.Columns.Add(new GridColumn()
                {
                    FieldName = $"Percent_{i}",
                    Style = Application.Current.FindResource("PercentColumnStyle") as Style,
                });

                Grid.Bands.Add(currentBand);
            }
        }

        private void GenerateData()
        {
            // Rows are added as value arrays by position, so the order of these columns must match
            // the order values are appended below.
            DataTable data = new DataTable();
            data.Columns.Add("ID", typeof(int));
            data.Columns.Add(nameof(ReportFrequencyUsageData.Interval), typeof(DateTimeEx));
            data.Columns.Add(nameof(ReportFrequencyUsageData.State), typeof(object));
            data.Columns.Add(nameof(ReportFrequencyUsageData.StateId), typeof(string));

            for (int i = 0; i < FrequencyData.ColumnsCount; i++)
            {
                data.Columns.Add(new DataColumn($"Duration_{i}", typeof(string)));
                data.Columns.Add(new DataColumn($"Percent_{i}", typeof(string)));
            }

            for (var i = 0; i < FrequencyData.RowsCount; i++)
            {
                var currRow = new List<object> { i };

                // The interval start is the first record time plus i frame spans: with a 60-minute
                // span, row i = 3 starts 180 minutes after FirstRecordTime.
                var intervalTime = FrequencyData.FirstRecordTime + TimeSpan.FromMinutes(TimeFrame.From(FrequencyData.DatePart).GetSpan().TotalMinutes * i);
                currRow.Add(intervalTime);
                currRow.Add(ReportFrequencyUsageStatusEnum.Activity);
                // StateId holds true for the Activity row and false for the Connection row of each
                // interval.
                currRow.Add(true);

                var hasValue = false;
                for (var j = 0; j < FrequencyData.ColumnsCount; j++)
                {
                    // A missing cell or one with zero usage gets zero text and does not count
                    // toward hasValue.
                    if (FrequencyData[j, i] != null && FrequencyData[j, i].UsageDuration != TimeSpan.Zero)
                    {
                        currRow.Add(FrequencyData[j, i].UsageDuration.ToString("dd\\.hh\\:mm\\:ss\\.fff"));
                        // Usage is measured against connect time: 30 minutes used of 60 connected
                        // gives "50.00".
                        currRow.Add(GetPercent(FrequencyData[j, i].UsageDuration, FrequencyData[j, i].ConnectDuration, FrequencyData.DatePart));
                        hasValue = true;
                    }
                    else
                    {
                        currRow.Add(TimeSpan.FromTicks(0).ToString("dd\\.hh\\:mm\\:ss\\.fff"));
                        currRow.Add("0.00%");
                    }
                }

                // Intervals with no usage on any frequency show only their Connection row.
                if (hasValue)
                    data.Rows.Add(currRow.ToArray());

                // The list is reused, and ID and interval are repeated, so both rows of an
                // interval share them.
                currRow.Clear();
                currRow.Add(i);
                currRow.Add(intervalTime);
                currRow.Add(ReportFrequencyUsageStatusEnum.Connection);
                currRow.Add(false);

                for (var j = 0; j < FrequencyData.ColumnsCount; j++)
                {
                    if (FrequencyData[j, i] != null)
                    {                        
                            currRow.Add(FrequencyData[j, i].ConnectDuration.ToString("dd\\.hh\\:mm\\:ss\\.fff"));
                            // Connect time is measured against the whole frame span: 15 minutes of
                            // a 60-minute frame gives "25.00".
                            currRow.Add(GetPercent(FrequencyData[j, i].ConnectDuration, TimeFrame.From(FrequencyData.DatePart).GetSpan(), FrequencyData.DatePart));
                            hasValue = true;
                    }
                    else
                    {
                        currRow.Add(TimeSpan.FromTicks(0));
                        currRow.Add(0.0);
                    }
                }

                data.Rows.Add(currRow.ToArray());
            }

            Data = data;
        }

        /// <summary>
        /// Обработчик события изменения текущей культуры
        /// </summary>
        /// <param name="e">Событие</param>
        protected override void CurrentCultureChanged(DependencyPropertyChangedEventArgs e)
        {
            if (FrequencyData == null || Grid == null)
                return;

            foreach (var band in Grid.Bands)
            {
                // Finds the Interval column through the Name given in GenerateColumns and rebuilds
                // its localized time frame header.
                var timeFrameColumn = band.Columns.FirstOrDefault(el => el.Name == nameof(ReportFrequencyUsageData.Interval));

                if (timeFrameColumn != null)
                {
                    timeFrameColumn.Header = $"{Properties.Resources.text_TimeFrame}: {TimeFrame.From(FrequencyData.DatePart).Localize()}";
                }
            }
        }

        /// <summary>
        /// The divisor is the connect time, unless usage exceeds it; then the frame span is used.
        /// With a 120-minute span, 90 minutes used against 60 connected gives 90/120 = "75.00". A
        /// zero divisor arises only when both values are zero, which yields NaN and so "0.00".
        /// </summary>
        public static string GetPercent(TimeSpan usage, TimeSpan connected, DatePart datePart)
        {
            var val = connected.Ticks;
            if (usage.Ticks > connected.Ticks)
                val = TimeFrame.From(datePart).GetSpan().Ticks;

            var result = ((double)usage.Ticks) / (double)val * 100;

            // F2 formatting follows the current culture for the decimal separator.
            if (!double.IsNaN(result))
                return $"{result:F2}";
            else
                return "0.00";
        }

        /// <summary>
        /// Запуск формирования отчета. Общий endpoint
        /// </summary>
        public override void RunCommand(Client client)
        {
            // The filter is read once, so the displayed ActualFilter and the request use the same
            // parameters.
            var commandFilter = TargetParams;

            ActualFilter = new FilterAnalyticsViewModel(commandFilter);

            // The command's callback assigns FrequencyData and calls Update on success.
            CurrentCommand = new ReportFrequencyUsageCommand(client, commandFilter, this, OnStart, OnComplete, OnError);

            CurrentCommand.Execute();
        }

        public void Update()
        {
            if (Grid == null || FrequencyData == null)
                return;

            // GenerateData must run first, because GenerateColumns reads the resulting table and
            // returns early while it is null.
            GenerateData();
            GenerateColumns();

            Grid.ItemsSource = Data;
        }
    }
}
