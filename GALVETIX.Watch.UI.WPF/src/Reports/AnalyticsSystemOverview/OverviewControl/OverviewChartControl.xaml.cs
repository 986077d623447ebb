/*
 * A WPF chart control for the system overview report that keeps its view model up to date with the
 * chart width, the series selection and the time bar selection. The view model is the DataContext,
 * but only when it is an OverviewChartViewModel. On Loaded the control hooks the chart's layout
 * and size events, and hooks the time bar's selection and close events once. When the DataContext
 * changes, it pushes the time bar range and SerieSelection into the new view model, subscribes to
 * that view model's PropertyChanged and DataLoaded, and unsubscribes from the previous one. Layout
 * passes report the chart width once both axes have real ranges and then detach; a SelectedSeries
 * change re-attaches them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Drawing.Printing;
using System.ComponentModel;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Printing;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using GALVETIX.Time;
using GALVETIX.Watch.UI.WPF.Converters;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.TimeBar;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl {
    public partial class OverviewChartControl:System.Windows.Controls.UserControl, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector {

        #region Props

                
        /// <summary>
        /// Value SerieSelection property
        /// </summary>
        public static readonly System.Windows.DependencyProperty SerieSelectionProperty = DependencyProperty.Register(nameof(SerieSelection), typeof(SerieSelection), typeof(OverviewChartControl), new FrameworkPropertyMetadata(
            defaultValue: SerieSelection.All,
            flags: FrameworkPropertyMetadataOptions.None,
            propertyChangedCallback: (o, args) => {
                // A change made while DataContext is not an OverviewChartViewModel is handed over
                // when one is assigned (see OverviewChartControl_OnDataContextChanged).
                if (o is OverviewChartControl ctrl && ctrl.VM != null) {
                    // Forwarded only while a view model is assigned; otherwise the dependency
                    // property just stores the value.
                    ctrl.VM.SerieSelection = (SerieSelection)args.NewValue;
                }
            }));

        /// <summary>
        /// Gets or sets SerieSelection property value
        /// </summary>
        public SerieSelection SerieSelection {
            get => (SerieSelection)GetValue(SerieSelectionProperty);
            set => SetValue(SerieSelectionProperty, value);
        }


        /// <summary>
        /// Value Autoload property
        /// </summary>
        public static readonly System.Windows.DependencyProperty AutoloadProperty = DependencyProperty.Register(nameof(Autoload), typeof(bool), typeof(OverviewChartControl), new FrameworkPropertyMetadata(
            defaultValue: false));

        /// <summary>
        /// Gets or sets Autoload property value
        /// </summary>
        public bool Autoload {
            get => (bool)GetValue(AutoloadProperty);
            set => SetValue(AutoloadProperty, value);
        }


        /// <summary>
        /// Value EnableCrosshair property
        /// </summary>
        public static readonly System.Windows.DependencyProperty EnableCrosshairProperty = DependencyProperty.Register(nameof(EnableCrosshair), typeof(bool), typeof(OverviewChartControl), new FrameworkPropertyMetadata(
            defaultValue: false));

        /// <summary>
        /// Gets or sets EnableCrosshair property value
        /// </summary>
        public bool EnableCrosshair {
            get => (bool)GetValue(EnableCrosshairProperty);
            set => SetValue(EnableCrosshairProperty, value);
        }


        /// <summary>
        /// Value AxisXLabelVisible property
        /// </summary>
        public static readonly System.Windows.DependencyProperty AxisXLabelVisibleProperty = DependencyProperty.Register(nameof(AxisXLabelVisible), typeof(bool), typeof(OverviewChartControl), new FrameworkPropertyMetadata(
            defaultValue: false));

        /// <summary>
        /// Gets or sets AxisXLabelVisible property value
        /// </summary>
        public bool AxisXLabelVisible {
            get => (bool)GetValue(AxisXLabelVisibleProperty);
            set => SetValue(AxisXLabelVisibleProperty, value);
        }


        /// <summary>
        /// Value ShowHeader property
        /// </summary>
        public static readonly System.Windows.DependencyProperty ShowHeaderProperty = DependencyProperty.Register(nameof(ShowHeader), typeof(bool), typeof(OverviewChartControl), new FrameworkPropertyMetadata(
            defaultValue: false));

        /// <summary>
        /// Gets or sets ShowHeader property value
        /// </summary>
        public bool ShowHeader {
            get => (bool)GetValue(ShowHeaderProperty);
            set => SetValue(ShowHeaderProperty, value);
        }

        /// <summary>
        /// Null whenever DataContext is null or of another type, so callers below check it or rely
        /// on a view model being present.
        /// </summary>
        public OverviewChartViewModel VM => DataContext as OverviewChartViewModel;

        #endregion

        #region Private members

        /// <summary>
        /// Set only once a time bar control has been found and hooked, so a later Loaded without a
        /// time bar tries again, while one with it hooked skips re-subscribing.
        /// </summary>
        private bool m_isTimeBarHandlerAttached = false;

        #endregion
        private const int C_MIN_PIXELS = 5;
        /// <summary>
        /// The view model this control last subscribed to, kept so its handlers can be removed when
        /// DataContext changes or is cleared.
        /// </summary>
        private OverviewChartViewModel m_privVm;
        public OverviewChartControl() {
            this.InitializeComponent();
        }

        #region Component events

        private void OverviewChartControl_OnLoaded(object sender, RoutedEventArgs e) {
            var vm = DataContext as OverviewChartViewModel;
            // Before the first layout ActualWidth is 0; the layout and size handlers hooked below
            // supply a real width later.
            if (vm != null) vm.ChartWidth = MainDiagram.ActualWidth;
            // Removing before adding keeps a single subscription when Loaded fires again, for
            // example after the control is re-attached to the visual tree.
            MainChart.LayoutUpdated -= MainChartOnLayoutUpdated;
            MainChart.LayoutUpdated += MainChartOnLayoutUpdated;
            MainChart.SizeChanged -= OnMainChartOnSizeChanged;
            MainChart.SizeChanged += OnMainChartOnSizeChanged;
            if (!m_isTimeBarHandlerAttached) {
                // The time bar is attached to MainChart and may be absent, in which case no time
                // bar handlers are hooked.
                var tbc = TimeBar.TimeBar.GetControl(MainChart);
                if (tbc != null) {
                    tbc.ObjectSelected -= TimebarSelectionOnMouseLeftButtonUp;
                    tbc.ObjectSelected += TimebarSelectionOnMouseLeftButtonUp;

                    tbc.CloseClick -= TimebarOnCloseClick;
                    tbc.CloseClick += TimebarOnCloseClick;

                    m_isTimeBarHandlerAttached = true;
                }
            }
        }


        private void OnMainChartOnSizeChanged(object o, SizeChangedEventArgs args) {
            if (VM != null) VM.ChartWidth = MainChart.ActualWidth;
        }

        private void OverviewChartControl_OnDataContextChanged(object sender,
                                                               DependencyPropertyChangedEventArgs e) {
            // Raised explicitly with the name "VM" so bindings to the computed VM property
            // refresh.
            OnPropertyChanged("VM");
            // A DataContext that is not the view model drops the old subscriptions and forgets the
            // old view model.
            if (DataContext as OverviewChartViewModel == null) {
                if (m_privVm != null) {
                    m_privVm.PropertyChanged -= VmOnPropertyChanged;
                    m_privVm.DataLoaded -= OnDataLoaded;
                }
                this.m_privVm = null;
                return;
            }
            if (VM != null) {         
                var tb = TimeBar.TimeBar.GetControl(MainChart);
                if (tb != null) {
                    // The time bar is set to show the range stored in the new view model.
                    tb.SelectionStart = VM.SelectionStart;
                    tb.SelectionEnd = VM.SelectionEnd;
                }
                // Hands this control's SerieSelection to the new view model, since a change made
                // while no view model was assigned reached none.
                VM.SerieSelection = SerieSelection;
                // Width is only pushed when layout has already produced one; a zero width would
                // break the view model's column sizing.
                if (MainDiagram.ActualWidth > 0) {

                    VM.ChartWidth = MainDiagram.ActualWidth;
                }
                VM.PropertyChanged += VmOnPropertyChanged;
                VM.DataLoaded += OnDataLoaded;
            }

            // The old view model is unsubscribed after the new one is hooked, so events from the
            // old instance no longer reach this control.
            if (m_privVm != null) {
                m_privVm.PropertyChanged -= VmOnPropertyChanged;
                m_privVm.DataLoaded -= OnDataLoaded;
            }
            this.m_privVm = VM;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Wraps MainChart in a landscape print link with 20-unit margins on every side and the
        /// header from GanerateHeader, which reads VM, so a view model must be assigned.
        /// </summary>
        public DevExpress.Xpf.Printing.PrintableControlLink GetPrintableComponentLink() {


            var link = new DevExpress.Xpf.Printing.PrintableControlLink(MainChart);
            link.Landscape = true;
            link.Margins = new Margins(20, 20, 20, 20);
            link.ReportHeaderTemplate = this.GanerateHeader();

            return link;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Handle data loaded. Needed to reload actual width in VM for correct render of weeks and days columns.
        /// </summary>
        private void OnDataLoaded(object sender, EventArgs eventArgs) {
            // Queued on the dispatcher rather than set inline so the width is read after the
            // current UI work; VM is read when the action runs, not when the event fires.
            Dispatcher.BeginInvoke(new Action(() => {
                                               VM.ChartWidth = MainChart.ActualWidth;
                                           }));
        }

        private void VmOnPropertyChanged(object o, PropertyChangedEventArgs args) {
            // A new series selection changes the axis ranges, so the layout handler is re-attached
            // to report the width again once they settle.
            if (args.PropertyName.Equals("SelectedSeries") && o is OverviewChartViewModel) {
                this.Dispatcher.BeginInvoke(new Action(() => {
                                                           // Attached here without a prior removal; the handler
                                                           // detaches itself after it pushes the width.
                                                           MainChart.LayoutUpdated += MainChartOnLayoutUpdated;
                                                       }));
            }
        }

        private void MainChartOnLayoutUpdated(object sender, EventArgs e) {
            // Waits until the Y range is real: both ends are doubles, neither is NaN or
            // double.MinValue, and the maximum is not 0. An empty chart whose maximum is 0 keeps
            // returning here on every layout pass.
            if (!(MainDiagram.AxisY.WholeRange.ActualMinValue is double) ||
                double.IsNaN((double) MainDiagram.AxisY.WholeRange.ActualMinValue) ||
                (double) MainDiagram.AxisY.WholeRange.ActualMinValue == double.MinValue ||
                !(MainDiagram.AxisY.WholeRange.ActualMaxValue is double) ||
                (double) MainDiagram.AxisY.WholeRange.ActualMaxValue == 0 ||
                double.IsNaN((double) MainDiagram.AxisY.WholeRange.ActualMaxValue) ||
                (double) MainDiagram.AxisY.WholeRange.ActualMaxValue == double.MinValue) {
                return;
            }
            // The X range must likewise be DateTimeEx values with neither end equal to
            // DateTimeEx.MinValue.
            if (!(MainDiagram.AxisX.WholeRange.ActualMinValue is DateTimeEx) ||
                (DateTimeEx) MainDiagram.AxisX.WholeRange.ActualMinValue == DateTimeEx.MinValue ||
                !(MainDiagram.AxisX.WholeRange.ActualMaxValue is DateTimeEx) ||
                (DateTimeEx) MainDiagram.AxisX.WholeRange.ActualMaxValue == DateTimeEx.MinValue) {
                return;
            }

            // Background priority lets pending layout and render finish first. Several layout
            // passes may queue several of these actions; each writes the current width, and
            // removing an already removed handler does nothing.
            this.Dispatcher.BeginInvoke(new Action(() => {
                                                       VM.ChartWidth = MainChart.ActualWidth;
                                                       MainChart.LayoutUpdated -= MainChartOnLayoutUpdated;
                                                   }), System.Windows.Threading.DispatcherPriority.Background);
        }
        /// <summary>
        /// Builds the report header as a DataTemplate from element factories: a vertical StackPanel
        /// with a 24-point title and a second line holding VM.FilterInfoText as it is when this
        /// runs.
        /// </summary>
        private DataTemplate GanerateHeader() {
            var miDataTemplate = new DataTemplate() {
                DataType = typeof(OverviewChartControl)
            };
            var spFactory = new FrameworkElementFactory(typeof(StackPanel));
            spFactory.SetValue(StackPanel.OrientationProperty, Orientation.Vertical);

            var FireNameLabel = new FrameworkElementFactory(typeof(DevExpress.Xpf.Editors.TextEdit));
            FireNameLabel.SetValue(DevExpress.Xpf.Editors.BaseEdit.EditValueProperty, Properties.Resources.SystemOverview);
            FireNameLabel.SetValue(Control.FontSizeProperty, 24.0);
            // Marks the title for export as text, not as an image of the editor.
            FireNameLabel.SetValue(ExportSettings.TargetTypeProperty, DevExpress.Xpf.Printing.TargetType.Text);

            spFactory.AppendChild(FireNameLabel);


            var FireDetailsLabel = new FrameworkElementFactory(typeof(DevExpress.Xpf.Editors.TextEdit));
            FireDetailsLabel.SetValue(DevExpress.Xpf.Editors.BaseEdit.EditValueProperty, VM.FilterInfoText);
            spFactory.AppendChild(FireDetailsLabel);

 



            miDataTemplate.VisualTree = spFactory;

            return miDataTemplate;
        }

        #endregion

        #region TimeBar eventhandlers

        void TimebarOnCloseClick(object sender, object e) {
            // Only time bar senders are handled; the null-conditional calls make this a no-op when
            // there is no view model or command.
            if (!(sender is TimeBarControl)) return; 
            VM?.MakeDetailsCommand?.Execute(null);
        }

        private void TimebarSelectionOnMouseLeftButtonUp(object sender, Period e) {
            var timeService = sender as TimeBarControl;
            // Both a time bar sender and a view model are needed, since the selection is copied
            // from one to the other.
            if (timeService == null || this.VM == null) return;
            this.VM.SelectionStart = timeService.SelectionStart;
            this.VM.SelectionEnd = timeService.SelectionEnd;
            // Frees the mouse from the time bar once the selection is complete.
            timeService.ReleaseMouseCapture();
            // After a load the time bar is told its selection values again so its display matches
            // the loaded range.
            if (VM != null && VM.LoadCommand.CanExecute(null)) {
                VM.LoadCommand.Execute(null);
                timeService.UpdateSelectionValues(timeService.SelectionStart, timeService.SelectionEnd);
            }
            // With Autoload set and a LoadedChild present, LoadCommand runs again if it can still
            // execute, so one selection can trigger two loads.
            if (this.Autoload && VM.LoadedChild != null && VM.LoadCommand.CanExecute(null)) VM.LoadCommand.Execute(null);
        }

        #endregion

        #region INotify Impl

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name when no name is passed; the
        /// DataContext handler passes "VM" explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
