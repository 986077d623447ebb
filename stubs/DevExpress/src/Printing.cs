// Stand-in for DevExpress WPF printing (not served by a registry): the members this project calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows;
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
            return PrintHelper.ShowPreviewWindow(owner, this);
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

        public void ExportToPdf(string path)
        {
            throw new NotSupportedException("PDF export needs the DevExpress printing engine, which the stand-in does not have.");
        }

        public void ExportToRtf(string path)
        {
            throw new NotSupportedException("RTF export needs the DevExpress printing engine, which the stand-in does not have.");
        }

        public void ExportToXlsx(string path, XlsxExportOptions options)
        {
            throw new NotSupportedException("XLSX export needs the DevExpress printing engine, which the stand-in does not have.");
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

        internal static Window ShowPreviewWindow(Window owner, object document)
        {
            var window = new Window
            {
                Title = "Print Preview",
                DataContext = document,
                Owner = owner,
                WindowStartupLocation = owner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen
            };
            window.Show();
            return window;
        }
    }
}
