/*
 * Shows rows of repeater disconnects, watch downtime and channel sessions in a grid control found
 * in the template. It also narrows the rows to chosen time regions, reports the time periods of
 * selected rows, and prints or exports what is shown. On Loaded the control pulls the grid, print
 * header, print footer and table view out of its template, hooks the selection and mouse handlers,
 * and applies the default filter. FilterData joins an overlap criterion for each region with OR,
 * limited to certain row types by the channel series type. The resulting visible row count drives
 * IsDataAvailable, which gates both the print and export commands. Export either renders the grid
 * straight to PNG or builds a print document and writes the chosen format once creation finishes,
 * with IsExportLoading and IsCancelExport tracking the run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Grid.WPF;
using GALVETIX.Time;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView;
using GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl.Annotations;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.EngineeringControl
{
    /// <summary>
    /// Templated WPF control that also implements INotifyPropertyChanged, so plain CLR properties
    /// such as IsDataAvailable can notify bindings.
    /// </summary>
    public class EngineeringStateGridControl : Control, INotifyPropertyChanged
    {
        /// <summary>
        /// Any change of the collection instance raises a change notification for IsDataAvailable
        /// through OnDataChanged.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(ObservableCollection<UnionedRow>), typeof(EngineeringStateGridControl), new PropertyMetadata(null, OnDataChanged));

        /// <summary>
        /// Defaults to DurationFormat.Hours.
        /// </summary>
        public static readonly DependencyProperty DurationFormatProperty =
            DependencyProperty.Register("DurationFormat", typeof(DurationFormat), typeof(EngineeringStateGridControl), new PropertyMetadata(DurationFormat.Hours, PropertyChangedCallback));

        /// <summary>
        /// Set in the constructor; it is a dependency property so the template can bind print
        /// buttons to it.
        /// </summary>
        public static readonly DependencyProperty PrintCmdProperty =
            DependencyProperty.Register("PrintCmd", typeof(ICommand), typeof(EngineeringStateGridControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ExportCmdProperty =
            DependencyProperty.Register("ExportCmd", typeof(ICommand), typeof(EngineeringStateGridControl), new PropertyMetadata(null));

        /// <summary>
        /// Backing delegate for RowSelected, raised from GridOnSelectionChanged.
        /// </summary>
        private EventHandler<List<Tuple<DateTimeEx, DateTimeEx>>> m_rowSelectedEventHandler;

        /// <summary>
        /// Read by the CreateDocumentFinished handler in OnExportCmd to skip writing the file.
        /// </summary>
        private bool m_isCancelExport;
        /// <summary>
        /// Its ContentTemplate becomes the report header for both printing and document export.
        /// </summary>
        private ContentControl m_printHeader { get; set; }
        private ContentControl m_printFooter { get; set; }
        public bool m_isExportLoading;

        /// <summary>
        /// Non-null while a print preview is open, so a repeat print command focuses that window
        /// instead of opening a second one.
        /// </summary>
        private Window m_printPreviewWindow;

        public EngineeringStateGridControl()
        {
            // Commands are created before the template is applied; their CanExecute checks read
            // IsDataAvailable, which stays false until LoadReport finds the grid.
            PrintCmd = CommandHelper.Instance.NewCmd(OnPrintCmd, CanPrintCmd);
            ExportCmd = CommandHelper.Instance.NewCmd(OnExportCmd, CanExportCmd, Properties.Resources.Cmd_Export);

            Loaded += LoadReport;
        }

        /// <summary>
        /// Loaded can fire more than once, for example when the control is re-added to the visual
        /// tree, so each handler is removed before it is added to avoid duplicates. With no
        /// template nothing is found, Grid stays null, and the closing FilterData call returns at
        /// once.
        /// </summary>
        public virtual void LoadReport(object sender, RoutedEventArgs args)
        {
            if (Template?.FindName("PART_grid", this) is XGridControl grid)
            {
                Grid = grid;

                Grid.SelectionChanged -= GridOnSelectionChanged;
                Grid.SelectionChanged += GridOnSelectionChanged;
            }
            if (Template?.FindName("PrintHeader", this) is ContentControl printHeader)
            {
                m_printHeader = printHeader;
            }
            if (Template?.FindName("PrintFooter", this) is ContentControl printFooter)
            {
                m_printFooter = printFooter;
            }
            if (Template?.FindName("PART_tableView", this) is TableView view)
            {
                view.PreviewMouseDown -= OnViewOnPreviewMouseDown;
                view.PreviewMouseDown += OnViewOnPreviewMouseDown;
            }

            // Called with no regions, so the default filter for an empty selection is applied.
            FilterData();
        }

        /// <summary>
        /// Marks a click on the header of the checkbox selector column as handled, so the grid does
        /// not act on it; clicks anywhere else pass through.
        /// </summary>
        private void OnViewOnPreviewMouseDown(object o, MouseButtonEventArgs e)
        {
            var view = (TableView)o;

            TableViewHitInfo hitInfo = view.CalcHitInfo((DependencyObject)e.OriginalSource);

            //Если клик был в заголовке колонки 
            if (hitInfo.InColumnHeader &&
                hitInfo.Column.FieldName == "DX$CheckboxSelectorColumn")
            {
                e.Handled = true;
            }
        }
        
        
        /// <summary>
        /// Collects Start and Stop of every selected UnionedRow in the grid's selection order and
        /// raises RowSelected. Items of other types are skipped, and an empty list is raised when
        /// nothing is selected.
        /// </summary>
        private void GridOnSelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            List<Tuple<DateTimeEx, DateTimeEx>> selectedTimePeriods = new List<Tuple<DateTimeEx, DateTimeEx>>();

            foreach (var selectedItem in Grid.SelectedItems)
            {
                if (selectedItem is UnionedRow row)
                {
                    selectedTimePeriods.Add(new Tuple<DateTimeEx, DateTimeEx>(row.Start, row.Stop));
                }
            }
            
            m_rowSelectedEventHandler?.Invoke(this, selectedTimePeriods);
        }

        /// <summary>
        /// Rebuilds the grid filter from the given regions. A null grid leaves everything unchanged
        /// and raises no notification.
        /// </summary>
        public void FilterData(List<RegionAnnotation> selected = null, Common.Enums.ChannelsSeriesType selectedChannelsSeriesType = Common.Enums.ChannelsSeriesType.All)
        {
            if (Grid == null)
            {
                return;
            }

            // Cleared first so the OR chain below starts from the first region instead of
            // extending the previous filter.
            Grid.FilterCriteria = null;

            // With no regions, the filter keeps only rows whose Start falls between one and two
            // days after now. This path returns before the IsDataAvailable notification below.
            if (selected == null || !selected.Any())
            {
                Grid.FilterCriteria = new BetweenOperator("Start", DateTimeEx.Now.AddDays(1), DateTimeEx.Now.LocalDateTime.AddDays(2));
                return;
            }
            
            foreach (var region in selected)
            {
                CriteriaOperator regionFilterCriteria;

                // Disconnected keeps only RepeatersConnection and WatchDown rows, combined with
                // the same four overlap cases explained in the default branch.
                if (selectedChannelsSeriesType == Common.Enums.ChannelsSeriesType.Disconnected)
                {
                    regionFilterCriteria = (new BinaryOperator("Type", RowType.RepeatersConnection, BinaryOperatorType.Equal) |
                                            new BinaryOperator("Type", RowType.WatchDown, BinaryOperatorType.Equal)) &
                                         (new BinaryOperator("Start", region.Start, BinaryOperatorType.GreaterOrEqual) &
                                          new BinaryOperator("Stop", region.Stop, BinaryOperatorType.LessOrEqual) |
                                          new BinaryOperator("Start", region.Stop, BinaryOperatorType.Less) &
                                          new BinaryOperator("Start", region.Start, BinaryOperatorType.Greater) |
                                          new BinaryOperator("Stop", region.Stop, BinaryOperatorType.Less) &
                                          new BinaryOperator("Stop", region.Start, BinaryOperatorType.Greater) |
                                          new BinaryOperator("Start", region.Start, BinaryOperatorType.LessOrEqual) &
                                          new BinaryOperator("Stop", region.Stop, BinaryOperatorType.GreaterOrEqual));
                }
                else if (selectedChannelsSeriesType == Common.Enums.ChannelsSeriesType.Busy)
                {
                    // Busy keeps only Session rows, with the same overlap cases.
                    regionFilterCriteria = (new BinaryOperator("Type", RowType.Session, BinaryOperatorType.Equal)) &
                                           (new BinaryOperator("Start", region.Start, BinaryOperatorType.GreaterOrEqual) &
                                           new BinaryOperator("Stop", region.Stop, BinaryOperatorType.LessOrEqual) |
                                           new BinaryOperator("Start", region.Stop, BinaryOperatorType.Less) &
                                           new BinaryOperator("Start", region.Start, BinaryOperatorType.Greater) |
                                           new BinaryOperator("Stop", region.Stop, BinaryOperatorType.Less) &
                                           new BinaryOperator("Stop", region.Start, BinaryOperatorType.Greater) |
                                           new BinaryOperator("Start", region.Start, BinaryOperatorType.LessOrEqual) &
                                           new BinaryOperator("Stop", region.Stop, BinaryOperatorType.GreaterOrEqual));
                }
                else
                {
                    // Each region admits a row in four cases: the row lies wholly inside it, its
                    // Start falls strictly inside it, its Stop does, or it covers the whole region.
                    // & binds tighter than | here, so the four pairs are OR'ed. For region
                    // 10:00–12:00, rows 09:00–11:00 (by Stop), 11:00–13:00 (by Start) and
                    // 09:00–13:00 (covering) all pass.
                    regionFilterCriteria = new BinaryOperator("Start", region.Start, BinaryOperatorType.GreaterOrEqual) &
                                           new BinaryOperator("Stop", region.Stop, BinaryOperatorType.LessOrEqual) |
                                           new BinaryOperator("Start", region.Stop, BinaryOperatorType.Less) &
                                           new BinaryOperator("Start", region.Start, BinaryOperatorType.Greater) |
                                           new BinaryOperator("Stop", region.Stop, BinaryOperatorType.Less) &
                                           new BinaryOperator("Stop", region.Start, BinaryOperatorType.Greater) |
                                           new BinaryOperator("Start", region.Start, BinaryOperatorType.LessOrEqual) &
                                           new BinaryOperator("Stop", region.Stop, BinaryOperatorType.GreaterOrEqual);
                }
                    
                // The first region sets the filter and later ones are OR'ed onto it. For regions
                // 10:00–12:00 and 14:00–15:00, a row passes if it overlaps either one.
                if (Grid.FilterCriteria == null)
                {
                    Grid.FilterCriteria = regionFilterCriteria;
                }
                else
                {
                    Grid.FilterCriteria = Grid.FilterCriteria | regionFilterCriteria;
                }
            }

            // The visible row count may have changed, so bindings on IsDataAvailable and command
            // states are told to re-read it.
            OnPropertyChanged(nameof(IsDataAvailable));
        }

        public ObservableCollection<UnionedRow> Data
        {
            get { return (ObservableCollection<UnionedRow>)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as EngineeringStateGridControl).OnPropertyChanged(nameof(IsDataAvailable));
        }

        public DurationFormat DurationFormat
        {
            get { return (DurationFormat)GetValue(DurationFormatProperty); }
            set { SetValue(DurationFormatProperty, value); }
        }

        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var newValue = e.NewValue;
        }

        /// <summary>
        /// Explicit accessors store subscribers in m_rowSelectedEventHandler.
        /// </summary>
        public event EventHandler<List<Tuple<DateTimeEx, DateTimeEx>>> RowSelected
        {
            add => m_rowSelectedEventHandler += value;
            remove => m_rowSelectedEventHandler -= value;
        }

        /// <summary>
        /// Reflects the filtered, visible rows rather than Data, so a filter that hides every row
        /// disables print and export.
        /// </summary>
        public bool IsDataAvailable => Grid != null && Grid.VisibleRowCount > 0;

        public string HeaderText { get; set; }

        public XGridControl Grid { get; set; }

        /// <summary>
        /// Setting true also clears IsExportLoading, which fires ExportStatusChangedEvent if an
        /// export was running. The pending CreateDocumentFinished handler then returns without
        /// writing a file or prompting.
        /// </summary>
        public bool IsCancelExport
        {
            get => m_isCancelExport;
            set
            {
                if (value)
                {
                    IsExportLoading = false;
                }
                m_isCancelExport = value;
            }

        }

        public delegate void ExportStatusChanged(EngineeringStateGridControl control);

        public event ExportStatusChanged ExportStatusChangedEvent;

        /// <summary>
        /// ExportStatusChangedEvent fires only on a real change, so repeated sets of the same value
        /// stay silent.
        /// </summary>
        public bool IsExportLoading
        {
            get => m_isExportLoading;
            set
            {
                if (m_isExportLoading == value)
                    return;
                m_isExportLoading = value;
                ExportStatusChangedEvent?.Invoke(this);
            }
        }

        

        #region PrintCmd

        public ICommand PrintCmd
        {
            get { return (ICommand)GetValue(PrintCmdProperty); }
            set { SetValue(PrintCmdProperty, value); }
        }

        /// <summary>
        /// Print is enabled only while the grid shows at least one row.
        /// </summary>
        private bool CanPrintCmd(object obj)
        {
            return IsDataAvailable;
        }

        private void OnPrintCmd(object obj)
        {
            if (m_printPreviewWindow != null)
            {
                m_printPreviewWindow.Focus();
                return;
            }

            // The grid view is printed in landscape with 20-unit margins, using the print header
            // template as the report header.
            var link = new PrintableControlLink((IPrintableControl)Grid.View)
            {
                Landscape = true,
                Margins = new System.Drawing.Printing.Margins(20, 20, 20, 20),
                ReportHeaderTemplate = m_printHeader?.ContentTemplate
            };

            m_printPreviewWindow = link.ShowPrintPreview();
            // Clearing the field on Closing lets the next print command open a fresh preview.
            m_printPreviewWindow.Closing += PrintPreviewWindowClosed;
        }

        private void PrintPreviewWindowClosed(object sender, EventArgs e)
        {
            m_printPreviewWindow = null;
        }

        #endregion

        #region ExportCmd

        public ICommand ExportCmd
        {
            get { return (ICommand)GetValue(ExportCmdProperty); }
            set { SetValue(ExportCmdProperty, value); }
        }

        private bool CanExportCmd(object obj)
        {
            return IsDataAvailable;
        }

        /// <summary>
        /// The command parameter must be an ExportExtensionType, otherwise nothing happens. The
        /// enum name is used as the extension, so pdf gives the filter "pdf files (*.pdf)|*.pdf"
        /// and the default name "Document.pdf".
        /// </summary>
        private void OnExportCmd(object obj)
        {
            if (!(obj is Watch.UI.WPF.Reports.Common.Enums.ExportExtensionType format))
            {
                return;
            }

            // Grid must already be set and hosted in a window, since the helper window below
            // copies this window's position.
            Window mainWindow = Window.GetWindow(Grid);

            var dlg = new System.Windows.Forms.SaveFileDialog()
            {
                Filter = string.Format("{0} files (*.{1})|*.{2}", format, format, format),
                FilterIndex = 2,
                RestoreDirectory = true,
                FileName = string.Format("Document.{0}", format)
            };

            // A zero-size, borderless helper window is shown at the main window's top-left corner
            // while the save dialog is open. It is closed on both the cancel path and the accepted
            // path.
            var dialogWindow = new Window();
            dialogWindow.Left = mainWindow.Left;
            dialogWindow.Top = mainWindow.Top;
            dialogWindow.Width = 0;
            dialogWindow.Height = 0;
            dialogWindow.WindowStyle = WindowStyle.None;
            dialogWindow.ResizeMode = ResizeMode.NoResize;
            dialogWindow.Show();
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                dialogWindow.Close();
                return;
            }

            string filename = dlg.FileName;
            dialogWindow.Close();

            // PNG skips the print document: the grid as currently rendered is encoded and written
            // synchronously.
            if (format == Common.Enums.ExportExtensionType.png)
            {
                var imgSrc = ExportToPng(Grid);
                using (var stream = new FileStream(filename, FileMode.Create))
                {
                    var encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(imgSrc));
                    encoder.Save(stream);
                }

                OpenSaveFileDialog(filename);
                return;
            }

            var link = new PrintableControlLink((IPrintableControl)Grid.View)
            {
                Landscape = true,
                Margins = new System.Drawing.Printing.Margins(20, 20, 20, 20),
                ReportHeaderTemplate = m_printHeader?.ContentTemplate
            };

            // The cancel flag is reset before loading starts, so an earlier cancel does not
            // suppress this export.
            IsCancelExport = false;
            IsExportLoading = true;
            // Runs after the document has been built. The file is written in the chosen format,
            // the loading flag is cleared, and the user is asked whether to open the file.
            link.CreateDocumentFinished +=  (s, a) =>
            {
                if (IsCancelExport)
                {
                    return;
                }
                switch (format)
                {
                    case Common.Enums.ExportExtensionType.csv:
                        link.ExportToCsv(filename, new DevExpress.XtraPrinting.CsvExportOptions(",", Encoding.UTF8));
                        break;
                    case Common.Enums.ExportExtensionType.pdf:
                        link.ExportToPdf(filename);
                        break;
                    case Common.Enums.ExportExtensionType.html:
                        link.ExportToHtml(filename);
                        break;
                    case Common.Enums.ExportExtensionType.rtf:
                        link.ExportToRtf(filename);
                        break;
                    case Common.Enums.ExportExtensionType.xlsx:
                        // WYSIWYG export makes the XLSX output follow the printed layout rather
                        // than the raw data.
                        link.ExportToXlsx(filename, new DevExpress.XtraPrinting.XlsxExportOptionsEx() { ExportType= DevExpress.Export.ExportType.WYSIWYG });
                        break;
                }

                IsExportLoading = false;

                OpenSaveFileDialog(filename);
            };

            // Pages are built in the background, so this method returns at once and the file is
            // written later in the CreateDocumentFinished handler.
            link.CreateDocument(true);

        }

        /// <summary>
        /// Asks a Yes/No question; on Yes the saved file is handed to Process.Start.
        /// </summary>
        private void OpenSaveFileDialog(string filename)
        {
            if (System.Windows.Forms.MessageBox.Show(Properties.Resources.DocCreatedOpen, string.Empty,
                                                     System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                Process.Start(filename);
            }
        }

        /// <summary>
        /// Clears LayoutTransform, then renders the control at 96 DPI at its actual size truncated
        /// to whole pixels; a width of 812.6 gives 812 pixels.
        /// </summary>
        private BitmapSource ExportToPng(Control view)
        {
            view.LayoutTransform = null;

            var bmpSrc = new RenderTargetBitmap(
                (int)view.ActualWidth, (int)view.ActualHeight, 96d, 96d, PixelFormats.Pbgra32);

            bmpSrc.Render(view);
            return bmpSrc;
        }

        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Assigns and notifies only when the value differs under the default equality comparer,
        /// returning whether it changed.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }

    /// <summary>
    /// One grid row type shared by three sources: watch downtime, repeater disconnects and channel
    /// sessions. Type tells them apart for FilterData.
    /// </summary>
    public class UnionedRow
    {
        public RowType Type { get; set; }

        public DateTimeEx Start { get; set; }
        
        public DateTimeEx Stop { get; set; }
        
        /// <summary>
        /// Shows the NA resource when either bound equals DateTimeEx.MinValue or MaxValue.
        /// Otherwise the span is formatted as days.hours:minutes:seconds.milliseconds, so 1 h 30
        /// min 15.25 s gives 00.01:30:15.250.
        /// </summary>
        public string Duration => Start == DateTimeEx.MinValue || Start == DateTimeEx.MaxValue || 
                                  Stop == DateTimeEx.MinValue || Stop == DateTimeEx.MaxValue
            ? Properties.Resources.NA
            : (Stop - Start).ToString(@"dd\.hh\:mm\:ss\.fff");
        
        public Guid ApplicationId { get; set; }
        
        public string SystemName { get; set; }
        
        public uint SiteId { get; set; }
        
        public uint PeerId { get; set; }
        
        public string PeerName { get; set; }
        
        public uint SlotId { get; set; }

        /// <summary>
        /// Watch downtime row: Item1 is the start and Item2 the stop. Identity fields keep their
        /// defaults.
        /// </summary>
        public UnionedRow(Tuple<DateTimeEx, DateTimeEx> watch)
        {
            Type = RowType.WatchDown;
            Start = watch.Item1;
            Stop = watch.Item2;
        }

        /// <summary>
        /// Start is the disconnect time and Stop the reconnect time, so the row spans the outage;
        /// SlotId stays 0.
        /// </summary>
        public UnionedRow(RepeaterDisconnectSession repSes)
        {
            Type = RowType.RepeatersConnection;
            Start = repSes.Disconnect;
            Stop = repSes.Connect;
            ApplicationId = repSes.ApplicationId;
            SystemName = repSes.SystemName;
            SiteId = repSes.SiteId;
            PeerId = repSes.PeerId;
            PeerName = repSes.PeerName;
        }
        
        /// <summary>
        /// Item1 supplies the system name, Item2 the peer name, and Item3 the session whose channel
        /// key gives the application id, site, peer and slot.
        /// </summary>
        public UnionedRow(Tuple<string, string, GALVETIX.Watch.Objects.TrboSystem.Messages.Rcm.CallControlNotification.CcnRepeatSession> tuple)
        {
            GALVETIX.Watch.Objects.TrboSystem.Messages.Rcm.CallControlNotification.CcnRepeatSession ccnRepeatSession = tuple.Item3;
            Type = RowType.Session;
            Start = ccnRepeatSession.Start;
            Stop = ccnRepeatSession.Finish;
            ApplicationId = ccnRepeatSession.Key.ChannelKey.Guid;
            SystemName = tuple.Item1;
            SiteId = ccnRepeatSession.Key.ChannelKey.SiteId;
            PeerId = ccnRepeatSession.Key.ChannelKey.PeerId;
            PeerName = tuple.Item2;
            SlotId = ccnRepeatSession.Key.ChannelKey.Slot.Value;
        }
    }
}
