/*
 * A WPF templated control that shows call records in a grid, narrows the visible rows to selected
 * time ranges, and prints or exports what the grid shows. When the control loads, LoadReport picks
 * up the named template parts and applies the default filter. FilterData rebuilds the grid's
 * filter and reports that IsDataAvailable may have changed; the print and export commands use that
 * value to decide whether they can run. Printing keeps at most one preview window open. Exporting
 * asks for a file name, then either snapshots the grid as a PNG or builds a printable document and
 * writes it in the chosen format, with IsExportLoading and IsCancelExport tracking and cancelling
 * that work.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using GALVETIX.Grid.WPF;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview.EngineeringView;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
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
using System.Windows.Media;
using GALVETIX.Common.WPF.Framework.Commands;
using DevExpress.Xpf.Core;
using DevExpress.XtraPrinting;
using System.Windows.Input;
using System.Drawing.Printing;
using System.Windows.Media.Imaging;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.EngineeringControl
{
    public class EngineeringCallsGridControl : Control, INotifyPropertyChanged
    {
        /// <summary>
        /// Assigning a new collection only re-announces IsDataAvailable, because that value is read
        /// from the grid's visible rows and not from the collection itself.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(ObservableCollection<CallRecord>), typeof(EngineeringCallsGridControl),
                new PropertyMetadata(null,
                    OnDataChanged));

        /// <summary>
        /// The cast holds because the property is registered only on this control type.
        /// </summary>
        static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((EngineeringCallsGridControl)d).OnPropertyChanged(nameof(IsDataAvailable));
        }

        public ObservableCollection<CallRecord> Data {
            get
            {
                return (ObservableCollection<CallRecord>)GetValue(DataProperty);
            }
            set
            {
                SetValue(DataProperty, value);
            }
        }

        public static readonly DependencyProperty DurationFormatProperty =
            DependencyProperty.Register("DurationFormat", typeof(DurationFormat), typeof(EngineeringCallsGridControl),
                new PropertyMetadata(default(DurationFormat),
                    PropertyChangedCallback));

        public DurationFormat DurationFormat
        {
            get { return (DurationFormat)GetValue(DurationFormatProperty); }
            set { SetValue(DurationFormatProperty, value); }
        }

        static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var val = e.NewValue;
        }

        /// <summary>
        /// Template parts found in LoadReport. The header's ContentTemplate becomes the report
        /// header of both the print link and the export link, and it stays null if the template has
        /// no such part.
        /// </summary>
        ContentControl m_printHeader { get; set; }
        ContentControl m_printFooter { get; set; }

        /// <summary>
        /// Computed on each read, so bindings see a new value only when PropertyChanged is raised
        /// for it. It is false before LoadReport finds the grid and whenever the filter hides every
        /// row.
        /// </summary>
        public bool IsDataAvailable => Grid != null && Grid.VisibleRowCount > 0;
        public string HeaderText { get; set; }
        public XGridControl Grid { get; set; }

        /// <summary>
        /// The commands exist before the template is applied, but their can-execute checks stay
        /// false until a grid is found and shows rows.
        /// </summary>
        public EngineeringCallsGridControl()
        {
            PrintCmd = CommandHelper.Instance.NewCmd(OnPrintCmd, CanPrintCmd);
            ExportCmd = CommandHelper.Instance.NewCmd(OnExportCmd, CanExportCmd, Properties.Resources.Cmd_Export);

            // Template parts can only be looked up after the template is applied, so the lookups
            // wait until Loaded.
            Loaded += LoadReport;
        }

        /// <summary>
        /// A part that is missing on a later run keeps its previous value rather than being
        /// cleared. The run always ends by resetting the filter to the default range.
        /// </summary>
        public virtual void LoadReport(object sender, RoutedEventArgs args)
        {
            var grid = Template?.FindName("PART_grid", this) as XGridControl;

            if (grid != null)
            {
                Grid = grid;
            }

            ContentControl headerControl = Template?.FindName("PrintHeader", this) as ContentControl;

            if (headerControl != null)
            {
                m_printHeader = headerControl;
            }

            ContentControl footerControl = Template?.FindName("PrintFooter", this) as ContentControl;

            if (footerControl != null)
            {
                m_printFooter = footerControl;
            }

            FilterData();
        }

        /// <summary>
        /// Each selected tuple is a range from Item1 to Item2, and a row is kept if it overlaps any
        /// of them. With a null or empty list, only rows whose Start falls between one and two days
        /// after now are shown. For example, a call at 10:00 keeps rows starting between 10:00
        /// tomorrow and 10:00 the day after.
        /// </summary>
        public void FilterData(List<Tuple<DateTimeEx, DateTimeEx>> selected = null)
        {
            if (Grid == null) return;

            // Cleared first so the loop below starts a new OR chain instead of extending the
            // previous filter.
            Grid.FilterCriteria = null;

            if (selected == null || !selected.Any())
            {
                Grid.FilterCriteria = new DevExpress.Data.Filtering.BetweenOperator("Start", DateTimeEx.Now.AddDays(1), DateTimeEx.Now.AddDays(2));
            }
            else
            {
                foreach (var item in selected)
                {
                    // Matches a row that spans the whole range: it starts at or before the range
                    // start and stops at or after the range end.
                    var fullIntersection = new DevExpress.Data.Filtering.BinaryOperator("Start", (DateTime)item.Item1, DevExpress.Data.Filtering.BinaryOperatorType.LessOrEqual) &
                                            new DevExpress.Data.Filtering.BinaryOperator("Stop", (DateTime)item.Item2, DevExpress.Data.Filtering.BinaryOperatorType.GreaterOrEqual);
                    // Matches a row whose Start lies strictly inside the range.
                    var stopIntersect = new DevExpress.Data.Filtering.BinaryOperator("Start", (DateTime)item.Item2, DevExpress.Data.Filtering.BinaryOperatorType.Less) &
                                           new DevExpress.Data.Filtering.BinaryOperator("Start", (DateTime)item.Item1, DevExpress.Data.Filtering.BinaryOperatorType.Greater);
                    // Matches a row whose Stop lies strictly inside the range.
                    var startIntersect = new DevExpress.Data.Filtering.BinaryOperator("Stop", (DateTime)item.Item2, DevExpress.Data.Filtering.BinaryOperatorType.Less) &
                                           new DevExpress.Data.Filtering.BinaryOperator("Stop", (DateTime)item.Item1, DevExpress.Data.Filtering.BinaryOperatorType.Greater);
                    // For the range 10:00–12:00: a row from 09:00 to 13:00 passes the first test,
                    // 11:00–14:00 passes the second, and 08:00–11:00 passes the third. A row
                    // starting exactly at 12:00 and stopping at 13:00 passes none of them.
                    var intersection = fullIntersection | stopIntersect | startIntersect;
                    if (Grid.FilterCriteria == null)
                    {
                        Grid.FilterCriteria = intersection;
                    }
                    else
                    {
                        // ORing the ranges means a row only needs to overlap one selected range to
                        // stay visible.
                        Grid.FilterCriteria = Grid.FilterCriteria | intersection;
                    }
                }                
            }
            // The visible row count may have changed, so bindings and command states must re-read
            // IsDataAvailable.
            OnPropertyChanged(nameof(IsDataAvailable));
        }

        bool m_isCancelExport;

        /// <summary>
        /// Setting this to true also ends the loading state. The export completion handler checks
        /// it and skips writing the file.
        /// </summary>
        public bool IsCancelExport
        {
            get { return m_isCancelExport; }
            set
            {
                if (value)
                {
                    IsExportLoading = false;
                }
                m_isCancelExport = value;
            }
        }

        public delegate void ExportStatusChanged(EngineeringCallsGridControl control);
        /// <summary>
        /// Raised only when IsExportLoading actually changes value.
        /// </summary>
        public event ExportStatusChanged ExportStatusChangedEvent;

        public bool m_isExportLoading;

        public bool IsExportLoading
        {
            get { return m_isExportLoading; }
            set
            {
                if (m_isExportLoading == value) return;

                m_isExportLoading = value;

                if (ExportStatusChangedEvent != null)
                {
                    ExportStatusChangedEvent(this);
                }
            }
        }


        public static readonly DependencyProperty PrintCmdProperty =
            DependencyProperty.Register("PrintCmd", typeof(ICommand), typeof(EngineeringCallsGridControl));

        public ICommand PrintCmd
        {
            get { return (ICommand)GetValue(PrintCmdProperty); }
            set { SetValue(PrintCmdProperty, value); }
        }

        bool CanPrintCmd(object obj)
        {
            return IsDataAvailable;
        }

        /// <summary>
        /// Non-null while a preview is open, so a second print request only focuses the existing
        /// window.
        /// </summary>
        Window m_printPreviewWindow;

        void OnPrintCmd(object obj)
        {
            if (m_printPreviewWindow != null)
            {
                m_printPreviewWindow.Focus();
                return;
            }

            // Grid is non-null here whenever the command is enabled, because CanPrintCmd requires
            // IsDataAvailable.
            PrintableControlLink link = new PrintableControlLink(Grid.View)
            {
                Landscape = true,
                Margins = new Margins(20, 20, 20, 20),
                ReportHeaderTemplate = m_printHeader?.ContentTemplate
            };
            m_printPreviewWindow = link.ShowPrintPreview(null);
            // Clearing the field on Closing lets the next print request open a new preview.
            m_printPreviewWindow.Closing += PrintPreviewWindowClosed;
        }

        void PrintPreviewWindowClosed(object sender, System.EventArgs e)
        {
            m_printPreviewWindow = null;
        }

        public static readonly DependencyProperty ExportCmdProperty =
            DependencyProperty.Register("ExportCmd", typeof(ICommand), typeof(EngineeringCallsGridControl));

        public ICommand ExportCmd
        {
            get { return (ICommand)GetValue(ExportCmdProperty); }
            set { SetValue(ExportCmdProperty, value); }
        }

        bool CanExportCmd(object obj)
        {
            return IsDataAvailable;
        }

        void OnExportCmd(object obj)
        {
            // Any command parameter that is not an ExportExtensionType is ignored.
            if (!(obj is ExportExtensionType type))
                return;

            Window parentWindow = Window.GetWindow(Grid);
            // The filter and default name come from the enum name. For example, pdf gives "pdf
            // files (*.pdf)|*.pdf" and "Document.pdf".
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog
            {
                Filter = string.Format("{0} files (*.{0})|*.{1}", type, type),
                FilterIndex = 2,
                RestoreDirectory = true,
                FileName = string.Format("Document.{0}", type),
            };
            // A borderless zero-size window is shown at the parent's position while the dialog is
            // open, and it is closed whether the user confirms or cancels.
            Window hideWindow = new Window() { Left = parentWindow.Left, Top = parentWindow.Top, Width = 0, Height = 0, WindowStyle = WindowStyle.None, ResizeMode = ResizeMode.NoResize };
            hideWindow.Show();
            if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                hideWindow.Close();
                return;
            }
            string fileName = saveFileDialog.FileName;
            hideWindow.Close();
            // PNG skips the print link and writes a snapshot of the grid as currently rendered,
            // synchronously and without touching the loading flags.
            if (type == ExportExtensionType.png)
            {
                BitmapSource bmp = ExportToPng(Grid);
                using (var filestream = new FileStream(fileName, FileMode.Create))
                {
                    var encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(bmp));
                    encoder.Save(filestream);
                }
                OpenSaveFileDialog(fileName);
                return;
            }

            PrintableControlLink link = new PrintableControlLink(Grid.View)
            {
                Landscape = true,
                Margins = new Margins(20, 20, 20, 20),
                ReportHeaderTemplate = m_printHeader?.ContentTemplate
            };
            // The cancel flag is reset before loading starts, so a cancel left over from an
            // earlier export does not block this one.
            IsCancelExport = false;
            IsExportLoading = true;
            // The handler is attached before CreateDocument is called, so the finish of the build
            // cannot be missed.
            link.CreateDocumentFinished += (s, a) =>
            {
                // On cancel, nothing is written and IsExportLoading has already been cleared by
                // the IsCancelExport setter.
                if (IsCancelExport) return;

                switch (type)
                {
                    case ExportExtensionType.csv:
                        // Writes comma-separated values as UTF-8.
                        link.ExportToCsv(fileName, new CsvExportOptions(",", Encoding.UTF8));
                        break;
                    case ExportExtensionType.pdf:
                        link.ExportToPdf(fileName);
                        break;
                    case ExportExtensionType.html:
                        link.ExportToHtml(fileName);
                        break;
                    case ExportExtensionType.rtf:
                        link.ExportToRtf(fileName);
                        break;
                    case ExportExtensionType.xlsx:
                        // WYSIWYG mode keeps the layout of the printed document rather than the
                        // grid's data layout.
                        link.ExportToXlsx(fileName, new XlsxExportOptionsEx() { ExportType = DevExpress.Export.ExportType.WYSIWYG });
                        break;
                }

                IsExportLoading = false;

                OpenSaveFileDialog(fileName);
            };
            // Passing true asks for pages to be built in the background, so this method can return
            // before the handler above runs.
            link.CreateDocument(true);
        }

        /// <summary>
        /// On Yes, Process.Start opens the file with the shell's default program for its extension.
        /// </summary>
        void OpenSaveFileDialog(string filename)
        {
            bool isNeedOpenFile = System.Windows.Forms.MessageBox.Show(Properties.Resources.DocCreatedOpen, string.Empty, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes;

            if (isNeedOpenFile)
            {
                System.Diagnostics.Process.Start(filename);
            }
        }

        /// <summary>
        /// Clearing LayoutTransform changes the grid itself, not just the snapshot. Sizes are
        /// truncated at 96 DPI, so 800.6 by 400.4 becomes 800 by 400 pixels.
        /// </summary>
        BitmapSource ExportToPng(Control view)
        {
            view.LayoutTransform = null;
            var bmp = new RenderTargetBitmap((int)view.ActualWidth, (int)view.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bmp.Render(view);
            return bmp;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // When the value is equal, the field is left unchanged, no notification is raised, and
            // false is returned.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }
}
