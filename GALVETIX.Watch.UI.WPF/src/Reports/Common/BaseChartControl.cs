/*
 * A WPF control that hosts a DevExpress ChartControl, which it picks up from its template part
 * named "chartControl", and supplies the chart with a header, filter text, a theme-based palette
 * and print, export, filter-info and back commands. The constructor creates the commands and hooks
 * Loaded/Unloaded. Load subscribes to global theme changes so SetPalette rebuilds the colors, and
 * Unloaded removes that subscription. Print and export both go through CreateReport, which reads
 * the filter from the nearest BaseAnalysisControl ancestor and wraps ReportElement in a
 * WatchReport. Derived charts override the virtual hooks, and SetParameters fixes the X axis to a
 * time period.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Mvvm.UI;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.Reports;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using DevExpress.Xpf.Charts;
using GALVETIX.Watch.UI.WPF.Services;
using PrintHelper = DevExpress.Xpf.Printing.PrintHelper;
using Window = System.Windows.Window;

namespace GALVETIX.Watch.UI.WPF.Reports.Common
{
    public class BaseChartControl : Control
    {
        /// <summary>
        /// Static, so every chart control in the process passes this same settings object to each
        /// report it builds.
        /// </summary>
        public static WatchReportSettings ReportSettings = new WatchReportSettings();

        /// <summary>
        ///     Свойство зависимости: Если нет данных - вкл надпись "Нет данных"
        /// </summary>
        public static readonly DependencyProperty EmptuItemsProperty =
            DependencyProperty.Register(nameof(EmptuItems), typeof(bool), typeof(BaseChartControl),
                new PropertyMetadata(false));

        /// <summary>
        ///     Свойство зависимости: Цветовая палитра
        /// </summary>
        public static readonly DependencyProperty PaletteProperty =
            DependencyProperty.Register(nameof(Palette), typeof(CustomPalette), typeof(BaseChartControl),
                new PropertyMetadata(null, null));

        /// <summary>
        ///     Свойство зависимости: Название отчета
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty =
            DependencyProperty.Register(nameof(HeaderText), typeof(string), typeof(BaseChartControl),
                new PropertyMetadata(null));

        /// <summary>
        ///     Свойство зависимости: Информация о фильтре для отчета
        /// </summary>
        public static readonly DependencyProperty FilterInfoProperty =
            DependencyProperty.Register(nameof(FilterInfo), typeof(string), typeof(BaseChartControl),
                new PropertyMetadata(null));

        /// <summary>
        ///     Свойство зависимости: Доступность кнопки назад
        /// </summary>
        public static readonly DependencyProperty IsEnabledBackwardBtnProperty =
            DependencyProperty.Register(nameof(IsEnabledBackwardBtn), typeof(bool), typeof(BaseChartControl),
                new PropertyMetadata(null));

        /// <summary>
        ///     Свойство зависимости: Текущая культура
        /// </summary>
        public static readonly DependencyProperty CurrentCultureProperty =
            DependencyProperty.Register(nameof(CurrentCulture), typeof(CultureInfo),
                typeof(BaseChartControl), new PropertyMetadata(null, CurrentCultureChangedCallback));

        /// <summary>
        ///     Свойство зависимости: Отображать ли кнопку назад
        /// </summary>
        public static readonly DependencyProperty ShowBackButtonProperty =
            DependencyProperty.Register(nameof(ShowBackButton), typeof(bool), typeof(BaseChartControl),
                new PropertyMetadata(true));

        /// <summary>
        ///     Свойство зависимости: Команда на вывод окна информации о фильтре
        /// </summary>
        public static readonly DependencyProperty FilterInfoCmdProperty =
            DependencyProperty.Register(nameof(FilterInfoCmd), typeof(ICommand), typeof(BaseChartControl),
                new PropertyMetadata(null));

        /// <summary>
        ///     Свойство зависимости: Команда печати
        /// </summary>
        public static readonly DependencyProperty PrintCmdProperty =
            DependencyProperty.Register(nameof(PrintCmd), typeof(ICommand), typeof(BaseChartControl), new PropertyMetadata(null));

        /// <summary>
        ///     Свойство зависимости: Команда экспорта
        /// </summary>
        public static readonly DependencyProperty ExportCmdProperty =
            DependencyProperty.Register(nameof(ExportCmd), typeof(ICommand), typeof(BaseChartControl), new PropertyMetadata(null));

        protected readonly Func<string> m_nameFactory;

        public bool IsLoading;

        /// <summary>
        ///     Отображение графика по оси y
        /// </summary>
        public bool ScaleY { get; set; } = true;

        #region .ctor

        /// <summary>
        /// The commands are created here, before any template or binding is applied, so buttons
        /// bound to PrintCmd, ExportCmd and FilterInfoCmd get a command at once. SetPalette also
        /// runs here so Palette is already set before the control is loaded.
        /// </summary>
        public BaseChartControl()
        {
            //Представим начальную инициализацию управления

            PrintCmd = CommandHelper.Instance.NewCmd(OnPrintCmd, CanPrintCmd);
            ExportCmd = CommandHelper.Instance.NewCmd(OnExportCmd, CanExportCmd);
            FilterInfoCmd = CommandHelper.Instance.NewCmd(OnFilterInfoCmd, CanFilterInfoCmd);

            Loaded += Load;
            Unloaded += OnUnloaded;

            SetPalette();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so commands and handlers exist before the
        /// bindings are set. Because the HeaderText setter is protected, this binding is how
        /// outside code supplies the title. Binding CurrentCulture to the application culture means
        /// a language switch reaches CurrentCultureChanged.
        /// </summary>
        public BaseChartControl(Binding headerBinding) : this()
        {
            //Сделаем привязку на название отчета, которую мы получаем через конструктор
            this.SetBinding(HeaderTextProperty, headerBinding);
            this.SetBinding(CurrentCultureProperty,
                LanguageResourceExtension.GetApplicationCultureBinding());

        }

        #endregion

        #region Интерфейс

        /// <summary>
        ///     Двумерная диаграмма, на которой, в частности, находятся данные
        /// </summary>
        public XYDiagram2D GetDiagram2D()
        {
            // The direct cast throws if the diagram is not an XYDiagram2D. Accessing ChartControl
            // throws if the template part has not been found yet.
            return (XYDiagram2D)ChartControl.Diagram;
        }

        /// <summary>
        ///     Список серий с количеством данных
        /// </summary>        
        public IEnumerable<LineStepSeries2D> GetLineStepSeriesList()
        {
            var diagram = GetDiagram2D();
            // The cast turns a null Diagram into null, so the result is null in that case rather
            // than an empty sequence. Otherwise only the LineStepSeries2D series are returned,
            // filtered lazily.
            return diagram?.Series.OfType<LineStepSeries2D>();
        }

        /// <summary>
        ///     Основной компонент для отображения графика отчета
        /// </summary>
        public ChartControl ChartControl { get; protected set; }

        /// <summary>
        /// Set together with TimeFrame by SetParameters.
        /// </summary>
        public Period Range { get; set; }

        public TimeFrame TimeFrame { get; set; }

        /// <summary>
        ///     Если нет данных - вкл надпись "Нет данных"
        /// </summary>
        public bool EmptuItems
        {
            get => (bool)GetValue(EmptuItemsProperty);
            set => SetValue(EmptuItemsProperty, value);
        }

        /// <summary>
        ///     Цветовая палитра
        /// </summary>
        public CustomPalette Palette
        {
            get => (CustomPalette)GetValue(PaletteProperty);
            set => SetValue(PaletteProperty, value);
        }

        /// <summary>
        ///     Название отчета
        /// </summary>
        public string HeaderText
        {
            get => (string)GetValue(HeaderTextProperty);
            protected set => SetValue(HeaderTextProperty, value);
        }

        /// <summary>
        ///     Информация о фильтре для отчета
        /// </summary>
        public string FilterInfo
        {
            get => (string)GetValue(FilterInfoProperty);
            set => SetValue(FilterInfoProperty, value);
        }

        /// <summary>
        ///     Доступность кнопки назад
        /// </summary>
        public bool IsEnabledBackwardBtn
        {
            get => (bool)GetValue(IsEnabledBackwardBtnProperty);
            set => SetValue(IsEnabledBackwardBtnProperty, value);
        }

        /// <summary>
        ///     Текущая культура
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get => (CultureInfo)GetValue(CurrentCultureProperty);
            set => SetValue(CurrentCultureProperty, value);
        }

        /// <summary>
        /// Static callback required by the DependencyProperty metadata. It forwards to the virtual
        /// CurrentCultureChanged so derived charts can react to the new culture.
        /// </summary>
        private static void CurrentCultureChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((BaseChartControl)d).CurrentCultureChanged(e);
        }

        /// <summary>
        ///     Отображать ли кнопку назад
        /// </summary>
        public bool ShowBackButton
        {
            get => (bool)GetValue(ShowBackButtonProperty);
            set => SetValue(ShowBackButtonProperty, value);
        }

        /// <summary>
        ///     Команда на вывод окна информации о фильтре
        /// </summary>
        public ICommand FilterInfoCmd
        {
            get => (ICommand)GetValue(FilterInfoCmdProperty);
            set => SetValue(FilterInfoCmdProperty, value);
        }

        protected virtual bool CanFilterInfoCmd(object obj)
        {
            return true;
        }

        /// <summary>
        ///     Вывод окна с информацией о фильтре
        /// </summary>
        protected virtual void OnFilterInfoCmd(object obj)
        {
            // The owner is the window that contains this control, and the close callback does
            // nothing.
            var ctrl = new InfoFilterControl(FilterInfo);
            Services.Windows.ShowWindow(ctrl, Services.Windows.WindowType.FILTERINFO, ctrl, Window.GetWindow(this), (o, e) => { });
        }
        /// <summary>
        /// Takes each filter setting from the ancestor's ActualFilter when that exists and from
        /// Filter otherwise. With no BaseAnalysisControl ancestor, analysis is null and building
        /// the report throws. ScaleY, showPages and pageFormat are passed unchanged to AddFe
        /// together with ReportElement.
        /// </summary>
        protected virtual WatchReport CreateReport(bool showPages = true, string pageFormat = null)
        {
            var analysis = VisualHelper.FindAncestor<BaseAnalysisControl>(this);

            var builder = new WatchReportBuilder()
            {
                Title = HeaderText,
                ReportSettings = ReportSettings,
                Filter = analysis.ActualFilter?.Model ?? analysis.Filter.Model,
                ShowSubscribersSource = analysis.ActualFilter?.ShowSubscribersSource ?? analysis.Filter.ShowSubscribersSource,
                ShowSubscribersTarget = analysis.ActualFilter?.ShowSubscribersTarget ?? analysis.Filter.ShowSubscribersTarget,
                ShowObjects = analysis.ActualFilter?.ShowObjects ?? analysis.Filter.ShowObjects
            };

            builder.AddFe(ScaleY, pageFormat: pageFormat, showPages: showPages, elements: ReportElement);
            return builder.Report;
        }

        /// <summary>
        /// Virtual, so a derived chart can print and export a different element than the bare
        /// chart.
        /// </summary>
        public virtual FrameworkElement ReportElement => ChartControl;

        /// <summary>
        ///     Команда печати
        /// </summary>
        public ICommand PrintCmd
        {
            get => (ICommand)GetValue(PrintCmdProperty);
            set => SetValue(PrintCmdProperty, value);
        }

        protected virtual bool CanPrintCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// Holds the open print preview so that a second Print focuses it instead of opening
        /// another one. Closing resets it to null.
        /// </summary>
        private Window _printPreviewWindow;

        /// <summary>
        ///     Вывод окна предварительного просмотра печати
        /// </summary>
        protected virtual void OnPrintCmd(object obj)
        {
            if (_printPreviewWindow != null)
            {
                _printPreviewWindow.Focus();
                return;
            }

            // Built with the default arguments, so the preview shows page numbers.
            var report = CreateReport();
            _printPreviewWindow = PrintHelper.ShowPrintPreview(report: report);
            // Subscribing to Closing clears the field as soon as the window starts to close, which
            // lets the next Print open a fresh preview.
            _printPreviewWindow.Closing += PrintPreviewWindowClosed;
        }

        private void PrintPreviewWindowClosed(object sender, EventArgs e)
        {
            _printPreviewWindow = null;
        }

        /// <summary>
        ///     Команда экспорта
        /// </summary>
        public ICommand ExportCmd
        {
            get => (ICommand)GetValue(ExportCmdProperty);
            set => SetValue(ExportCmdProperty, value);
        }

        protected virtual bool CanExportCmd(object obj)
        {
            return true;
        }

        /// <summary>
        ///     Экспорт отчета в файл
        /// </summary>
        protected virtual void OnExportCmd(object obj)
        {
            try
            {
                // The command parameter carries the target format. Any other parameter makes the
                // command do nothing.
                if (!(obj is ExportExtensionType type))
                    return;
                var invalidChars = Path.GetInvalidFileNameChars();
                // Replaces each character that is not allowed in file names with a space, so a
                // header "In/Out" suggests the file name "In Out". A null HeaderText throws here,
                // and the catch below reports it.
                var replaceChars = invalidChars.Aggregate(HeaderText, (current, c) => current.Replace(c, ' '));
                // The filter is built from the enum name, so png gives "png files (*.png)|*.png".
                var dialog = new System.Windows.Forms.SaveFileDialog
                {
                    Filter = $"{type} files (*.{type})|*.{type}",
                    FilterIndex = 2,
                    RestoreDirectory = true,
                    FileName = $"{replaceChars}.{type}"
                };

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                var filename = dialog.FileName;
                // showPages is false, so exported files are built without page numbering.
                var report = CreateReport(false);
                switch (type)
                {
                    case ExportExtensionType.png: report.ExportToImage(filename, ImageFormat.Png); break;
                    // Comma-separated values encoded as UTF-8.
                    case ExportExtensionType.csv: report.ExportToCsv(filename, new DevExpress.XtraPrinting.CsvExportOptions(",", Encoding.UTF8)); break;
                    case ExportExtensionType.pdf: report.ExportToPdf(filename); break;
                    case ExportExtensionType.html: report.ExportToHtml(filename); break;
                    case ExportExtensionType.rtf: report.ExportToRtf(filename); break;
                    case ExportExtensionType.xlsx:
                        // The worksheet takes the report title as its name, and the whole report
                        // goes into one xlsx file.
                        report.ExportOptions.Xlsx.SheetName = report.Title;
                        report.ExportOptions.Xlsx.ExportMode = DevExpress.XtraPrinting.XlsxExportMode.SingleFile;
                        report.ExportToXlsx(filename);
                        break;
                }

                // Asks the user whether to open the new file.
                OpenSaveFileDialog(filename);
            }
            catch (Exception e)
            {
                // Failures anywhere in the export, from the dialog to writing the file, end up
                // here. The message box is raised through the application dispatcher, owned by the
                // main window, and shows the innermost exception's message.
                System.Windows.Application.Current.Dispatcher.Invoke((() =>
                {
                    MessageBoxCustomWindow.ShowCompositeConsoleDialog(System.Windows.Application.Current.MainWindow, Properties.Resources.Error, e.GetBaseException().Message, MessageBoxWindowType.Information);
                }));
            }
        }

        private void OpenSaveFileDialog(string filename)
        {
            // Only a Yes answer passes the saved path to Process.Start.
            if (System.Windows.Forms.MessageBox.Show(Properties.Resources.DocCreatedOpen, string.Empty, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                System.Diagnostics.Process.Start(filename);
            }
        }

        /// <summary>
        /// BackCmd invokes this with a null argument.
        /// </summary>
        public Action<object> OnBack { get; set; }
        private ICommand m_backCmd;
        /// <summary>
        /// Created lazily on first access. Its CanExecute follows IsEnabledBackwardBtn.
        /// </summary>
        public ICommand BackCmd => m_backCmd ?? (m_backCmd = CommandHelper.Instance.NewCmd(ExecuteBackCmd, CanBackCmd));

        private void ExecuteBackCmd(object arg)
        {
            OnBack?.Invoke(null);
        }

        private bool CanBackCmd(object arg)
        {
            return IsEnabledBackwardBtn;
        }

        /// <summary>
        /// Empty hook for derived charts.
        /// </summary>
        protected virtual void SetVisibleRange()
        {
        }

        /// <summary>
        /// Empty hook for derived charts.
        /// </summary>
        protected virtual void SetRange()
        {
        }

        /// <summary>
        /// Requires an XYDiagram2D with an AxisX and throws InvalidOperationException otherwise. It
        /// fixes the whole X range to the period's local times with no automatic side margins,
        /// copies the same bounds into the actual whole range, and shows that full span as the
        /// visual range. For example, a period from 10:00 to 12:00 local time gives an axis from
        /// 10:00 to 12:00. The period and frame are stored before the visual range is reset to
        /// auto.
        /// </summary>
        protected virtual void SetParameters(Period range, TimeFrame frame)
        {
            if (!(ChartControl.Diagram is XYDiagram2D diagram) || diagram.AxisX == null)
            {
                throw new InvalidOperationException();
            }

            diagram.AxisX.WholeRange = new Range
            {
                MinValue = range.Begin.LocalDateTime,
                MaxValue = range.End.LocalDateTime,
                AutoSideMargins = false
            };
            diagram.ActualAxisX.ActualWholeRange.SetMinMaxValues(diagram.AxisX.WholeRange.MinValue, diagram.AxisX.WholeRange.MaxValue);
            diagram.ActualAxisX.VisualRange = new Range
            {
                MinValue = diagram.AxisX.WholeRange.MinValue,
                MaxValue = diagram.AxisX.WholeRange.MaxValue
            };
            Range = range;
            TimeFrame = frame;
            diagram.ActualAxisX.ActualVisualRange.SetAuto();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Keeps the first chart found. A template applied again later does not replace it
            // here.
            if (ChartControl != null)
                return;
            if (!(Template?.FindName("chartControl", this) is ChartControl chartControl))
                return;
            ChartControl = chartControl;
        }


        /// <summary>
        /// Unlike OnApplyTemplate, this looks up the chart on every load and overwrites
        /// ChartControl when it finds one. SetPalette runs again because the theme may have changed
        /// while the control was unloaded.
        /// </summary>
        protected virtual void Load(object sender, RoutedEventArgs args)
        {
            if (Template?.FindName("chartControl", this) is ChartControl chartControl)
                ChartControl = chartControl;

            GlobalThemeHelper.Instance.ThemeChanged += InstanceOnThemeChanged;
            SetPalette();
        }

        protected virtual void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Removing the handler stops the global theme helper from keeping a reference to this
            // control through the event after it is unloaded.
            GlobalThemeHelper.Instance.ThemeChanged -= InstanceOnThemeChanged;
        }

        protected virtual void InstanceOnThemeChanged()
        {
            SetPalette();
        }

        protected virtual void CurrentCultureChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Builds a header template with a vertical panel of two TextEdits. The first holds
        /// HeaderText at font size 24 and is marked for export as text; the second holds
        /// FilterInfo. Both values are copied when the template is built, not bound, so later
        /// changes do not appear in a template that was already created.
        /// </summary>
        protected DataTemplate GanerateHeader()
        {
            var headerTemplate =
                new DataTemplate
                {
                    DataType = typeof(BaseChartControl)
                };
            var spf =
                new FrameworkElementFactory(typeof(StackPanel));
            spf.SetValue(StackPanel.OrientationProperty,
                Orientation.Vertical);
            var headerTb2 =
                new FrameworkElementFactory(typeof(TextEdit));
            headerTb2.SetValue(TextEdit.EditValueProperty, HeaderText);
            headerTb2.SetValue(Control.FontSizeProperty, 24D);
            headerTb2.SetValue(ExportSettings.TargetTypeProperty, TargetType.Text);
            spf.AppendChild(headerTb2);
            var headerTb1 =
                new FrameworkElementFactory(typeof(TextEdit));
            headerTb1.SetValue(TextEdit.EditValueProperty, FilterInfo);
            spf.AppendChild(headerTb1);
            headerTemplate.VisualTree = spf;
            return headerTemplate;
        }

        /// <summary>
        /// Builds nine colors in a fixed order from the current theme's brushes. Each resource must
        /// be a SolidColorBrush, otherwise the cast throws, and a missing key yields null and
        /// throws when Color is read.
        /// </summary>
        public virtual void SetPalette()
        {
            //Blow there is set of color. This color is set of colors from themes
            var pallete = new CustomPalette();
            pallete.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Registration"])
                .Color);
            pallete.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Voice"])
                .Color);
            pallete.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Location"])
                .Color);
            pallete.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_System"])
                .Color);
            pallete.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Telemetry"])
                .Color);
            pallete.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_UserData"])
                .Color);
            pallete.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_OptionBoard"])
                .Color);
            pallete.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Rcm"])
                .Color);
            pallete.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_TextMessage"])
                .Color);
            // SetCurrentValue changes the value without removing a binding that was set on
            // Palette.
            SetCurrentValue(PaletteProperty, pallete);
        }

        #endregion
    }
}
