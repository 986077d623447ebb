/*
 * Provides a base for grid-backed report views. On load it finds the template part PART_grid and
 * stores it as Grid. The commands built in the constructor act on that grid or on a report built
 * from it, and each one can execute only while IsDataAvailable is true. CreateReport turns the
 * grid, filter and report settings into a WatchReport, which is used for print preview and for
 * most export formats. Export runs a save dialog, writes the chosen format, signals progress
 * through IsExportLoading and ExportStatusChangedEvent, and offers to open the file. Grid layouts
 * are saved to and loaded from a text file in the current directory.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using GALVETIX.Common.WPF.Controls;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Reports;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;
using Path = System.IO.Path;

namespace GALVETIX.Watch.UI.WPF.Reports.Common
{
    public class BaseReportControl : BaseStatisticsControl
    {
        public static readonly DependencyProperty DurationFormatProperty = DependencyProperty.Register("DurationFormat", typeof(DurationFormat), typeof(LogRecordsReportControl), new PropertyMetadata(default(DurationFormat)));

        public delegate void ExportStatusChanged(BaseReportControl control);

        /// <summary>
        /// Base name of the layout file. The constructor sets it to Report, so layouts go to
        /// Report.txt in the current directory unless this is changed.
        /// </summary>
        protected string XmlFileName;
        private bool m_isCancelExport;
        public bool m_isExportLoading;
        /// <summary>
        /// The open print preview, if any. OnPrintCmd reuses it, and its Closing handler clears it.
        /// </summary>
        private Window m_printPreviewWindow;

        public BaseReportControl()
        {
            IsExportLoading = false;
            XmlFileName = "Report";
            // Every can-execute check below returns IsDataAvailable, so all seven commands are
            // enabled or disabled together.
            PrintCmd = CommandHelper.Instance.NewCmd(OnPrintCmd, CanPrintCmd);
            ExportCmd = CommandHelper.Instance.NewCmd(OnExportCmd, CanExportCmd, Properties.Resources.Cmd_Export);
            FilterCmd = CommandHelper.Instance.NewCmd(OnFilterCmd, CanFilterCmd, Properties.Resources.cmd_Filter);
            GroupCmd = CommandHelper.Instance.NewCmd(OnGroupCmd, CanGroupCmd, Properties.Resources.cmd_Group);
            SaveLayoutToXmlCmd = CommandHelper.Instance.NewCmd(OnSaveLayoutToXmlCmd, CanSaveLayoutToXmlCmd, "");
            LoadLayoutFromXmlCmd = CommandHelper.Instance.NewCmd(OnLoadLayoutFromXmlCmd, CanLoadLayoutFromXmlCmd, "");
            RestoreDefaultsCmd = CommandHelper.Instance.NewCmd(OnRestoreDefaultsCmd, CanRestoreDefaultsCmd, Properties.Resources.cmd_Reset);
        }

        public XGridControl Grid { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Without the template part, Grid stays null and the rest of OnLoad is skipped.
            var grid = Template?.FindName("PART_grid", this) as XGridControl;
            if (grid == null)
            {
                return;
            }
            Grid = grid;
            ElementsToPrintPerPage[Grid] = () => Title.Localize(); // for report printing
            UiResourceLoader.InitDxControl(new UiResources(), grid, new UiResourcesForReportsGrid());
        }

        /// <summary>
        /// Setting this to true also clears IsExportLoading, which raises ExportStatusChangedEvent
        /// if an export was in progress. Setting it to false only stores the flag.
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

        public event ExportStatusChanged ExportStatusChangedEvent;

        /// <summary>
        /// Raises ExportStatusChangedEvent only on a real change, so setting the same value again
        /// notifies nobody.
        /// </summary>
        public bool IsExportLoading
        {
            get => m_isExportLoading;
            set
            {
                if (m_isExportLoading == value)
                {
                    return;
                }
                m_isExportLoading = value;
                ExportStatusChangedEvent?.Invoke(this);
            }
        }

        public DurationFormat DurationFormat
        {
            get { return (DurationFormat)GetValue(DurationFormatProperty); }
            set { SetValue(DurationFormatProperty, value); }
        }
        /// <summary>
        /// The title comes from the localized Title, or from HeaderText when Title is null. Filter
        /// settings come from ActualFilter when it is present and from Filter otherwise, so Filter
        /// must be set when ActualFilter is null. The duration format falls back to Days when there
        /// is no client or the client has none. showPages and pageFormat are passed straight to
        /// AddGrid.
        /// </summary>
        protected virtual WatchReport CreateReport(bool showPages = true, string pageFormat = null)
        {
            var builder = new WatchReportBuilder
            {
                Title = Title != null ? Title.Localize() : HeaderText,
                ReportSettings = ReportSettings,
                Filter = ActualFilter?.Model ?? Filter.Model,
                ShowSubscribersSource = ActualFilter?.ShowSubscribersSource ?? Filter.ShowSubscribersSource,
                ShowSubscribersTarget = ActualFilter?.ShowSubscribersTarget ?? Filter.ShowSubscribersTarget,
                ShowObjects = ActualFilter?.ShowObjects ?? Filter.ShowObjects,
                DurationFormat = Client?.DurationFormat ?? DurationFormat.Days,
            };
            builder.AddGrid(Grid, null, null, showPages, pageFormat);
            return builder.Report;
        }

        #region PrintCmdProperty

        public static readonly DependencyProperty PrintCmdProperty = DependencyProperty.Register("PrintCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata());

        public ICommand PrintCmd
        {
            get { return (ICommand)GetValue(PrintCmdProperty); }
            set { SetValue(PrintCmdProperty, value); }
        }

        private bool CanPrintCmd(object obj)
        {
            return IsDataAvailable;
        }

        private void OnPrintCmd(object obj)
        {
            // A second print while a preview is open only brings that window into focus and builds
            // no new report.
            if (m_printPreviewWindow != null)
            {
                m_printPreviewWindow.Focus();
                return;
            }

            WatchReport report = CreateReport();

            m_printPreviewWindow = PrintHelper.ShowPrintPreview(null, report);
            // Clearing the field on Closing lets the next print open a fresh preview.
            m_printPreviewWindow.Closing += PrintPreviewWindowClosed;
        }

        private void PrintPreviewWindowClosed(object sender, EventArgs e)
        {
            m_printPreviewWindow = null;
        }

        #endregion

        #region ExportCmdProperty

        public static readonly DependencyProperty ExportCmdProperty = DependencyProperty.Register("ExportCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata());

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
        /// Only an ExportExtensionType parameter starts an export; any other value does nothing. An
        /// exception from the dialog or from the export ends up in the catch, which clears the
        /// loading flag and shows the base exception's message.
        /// </summary>
        private void OnExportCmd(object obj)
        {
            try
            {
                if (obj is ExportExtensionType)
                {
                    var extensionType = (ExportExtensionType)obj;
                    var mw = Window.GetWindow(Grid);

                    var title = Title.Localize();
                    // Every character that is invalid in file names becomes a space, so a title
                    // A/B gives the default name A B.pdf for a PDF export.
                    var validTitle = Path.GetInvalidFileNameChars().Aggregate(title, (current, c) => current.Replace(c, ' '));

                    // For pdf the filter string reads pdf files (*.pdf)|*.pdf.
                    var dd = new SaveFileDialog
                    {
                        Filter = string.Format("{0} files (*.{1})|*.{2}", extensionType, extensionType, extensionType),
                        FilterIndex = 2,
                        RestoreDirectory = true,
                        FileName = string.Format("{0}.{1}", validTitle, extensionType)
                    };

                    // A zero-size, borderless window placed at the grid window's position stays
                    // open only while the dialog runs.
                    var fakeWindow = new Window()
                    {
                        Left = mw.Left,
                        Top = mw.Top,
                        Width = 0,
                        Height = 0,
                        WindowStyle = WindowStyle.None,
                        ResizeMode = ResizeMode.NoResize
                    };
                    fakeWindow.Show();
                    var result = dd.ShowDialog();
                    fakeWindow.Close();

                    // Cancelling returns before IsExportLoading is set, so no status event is
                    // raised.
                    if (result != DialogResult.OK)
                    {
                        return;
                    }

                    var fileName = dd.FileName;
                    // If an export throws, the catch block resets this flag.
                    IsExportLoading = true;

                    switch (extensionType)
                    {
                        case ExportExtensionType.png:
                            // PNG is the only format built with CreateReportForImageExport instead
                            // of CreateReport.
                            var elementForExport = CreateReportForImageExport(false, null);
                            elementForExport.ExportToImage(fileName, ImageFormat.Png);
                            break;

                        case ExportExtensionType.csv:
                            var report = CreateReport(false);
                            // CSV output uses a comma separator and UTF-8.
                            report.ExportToCsv(fileName, new CsvExportOptions(",", Encoding.UTF8));
                            break;

                        case ExportExtensionType.pdf:
                            // PDF is the only format that keeps CreateReport's default showPages
                            // value of true; the other report formats pass false.
                            var report1 = CreateReport();
                            report1.ExportToPdf(fileName);
                            break;

                        case ExportExtensionType.html:
                            var report3 = CreateReport(false);
                            report3.ExportToHtml(fileName);
                            break;

                        case ExportExtensionType.rtf:
                            var report4 = CreateReport(false);
                            report4.ExportToRtf(fileName);
                            break;

                        case ExportExtensionType.xlsx:
                            WatchReport xlsReport = CreateReport(false);
                            // The worksheet is named after the report title, and the workbook is
                            // written as one file.
                            xlsReport.ExportOptions.Xlsx.SheetName = xlsReport.Title;
                            xlsReport.ExportOptions.Xlsx.ExportMode = XlsxExportMode.SingleFile;
                            xlsReport.ExportToXlsx(fileName);
                            break;
                    }
                    // The flag is cleared before the open prompt, so listeners see the export as
                    // finished while the user decides.
                    IsExportLoading = false;
                    OpenSaveFileDialog(fileName);
                }
            }
            catch (Exception ex)
            {
                IsExportLoading = false;
                // The error box is shown through the application dispatcher, with the main window
                // as its owner.
                System.Windows.Application.Current.Dispatcher.Invoke((Action)delegate
                {
                    MessageBoxCustomWindow.ShowCompositeConsoleDialog(System.Windows.Application.Current.MainWindow, Properties.Resources.Error, ex.GetBaseException().Message, MessageBoxWindowType.Information);
                });
            }
        }

        /// <summary>
        /// Asks a yes/no question with no caption; on Yes the file path is passed to Process.Start.
        /// </summary>
        protected void OpenSaveFileDialog(string filename)
        {

            if (System.Windows.Forms.MessageBox.Show(Properties.Resources.DocCreatedOpen, string.Empty,
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                System.Diagnostics.Process.Start(filename);
            }
        }

        /// <summary>
        /// Clears the control's LayoutTransform, then renders the control into a Pbgra32 bitmap at
        /// 96 DPI. Its actual width and height are truncated to whole pixels.
        /// </summary>
        private BitmapSource ExportToPng(System.Windows.Controls.Control view)
        {
            view.LayoutTransform = null;

            var bmp = new RenderTargetBitmap(
                (int)view.ActualWidth,
                (int)view.ActualHeight,
                96,
                96,
                PixelFormats.Pbgra32);
            bmp.Render(view);

            return bmp;
        }

        #endregion

        #region GroupCmdProperty

        public static readonly DependencyProperty GroupCmdProperty = DependencyProperty.Register("GroupCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata());

        public ICommand GroupCmd
        {
            get { return (ICommand)GetValue(GroupCmdProperty); }
            set { SetValue(GroupCmdProperty, value); }
        }

        private bool CanGroupCmd(object obj)
        {
            return IsDataAvailable;
        }

        private void OnGroupCmd(object obj)
        {
            // Acts only when the grid exists and is currently grouped.
            if (Grid != null && Grid.IsGrouped)
            {
                Grid.ClearGrouping();
            }
        }

        #endregion

        #region LoadLayoutFromXmlCmdProperty

        public static readonly DependencyProperty LoadLayoutFromXmlCmdProperty = DependencyProperty.Register("LoadLayoutFromXmlCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata());

        public ICommand LoadLayoutFromXmlCmd
        {
            get { return (ICommand)GetValue(LoadLayoutFromXmlCmdProperty); }
            set { SetValue(LoadLayoutFromXmlCmdProperty, value); }
        }

        private bool CanLoadLayoutFromXmlCmd(object obj)
        {
            return IsDataAvailable;
        }

        /// <summary>
        /// A missing file, or one that is empty or only whitespace, leaves the layout unchanged.
        /// </summary>
        private void OnLoadLayoutFromXmlCmd(object obj)
        {
            var path = Path.Combine(Environment.CurrentDirectory, $"{XmlFileName}.txt");
            if (!File.Exists(path))
            {
                return;
            }

            string xml;
            using (FileStream f = File.OpenRead(path))
            {
                // The whole file is read into one buffer and decoded with Encoding.Default, the
                // same encoding OnSaveLayoutToXmlCmd writes with.
                var barray = new byte[f.Length];
                f.Read(barray, 0, barray.Length);
                xml = Encoding.Default.GetString(barray);
            }

            if (string.IsNullOrWhiteSpace(xml))
            {
                return;
            }

            try
            {
                var document = new XmlDocument();
                // With no resolver set, references to external resources inside the XML are not
                // resolved while loading.
                document.XmlResolver = null;
                document.LoadXml(xml);
                Grid.RestoreLayoutFromXml(document);
            }
            catch (Exception e)
            {
                // Errors are written to the console and then rethrown to the command's caller.
                Console.WriteLine(e);
                throw;
            }
        }

        #endregion

        #region SaveLayoutToXmlCmdProperty

        public static readonly DependencyProperty SaveLayoutToXmlCmdProperty = DependencyProperty.Register("SaveLayoutToXmlCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata());

        public ICommand SaveLayoutToXmlCmd
        {
            get { return (ICommand)GetValue(SaveLayoutToXmlCmdProperty); }
            set { SetValue(SaveLayoutToXmlCmdProperty, value); }
        }

        private bool CanSaveLayoutToXmlCmd(object obj)
        {
            return IsDataAvailable;
        }

        private void OnSaveLayoutToXmlCmd(object obj)
        {
            // What gets written is the content of the node returned by SaveLayoutToXml, indented,
            // and not the node element itself.
            XmlNode node = Grid.SaveLayoutToXml();

            string xml;
            using (var stringWriter = new StringWriter())
            {
                using (var writer = new XmlTextWriter(stringWriter))
                {
                    writer.Formatting = Formatting.Indented;
                    node.WriteContentTo(writer);
                }

                xml = stringWriter.ToString();
            }

            // OpenOrCreate keeps the bytes of an existing file, so the file is truncated first.
            // Without that, a shorter layout would leave the tail of an older, longer one behind,
            // and the file would no longer parse.
            using (var f = new FileStream(Path.Combine(Environment.CurrentDirectory, $"{XmlFileName}.txt"), FileMode.OpenOrCreate))
            {
                byte[] barray = Encoding.Default.GetBytes(xml);
                if (f.Length > 0)
                {
                    f.SetLength(0);
                }
                f.Write(barray, 0, barray.Length);
            }
        }

        #endregion

        #region FilterCmdProperty

        public static readonly DependencyProperty FilterCmdProperty = DependencyProperty.Register("FilterCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata());

        public ICommand FilterCmd
        {
            get { return (ICommand)GetValue(FilterCmdProperty); }
            set { SetValue(FilterCmdProperty, value); }
        }

        private bool CanFilterCmd(object obj)
        {
            return IsDataAvailable;
        }

        private void OnFilterCmd(object obj)
        {
            // Clears the grid's filter string only when one is set.
            if (Grid != null && !string.IsNullOrEmpty(Grid.FilterString))
            {
                Grid.FilterString = "";
            }
        }

        #endregion

        #region RestoreDefaultsProperty

        public static readonly DependencyProperty RestoreDefaultsCmdProperty = DependencyProperty.Register("RestoreDefaultsCmd", typeof(ICommand), typeof(BaseReportControl), new PropertyMetadata());

        public ICommand RestoreDefaultsCmd
        {
            get { return (ICommand)GetValue(RestoreDefaultsCmdProperty); }
            set { SetValue(RestoreDefaultsCmdProperty, value); }
        }

        private bool CanRestoreDefaultsCmd(object obj)
        {
            return IsDataAvailable;
        }

        private void OnRestoreDefaultsCmd(object obj)
        {
            if (Grid == null)
            {
                return;
            }
            // Hands the work to the grid's own restore-defaults command.
            Grid.RestoreDefaultsCmd.Execute(null);
        }

        #endregion
    }
}
