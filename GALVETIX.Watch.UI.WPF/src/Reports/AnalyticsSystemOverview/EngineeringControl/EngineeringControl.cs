/*
 * Hosts an engineering view that combines a chart, a channel-state grid and a calls grid, all
 * taken from the control template and fed from an EngineeringViewModel. Vm must be set before the
 * Loaded event, because OnLoad looks up the template parts, copies the view model's data into them
 * and wires their events. Selections then cascade: an area picked on the chart filters the state
 * grid together with the chosen series type, and rows picked in the state grid filter the calls
 * grid by time ranges. When the view model raises DataLoaded, the grids' data is replaced and the
 * busy flag is cleared. Printing and export build a WatchReport from the same three parts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.Xpf.Grid;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Controls.DevExpress;
using GALVETIX.Localization;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using Control = System.Windows.Controls.Control;
using MessageBox = System.Windows.Forms.MessageBox;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.EngineeringControl
{
    /// <summary>
    /// Template-based control; its template must contain elements named ChartControl, StateGrid and
    /// CallsGrid of the matching control types for the view to work.
    /// </summary>
    public class EngineeringControl : Control
    {
        #region Constructor

        /// <summary>
        /// Creates the three commands and the series-type list. The order of the list matters
        /// because its first entry becomes the default selection.
        /// </summary>
        public EngineeringControl()
        {
            PrintCmd = CommandHelper.Instance.NewCmd(OnPrintCmd, CanPrintCmd);
            ExportCmd = CommandHelper.Instance.NewCmd(OnExportCmd, CanExportCmd, Properties.Resources.Cmd_Export);
            ClearAllSelectionCmd = CommandHelper.Instance.NewCmd(OnClearAllSelectionCmdCmd, CanClearAllSelectionCmd);
            SeriesTypes =
                new List<ChannelsSeriesType>
                {
                    ChannelsSeriesType.All,
                    ChannelsSeriesType.Disconnected,
                    ChannelsSeriesType.Busy
                };
            // All is already the property's default value, so WPF raises no change callback here,
            // and Vm is still null at this point anyway.
            SelectedChannelsSeriesType = SeriesTypes.First();
            Loaded += OnLoad;
        }

        /// <summary>
        /// Runs on Loaded, once the template exists. It resolves the parts, pushes the current view
        /// model state into each one and then lets each part finish its own loading.
        /// </summary>
        public virtual void OnLoad(object sender, RoutedEventArgs args)
        {
            // FindName returns null when a name is absent, and each part is null-checked
            // separately below, so a partial template still loads. An element of the wrong type
            // makes the cast throw.
            Chart = (EngineeringChartControl)Template?.FindName("ChartControl", this);
            StateGrid = (EngineeringStateGridControl)Template?.FindName("StateGrid", this);
            CallsGrid = (EngineeringCallsGridControl)Template?.FindName("CallsGrid", this);
            // Without a view model the parts are resolved but nothing is bound, filtered or
            // subscribed.
            if(Vm == null)
                return;
            SetValue(LoadingProperty, Vm.Loading);
            if(Chart != null)
            {
                Chart.DataContext = Vm;
                Chart.SerieSelection = Vm.SerieSelection;
                Chart.AreaSelected += ChartOnAreaSelected;
                Chart.OnLoaded(sender, args);
            }
            if(StateGrid != null)
            {
                // A null ChannelStates leaves the grid's existing Data untouched; otherwise the
                // rows are copied into a new observable collection.
                if(Vm.ChannelStates != null)
                    StateGrid.Data = new ObservableCollection<UnionedRow>(Vm.ChannelStates);
                StateGrid.SetCurrentValue(EngineeringStateGridControl.DurationFormatProperty, Vm.DurationFormat);
                // Applies the current chart area and series type right away, so the grid matches
                // the chart before any user selection.
                StateGrid?.FilterData(Vm.SelectedArea, SelectedChannelsSeriesType);
                StateGrid.RowSelected += StateGridOnRowSelected;
                StateGrid.LoadReport(sender, args);
            }
            if(CallsGrid != null)
            {
                if(Vm.Calls != null)
                    CallsGrid.Data = new ObservableCollection<CallRecord>(Vm.Calls);
                CallsGrid.SetCurrentValue(EngineeringCallsGridControl.DurationFormatProperty, Vm.DurationFormat);
                // Starts the calls grid with a null selection. Row selection in the state grid
                // later passes a list of time ranges to this same method.
                CallsGrid?.FilterData(null);
                CallsGrid.LoadReport(sender, args);
            }
            // Builds the header text from the view model's start and stop; see GetSpanString for
            // the output format.
            FilterInfoText = GetSpanString(new DateTimeEx(Vm.Start), new DateTimeEx(Vm.Stop));
        }

        #endregion

        #region Public properties
        public static readonly DependencyProperty FilterInfoTextProperty =
            DependencyProperty.Register(nameof(FilterInfoText), typeof(string),
                typeof(EngineeringControl), new PropertyMetadata(null));

        public string FilterInfoText
        {
            get => (string)GetValue(FilterInfoTextProperty);
            set => SetValue(FilterInfoTextProperty, value);
        }

        /// <summary>
        /// Items offered for series-type selection; the constructor fills it with All, Disconnected
        /// and Busy.
        /// </summary>
        public static readonly DependencyProperty SeriesTypesProperty =
            DependencyProperty.Register(nameof(SeriesTypes), typeof(List<ChannelsSeriesType>
            ),
                typeof(EngineeringControl), new PropertyMetadata(null, OnDataChanged));

        public List<ChannelsSeriesType> SeriesTypes
        {
            get => (List<ChannelsSeriesType>)GetValue(SeriesTypesProperty);
            set => SetValue(SeriesTypesProperty, value);
        }

        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        public static readonly DependencyProperty SelectedChannelsSeriesTypeProperty =
            DependencyProperty.Register(nameof(SelectedChannelsSeriesType), typeof(ChannelsSeriesType),
                typeof(EngineeringControl),
                new PropertyMetadata(ChannelsSeriesType.All, OnSelectedSeriesTypeChanged));

        public ChannelsSeriesType SelectedChannelsSeriesType
        {
            get => (ChannelsSeriesType)GetValue(SelectedChannelsSeriesTypeProperty);
            set => SetValue(SelectedChannelsSeriesTypeProperty, value);
        }

        /// <summary>
        /// Translates the chosen ChannelsSeriesType into the view model's SerieSelection and
        /// refilters the state grid. A value other than the three handled ones leaves
        /// SerieSelection as it was.
        /// </summary>
        private static void OnSelectedSeriesTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newType = (ChannelsSeriesType)e.NewValue;
            var control = (EngineeringControl)d;
            if(control.Vm == null)
                return;
            if(newType == ChannelsSeriesType.All)
                control.Vm.SerieSelection = SerieSelection.All;
            if(newType == ChannelsSeriesType.Disconnected)
                control.Vm.SerieSelection = SerieSelection.Disconnected;
            if(newType == ChannelsSeriesType.Busy)
                control.Vm.SerieSelection = SerieSelection.Busy;
            // By the time this callback runs, SelectedChannelsSeriesType already holds the new
            // value, so it equals newType.
            control.StateGrid?.FilterData(control.Vm.SelectedArea, control.SelectedChannelsSeriesType);
        }

        public static readonly DependencyProperty LoadingProperty =
            DependencyProperty.Register(nameof(Loading), typeof(bool), typeof(EngineeringControl),
                new PropertyMetadata(null));

        public bool Loading
        {
            get => (bool)GetValue(LoadingProperty);
            set => SetValue(LoadingProperty, value);
        }

        private EngineeringViewModel m_vm;

        /// <summary>
        /// The setter subscribes to DataLoaded on the assigned model so later reloads reach this
        /// control.
        /// </summary>
        public EngineeringViewModel Vm
        {
            get => m_vm;
            set
            {
                m_vm = value;
                m_vm.DataLoaded += M_vmOnDataLoaded;
            }
        }

        /// <summary>
        /// Handles DataLoaded by queuing the update through PostNormal, so the controls are touched
        /// from that posted delegate rather than from inside the event. Each part is checked for
        /// null, because the data can arrive before OnLoad has resolved the template.
        /// </summary>
        private void M_vmOnDataLoaded(object sender, EventArgs e)
        {
            GALVETIX.Watch.UI.WPF.Framework.UI
              .PostNormal(() =>
              {
                  SetValue(LoadingProperty, false);
                  if(Chart != null)
                      Chart.DataContext = m_vm;
                  if(StateGrid != null)
                  {
                      // Unlike OnLoad, ChannelStates and Calls are not checked for null here.
                      StateGrid.Data = new ObservableCollection<UnionedRow>(m_vm.ChannelStates);
                      StateGrid.SetCurrentValue(EngineeringStateGridControl.DurationFormatProperty, m_vm.DurationFormat);
                  }
                  if(CallsGrid != null)
                  {
                      CallsGrid.Data = new ObservableCollection<CallRecord>(m_vm.Calls);
                      CallsGrid.SetCurrentValue(EngineeringCallsGridControl.DurationFormatProperty, m_vm.DurationFormat);
                  }
              });
        }

        public EngineeringCallsGridControl CallsGrid { get; set; }

        public EngineeringStateGridControl StateGrid { get; set; }

        public EngineeringChartControl Chart { get; set; }

        public bool IsDataAvailable { get; set; }

        #endregion

        #region Private fields
        /// <summary>
        /// Holds the open print preview so that only one preview exists at a time; it is reset to
        /// null when that window closes.
        /// </summary>
        private Window m_printPreviewWindow;
        #endregion

        #region Header
        public string HeaderText { get; set; }
        #endregion

        #region Chart commands

        #region ClearAllSelection
        public ICommand ClearAllSelectionCmd
        {
            get
            {
                return (ICommand)GetValue(ClearAllSelectionCmdProperty);
            }
            set
            {
                SetValue(ClearAllSelectionCmdProperty, value);
            }
        }

        public static readonly DependencyProperty ClearAllSelectionCmdProperty = DependencyProperty.Register(
            "ClearAllSelectionCmd", typeof(ICommand), typeof(EngineeringControl),
            new PropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Clearing is offered only when the chart and the view model exist and at least one area
        /// is selected.
        /// </summary>
        private bool CanClearAllSelectionCmd(object obj)
        {
            return Chart != null && Vm != null && Vm.SelectedArea.Any();
        }

        private void OnClearAllSelectionCmdCmd(object obj)
        {
            // Clears the selection on the chart itself. Any state-grid refiltering then has to
            // come from the chart's own events, such as AreaSelected.
            Chart.SelectedAreaClear();
        }

        #endregion
        #endregion

        #region Result commands

        #region PrintCmd

        public ICommand PrintCmd
        {
            get
            {
                return (ICommand)GetValue(PrintCmdProperty);
            }
            set
            {
                SetValue(PrintCmdProperty, value);
            }
        }

        public static readonly DependencyProperty PrintCmdProperty = DependencyProperty.Register(
            "PrintCmd", typeof(ICommand), typeof(EngineeringControl), new PropertyMetadata((PropertyChangedCallback)null));

        private bool CanPrintCmd(object obj)
        {
            // can all the time print
            return true;
        }

        /// <summary>
        /// A second print request only focuses the preview that is already open. Otherwise a full
        /// report with page numbers is built and shown.
        /// </summary>
        protected void OnPrintCmd(object obj)
        {
            if(m_printPreviewWindow != null)
            {
                m_printPreviewWindow.Focus();
                return;
            }
            m_printPreviewWindow =
                PrintHelper.ShowPrintPreview(null, CreateReport(showPages: true));

            m_printPreviewWindow.Closing += OnPrintPreviewWindowOnClosing;

            // Unsubscribes and clears the field when the preview closes, so the next print opens a
            // fresh preview instead of focusing a closed window.
            void OnPrintPreviewWindowOnClosing(object sender, CancelEventArgs args)
            {
                m_printPreviewWindow.Closing -= OnPrintPreviewWindowOnClosing;
                m_printPreviewWindow = null;
            }
        }

        /// <summary>
        /// Full report used for printing and for PDF, HTML and RTF export: a chart section first,
        /// then the states and calls grids under localized titles of the form "Title - States". Vm,
        /// Chart, StateGrid and CallsGrid must all be set.
        /// </summary>
        private Watch.Reports.WatchReport CreateReport(bool showPages = true, string pageFormat = null)
        {
            var builder = new WatchReportBuilder
            {
                Title = Properties.Resources.DetailedView,
                ReportSettings = new Watch.Reports.WatchReportSettings(),
                Filter = Vm.RequestParams
            };
            //REPORT SUMMARY - SUMMARY
            builder.AddFe(
                true,
                null,
                showPages,
                pageFormat,
                true,
                Chart);

            builder.AddGrid(
                StateGrid.Grid,
                null,
                builder.Title + " - " + Properties.Resources.txtStates,
                showPages,
                pageFormat,
                false,
                false);

            builder.AddGrid(
                CallsGrid.Grid,
                null,
                builder.Title + " - " + Properties.Resources.txtCalls,
                showPages,
                pageFormat,
                true,
                false);
            return builder.Report;
        }

        /// <summary>
        /// Same layout as CreateReport but used for PNG export. It passes 10 instead of null as the
        /// second grid argument, uses fixed English section titles, and passes false for both
        /// grids' first flag.
        /// </summary>
        internal Watch.Reports.WatchReport CreateReportForImageExport(bool showPages = true, string pageFormat = null)
        {
            var builder = new WatchReportBuilder
            {
                Title = Properties.Resources.DetailedView,
                ReportSettings = new Watch.Reports.WatchReportSettings(),
                Filter = Vm.RequestParams
            };
            //REPORT SUMMARY - SUMMARY
            builder.AddFe(
                true,
                null,
                showPages,
                pageFormat,
                true,
                Chart);

            builder.AddGrid(
                StateGrid.Grid,
                10,
                builder.Title + " - States",
                showPages,
                pageFormat,
                false,
                false);

            builder.AddGrid(
                CallsGrid.Grid,
                10,
                builder.Title + " - Calls",
                showPages,
                pageFormat,
                false,
                false);

            return builder.Report;
        }

        /// <summary>
        /// Table-only report with no chart section, used for the CSV and XLSX exports.
        /// </summary>
        private Watch.Reports.WatchReport CreateReportForTableExport(bool showPages = true, string pageFormat = null)
        {
            var builder = new WatchReportBuilder
            {
                Title = Properties.Resources.DetailedView,
                ReportSettings = new Watch.Reports.WatchReportSettings(),
                Filter = Vm.RequestParams
            };
            builder.AddGrid(
                StateGrid.Grid,
                null,
                builder.Title + " - States",
                showPages,
                pageFormat,
                false,
                false);

            builder.AddGrid(
                CallsGrid.Grid,
                null,
                builder.Title + " - Calls",
                showPages,
                pageFormat,
                false,
                false);
            return builder.Report;
        }
        #endregion
        #region ExportCmd

        public ICommand ExportCmd
        {
            get
            {
                return (ICommand)GetValue(ExportCmdProperty);
            }
            set
            {
                SetValue(ExportCmdProperty, value);
            }
        }

        public static readonly DependencyProperty ExportCmdProperty = DependencyProperty.Register(
            "ExportCmd", typeof(ICommand), typeof(EngineeringControl), new PropertyMetadata((PropertyChangedCallback)null));

        private bool CanExportCmd(object obj)
        {
            // can all the time export
            return true;
        }

        /// <summary>
        /// The command parameter selects the format; anything that is not an ExportExtensionType is
        /// ignored without showing a dialog.
        /// </summary>
        protected void OnExportCmd(object obj)
        {
            if(!(obj is ExportExtensionType extension))
                return;
            // Replaces every character that is invalid in file names with a space in the localized
            // title, so "A/B" gives "A B" as the suggested file name.
            var name = Path.GetInvalidFileNameChars().Aggregate(Properties.Resources.DetailedView,
              (current, c) => current.Replace(c, ' '));
            // The filter text is built from the enum name, so png yields "png files
            // (*.png)|*.png", and the suggested name uses the same extension.
            var save = new SaveFileDialog
            {
                Filter = $"{extension} files (*.{extension})|*.{extension}",
                FilterIndex = 2,
                RestoreDirectory = true,
                FileName = $"{name}.{extension}"
            };
            // Cancelling the dialog ends the command without writing a file.
            if(save.ShowDialog() != DialogResult.OK)
                return;
            var filename = save.FileName;
            // PNG uses the image report, CSV and XLSX use the table report, and PDF, HTML and RTF
            // use the full report, all built without page numbers.
            switch(extension)
            {
                case ExportExtensionType.png:
                    CreateReportForImageExport(false)
                      .ExportToImage(filename, System.Drawing.Imaging.ImageFormat.Png);
                    break;
                case ExportExtensionType.csv:
                    // CSV is written with a comma separator and UTF-8 encoding.
                    CreateReportForTableExport(false)
                      .ExportToCsv(filename, new CsvExportOptions(",", Encoding.UTF8));
                    break;
                case ExportExtensionType.pdf:
                    CreateReport(false)
                      .ExportToPdf(filename);
                    break;
                case ExportExtensionType.html:
                    CreateReport(false)
                      .ExportToHtml(filename);
                    break;
                case ExportExtensionType.rtf:
                    CreateReport(false)
                      .ExportToRtf(filename);
                    break;
                case ExportExtensionType.xlsx:
                    var report = CreateReportForTableExport(false);
                    // The worksheet is named after the report title, and the whole report goes
                    // into one XLSX file.
                    report.ExportOptions.Xlsx.SheetName = report.Title;
                    report.ExportOptions.Xlsx.ExportMode = XlsxExportMode.SingleFile;
                    report.ExportToXlsx(filename);
                    break;
            }
            // Reached after every handled format, and also for an enum value the switch does not
            // handle, in which case no file was written.
            OpenSaveFileDialog(filename);
        }

        /// <summary>
        /// Asks whether to open the new document and, on Yes, passes the path to Process.Start.
        /// </summary>
        private void OpenSaveFileDialog(string filename)
        {
            if(MessageBox.Show(Properties.Resources.DocCreatedOpen, string.Empty,
                MessageBoxButtons.YesNo) == DialogResult.Yes)
                Process.Start(filename);
        }

        #endregion

        #endregion

        #region Private methods
        /// <summary>
        /// The bool argument is ignored; the state grid is refiltered using the view model's
        /// current area and the selected series type.
        /// </summary>
        private void ChartOnAreaSelected(object sender, bool e)
        {
            StateGrid?.FilterData(Vm.SelectedArea, SelectedChannelsSeriesType);
        }

        /// <summary>
        /// Each tuple is a start/stop pair taken from the selected state rows, and the calls grid
        /// filters on these pairs.
        /// </summary>
        private void StateGridOnRowSelected(object sender, List<Tuple<DateTimeEx, DateTimeEx>> selected)
        {
            CallsGrid?.FilterData(selected);
        }

        /// <summary>
        /// Whole-day ranges are shown as dates only. When start is the beginning of a day and stop
        /// is the end of a day, the same local date gives a single date, while different dates are
        /// passed to the between format as two dates.
        /// </summary>
        private string GetSpanString(DateTimeEx start, DateTimeEx stop, string localizeFormat = null)
        {
            string format = localizeFormat ?? Properties.Resources.FormatBetween;
            if(start.IsBeginOfDay() && stop.IsEndOfDay())
                if(start.LocalDateTime.Date.Equals(stop.LocalDateTime.Date))
                    return $"{start.ToShortDateString()}";
                else
                    return string.Format(format, start.ToShortDateString(), stop.ToShortDateString());

            // Any range that does not cover whole days is shown as both values formatted by
            // DateTimeEx, joined by " - ".
            return $"{start} - {stop}";
        }
        #endregion
    }


}
