// Stand-in for DevExpress WPF printing (not served by a registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace DevExpress.Xpf.Printing
{
    /// <summary>How an element is exported (as text, image, panel).</summary>
    public enum TargetType
    {
        None,
        Text,
        Image,
        Panel,
        Boolean,
        PageNumber
    }

    public static class ExportSettings
    {
        public static readonly DependencyProperty TargetTypeProperty =
            DependencyProperty.RegisterAttached("TargetType", typeof(TargetType), typeof(ExportSettings), new PropertyMetadata(TargetType.None));

        public static TargetType GetTargetType(DependencyObject d)
        {
            return (TargetType)d.GetValue(TargetTypeProperty);
        }

        public static void SetTargetType(DependencyObject d, TargetType value)
        {
            d.SetValue(TargetTypeProperty, value);
        }
    }

    /// <summary>A control that can be printed: gives its columns and rows as text.</summary>
    public interface IPrintableControl
    {
        /// <summary>Header texts of the printed columns.</summary>
        IList<string> GetPrintHeaders();

        /// <summary>The printed rows, one text per column.</summary>
        IEnumerable<IList<string>> GetPrintRows();
    }

    /// <summary>A print document made from a printable control: page setup, preview and export.</summary>
    public class PrintableControlLink
    {
        private readonly IPrintableControl m_control;
        private bool m_created;

        public PrintableControlLink(IPrintableControl control)
        {
            m_control = control;
        }

        public bool Landscape { get; set; }

        public System.Drawing.Printing.Margins Margins { get; set; } = new System.Drawing.Printing.Margins(100, 100, 100, 100);

        public DataTemplate ReportHeaderTemplate { get; set; }

        public event EventHandler CreateDocumentFinished;

        /// <summary>Builds the document (the control's rows as they are now), then raises CreateDocumentFinished.</summary>
        public void CreateDocument(bool buildPagesInBackground = false)
        {
            m_created = true;
            if (buildPagesInBackground && Application.Current != null)
                Application.Current.Dispatcher.BeginInvoke(new Action(() => CreateDocumentFinished?.Invoke(this, EventArgs.Empty)));
            else
                CreateDocumentFinished?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows the document in a preview window.</summary>
        public Window ShowPrintPreview(Window owner = null)
        {
            if (!m_created)
                CreateDocument();
            return PrintHelper.ShowPreviewWindow(owner, CreateReport());
        }

        public void ExportToCsv(string path, CsvExportOptions options)
        {
            string Quote(string s) => s != null && (s.Contains(options.Separator) || s.Contains("\"") || s.Contains("\n"))
                ? "\"" + s.Replace("\"", "\"\"") + "\""
                : s ?? string.Empty;
            var lines = new List<string> { string.Join(options.Separator, m_control.GetPrintHeaders().Select(Quote)) };
            lines.AddRange(m_control.GetPrintRows().Select(r => string.Join(options.Separator, r.Select(Quote))));
            File.WriteAllLines(path, lines, options.Encoding);
        }

        public void ExportToHtml(string path)
        {
            var html = new StringBuilder("<html><body><table border=\"1\">\n<tr>");
            foreach (var header in m_control.GetPrintHeaders())
                html.Append("<th>").Append(WebUtility.HtmlEncode(header)).Append("</th>");
            html.Append("</tr>\n");
            foreach (var row in m_control.GetPrintRows())
            {
                html.Append("<tr>");
                foreach (var cell in row)
                    html.Append("<td>").Append(WebUtility.HtmlEncode(cell)).Append("</td>");
                html.Append("</tr>\n");
            }
            html.Append("</table></body></html>");
            File.WriteAllText(path, html.ToString(), Encoding.UTF8);
        }

        /// <summary>The document as a report: a table of the control's headers over a table row a printed row.</summary>
        private XtraReport CreateReport()
        {
            var headers = m_control.GetPrintHeaders();
            var report = new XtraReport { Landscape = Landscape, Margins = Margins };
            var width = (report.PageWidth - Margins.Left - Margins.Right) / (float)Math.Max(1, headers.Count);
            var detailReport = new DetailReportBand { DataSource = m_control.GetPrintRows().ToList() };
            XRTable Table(Func<int, XRTableCell> cell)
            {
                var table = new XRTable { Borders = BorderSide.All };
                var row = new XRTableRow();
                for (int i = 0; i < headers.Count; i++)
                {
                    var c = cell(i);
                    c.WidthF = width;
                    row.Cells.Add(c);
                }
                table.Rows.Add(row);
                table.AdjustSize();
                return table;
            }
            var header = new GroupHeaderBand { RepeatEveryPage = true };
            header.Controls.Add(Table(i => new XRTableCell { Text = headers[i], BackColor = System.Drawing.Color.FromArgb(243, 243, 243) }));
            var detail = new DetailBand();
            detail.Controls.Add(Table(i =>
            {
                var cell = new XRTableCell();
                cell.BeforePrint += (s, e) => cell.Text = (detailReport.GetCurrentRow() as IList<string>)?[i];
                return cell;
            }));
            detailReport.Bands.AddRange(new Band[] { header, detail });
            report.Bands.Add(detailReport);
            return report;
        }

        public void ExportToPdf(string path)
        {
            CreateReport().ExportToPdf(path);
        }

        public void ExportToRtf(string path)
        {
            CreateReport().ExportToRtf(path);
        }

        public void ExportToXlsx(string path, XlsxExportOptions options)
        {
            var report = CreateReport();
            report.ExportOptions.Xlsx.SheetName = options.SheetName;
            report.ExportToXlsx(path);
        }
    }

    public static class PrintHelper
    {
        /// <summary>Shows the report in a preview window.</summary>
        public static Window ShowPrintPreview(Window owner = null, XtraReport report = null)
        {
            report?.CreateDocument();
            return ShowPreviewWindow(owner, report);
        }

        /// <summary>A window that shows the report's pages, as images, in a document viewer, whose print button prints
        /// them through the print dialog.</summary>
        internal static Window ShowPreviewWindow(Window owner, XtraReport report)
        {
            var document = new FixedDocument();
            report?.DrawPages(bitmap =>
            {
                var stream = new MemoryStream();
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                var image = new BitmapImage();
                image.BeginInit();
                image.StreamSource = stream;
                image.EndInit();
                // hundredths of an inch to device-independent pixels (1/96 inch)
                var page = new FixedPage { Width = report.PageWidth * 0.96, Height = report.PageHeight * 0.96 };
                page.Children.Add(new System.Windows.Controls.Image { Source = image, Width = page.Width, Height = page.Height });
                var content = new PageContent();
                ((IAddChild)content).AddChild(page);
                document.Pages.Add(content);
            });
            var window = new Window
            {
                Title = "Print Preview",
                Content = new DocumentViewer { Document = document },
                Owner = owner,
                WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen
            };
            window.Show();
            return window;
        }
    }
}
